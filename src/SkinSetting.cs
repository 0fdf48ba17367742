/*
 * Switches between the gift and shop panels, leaving exactly one of them active.
 */
using UnityEngine;

public class SkinSetting : MonoBehaviour
{
    public GameObject giftPanel, shopPanel;

    public void mUpdate(bool gift)
    {
        giftPanel.SetActive(gift);
        shopPanel.SetActive(!gift);
    }
}
