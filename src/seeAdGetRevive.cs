/*
 * Starts a rewarded-ad flow. It can store the current time in PlayerPrefs, loads the gift config
 * if it has not been loaded yet, and picks its second gift. It then reports ad data and opens the
 * no-ad box with that gift.
 */
using UnityEngine;

public class seeAdGetRevive : MonoBehaviour
{
    public void onClick(bool bRegisterTime)
    {
        startADS(bRegisterTime);
    }

    public void startADS(bool bRegisterTime)
    {
        if (bRegisterTime)
        {
            RegisterTime();
        }
        #region Vistual
        GiftShopConfig _config = GiftShopConfig.instance;
        if (_config._Gifts == null)
        {
            _config.LoadConfig();
        }

        int nAllItem = _config._Gifts.Count;
        GiftItemConfigInstanceCSV _tGift = null;
        // The loop only picks the item at index 1, so _tGift stays null when fewer than two gifts
        // exist.
        for (int i = 0; i < nAllItem; i++)
        {
            GiftItemConfigInstanceCSV _temp = _config._Gifts[i];
            if (i == 1)
            {
                _tGift = _temp;
                break;
            }
        }
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 5, 101, 0, true, 0, false, "COIN");
        SingletonManager<UI>.Instance.OpenNOADBox(2, _tGift);
        #endregion
    }

    public void RegisterTime()
    {
        PlayerPrefs.SetString(M_ChanceToGetReviveShowCheck.strLoginSeeAdGetReward, System.DateTime.Now.ToString());
    }
}
