/*
 * Player controller singleton; its game state is the static stat, which Base and the scene build
 * also set. Revive closes the restart menu, returns to PLAYING, sets setUpvelocity and counts one
 * more failure in PlayerPrefs. picMove copies picMovePrefab under the UI canvas and aims it at one
 * of two counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class mc : SingletonManager<mc>
{
    public enum userstat { READY, PLAYING, DEAD, ADING }

    public static userstat stat, statbak;
    public int currentPlayformId;
    public Image progression;
    public GameObject restartMenu, restartBTN, restartADBTN, picMovePrefab;
    public float restartBTNTime;
    public bool setUpvelocity, isGameStarted, isGlass;
    public AudioSource diamond;

    public void setPrefs(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public void Revive()
    {
        restartMenu.SetActive(false);
        stat = userstat.PLAYING;
        setUpvelocity = true;
        // A missing FailCount reads as 0, and Base.StartGame resets it.
        setPrefs("FailCount", PlayerPrefs.GetInt("FailCount") + 1);
    }

    // Flies an icon to the spirit or revive-money counter.
    public void picMove(string name)
    {
        bool spirit = name == "spirit";
        PicMoveByCruve pic = Instantiate(picMovePrefab, UI.Instance.transform).GetComponent<PicMoveByCruve>();
        // Any name other than spirit aims at the revive counter.
        pic.m_targetPos = (spirit ? UI.Instance.spiritCount : UI.Instance.ReviveCount).transform.position;
        pic.init(spirit ? 2 : 1);
    }
}
