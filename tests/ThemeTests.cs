/*
 * Checks how a game type and level choose the theme, ambient light, glass flag and background.
 * Level numbers go through ChangeThemes.getLevelType, and game type 1 selects the boss theme.
 * Shown switches backgrounds and returns which of background0 to background10 are active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ThemeTests : SceneTest
{
    ChangeThemes themes => Find("colorScheme").GetComponent<ChangeThemes>();

    static bool glass => SingletonManager<mc>.Instance.isGlass;

    static int[] Shown(int gameType, int index)
    {
        Find("ChangeBackgrounds").GetComponent<ChangeBackgrounds>().change(gameType, index);
        return Enumerable.Range(0, 11).Where(i => Find("background" + i).activeSelf).ToArray();
    }

    [Fact]
    public void ALevelGetsItsThemeLightBackgroundAndGlass()
    {
        themes.change(0, 3);
        Assert.Same(Find("theme3").GetComponent<Theme>(), ChangeThemes.m_chooseTheme);
        Assert.Equal(new Color(3 / 11f, 0.5f, 0.5f), RenderSettings.ambientLight);
        Assert.True(glass);
        Assert.False(Find("backgroundBase").activeSelf);
        Assert.Equal("theme3Background(Clone)", themes.m_BackGroundParent.transform.GetChild(0).name);
        Assert.Equal(new[] { 3 }, Shown(0, 3));
    }

    [Fact]
    public void LevelTypeWrapsAbove10AndOnlyLevels1To4AreGlass()
    {
        // getLevelType keeps 10 but maps 13 to 3 and 20 to 0, so levels above 10 reuse the types
        // of 1 to 10.
        Assert.Equal(new[] { 10, 3, 0 }, new[] { 10, 13, 20 }.Select(ChangeThemes.getLevelType));
        foreach (int level in new[] { 0, 1, 4, 5, 11, 15 })
        {
            themes.change(0, level);
            // Glass holds when the level modulo 10 is 1 to 4, so of these levels only 1, 4 and 11
            // qualify.
            Assert.Equal(level % 10 is > 0 and < 5, glass);
        }
    }

    [Fact]
    public void AThemeWithoutLightTakesItsBaseLight()
    {
        themes.change(0, 4);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), RenderSettings.ambientLight);
    }

    [Fact]
    public void ABossLevelTakesTheBossThemeAndEffect()
    {
        themes.change(1, 3);
        Assert.Same(Find("bossTheme").GetComponent<Theme>(), ChangeThemes.m_chooseTheme);
        Assert.Equal(new Color(1, 0.5f, 0.5f), RenderSettings.ambientLight);
        Assert.Equal("bossThemeBackground(Clone)", themes.m_BackGroundParent.transform.GetChild(0).name);
        Assert.Equal("bossEffect(Clone)", Find("Main Camera").transform.GetChild(0).name);
    }

    [Fact]
    public void BackgroundsFollowTheLevelTypeAndABossShowsBackground0()
    {
        // Its result is ignored; it shows another background first, so the next checks also
        // require that one to be hidden again.
        Shown(0, 5);
        Assert.Equal(new[] { 3 }, Shown(0, 13));
        Assert.Equal(new[] { 10 }, Shown(0, 10));
        Assert.Equal(new[] { 0 }, Shown(0, 20));
        // A boss level shows background 0 whatever its level number.
        Assert.Equal(new[] { 0 }, Shown(1, 5));
    }
}
