/*
 * Drives single features of the built scene one at a time, mostly by calling UI methods or
 * advancing frames and then reading active flags, texts, PlayerPrefs values and the captured log.
 * Timed behaviour is checked by choosing frame counts and frame lengths that land just before and
 * just after a threshold. Several tests call a show method and then its matching close method, so
 * each checks both the entered and the restored state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MiscTests : SceneTest
{
    GameObject countDown => Find("giftCountDown");

    [Fact]
    public void GiftCountdownShowsTimeLeftAndCloseAfter5s()
    {
        // At the default 1/30 s per frame, 145 frames come just short of 5 s and the 5 further
        // frames reach it, which is when the close button appears.
        Frames(145);
        Assert.False(Find("close").activeSelf);
        Frames(5);
        Assert.True(Find("close").activeSelf);
        Assert.Equal("00:14:54", Find("timeLeft2").GetComponent<Text>().text);
        Assert.True(countDown.activeSelf);
    }

    void AssertGiftEnded()
    {
        // The gift counts as ended only when both the countdown and the gift button are hidden and
        // the timeout pref reads 1.
        Assert.False(countDown.activeSelf || Find("giftButton").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("2018.11.7GiftTimeOut"));
    }

    [Fact]
    public void GiftCountdownEndsAfter900sOrWhenTheGiftIsBought()
    {
        // A single 899.9 s frame stays below the 900 s limit; the following 0.1 s frame reaches
        // it.
        Frames(1, 899.9f);
        Assert.True(countDown.activeSelf);
        Frames(1, 0.1f);
        AssertGiftEnded();
        // After the rebuild, marking shop entry 12 as bought must also end the gift within one
        // frame.
        Scene.Build();
        Base.shopDatas[12] = 1;
        Frames(1);
        AssertGiftEnded();
    }

    [Fact]
    public void SkinChanceAndSkinShowSwitchPanelsAndRestoreState()
    {
        // Showing the skin chance records in prefs that a skin was tried and at which level.
        ui.showSkinChance();
        Assert.True(ui.skinChanceBox.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("testedSkinStat"));
        Assert.Equal(Base.currentLevel, PlayerPrefs.GetInt("testSkinLevel"));
        ui.closeSkinChance();
        Assert.False(ui.skinChanceBox.activeSelf);
        // Progress 3 of 4 fills the bar to 0.75, and index 1 activates only the second entry of
        // SKINSLIST.
        ui.showSkin(1, 3, 4, "Cat");
        Assert.Equal(mc.userstat.ADING, mc.stat);
        Assert.Equal("3/4", ui.SKINSSHOWTRATEEXT.GetComponent<Text>().text);
        Assert.Equal("Cat", ui.SKINSSHOWTEXT.GetComponent<Text>().text);
        Assert.Equal(0.75f, ui.SKINSSHOWTBARIMG.GetComponent<Image>().fillAmount);
        Assert.Equal(new[] { false, true, false }, ui.SKINSLIST.Select(s => s.activeSelf));
        Assert.True(ui.SKINSSHOWTBAR.activeSelf && Find("skinShow").activeSelf && !Find("skinHide").activeSelf);
        // Closing from the ad state returns to READY with the skin hidden and neither the game nor
        // the main scene shown.
        ui.closeSkinShow();
        Assert.Equal(mc.userstat.READY, mc.stat);
        Assert.False(Find("skinShow").activeSelf || ui.gameScence.activeSelf || ui.mainScence.activeSelf);
        Assert.True(Find("skinHide").activeSelf);
        // UpdateSkinBox is expected to hide a skin box that was set active by hand.
        ui.skinBox.SetActive(true);
        ui.UpdateSkinBox();
        Assert.False(ui.skinBox.activeSelf);
    }

    [Fact]
    public void ASkinWithoutProgressHidesTheBarAndPlayKeepsTheGame()
    {
        mc.stat = mc.userstat.PLAYING;
        // Zero progress out of zero hides the bar instead of showing a ratio.
        ui.showSkin(0, 0, 0, "");
        Assert.False(ui.SKINSSHOWTBAR.activeSelf);
        // Unlike the previous test, closing while PLAYING keeps that state and brings the game
        // scene back.
        ui.closeSkinShow();
        Assert.Equal(mc.userstat.PLAYING, mc.stat);
        Assert.True(ui.gameScence.activeSelf);
    }

    [Fact]
    public void BuyingVipSetsThePrefHidesTheButtonAndPlaysASound()
    {
        Find("vipBox").GetComponent<BuyVip>().Buy();
        Assert.Equal(1, PlayerPrefs.GetInt("vip"));
        Assert.False(ui._VIP_Button.activeSelf || Find("vipBox").activeSelf);
        Assert.Contains("[Host] play sound diamond", Log);
    }

    [Fact]
    public void ATouchOrClickHidesTheBeginnerHint()
    {
        GameObject hint = Find("beginnerHint");
        // The hint only appears while the first-play pref is 1.
        PlayerPrefs.SetInt("isFirstPlay", 1);
        Frames(1);
        Assert.True(hint.activeSelf);
        Input.touchCount = 1;
        Frames(1);
        Assert.False(hint.activeSelf);
        // The default of 1 makes this pass only if the touch wrote 0 into the pref.
        Assert.Equal(0, PlayerPrefs.GetInt("isFirstPlay", 1));
        // The hint is shown again by hand so the mouse path is checked apart from the touch path.
        hint.SetActive(true);
        Input.mouseButtonDown = 0;
        Frames(1);
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void EveryThirdAdGivesAPoint()
    {
        // Each ADSLimitAdd call reports through its out parameter whether this ad earned a point;
        // six calls give points on the third and sixth.
        int[] points = Enumerable.Range(0, 6).Select(i => { ui.ADSLimitAdd(out int p); return p; }).ToArray();
        Assert.Equal(new[] { 0, 0, 1, 0, 0, 1 }, points);
    }

    [Fact]
    public void AFlyingIconReachesTheCounterGrowsAndGoes()
    {
        SingletonManager<mc>.Instance.picMove("spirit");
        GameObject pic = Find("picMove(Clone)");
        Assert.Equal("spirit", pic.GetComponent<Image>().overrideSprite.name);
        // After 28 frames the icon sits on the spirit counter, scaled up; 5 more frames remove its
        // clone entirely, so Find returns null.
        Frames(28);
        Assert.Equal(ui.spiritCount.transform.position, pic.transform.position);
        Assert.True(pic.activeSelf && pic.transform.localScale.x > 1);
        Frames(5);
        Assert.Null(Find("picMove(Clone)"));
    }

    [Fact]
    public void StartPlaysTheNamedClipAndStopsOthers()
    {
        Assert.True(Find("logo").GetComponent<Animation>().IsPlaying("logoIn"));
        // The clip idle is started before PlayAnimationOnstart is attached, so one frame later the
        // component must have stopped it.
        Animation anim = new GameObject("intro").AddComponent<Animation>();
        anim.Play("idle", PlayMode.StopSameLayer);
        PlayAnimationOnstart start = anim.gameObject.AddComponent<PlayAnimationOnstart>();
        start.m_anim = anim;
        start.m_name = "in";
        Frames(1);
        Assert.False(anim.IsPlaying("idle"));
    }

    [Fact]
    public void BuyConfigGivesCountsAndSpriteOfEachType()
    {
        BuyConfig config = Find("ResourceShop").GetComponent<BuyConfig>();
        int[][] counts = { new[] { 5, 20, 50 }, new[] { 100, 500 }, new[] { 1, 5, 10 } };
        string[] sprites = { "tili", "coin", "revive" };
        for (int i = 0; i < 3; i++)
        {
            // The loop index doubles as the enum value, so the arrays above follow the order of
            // initBuyCellItem.BuyType.
            BuyConfigInstance c = config.GetConfig((initBuyCellItem.BuyType)i);
            Assert.Equal(counts[i], c.counts);
            Assert.Equal(sprites[i], c.sprite.name);
            Assert.Equal(counts[i].Length, c.len);
            // Every type shares the config's single TTexts array.
            Assert.Equal(config.TTexts, c.texts);
        }
    }

    [Fact]
    public void StartMakesAndInitializesTheAdManager()
    {
        Assert.NotNull(Find("CMBAdmobUtil"));
        Assert.Contains("[CMPAdmobUtil] initialize Ended.", Log);
    }

    [Fact]
    public void FieldsAreFoundByNameAndStringValue()
    {
        // ContainsByName matches field names and ContainsByValue matches the fields' string
        // values, so each spelling passes only one of the two.
        Assert.True(alranix.TContainsField<Game.SerializableName>.ContainsByName("GameLevel"));
        Assert.False(alranix.TContainsField<Game.SerializableName>.ContainsByName("game_level"));
        Assert.True(alranix.TContainsField<Game.SerializableName>.ContainsByValue("game_level"));
        Assert.False(alranix.TContainsField<Game.SerializableName>.ContainsByValue("GameLevel"));
        Assert.False(alranix.TContainsField<Base>.ContainsByValue(Base.currentLevel.ToString()));
        Assert.True(alranix.TContainsField<Game.GameLevel>.ContainsByValue("game_level"));
    }

    [Fact]
    public void AnglesSortDescending()
    {
        List<SortAngle> list = new[] { 10f, 30f, 20f }.Select(a => new SortAngle { Angle = a }).ToList();
        // List.Sort uses SortAngle's own comparison, which must put larger angles first.
        list.Sort();
        Assert.Equal(new[] { 30f, 20f, 10f }, list.Select(s => s.Angle));
    }

    [Fact]
    public void OnlyTheCoinsAreFulfilled()
    {
        DemoInventory inventory = new GameObject("inventory").AddComponent<DemoInventory>();
        inventory.Fulfill("100.gold.coins");
        Assert.Contains("You Got Money!", Log);
        // Clearing the log lets the next assertion require the rejection message to be the only
        // output.
        ClearLog();
        // Product ids are matched with their case, so the upper-case id is rejected.
        inventory.Fulfill("100.GOLD.COINS");
        Assert.Equal("Unrecognized productId \"100.GOLD.COINS\"", Log.Trim());
    }

    [Fact]
    public void TheVendorIsStoredUnderAdVendor()
    {
        Assert.Equal("AdMob", new MoPubMediationSetting("AdMob")["adVendor"]);
    }

    [Fact]
    public void SecondBoxesHideEveryPanelAndTheMenuReturnsWhenReady()
    {
        Transform box = ui.secondFuncBox.transform;
        Find("shop").SetActive(true);
        // Opening a secondary box hides the menu, the main scene and every child of secondFuncBox.
        ui.OpenSecondBox();
        Assert.False(ui.MM.activeSelf || ui.mainScence.activeSelf);
        Assert.All(Enumerable.Range(0, box.childCount), i => Assert.False(box.GetChild(i).gameObject.activeSelf));
        // Closing while PLAYING must leave the main scene hidden; only in READY does closing bring
        // it back and hide the shop.
        mc.stat = mc.userstat.PLAYING;
        ui.CloseSecondBox();
        Assert.False(ui.mainScence.activeSelf);
        mc.stat = mc.userstat.READY;
        Find("shop").SetActive(true);
        ui.CloseSecondBox();
        Assert.True(ui.mainScence.activeSelf);
        Assert.False(Find("shop").activeSelf);
        ui.mainScence.SetActive(false);
        ui.showMainMenu();
        Assert.True(ui.mainScence.activeSelf);
        ui.OpenADBox();
        Assert.True(ui.ADBox.activeSelf);
        ui.CloseADBox();
        Assert.False(ui.ADBox.activeSelf);
    }
}
