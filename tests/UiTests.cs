/*
 * Tests the main UI: settings, sound and vibration toggles, message boxes, currency text, the
 * progress bar and the revive flow. Panels.Active reads activeSelf of each object in the order
 * given, so one assertion can compare a whole group of panels. TextOf reads the Text component of
 * an object.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public static class Panels
{
    public static bool[] Active(params GameObject[] objects)
    {
        return objects.Select(o => o.activeSelf).ToArray();
    }
}

public class UiTests : SceneTest
{
    static string TextOf(GameObject go)
    {
        return go.GetComponent<Text>().text;
    }

    [Fact]
    public void FramesFillTheBarShowRestartInTimeAndHideTheSkinTip()
    {
        mc player = ui._mc;
        // With platform 5 and one-second frames, the bar is half full and tinted (0.5, 0.5, 0)
        // after the first frame, the restart button appears after the second and the skin tip
        // hides after the third.
        player.currentPlayformId = 5;
        player.restartMenu.SetActive(true);
        ui.skinTip.SetActive(true);
        Frames(1, 1);
        Assert.Equal(0.5f, player.progression.fillAmount);
        Assert.Equal(new Color(0.5f, 0.5f, 0), player.progression.color);
        Assert.Equal(new[] { false, true }, Panels.Active(player.restartBTN, ui.skinTip));
        Frames(1, 1);
        Assert.Equal(new[] { true, true }, Panels.Active(player.restartBTN, ui.skinTip));
        Frames(1, 1);
        Assert.Equal(new[] { true, false }, Panels.Active(player.restartBTN, ui.skinTip));
    }

    [Fact]
    public void TapToPlayHidesTheMenusAndStartsTheLevel()
    {
        ui.OpenNewSettingBox();
        // A fail count of 4 is reset to 0 once the level starts.
        PlayerPrefs.SetInt("FailCount", 4);
        ui.Play();
        ui.GamePlay();
        Assert.Equal(new[] { false, false, false, false, true }, Panels.Active(ui.stageText, ui.settingBox, ui.MM, ui.mainScence, ui.InfoBox));
        Assert.Equal(mc.userstat.PLAYING, mc.stat);
        Assert.Equal(0, PlayerPrefs.GetInt("FailCount"));
        // Starting a level creates the play record used by the end-of-level report.
        Assert.NotNull(PlayerInfoCollecte.info);
        Assert.Equal(("0", "3"), (TextOf(ui.spiritCount), TextOf(ui.ReviveCount)));
    }

    [Fact]
    public void SettingsToggleTheMenuAndOpenWithTheSavedState()
    {
        // The first click shows only the sound button and hides no-ads, shop and store; the second
        // click reverses each.
        ui.SettingsClicked();
        Assert.Equal(new[] { true, false, false, false }, Panels.Active(ui.soundButton, ui.noadsButton, ui.shopButton, ui.storeButton));
        ui.SettingsClicked();
        Assert.Equal(new[] { false, true, true, true }, Panels.Active(ui.soundButton, ui.noadsButton, ui.shopButton, ui.storeButton));
        // The saved sound state is applied when the box opens, muting the listener and showing the
        // sound-off icon.
        PlayerPrefs.SetInt("soundsOn", 0);
        ui.OpenNewSettingBox();
        Assert.Equal(new[] { true, true, false }, Panels.Active(ui.settingBox, ui.soundoff, ui.vibrateoff));
        Assert.Equal(0, AudioListener.volume);
        ui.CloseNewSettingBox();
        Assert.False(ui.settingBox.activeSelf);
    }

    [Fact]
    public void SoundsClickedFlipsTheSound()
    {
        // GetInt's default of 1 means the 0 seen here was written by the click.
        ui.SoundsClicked();
        Assert.Equal((0, 0f, true), (PlayerPrefs.GetInt("soundsOn", 1), AudioListener.volume, ui.soundoff.activeSelf));
        ui.SoundsClicked();
        Assert.Equal((1, 1f, false), (PlayerPrefs.GetInt("soundsOn"), AudioListener.volume, ui.soundoff.activeSelf));
    }

    [Fact]
    public void VibrateClickedFlipsVibrationAndVibratesWhenOn()
    {
        ui.VibrateClicked();
        // Turning vibration off must not vibrate; turning it back on does.
        Assert.Equal((0, 0, true), (PlayerPrefs.GetInt("vibrateOn", 1), Base.vibrateOn, ui.vibrateoff.activeSelf));
        Assert.DoesNotContain("[Host] vibrate", Log);
        ui.VibrateClicked();
        Assert.Equal((1, 1, false), (PlayerPrefs.GetInt("vibrateOn"), Base.vibrateOn, ui.vibrateoff.activeSelf));
        Assert.Contains("[Host] vibrate", Log);
    }

    [Fact]
    public void ShowGCAsksForTheLeaderboard()
    {
        ui.ShowGC();
        Assert.Contains("[Host] show leaderboard UI", Log);
    }

    [Fact]
    public void ShopClickedPlaysComingSoon()
    {
        ui.ShopClicked();
        Assert.Contains("[Host] animator skinsComingSoon plays Base Layer.comingSoon", Log);
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        ui.StartRateUs();
        Assert.Contains("[Host] open URL market://details?id=" + Application.identifier, Log);
    }

    [Fact]
    public void CurrencyShowsSpiritMaxAndReviveTokens()
    {
        int max = Config.Instance.vardata.getInt(Config.SpiritMax, "0");
        // One below the maximum shows the count with an empty timer text; at the maximum the timer
        // text reads MAX.
        Base.currentSpirit = max - 1;
        Base.currentReverseMoney = 7;
        ui.updateDataCurrency();
        Assert.Equal((max - 1 + "", "", "7"), (TextOf(ui.spiritCount), TextOf(ui.spiritRemainTime), TextOf(ui.ReviveCount)));
        Base.currentSpirit = max;
        ui.updateDataCurrency();
        Assert.Equal((max + "", "MAX"), (TextOf(ui.spiritCount), TextOf(ui.spiritRemainTime)));
    }

    [Fact]
    public void MessageBoxesShowTheirPartsAndRunCallbacksOnce()
    {
        int closed = 0, yes = 0, no = 0;
        ui.MessageBox("text", "title", () => closed++);
        Assert.Equal(new[] { true, true, true, false, false, false }, Panels.Active(ui.messagebox, ui.messageTitle, ui.messageClose, ui.messageYes, ui.messageNo, ui.messageICON));
        Assert.Equal(("text", "title"), (TextOf(ui.messageText), TextOf(ui.messageTitle)));
        // The second close must not run the callback again, so closed stays 1.
        ui.CloseMessageBox();
        ui.CloseMessageBox();
        Assert.Equal(1, closed);
        Assert.Equal(new[] { false, false }, Panels.Active(ui.messagebox, ui.messageTitle));
        // With an empty title the title stays hidden and the close button gives way to Yes and No;
        // icon index 1 selects icons[1].
        ui.MessageBoxYes_No("ask", "", () => yes++, () => no++, 1);
        Assert.Equal(new[] { true, true, true, true, false, false }, Panels.Active(ui.messagebox, ui.messageYes, ui.messageNo, ui.messageICON, ui.messageClose, ui.messageTitle));
        Assert.Equal(("ask", "Yes", "No"), (TextOf(ui.messageText), TextOf(ui.messageYes.transform.GetChild(0).gameObject), TextOf(ui.messageNo.transform.GetChild(0).gameObject)));
        Assert.Same(ui.icons[1], ui.messageICON.GetComponent<Image>().sprite);
        ui.messageYes.GetComponent<Button>().onClick.Invoke();
        Assert.Equal((1, 0), (yes, no));
        ui.messageNo.GetComponent<Button>().onClick.Invoke();
        Assert.Equal((1, 1), (yes, no));
        // Null callbacks replace the earlier ones, so Yes then calls nothing, and index 9 falls
        // back to icons[0].
        ui.MessageBoxYes_No("ask", "", null, null, 9);
        ui.messageYes.GetComponent<Button>().onClick.Invoke();
        Assert.Equal((1, 1), (yes, no));
        Assert.Same(ui.icons[0], ui.messageICON.GetComponent<Image>().sprite);
    }

    [Fact]
    public void PaidReviveSpendsFailCountTokensAndRaisesThePrice()
    {
        // FailCount 3 sets the price shown as x3; reviving spends the 3 tokens, leaving 0, returns
        // to PLAYING and hides the restart menu, and the next price is x4.
        PlayerPrefs.SetInt("FailCount", 3);
        mc.stat = mc.userstat.DEAD;
        ui._mc.restartMenu.SetActive(true);
        ui.ShowRevive(0);
        Assert.Equal("x3", TextOf(ui.reviveCountText));
        ui.Revive();
        Assert.Equal((0, "0", mc.userstat.PLAYING, false), (Base.currentReverseMoney, TextOf(ui.ReviveCount), mc.stat, ui._mc.restartMenu.activeSelf));
        ui.ShowRevive(0);
        Assert.Equal("x4", TextOf(ui.reviveCountText));
    }

    [Fact]
    public void TooFewTokensOpenTheShopUnlessReviveIsInfinite()
    {
        // A price of 4 against 3 tokens makes the revive fail and open the shop on type 2; with
        // infinite revive it succeeds and all 3 tokens remain.
        PlayerPrefs.SetInt("FailCount", 4);
        mc.stat = mc.userstat.DEAD;
        ui.ShowRevive(0);
        ui.Revive();
        Assert.Equal((mc.userstat.DEAD, true, 2), (mc.stat, Find("shop").activeSelf, ui._giftShop.shopType));
        Base.isInifiteRevive = true;
        ui.Revive();
        Assert.Equal((mc.userstat.PLAYING, 3), (mc.stat, Base.currentReverseMoney));
    }
}
