/*
 * Switches one panel between a gift view and a shop view. ShowGift and ShowShop each open a second
 * box through the shared UI singleton, hide its game scene, then show this object with one of two
 * layouts. HideType swaps the matching background and button pair.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopShowControll : MonoBehaviour
{
    public SkinSetting skin_setting;
    public GameObject shopObj;
    public GameObject shopBt; //按钮png置换
    public GameObject giftBt;
    public GameObject shopBack; //底图置换
    public GameObject giftBack;
    /// <summary>
    /// A value of 1 shows the gift background and the shop button; any other value shows the shop
    /// background and the gift button.
    /// </summary>
    private void HideType(int value)
    {
        if (value == 1)
        {
            shopBack.SetActive(false);
            giftBack.SetActive(true);
            shopBt.SetActive(true);
            giftBt.SetActive(false);
        }
        else
        {
            giftBack.SetActive(false);
            shopBack.SetActive(true);
            giftBt.SetActive(true);
            shopBt.SetActive(false);
        }
    }
    public void ShowGift()
    {

        SingletonManager<UI>.Instance.OpenSecondBox();
        skin_setting.mUpdate(true);
        SingletonManager<UI>.Instance.gameScence.SetActive(false);
        gameObject.SetActive(true);
        shopObj.SetActive(false);
        HideType(1);
        skin_setting.gameObject.SetActive(true);
    }

    public void ShowShop(int value)
    {
        SingletonManager<UI>.Instance.OpenSecondBox();
        gameObject.GetComponent<addGiftItem>().Add(value);
        SingletonManager<UI>.Instance.gameScence.SetActive(false);
        skin_setting.gameObject.SetActive(false);
        shopObj.SetActive(true);
        HideType(0);
        gameObject.SetActive(true);
    }
}
