/*
 * Keeps the player's progress and currencies as statics on a scene singleton whose object also
 * holds the level's platforms. AddRiviveMoney and AddUserSprite change a count and then refresh
 * the matching text through UI.Instance. StartGame resets the fail count that mc.Revive raises and
 * sets mc to PLAYING.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Base : SingletonManager<Base>
{
    public List<GameObject> platforms;
    public static int gametype, currentLevel, forceCount, showADCount, vibrateOn, currentSpirit, currentReverseMoney, testedSkinStat, testSkinLevel;
    public static string currentName;
    public static int[] shopDatas = new int[13];
    public static bool isInifiteRevive, isNoAds;

    void Awake()
    {
        // Creates the ad utility singleton if it does not exist yet.
        _ = alranix.SingletonDynamicManager<CMBAdmobUtil>.Singleton;
    }

    public static void AddRiviveMoney(int n)
    {
        currentReverseMoney += n;
        UI.Instance.updateRivive();
    }

    // Without overMax the spirit ends at most at SpiritMax.
    public static void AddUserSprite(int n, bool overMax)
    {
        currentSpirit += n;
        if (!overMax)
            currentSpirit = Math.Min(currentSpirit, Config.Instance.vardata.getInt(Config.SpiritMax, "NULL"));
        UI.Instance.updateDataSpirit();
    }

    public void StartGame()
    {
        PlayerPrefs.SetInt("FailCount", 0);
        mc.stat = mc.userstat.PLAYING;
        FindObjectOfType<PlayerInfoCollecte>().setStart(DateTimeOffset.Now, currentLevel);
        UI.Instance.updateDataCurrency();
    }
}
