// Stands in for the ad SDK (blank ads that load at once) and the consent SDK.
using System;
using UnityEngine;

public class CMPAdmobManager : MonoBehaviour
{
    static CMPAdmobManager _instance;
    bool interstitialLoaded, videoLoaded;

    public event EventHandler<EventArgs> OnBannerAdLoaded, OnBannerAdFailed, OnBannerAdClosed;
    public event EventHandler<EventArgs> OnInterstitialAdLoaded, OnInterstitialAdFailed, OnInterstitialAdOpened, OnInterstitialAdClosed;
    public event EventHandler<EventArgs> OnRewardBasedVideoAdLoaded, OnRewardBasedVideoAdFailed, OnRewardBasedVideoAdOpened, OnRewardBasedVideoAdClosed, OnRewardBasedVideoAdRewarded;

    public static CMPAdmobManager Instance
    {
        get { return NewAndInitialize(); }
    }

    public static CMPAdmobManager NewAndInitialize()
    {
        if (!_instance)
            _instance = new GameObject("CMPAdmobManager").AddComponent<CMPAdmobManager>();
        return _instance;
    }

    void Raise(EventHandler<EventArgs> e)
    {
        e?.Invoke(this, EventArgs.Empty);
    }

    public void RequestInterstitialAd(bool test)
    {
        interstitialLoaded = true;
        Raise(OnInterstitialAdLoaded);
    }

    public void RequestRewardedVideoAd(bool test)
    {
        videoLoaded = true;
        Raise(OnRewardBasedVideoAdLoaded);
    }

    public bool IsInterstitialReady()
    {
        return interstitialLoaded;
    }

    public bool IsRewardedVideoReady()
    {
        return videoLoaded;
    }

    public void ShowInterstitialAd()
    {
        interstitialLoaded = false;
        Raise(OnInterstitialAdOpened);
        Raise(OnInterstitialAdClosed);
    }

    public void ShowRewardedVideoAd()
    {
        videoLoaded = false;
        Raise(OnRewardBasedVideoAdOpened);
        Raise(OnRewardBasedVideoAdRewarded);
        Raise(OnRewardBasedVideoAdClosed);
    }

    public void ReportAdmobAdData(string a, int b, int c, int d, bool e, int f, bool g, string h)
    {
        Debug.Log(string.Join(", ", a, b, c, d, e, f, g, h));
    }
}

public class CMPGDPRUtils : MonoBehaviour
{
    public bool agreed;

    public bool checkIfGDPRAgreedAdStayInformed()
    {
        return agreed;
    }
}
