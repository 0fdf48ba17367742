/*
 * Buy saves the vip preference as 1, hides the VIP button and this panel, then plays diamond.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyVip:MonoBehaviour {
   public void Buy () {
      SingletonManager<mc>.Instance.setPrefs("vip", 1);
      SingletonManager<UI>.Instance._VIP_Button.SetActive(false);
      this.gameObject.SetActive(false);
      SingletonManager<mc>.Instance.diamond.Play();
   }
}
