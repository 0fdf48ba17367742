/*
 * Checks the play report sent at the end of a level, the level record types and the text loader.
 * Play drives one session through start, pause, resume and the end coroutine. Tests then read the
 * outgoing request from the captured log, where the host prints each web request it makes. Load
 * runs a new loader on raw bytes, requires it to report success and returns its decoded text.
 */
using System;
using System.Text;
using Game;
using UnityEngine;
using Xunit;

public class RecordTests : SceneTest
{
    void Play()
    {
        PlayerInfoCollecte collecte = Find("PlayerInfoCollecte").GetComponent<PlayerInfoCollecte>();
        DateTimeOffset t0 = DateTimeOffset.Now;
        // Level 7 starts at t0, pauses at 10 s and resumes at 60 s, then ends at 70 s with a win
        // and counts 1, 2 and 3; the 50 paused seconds are left out, giving Dtime 20.
        collecte.setStart(t0, 7);
        PlayerInfoCollecte.setPause(collecte, t0.AddSeconds(10));
        PlayerInfoCollecte.setActive(collecte, t0.AddSeconds(60));
        collecte.StartCoroutine(PlayerInfoCollecte.setEnd(collecte, t0.AddSeconds(70), true, 1, 2, 3));
    }

    [Fact]
    public void APlayReportCountsPlayTimeWithoutPausesAndEscapesTheName()
    {
        // The space and the ampersand must become %20 and %26, or the ampersand would split the
        // query into another parameter.
        Base.currentName = "a b&c";
        Play();
        Assert.Contains("&name=a%20b%26c&", Log);
        Assert.Contains("[Host] WWW http://stats.example/XiaoQiuInfoSave3.asp?id=", Log);
        Assert.Contains("&Dtime=20&level=7&Result=True&", Log);
        Assert.Contains("&reviveCount=1&reviveMoneyCount=2&tili_count=3&", Log);
    }

    [Fact]
    public void NoConsentOrGametype2SendsNothing()
    {
        // Each Play call is blocked by one condition, first the missing consent and then gametype
        // 2.
        Find("gdpr").GetComponent<CMPGDPRUtils>().agreed = false;
        Play();
        Find("gdpr").GetComponent<CMPGDPRUtils>().agreed = true;
        Base.gametype = 2;
        Play();
        Assert.DoesNotContain("[Host] WWW", Log);
    }

    [Fact]
    public void LevelRecordsIndexByLevelAndToday()
    {
        Assert.Equal(7, new GameLevel { Index = "7" }.level);
        Assert.Equal("8", new GameLevel { level = 8 }.Index);
        // Whatever Index is assigned, a GameLevelDay reports today's yyyyMMdd in both Index and
        // date.
        GameLevelDay day = new GameLevelDay { Index = "20000101" };
        string today = DateTime.Now.ToString("yyyyMMdd");
        Assert.Equal(today, day.Index);
        Assert.Equal(today, day.date);
    }

    [Fact]
    public void OnlineTimeAddsOnlyWhenTheTickIsLater()
    {
        GameLevelDay day = new GameLevelDay { time = 100 };
        // 90 is not after the stored time of 100, so nothing is added; 150 then adds 150 - 100 =
        // 50.
        day.update_online(90);
        Assert.Equal(0, day.online);
        day.update_online(150);
        Assert.Equal(50, day.online);
    }

    static string Load(params byte[] bytes)
    {
        TextLoader loader = new TextLoader();
        Assert.True(loader.load(bytes));
        return loader.data;
    }

    [Fact]
    public void TextLoaderDropsTheUtf8Mark()
    {
        Assert.Equal("hé", Load(0xEF, 0xBB, 0xBF, 0x68, 0xC3, 0xA9));
    }

    [Fact]
    public void TextLoaderReadsUtf16BigEndianAndPlainTextAndFailsOnNull()
    {
        Assert.Equal("hé", Load(0xFE, 0xFF, 0x00, 0x68, 0x00, 0xE9));
        Assert.Equal("hé", Load(Encoding.Default.GetBytes("hé")));
        // A null input makes load return false and log an error rather than throw.
        Assert.False(new TextLoader().load(null));
        Assert.Contains("Error: [TextLoader] load data error", Log);
    }
}
