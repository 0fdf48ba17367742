/*
 * Collects one play session's device details and playing time into the static info record and
 * reports them as a query string when the session ends. Calls go setStart, then any pairs of
 * setPause and setActive, then setEnd, whose coroutine must be run to send the report. Paused time
 * is left out: start at 0 s, pause at 30 s, resume at 50 s and end at 70 s gives 50 s.
 */
using UnityEngine;
using System;
using System.Collections;
using alranix;

public class PlayerInfoCollecte : MonoBehaviour
{
    /// <summary>
    /// Shared through the static methods; while it is null, pause, resume and end calls do nothing.
    /// </summary>
    public static PlayerInfo info = null;

    void Start()
    {
    }
    public void setStart(DateTimeOffset time, int level)
    {
        info = null;
        // When Base.gametype is 2, info stays null, so nothing is collected or sent for that
        // session.
        if (Base.gametype == 2)
        {
            return;
        }
        info = new PlayerInfo();
        // 设备ID
        info.DeviceID = SystemInfo.deviceUniqueIdentifier;
        info.DeviceName = SystemInfo.deviceName;
        info.DeviceType = SystemInfo.deviceType.ToString();
        info.deviceModel = SystemInfo.deviceModel;
        // 开始时间转化成字符串
        info.fStartTime = time.ToUniversalTime().ToString("yyyy-MM-dd   HH:mm:ss");
        info.fEndTime = string.Empty;
        info.level = level;
        info.preStartTime = time;
        info.dTime = TimeSpan.Zero;
        info.n_reviveCount = 0;
        // 新的一次开始，重置保存的信息
    }

    public static void setPause(PlayerInfoCollecte infoC,DateTimeOffset time)
    {
        if (info != null)
        {
            // Adds the time played since the last start or resume.
            TimeSpan span = time - info.preStartTime;
            info.dTime += span;
        }
    }
    public static void setActive(PlayerInfoCollecte infoC, DateTimeOffset time)
    {
        if (info != null)
        {
            // Only restarts the interval; dTime is not touched until the next pause or end.
            info.preStartTime = time;
        }
    }
    // 发送端已保证结束和重启是配对的
    public static IEnumerator setEnd(PlayerInfoCollecte infoC, DateTimeOffset time, bool result,int reviveCount, int reviveMoneyCount, int nTiliCount)
    {
        if (info != null)
        {
            info.fEndTime = time.ToString("yyyy-MM-dd   HH:mm:ss");
            // 计算时间差值
            TimeSpan span = time - info.preStartTime;
            info.dTime += span;
            info.bResult = result;
            info.n_reviveCount = reviveCount;
            info.n_reviveMoneyCount = reviveMoneyCount;
            info.n_tili_count = nTiliCount;
            info.localTime = DateTime.Now.ToString();
            // Waits for the report to finish before this coroutine ends.
            yield return info.ReportInfo2();
        }
    }
}
// 这是一个用来保存信息的类
public class PlayerInfo
{
    public string DeviceID;
    public string DeviceName;
    public string DeviceType;
    public string deviceModel;

    public int level;
    public string fStartTime;
    public string fEndTime;
    public TimeSpan dTime;
    // 这个是因为有暂停的时候，要计算一次时间累计
    public DateTimeOffset preStartTime;
    public bool bResult;
    // 复活次数统计
    public int n_reviveCount;
    public int n_reviveMoneyCount;
    // 当局体力消耗
    public int n_tili_count;
    // 本地时间
    public string localTime;
    // 将信息拍扁，连接成一个字符串进行发送
    public IEnumerator ReportInfo2()
    {
        string version = Application.version;
        // Dots are stripped from the app version, so 1.2.3 is sent as 123.
        version = version.Replace(".", string.Empty);
        // Names and device fields are URL-escaped; DeviceType and the numbers go in as they are,
        // and dTime is sent as total seconds.
        string sendData = "&Dtime=" + dTime.TotalSeconds + "&level=" + level + "&Result=" + bResult + "&name=" + Uri.EscapeDataString(Base.currentName ?? string.Empty) + "&force=" + Base.forceCount + "&adcount=" + Base.showADCount + "&DeviceName=" + Uri.EscapeDataString(DeviceName) + "&DeviceType=" + DeviceType + "&deviceModel=" + Uri.EscapeDataString(deviceModel) + "&version=" + version + "&reviveCount=" + n_reviveCount.ToString() + "&reviveMoneyCount=" + n_reviveMoneyCount.ToString() + "&tili_count=" + n_tili_count.ToString() + "&localTime=" + Uri.EscapeDataString(localTime);
        // 构造url 请求发送地址
        string url = "http://stats.example/XiaoQiuInfoSave3.asp?id=" + DeviceID;
        //按是否同意用户隐私政策区分发送
        if(GameObject.Find("gdpr").GetComponent<CMPGDPRUtils>().checkIfGDPRAgreedAdStayInformed())
        {
            // Only runs when the component on the gdpr object reports consent; the using block
            // disposes the request after the yield has waited for it to finish.
            using (WWW ret = new WWW(url + sendData))
            {
                yield return ret;
            }
        }
    }
}
