/*
 * Checks what the scene sets up on start: canvas matching, sound volume, the ad manager and a
 * ready rewarded video, for the default and a wide screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void StartMatchesTheScreenAppliesSoundAndRequestsAVideo()
    {
        Assert.Equal(0, ui.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(CMPAdmobManager.Instance.IsRewardedVideoReady());
        Assert.Contains("[CMPAdmobUtil] initialize Ended.", Log);
        Assert.Contains("GAME, 5, 101, 0, True, 0, False, START", Log);
    }

    [Fact]
    public void AWideScreenMatchesTheHeight()
    {
        // The width applies only to this rebuild and is put back before asserting.
        Screen.width = 2160;
        Scene.Build();
        Screen.width = 1080;
        Assert.Equal(1, UI.Instance.GetComponent<CanvasScaler>().matchWidthOrHeight);
    }
}
