/*
 * Exercises the gift shop, the resource shop and in-app purchases through the scene's UI. Gifts
 * reads the gift items in the order of the shop layout's children. Purchases go through
 * IapManger.instance.store, which in the unpaid tests logs the request and fails; one test swaps
 * in PaidStore, which records each requested product id and reports success.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    class PaidStore : IStore
    {
        public List<string> bought = new List<string>();

        public bool Purchase(string productId)
        {
            bought.Add(productId);
            return true;
        }
    }

    List<initGiftItem1> Gifts()
    {
        Transform layout = ui.shopShowControll.shopObj.transform.Find("layout");
        return Enumerable.Range(0, layout.childCount).Select(i => layout.GetChild(i).GetComponent<initGiftItem1>()).ToList();
    }

    [Fact]
    public void GiftShopShowsItsTypeThenTheGiftSide()
    {
        ShopShowControll shop = ui.shopShowControll;
        ui.OpenGiftBox();
        // Opening the gift box titles it SHOP and hides the menu and the main scene.
        Assert.Equal(("SHOP", false, false), (ui.shopTitle.GetComponent<Text>().text, ui.MM.activeSelf, ui.mainScence.activeSelf));
        shop.ShowShop(2);
        // Shop type 2 lists the gifts with config ids 1 and 2.
        Assert.Equal(new[] { 1, 2 }, Gifts().Select(g => g.itemConfig.id));
        Assert.Equal(new[] { true, true, true, true, false, false, false, false }, Panels.Active(shop.gameObject, shop.shopObj, shop.shopBack, shop.giftBt, shop.giftBack, shop.shopBt, ui.skinSetting, ui.gameScence));
        // Switching to skins flips the groups: skin settings and the gift-side buttons show while
        // the shop panels hide.
        ui.OpenSkinBox();
        Assert.Equal(new[] { true, true, true, true, false, false, false, false }, Panels.Active(shop.gameObject, ui.skinSetting, shop.giftBack, shop.shopBt, shop.shopObj, shop.shopBack, shop.giftBt, shop.skin_setting.shopPanel));
        ui.CloseGiftBox();
        Assert.Equal(new[] { false, true }, Panels.Active(shop.gameObject, ui.mainScence));
    }

    [Fact]
    public void LoadedVideoMarksTheFirstGiftPaidByAds()
    {
        ui.shopShowControll.ShowShop(2);
        // With a rewarded video loaded, the second gift shows its ad icon instead of its limit
        // text, while the first keeps its limit text.
        CMPAdmobManager.Instance.RequestRewardedVideoAd(false);
        List<initGiftItem1> gifts = Gifts();
        Assert.Equal(new[] { false, true, true, false }, Panels.Active(gifts[0].ADICON, gifts[0].transform.Find("limitText").gameObject, gifts[1].ADICON, gifts[1].transform.Find("limitText").gameObject));
    }

    [Fact]
    public void ResourceShopShowsTheCellsOfItsType()
    {
        TiliAddChild shop = ui._ResouceShop;
        // Type 1 is the coin type, whose BuyConfig counts are 100 and 500, matching the count
        // texts and icon checked below.
        ui.OpenResourceBox(1);
        Assert.Equal(new[] { true, true, true, false, false }, Panels.Active(shop.gameObject, shop.cells[0].gameObject, shop.cells[1].gameObject, shop.cells[2].gameObject, ui.mainScence));
        Assert.Equal(("small", "100", "coin", "500"), (shop.cells[0].text.text, shop.cells[0].count.text, shop.cells[0].icon.sprite.name, shop.cells[1].count.text));
        ui.CloseRsourceBox();
        Assert.Equal(new[] { false, true }, Panels.Active(shop.gameObject, ui.mainScence));
    }

    [Fact]
    public void UnpaidNoAdsGrantsNothing()
    {
        ui.showNoads();
        Assert.True(ui.noadsBox.activeSelf);
        // The store refuses the purchase, so no-ads stays off and its box is closed.
        ui.PayNOAds();
        Assert.Contains("Store asked to buy com.seltalix.jumprelax_noads", Log);
        Assert.Contains("Purchase failed: com.seltalix.jumprelax_noads", Log);
        Assert.Equal((false, false), (Base.isNoAds, ui.noadsBox.activeSelf));
        ui.showNoads();
        ui.closeNoads();
        Assert.False(ui.noadsBox.activeSelf);
    }

    [Fact]
    public void UnpaidGiftBundleGrantsNothing()
    {
        ui.buy2018_11_8_gift_boundle();
        Assert.Contains("Store asked to buy com.seltalix.jumprelax_zombie", Log);
        Assert.Contains("Purchase failed: com.seltalix.jumprelax_zombie", Log);
        Assert.Equal(0, Base.shopDatas[12]);
    }

    [Fact]
    public void PaidStoreGrantsNoAdsOnceAndTheBundle()
    {
        PaidStore store = new PaidStore();
        IapManger.instance.store = store;
        try
        {
            // The second PayNOAds must not ask the store again once no-ads is granted, so the
            // store lists that product only once.
            ui.PayNOAds();
            ui.PayNOAds();
            ui.buy2018_11_8_gift_boundle();
            Assert.Equal((true, 1), (Base.isNoAds, Base.shopDatas[12]));
            Assert.Equal(new[] { "com.seltalix.jumprelax_noads", "com.seltalix.jumprelax_zombie" }, store.bought);
        }
        finally
        {
            // Restores the failing store even when an assertion above throws.
            IapManger.instance.store = new UnpaidStore();
        }
    }
}
