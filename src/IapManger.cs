/*
 * Buys a product through the store and applies what it grants: the no-ads flag, or shop slot 12.
 */
using UnityEngine;

public class IapManger
{
    public static IapManger instance = new IapManger();
    public IStore store = new UnpaidStore();

    public void BuyProductID(string id)
    {
        // When the purchase fails, only a log line is written. With UnpaidStore, every purchase
        // fails.
        if (!store.Purchase(id))
            Debug.Log("Purchase failed: " + id);
        else if (id == "com.seltalix.jumprelax_noads")
            Base.isNoAds = true;
        else if (id == "com.seltalix.jumprelax_zombie")
            Base.shopDatas[12] = 1;
    }
}
