/*
 * xUnit tests that run on a SceneTest scene, push the ad flows through ui.OpenNOADBox,
 * ui.OpenADBox, the ad event handlers and the seeAdGetRevive click, then read back what changed.
 * They check the counters in Base, the player's state in mc, the sprite on the flying reward icon,
 * the ad manager's log lines and today's ad record. Some tests first set a precondition, such as
 * no network, the no-ads flag, a dead player or a destroyed ad manager. By these assertions,
 * argument 0 leads to the interstitial, 1 to the spirit reward and 2 to the revive reward.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests : SceneTest
{
    /// <summary>
    /// The ad record that the analytics cache holds under today's local date written as yyyyMMdd;
    /// the test that clicks for a revive reads it twice, after the click.
    /// </summary>
    static Game.GameAdsDay Today
    {
        get { return alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(DateTime.Now.ToString("yyyyMMdd")); }
    }

    /// <summary>
    /// Name of the sprite on the clone of picMove, or null when Find gives nothing or a destroyed
    /// object, since Unity objects convert to false then.
    /// </summary>
    static string FlyingIcon()
    {
        GameObject icon = Find("picMove(Clone)");
        return icon ? icon.GetComponent<Image>().overrideSprite.name : null;
    }

    [Fact]
    public void SpiritVideoAddsSpiritWithItsIcon()
    {
        ui.OpenNOADBox(1);
        Assert.Equal(Config.Instance.vardata.getInt(Config.ADForSpirit, "0"), Base.currentSpirit);
        Assert.Equal("spirit", FlyingIcon());
        // One tuple assertion: the ad box is closed and the player is back in READY.
        Assert.Equal((false, mc.userstat.READY), (ui.ADBox.activeSelf, mc.stat));
        Assert.True(CMPAdmobManager.Instance.IsRewardedVideoReady());
    }

    [Fact]
    public void NoAdsSkipsTheInterstitialShownOtherwise()
    {
        CMPAdmobManager.Instance.RequestInterstitialAd(false);
        // Clearing after the request keeps the request's own log lines out, so the first check
        // sees only what the no-ads call wrote.
        ClearLog();
        Base.isNoAds = true;
        ui.OpenNOADBox(0);
        Assert.DoesNotContain("[CMPAdmob]", Log);
        Base.isNoAds = false;
        ui.OpenNOADBox(0);
        Assert.Contains("[CMPAdmob] show interstitial ads....", Log);
    }

    [Fact]
    public void OfflineReviveVideoGrantsNothing()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        ui.OpenNOADBox(2);
        // Offline, the revive count stays at its starting 3, the video still reports ready and no
        // icon flies.
        Assert.Equal((3, true, (string)null), (Base.currentReverseMoney, CMPAdmobManager.Instance.IsRewardedVideoReady(), FlyingIcon()));
    }

    [Fact]
    public void VideoNotLoadedIsRequestedAndTheBoxCloses()
    {
        UnityEngine.Object.Destroy(CMPAdmobManager.Instance.gameObject);
        ui.OpenADBox();
        ui.OpenNOADBox(1);
        // With the manager's object destroyed before the calls, no spirit is granted and the box
        // ends closed, while Instance then reports a ready video.
        Assert.Equal((true, false, 0), (CMPAdmobManager.Instance.IsRewardedVideoReady(), ui.ADBox.activeSelf, Base.currentSpirit));
    }

    [Fact]
    public void DeadPlayerIsRevivedOnceTheVideoGivesEnoughTokens()
    {
        mc.stat = mc.userstat.DEAD;
        ui._mc.restartMenu.SetActive(true);
        Base.currentReverseMoney = 0;
        PlayerPrefs.SetInt("FailCount", 3);
        ui.OpenNOADBox(2);
        Assert.Equal((mc.userstat.DEAD, 2), (mc.stat, Base.currentReverseMoney));
        // The first video left the player dead with 2 tokens; the second brings them back to
        // PLAYING and hides the restart menu.
        ui.OpenNOADBox(2);
        Assert.Equal((mc.userstat.PLAYING, false), (mc.stat, ui._mc.restartMenu.activeSelf));
    }

    [Fact]
    public void AdEventsCountInTheDaysRecordAndAreLogged()
    {
        Game.GameAdsDay day = Today;
        ClearLog();
        EventHandler<EventArgs>[] handlers =
        {
            ui.onHandleInterstitialAdLoaded, ui.onHandleInterstitialAdOpened, ui.onHandleInterstitialAdFailed,
            ui.onHandleRewardBasedVideoAdLoaded, ui.onHandleRewardBasedVideoAdOpened, ui.onHandleRewardBasedVideoAdFailed,
            ui.onHandleRewardBasedVideoAdRewarded, ui.onHandleBannerAdLoaded, ui.onHandleBannerAdFailed
        };
        foreach (EventHandler<EventArgs> handler in handlers)
        {
            handler(null, EventArgs.Empty);
        }
        // Expected counts match the handlers array by position; note that the rewarded-video
        // loaded count is expected at 2.
        Assert.Equal(new[] { 1, 1, 1, 2, 1, 1, 1, 1, 1 }, new[] { day.interstitial_ok, day.interstitial_opened, day.interstitial_fail, day.rewardvideo_ok, day.rewardvideo_opened, day.rewardvideo_fail, day.rewardvideo_rewarded, day.banner_ok, day.banner_fail });
        // Splitting on the tag gives one more piece than there are matches, so nine handlers give
        // nine log entries for this day.
        Assert.Equal(9, Log.Split("game_ads_day " + day.date).Length - 1);
    }

    [Fact]
    public void WatchingAnAdForAReviveAddsTokens()
    {
        Find("seeAdGetRevive").GetComponent<seeAdGetRevive>().onClick(true);
        Assert.True(PlayerPrefs.HasKey(M_ChanceToGetReviveShowCheck.strLoginSeeAdGetReward));
        // 3 is the starting revive count, as in the offline test, plus the configured reward per
        // ad.
        Assert.Equal(3 + Config.Instance.vardata.getInt(Config.ADForRevive, "0"), Base.currentReverseMoney);
        Assert.Equal("revivemoney", FlyingIcon());
        Assert.Equal((1, 1), (Today.rewardvideo_opened, Today.rewardvideo_rewarded));
    }
}
