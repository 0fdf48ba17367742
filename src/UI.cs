/*
 * Drives the game's Unity UI canvas: the sound and vibration settings stored in PlayerPrefs,
 * revive pricing, message boxes, the secondary shop panels, the skin showcase and the flow of
 * interstitial and rewarded-video ads. Awake subscribes the ad manager's events to the onHandle
 * methods and fixes the canvas scaling, and OnDisable removes the same subscriptions. An ad
 * request starts in OpenNOADBox, which records ADTYPE and ADRESULT and may run coroutineLoadingAds
 * to wait for a ready ad. It ends in CloseNOADBox, which grants the reward ADRESULT names and then
 * clears it. While an ad or the skin showcase is up, the static mc.stat is set to ADING and later
 * restored from mc.statbak.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using System.Diagnostics;
using System.Threading;
using System.Globalization;

/// <summary>
/// Reached through SingletonManager&lt;UI&gt;.Instance, which this class also uses on itself. The
/// public GameObject fields are scene objects that the methods show, hide and fill with text.
/// </summary>
public class UI : SingletonManager<UI>
{
    /// <summary>
    /// True from when an ad reports opened until CloseNOADBox resets it. The failure handlers use
    /// it to close the loading box only when no ad is on screen.
    /// </summary>
    private bool _showAds = false;
    /// <summary>
    /// Cleared by OpenNOADBox and set once coroutineLoadingAds finishes.
    /// </summary>
    private bool _loadedAds = false;
    /// <summary>
    /// The loading caption and countdown ring inside ADBox, found once in Awake under the child
    /// revive2. OpenNOADBox resets them and coroutineLoadingAds updates them.
    /// </summary>
    private Text _textLoadingAds;
    private Image _imageLoadingAds;

    public Vector3 Vcount;

    public List<GameObject> halloweenGate;

    public GameObject indexButton;
    public bool waitNext;

    public GameObject soundButton;

    public GameObject vibrateButton;

    public GameObject soundoff;

    public GameObject vibrateoff;

    public GameObject restoreButton;

    public GameObject gcButton;

    public GameObject noadsButton;

    public GameObject shopButton;

    public GameObject storeButton;

    public Animator skinsComingSoon;

    public GameObject MM;

    public Image filledImage;

    public Color colorStart;

    public Color colorEnd;

    public AudioSource click;

    public GameObject stageText;

    public GameObject spiritCount;

    public GameObject spiritRemainTime;

    public GameObject ReviveCount;

    public GameObject _VIP_Button;

    public GameObject messagebox;

    public GameObject messageText;

    public GameObject messageTitle;

    public GameObject messageNo;

    public GameObject messageYes;

    public GameObject messageClose;

    public GameObject messageBG;

    public GameObject messageICON;

    public GameObject skinCells;

    public GameObject skinSetting;

    private UI_Callback.Click _callback;

    public GameObject skinBox;

    public GameObject settingBox;

    public GameObject GoodsCount;

    public mc _mc;

    /// <summary>
    /// Revive-money price of the next revive. ShowRevive sets it from the PlayerPrefs FailCount,
    /// and CloseNOADBox sets it to 1 + FailCount.
    /// </summary>
    private int _reviveMoneyCount = 0;

    public addGiftItem _giftShop;

    public TiliAddChild _ResouceShop;

    public GameObject TopBanner;

    public GameObject BottomBanner;

    public GameObject InfoBox;

    public GameObject mainScence;

    public GameObject gameScence;

    public GameObject secondFuncBox;

    public GameObject startText;

    public GameObject loginReward;

    public GameObject rewardBox;

    public int rewardount = 1;

    public GameObject ADBox;

    public GameObject rewardBoxOpenEffect;

    public GameObject rewardSpiritText;

    public GameObject rewardReviveText;

    public float rewardBoxTimer = -1.0F;

    public int rewardBoxStat = -1;

    public int ADTYPE = 0;
    private object ADPARAM = null;
    /// <summary>
    /// The reward CloseNOADBox pays: 1 adds spirit, 2 adds revive money, 0 adds nothing. It is
    /// zeroed after each payout, so repeated CloseNOADBox calls grant at most once.
    /// </summary>
    private int ADRESULT = 0;
    /// <summary>
    /// Set by the rewarded event and cleared when a video opens. If it is still false when the
    /// video closes, the closed handler drops ADRESULT to 0, so a video closed before the reward
    /// event grants nothing.
    /// </summary>
    private bool ADREWARDED = false;

    public GameObject settingTitle;

    public GameObject shopTitle;

    public GameObject skinsTitle;

    public List<Sprite> icons;

    public List<Sprite> UIIMGS;

    public GameObject eventBanner;

    public GameObject noadsBox;

    public GameObject skinChanceBox;

    public GameObject recommendBox;

    public GameObject skinTip;

    public GameObject skinText;

    public GameObject reviveCountText;

    public ShopShowControll shopShowControll;

    /// <summary>
    /// Seconds left before Update hides skinTip. It only counts down while skinTip is active.
    /// </summary>
    public float skinTipTime;

    public GameObject SKINSSHOWTEXT;

    public GameObject SKINSSHOWTRATEEXT;

    public GameObject SKINSSHOWTBAR;

    public GameObject SKINSSHOWTBARIMG;

    public List<GameObject> SKINSLIST;

    public List<GameObject> SKINSHOWLIST;

    public List<GameObject> SKINHIDELIST;

    protected void OnDestroy()
    {
    }

    void OnDisable()
    {
        // Removes every handler Awake adds, one for one. Any event subscription added in Awake
        // needs its matching removal here, or the ad manager keeps calling into a disabled UI.
        CMPAdmobManager.Instance.OnBannerAdLoaded -= this.onHandleBannerAdLoaded;
        CMPAdmobManager.Instance.OnBannerAdFailed -= this.onHandleBannerAdFailed;
        CMPAdmobManager.Instance.OnBannerAdClosed -= this.onHandleBannerAdClosed;
        CMPAdmobManager.Instance.OnInterstitialAdLoaded -= this.onHandleInterstitialAdLoaded;
        CMPAdmobManager.Instance.OnInterstitialAdFailed -= this.onHandleInterstitialAdFailed;
        CMPAdmobManager.Instance.OnInterstitialAdOpened -= this.onHandleInterstitialAdOpened;
        CMPAdmobManager.Instance.OnInterstitialAdClosed -= this.onHandleInterstitialAdClosed;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdLoaded -= this.onHandleRewardBasedVideoAdLoaded;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdFailed -= this.onHandleRewardBasedVideoAdFailed;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdOpened -= this.onHandleRewardBasedVideoAdOpened;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdClosed -= this.onHandleRewardBasedVideoAdClosed;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdRewarded -= this.onHandleRewardBasedVideoAdRewarded;

    }
    static bool _bannerAdsLoaded = false;

    void Awake()
    {
        // These lookups need ADBox to have a child revive2 with children ADLOAD (a Text) and
        // CIRCLE (an Image). Otherwise Awake fails here, before any ad event is subscribed.
        _textLoadingAds = ADBox.transform.Find("revive2").Find("ADLOAD").GetComponent<Text>();
        _imageLoadingAds = ADBox.transform.Find("revive2").Find("CIRCLE").GetComponent<Image>();

        CMPAdmobManager.Instance.OnBannerAdLoaded += this.onHandleBannerAdLoaded;
        CMPAdmobManager.Instance.OnBannerAdFailed += this.onHandleBannerAdFailed;
        CMPAdmobManager.Instance.OnBannerAdClosed += this.onHandleBannerAdClosed;
        CMPAdmobManager.Instance.OnInterstitialAdLoaded += this.onHandleInterstitialAdLoaded;
        CMPAdmobManager.Instance.OnInterstitialAdFailed += this.onHandleInterstitialAdFailed;
        CMPAdmobManager.Instance.OnInterstitialAdOpened += this.onHandleInterstitialAdOpened;
        CMPAdmobManager.Instance.OnInterstitialAdClosed += this.onHandleInterstitialAdClosed;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdLoaded += this.onHandleRewardBasedVideoAdLoaded;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdFailed += this.onHandleRewardBasedVideoAdFailed;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdOpened += this.onHandleRewardBasedVideoAdOpened;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdClosed += this.onHandleRewardBasedVideoAdClosed;
        CMPAdmobManager.Instance.OnRewardBasedVideoAdRewarded += this.onHandleRewardBasedVideoAdRewarded;
        CanvasScaler _scaler = GetComponent<CanvasScaler>();

        // Screen sizes are ints but referenceResolution holds floats, so these are float ratios.
        // For a 1080x1920 reference on a 1536x2048 screen, widthRate is about 1.42 and heigthRate
        // about 1.07.
        float widthRate = Screen.width / _scaler.referenceResolution.x;
        float heigthRate = Screen.height / _scaler.referenceResolution.y;

        // A screen relatively wider than the reference matches height (1), otherwise width (0).
        // The layout therefore scales by the smaller ratio and fits on screen; the example above
        // matches height.
        _scaler.matchWidthOrHeight = widthRate > heigthRate ? 1 : 0;

    }

    void Start()
    {
        // A missing soundsOn key counts as on, so a first launch starts at full volume.
        bool soundsOn = !PlayerPrefs.HasKey("soundsOn") || PlayerPrefs.GetInt("soundsOn") == 1;
        if (soundsOn)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
        // Starts loading a rewarded video at launch, so one may be ready when the first reward is
        // offered.
        if (!CMPAdmobManager.Instance.IsRewardedVideoReady()) {
            tryRequestRewardedVideoAd();
            CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 5, 101, 0, true, 0, false, "START");

        }
        
    }

    void Update()
    {
        // The stopwatch times this frame's UI work and passes the milliseconds to
        // PerformanceRecoder under the key UI.cs.
        System.Diagnostics.Stopwatch _clock = new System.Diagnostics.Stopwatch();
        _clock.Start();
        PerformanceRecoder.SetStart("UI.cs");

        // Progress is the current platform index over the last index, and the cast makes the
        // division floating point. With 11 platforms and currentPlayformId 5, the fill is 5 / 10 =
        // 0.5 and the colour is halfway from colorStart to colorEnd.
        float _fillamout = (float)SingletonManager<mc>.Instance.currentPlayformId / (SingletonManager<Base>.Instance.platforms.Count - 1);
        SingletonManager<mc>.Instance.progression.fillAmount = _fillamout;
        SingletonManager<mc>.Instance.progression.color = Color.Lerp(colorStart, colorEnd, _fillamout);

        // The tip hides itself once skinTipTime runs out. Whatever shows skinTip has to set
        // skinTipTime, or the tip vanishes on the next frame.
        if (skinTip.activeSelf)
        {
            skinTipTime -= Time.deltaTime;
            if (skinTipTime <= 0)
            {
                skinTip.SetActive(false);
            }
        }

        // While the restart menu is up, the plain restart button stays hidden until restartBTNTime
        // counts down to zero. Showing the button makes this condition false, so the countdown
        // stops.
        if (SingletonManager<mc>.Instance.restartMenu.activeSelf && !SingletonManager<mc>.Instance.restartBTN.activeSelf)
        {
            SingletonManager<mc>.Instance.restartBTNTime -= Time.deltaTime;
            if (SingletonManager<mc>.Instance.restartBTNTime <= 0)
            {
                // With the ad restart button present, it sits at (183, -480) and the plain button
                // at (-722, 0). When the ad button is inactive, the plain button moves to (0,
                // -480) instead.
                SingletonManager<mc>.Instance.restartADBTN.GetComponent<RectTransform>().localPosition = new Vector3(183, -480, 0);
                SingletonManager<mc>.Instance.restartBTN.GetComponent<RectTransform>().localPosition = new Vector3(-722, 0);

                if (!SingletonManager<mc>.Instance.restartADBTN.activeSelf)
                {
                    SingletonManager<mc>.Instance.restartBTN.GetComponent<RectTransform>().localPosition = new Vector3(0, -480);
                }

                SingletonManager<mc>.Instance.restartBTN.SetActive(true);
            }
        }

        _clock.Stop();
        PerformanceRecoder.SetEnd("UI.cs", _clock.ElapsedMilliseconds);
    }

    public void Play()
    {
        SingletonManager<UI>.Instance.stageText.SetActive(false);
        if (settingBox.activeSelf)
        {
            settingBox.SetActive(false);
        }
    }

    /// <summary>
    /// Uses soundButton's visibility as the current mode. If it is visible, it is hidden and the
    /// no-ads, shop and store buttons are shown; otherwise the opposite.
    /// </summary>
    public void SettingsClicked()
    {
        if (soundButton.activeInHierarchy)
        {
            soundButton.SetActive(false);
            noadsButton.SetActive(true);
            shopButton.SetActive(true);
            storeButton.SetActive(true);
        }
        else
        {
            soundButton.SetActive(true);
            shopButton.SetActive(false);
            storeButton.SetActive(false);
            noadsButton.SetActive(false);
        }
        click.Play();
    }

    /// <summary>
    /// Parses exactly the form written by toString below: three spaces between date and time,
    /// invariant culture. Any other stored text makes ParseExact throw a FormatException.
    /// </summary>
    private DateTime toDataTime(string value)
    {
        return (DateTime.ParseExact(value, "yyyy-MM-dd   HH:mm:ss", CultureInfo.InvariantCulture));

    }
    /// <summary>
    /// Formats with the current thread culture. ShowRevive sets that culture to invariant before
    /// calling this, so toDataTime can read the result back.
    /// </summary>
    private string toString(DateTime time)
    {
        return time.ToString("yyyy-MM-dd   HH:mm:ss");
    }

    public void ShowReviveGuild(float fPerCompelete)
    {
        int FailCount = PlayerPrefs.GetInt("FailCount", 0);
        _reviveMoneyCount = FailCount;
    }
    public void ShowRevive(float fPerCompelete)
    {
        // The revive price equals the stored FailCount. A player with 3 recorded failures sees x3
        // and pays 3 revive money in Revive.
        int FailCount = PlayerPrefs.GetInt("FailCount", 0);
        _reviveMoneyCount = FailCount;

        reviveCountText.GetComponent<Text>().text = "x"+ _reviveMoneyCount;
		string lastdie = PlayerPrefs.GetString("LastDieTime","null");
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

		bool isB = false;
		// When a death time is already stored, it is parsed and compared with now. Otherwise the
		// current time is stored as the first one.
		if (!lastdie.Equals("null")) {
			var v1 = toDataTime(lastdie);

			if ((DateTime.Now - v1).TotalSeconds < 3)
			{
				isB = true;
			}
		}
		else
		{
			PlayerPrefs.SetString("LastDieTime",toString(System.DateTime.Now));
		}
    }

    public void Revive()
    {
        click.Play();
        // With infinite revive, the price is neither checked nor charged.
        if (Base.isInifiteRevive) {
            _mc.Revive();
            return;
        }
        
        // A price at or below the balance is paid and the player revived; for example, price 3
        // with balance 5 leaves 2. A higher price opens shop page 2 instead, and no revive
        // happens.
        if (_reviveMoneyCount <= Base.currentReverseMoney )
        {
            Base.AddRiviveMoney(-_reviveMoneyCount);
            _mc.Revive();
        }
        else
        {
            shopShowControll.ShowShop(2);
        }
    }

    public void ShowGC()
    {
        Social.ShowLeaderboardUI();
        click.Play();
    }


    public void SoundsClicked()
    {
        // Same default-on rule as Start. The flipped value is saved before the volume changes.
        bool soundsOn = !PlayerPrefs.HasKey("soundsOn") || PlayerPrefs.GetInt("soundsOn") == 1;
        soundsOn = !soundsOn;
        PlayerPrefs.SetInt("soundsOn", soundsOn ? 1 : 0);

        if (soundsOn)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }

        soundoff.SetActive(!soundsOn);
        // The click plays only after turning sound on, when volume is already 1, so turning sound
        // off is silent.
        if (soundsOn)
        {
            click.Play();
        }

    }

    public void VibrateClicked()
    {
        bool vibrateOn = !PlayerPrefs.HasKey("vibrateOn") || PlayerPrefs.GetInt("vibrateOn") == 1;
        vibrateOn = !vibrateOn;
        PlayerPrefs.SetInt("vibrateOn", vibrateOn ? 1 : 0);
        // Copies the setting into Base.vibrateOn as 1 or 0. When switched on, it gives a short
        // vibration as feedback.
        Base.vibrateOn = vibrateOn ? 1 : 0;
        click.Play();
        vibrateoff.SetActive(!vibrateOn);
        if (vibrateOn) { InternalUtil.Instance.vibrate_start(20, 0, -1); }
    }

    public void ShopClicked()
    {
        skinsComingSoon.Play("Base Layer.comingSoon", 0, 0);
    }

    public void StartRateUs()
    {
        ShowRateUs();
    }

    private static void ShowRateUs()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    public void updateDataSpirit()
    {
        spiritCount.GetComponent<Text>().text = Base.currentSpirit.ToString();

        // At or above the configured SpiritMax, the timer text shows MAX. Below it, this method
        // leaves spiritRemainTime untouched.
        if (Base.currentSpirit >= Config.Instance.vardata.getInt(Config.SpiritMax, "NULL"))
        {
            spiritRemainTime.GetComponent<Text>().text = "MAX";
        }
        if (!spiritCount.activeSelf)
        {
            spiritCount.SetActive(true);
        }
    }

    public void updateDataCoin()
    {
    }

    public void updateDataCrown()
    {
    }

    public void updateDataVip()
    {
    }

    public void updateRivive()
    {
        ReviveCount.GetComponent<Text>().text = Base.currentReverseMoney.ToString();
    }

    public void updateDataCurrency()
    {
        updateDataSpirit();
        updateDataCoin();
        updateDataCrown();
        updateDataVip();
        updateRivive();
    }




    /// <summary>
    /// Display a message box with no callback
    /// </summary>
    /// <param name="text">Message</param>
    public void MessageBox(string text, string title = "", UI_Callback.Click callback = null)
    {
        // The plain box shows only the close button. Yes and no are hidden, so buttons from an
        // earlier yes/no dialog do not show through.
        messageICON.SetActive(false);
        messageBG.SetActive(true);
        messageYes.SetActive(false);
        messageNo.SetActive(false);
        messageClose.SetActive(true);
        messageText.GetComponent<Text>().text = text;
        // The title is set and shown only when non-empty. CloseMessageBox hides it again, so an
        // empty title leaves the box untitled.
        if (title != System.String.Empty)
        {
            messageTitle.GetComponent<Text>().text = title;
            messageTitle.SetActive(true);
        }

        messagebox.SetActive(true);
        // The callback waits in _callback until CloseMessageBox runs it. Passing null keeps
        // whatever callback was stored before.
        if (callback != null)
        {
            _callback = callback;
        }
    }

    /// <summary>
    /// Display a message box with callbacks
    /// </summary>
    /// <param name="text">Message</param>
    /// <param name="yesCallback">Yes button.</param>
    /// <param name="noCallback">No button.</param>
    public void MessageBoxYes_No(string text, string title = "", UI_Callback.Click yesCallback = null, UI_Callback.Click noCallback = null , int iconid = -1)
    {
        messageBG.SetActive(false);
        messageClose.SetActive(false);
        messageText.GetComponent<Text>().text = text;
        // The icon shows for any iconid of 0 or more. An id past the end of icons falls back to
        // icons[0]; with 4 icons, an iconid of 7 shows the first one.
        messageICON.SetActive(iconid>-1);
        if( messageICON.activeSelf)
        {
            if (iconid < 0 || iconid > icons.Count-1)
            {
                iconid = 0;
            }
            messageICON.GetComponent<Image>().sprite = SingletonManager<UI>.Instance.icons[iconid];

        }
        // Listeners are cleared before adding, so callbacks from an earlier dialog do not fire as
        // well. The new listeners only run the given callback and do not hide messagebox
        // themselves.
        messageYes.GetComponent<Button>().onClick.RemoveAllListeners();
        messageYes.GetComponent<Button>().onClick.AddListener(()=> {
            
            if (yesCallback != null)
            {
                yesCallback();
            }

        });
        messageYes.SetActive(true);
        // Button captions are looked up from the localization keys Yes and No each time the box
        // opens.
        messageYes.transform.GetChild(0).GetComponent<Text>().text = UnityGlobalObject<LanguageLocalizationManager>.GetInstance().GetString("Yes");

        messageNo.GetComponent<Button>().onClick.RemoveAllListeners();
        messageNo.GetComponent<Button>().onClick.AddListener(()=> {
            if (noCallback != null)
            {
                noCallback();
            }

        });
        messageNo.SetActive(true);
        messageNo.transform.GetChild(0).GetComponent<Text>().text = UnityGlobalObject<LanguageLocalizationManager>.GetInstance().GetString("No");
        if (title != System.String.Empty)
        {
            messageTitle.GetComponent<Text>().text = title;
            messageTitle.SetActive(true);
        }
        messagebox.SetActive(true);
    }

    /// <summary>
    /// Called by the close button in the message box.
    /// </summary>
    public void CloseMessageBox()
    {
        messageTitle.SetActive(false);
        messagebox.SetActive(false);
        // The stored callback runs after the box is hidden, then is cleared so it fires at most
        // once.
        if (_callback != null)
        {
            _callback();
            _callback = null;
        }
    }

    public void UpdateSkinBox()
    {
        skinBox.SetActive(false);
    }

    public void OpenSkinBox()
    {
        shopShowControll.ShowGift();
        click.Play();
    }

    public void CloseSkinBox()
    {
        // The main scene returns only in the READY state, before a run; during play the panels
        // just close.
        if (mc.stat == mc.userstat.READY)
        {
            mainScence.SetActive(true);
            SingletonManager<UI>.Instance.hideBanner();
        }
        CloseSecondBox();

        click.Play();
    }

    public void OpenNewSettingBox() {
        // Missing keys are written as 1 first, so both settings default to on and the later GetInt
        // calls always find a value.
        if (!PlayerPrefs.HasKey("vibrateOn"))
        {
            PlayerPrefs.SetInt("vibrateOn", 1);
        }

        if (!PlayerPrefs.HasKey("soundsOn"))
        {
            PlayerPrefs.SetInt("soundsOn", 1);
        }
        bool soundsOn = PlayerPrefs.GetInt("soundsOn") == 1;
        // The off markers mirror the saved settings each time the box opens; the SetInt calls
        // write back the same values.
        soundoff.SetActive(!soundsOn);
        PlayerPrefs.SetInt("soundsOn", soundsOn ? 1 : 0);

        if (soundsOn)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }

        bool vibrateOn = PlayerPrefs.GetInt("vibrateOn") == 1;
        vibrateoff.SetActive(!vibrateOn);
        PlayerPrefs.SetInt("vibrateOn", vibrateOn ? 1 : 0);

        settingBox.SetActive(true);

        click.Play();
    }

    public void CloseNewSettingBox()
    {
        settingBox.SetActive(false);

        click.Play();
    }

    public void OpenNOADBox(int type = 0, object param = null)
    {

        ADTYPE = type;
        ADPARAM = param;
        //0 next , 1 spirit , 2 revive
        ADRESULT = 0;
        // Each open resets the reward, the ad flags and the loading display, so nothing carries
        // over from an earlier request.
        _showAds = false;
        _loadedAds = false;
        _textLoadingAds.text = "Loading Ads, please wait ...";
        _imageLoadingAds.fillAmount = 1f;

        // With no-ads bought, a between-levels ad is skipped entirely; rewarded types still
        // proceed.
        if (type == 0 && Base.isNoAds)
        {
            ADRESULT = 0;
            CloseADBox();
            return;
        }

        // Offline, a revive request closes at once with no reward. Other rewarded types keep
        // ADRESULT at their type and show nothing, so that reward is granted whenever CloseNOADBox
        // next runs; type 0 keeps ADRESULT at 0.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (ADTYPE == 2)
            {
                ADRESULT = 0;
                CloseNOADBox();
            }
            else
            {
                UnityEngine.Debug.Log("[CMPAdmob] show inner ads....");
                if (ADTYPE == 0)
                {
                    ADRESULT = 0;
                }
                else
                {
                    ADRESULT = type;
                }
            }
        }
        else
        {
            bool testAds = false;
            //next
            if (type == 0)
            {
                
                ADRESULT = 0;

                
                // With no interstitial ready, one is requested for later and the box closes with
                // nothing shown. With one ready, ADBox appears and coroutineLoadingAds shows it.
                if (!CMPAdmobManager.Instance.IsInterstitialReady())
                {

                    UnityEngine.MonoBehaviour.print("[CMPAdmob] request interstitial ads....");
                    CMPAdmobManager.Instance.RequestInterstitialAd(testAds);
                    CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 1, 101, 0, true, 0, false, "NEXT");

                    CloseNOADBox();
                }
                else
                {
                    UnityEngine.MonoBehaviour.print("[CMPAdmob] show interstitial ads....");
                    CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 1, 102, 0, true, 0, false, "SHOW");
                    ADBox.SetActive(true);
                    StartCoroutine(coroutineLoadingAds());
                }
            }
            else
            {
                // Same for rewarded video. ADRESULT is set to the type only on the show path, so a
                // request that finds no ready video closes without a reward.
                if (!CMPAdmobManager.Instance.IsRewardedVideoReady())
                {

                    UnityEngine.MonoBehaviour.print("[CMPAdmob] request rewarded video ads....");
                    CMPAdmobManager.Instance.RequestRewardedVideoAd(testAds);
                    CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 5, 101, 0, true, 0, false, "NEXT");

                    CloseNOADBox();
                }
                else
                {

                    UnityEngine.MonoBehaviour.print("[CMPAdmob] show rewarded video ads....");
                    CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 5, 102, 0, true, 0, false, "SHOW");
                    ADRESULT = type;
                    ADBox.SetActive(true);
                    StartCoroutine(coroutineLoadingAds());
                }
            }
        }
    }

    /// <summary>
    /// Polls each frame for the ad type in ADTYPE; yield return false waits one frame. time counts
    /// down from 4 seconds and the ring fill is time / 4. Each time it runs out it restarts at 4
    /// and count goes up. The loop only leaves by break: on a ready ad, or once count exceeds 2,
    /// checked the frame after the third period ends, so giving up takes about 12 seconds.
    /// </summary>
    public IEnumerator coroutineLoadingAds()
    {
        bool ready = false;
        int count = 0;
        float time = 4;
        float wait = 0;
        while (time > 0)
        {

            time -= Time.deltaTime;
            // wait sums Time.deltaTime, so it holds elapsed seconds for the captions.
            wait += Time.deltaTime;

            if (ADTYPE == 0 && CMPAdmobManager.Instance.IsInterstitialReady())
            {
                ready = true;
                break;
            }
            else if (ADTYPE > 0 && CMPAdmobManager.Instance.IsRewardedVideoReady())
            {
                ready = true;
                break;
            }else if (ADTYPE == 0 && count > 2 || (ADTYPE > 0 && count > 2))
            {
                break;
            }
            if (time <= 0)
            {
                time = 4f;
                _imageLoadingAds.fillAmount = 1f;
                count++;
                _textLoadingAds.text = string.Format("Waiting for Ads .. {0:F2} ms", wait);

            }
            else
            {
                _imageLoadingAds.fillAmount = (time / 4f);
            }

            yield return false;
        }

        // A ready ad is shown and the ring emptied; ADBox stays until an ad event handler calls
        // CloseNOADBox. A timeout shows the failure caption and goes through CloseNOADBox.
        if (ready)
        {
            if (ADTYPE == 0)
            {
                CMPAdmobManager.Instance.ShowInterstitialAd();
            }
            else
            {
                CMPAdmobManager.Instance.ShowRewardedVideoAd();
            }
            _imageLoadingAds.fillAmount = 0f;
        }else if(count > 0)
        {
            _textLoadingAds.text = string.Format("The {0:F2} ms failed to load Ads.", wait);
            CloseNOADBox();
        }

        _loadedAds = true;
        yield return true;
    }

    public void onHandleInterstitialAdLoaded(object sender, System.EventArgs args)
    {
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 1, 103, 0, true, 0, false, string.Empty);
        // The analytics record is keyed by today's date as yyyyMMdd, so counters accumulate per
        // day. Each ad handler stamps the time, bumps one counter and logs the record again.
        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.interstitial_ok++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleInterstitialAdOpened(object sender, System.EventArgs args)
    {
        // Saves the game state to mc.statbak and switches to ADING while the ad covers the screen;
        // the closed handler restores it. CloseNOADBox then hides the loading box and resets
        // _showAds, so the flag ends false here.
        mc.statbak = mc.stat;
        mc.stat = mc.userstat.ADING;
        _showAds = true;
        CloseNOADBox();
        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.interstitial_opened++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }
    public void buy2018_11_8_gift_boundle() {
        IapManger.instance.BuyProductID("com.seltalix.jumprelax_zombie");

    }
    public void onHandleInterstitialAdClosed(object sender, System.EventArgs args)
    {
        // setUpvelocity is raised only when the ad interrupted an active run. Then the saved state
        // comes back and the next interstitial is requested right away.
        if (mc.statbak == mc.userstat.PLAYING)
        {
            SingletonManager<mc>.Instance.setUpvelocity = true;
        }
        mc.stat = mc.statbak;

        tryRequestInterstitialAd();
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 1, 101, 0, true, 0, false, "NEXT");
    }

    public void onHandleInterstitialAdFailed(object sender, System.EventArgs args)
    {
        _textLoadingAds.text = "Maybe network failure and Ads failed.";
        if (!_showAds)
        {
            _showAds = false;
            CloseNOADBox();
        }
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 1, 104, 0, true, 0, false, string.Empty);
        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.interstitial_fail++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleRewardBasedVideoAdLoaded(object sender, System.EventArgs args)
    {
        // While the gift shop of type 1 or 2 is open, the first layout item whose config has
        // money.seead above 0 swaps its limit text for the ad icon. Later items are left alone.
        if(_giftShop.isActiveAndEnabled)
        {
            if(_giftShop.shopType == 2 || _giftShop.shopType == 1)
            {
                GameObject _layout =  _giftShop.transform.Find("background").Find("layout").gameObject;
                if(_layout!=null)
                {
                    for (int i = 0; i < _layout.transform.childCount;i++)
                    {
                        initGiftItem1 item = _layout.transform.GetChild(i).GetComponent<initGiftItem1>();
                        if(item.itemConfig!= null && item.itemConfig.money.seead > 0)
                        {
                            item.transform.Find("limitText").gameObject.SetActive(false);
                            item.ADICON.SetActive(true);
                            break;
                        }
                    }
                }
            }
        }

        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 5, 103, 0, true, 0, false, string.Empty);

        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.rewardvideo_ok++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleRewardBasedVideoAdOpened(object sender, System.EventArgs args)
    {
        // Also counts the shown ad in Base.showADCount and clears ADREWARDED, so a reward counts
        // only if the rewarded event follows this opening.
        mc.statbak = mc.stat;
        mc.stat = mc.userstat.ADING;
        Base.showADCount++;
        _showAds = true;
        ADREWARDED = false;
        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.rewardvideo_opened++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleRewardBasedVideoAdClosed(object sender, System.EventArgs args)
    {

        // The state is restored only if still ADING. When the rewarded event came first, it
        // already restored the state, so this does nothing.
        if (mc.stat == mc.userstat.ADING)
        {
            mc.stat = mc.statbak;
            SingletonManager<mc>.Instance.setUpvelocity = true;
        }

        // A rewarded event that came first has already called CloseNOADBox, which clears _showAds.
        // So this branch handles a video closed without reward: ADRESULT drops to 0 and the box
        // closes granting nothing.
        if (_showAds)
        {
            if (!ADREWARDED)
            {
                ADRESULT = 0;
            }
            CloseNOADBox();
            _showAds = false;
        }
        // A new video is requested at once, so one is loading for the next offer.
        tryRequestRewardedVideoAd();
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 5, 101, 0, true, 0, false, "NEXT");
    }

    public void onHandleRewardBasedVideoAdFailed(object sender, System.EventArgs args)
    {
        _textLoadingAds.text = "Maybe network failure and Ads failed.";
        // Before any ad opened, a failure drops the pending reward and closes the box. After
        // opening, the close handlers finish the flow.
        if (!_showAds)
        {
            _showAds = false;
            ADRESULT = 0;
            ADREWARDED = false;
            CloseNOADBox();
        }
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 5, 104, 0, true, 0, false, string.Empty);

        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.rewardvideo_fail++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleRewardBasedVideoAdRewarded(object sender, System.EventArgs args)
    {
        // Restores the state the opened handler saved, raising setUpvelocity if a run was
        // interrupted. It then marks the reward and calls CloseNOADBox, which pays ADRESULT; for
        // example, 2 adds the configured ADForRevive amount of revive money.
        if (mc.statbak == mc.userstat.PLAYING)
        {
            SingletonManager<mc>.Instance.setUpvelocity = true;
        }
        mc.stat = mc.statbak;

        ADREWARDED = true;
        CloseNOADBox();
        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.rewardvideo_rewarded++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleBannerAdLoaded(object sender, System.EventArgs args)
    {
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 6, 103, 0, true, 0, false, string.Empty);
        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.banner_ok++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleBannerAdFailed(object sender, System.EventArgs args)
    {
        CMPAdmobManager.Instance.ReportAdmobAdData("GAME", 6, 104, 0, true, 0, false, string.Empty);
        var gameadit = alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.getCacheDataItemAndCreate<Game.GameAdsDay>(alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"));
        if (gameadit != null)
        {
            gameadit.time = alranix.AnalyticsSystem.timeStamp;
            gameadit.banner_fail++;
            alranix.SingletonDynamicManager<AnalyticsUtil>.Singleton.local.LogEvent(gameadit);
        }
    }

    public void onHandleBannerAdClosed(object sender, System.EventArgs args)
    {

        
    }

    public void tryRequestInterstitialAd()
    {
        bool testAds = false;
        CMPAdmobManager.Instance.RequestInterstitialAd(testAds);
    }

    public void tryRequestRewardedVideoAd()
    {
        bool testAds = false;
        CMPAdmobManager.Instance.RequestRewardedVideoAd(testAds);
    }
    //附加广告计数
    public void ADSLimitAdd(out int reverse_point)
    {
        // Counts a watched ad toward initGiftItem1's shared limit. Each time the count reaches
        // ADSLimitCountMax, it wraps to 0 and reverse_point is 1; otherwise reverse_point is 0.
        // With a max of 3, the first two calls give 0 and the third gives 1.
        reverse_point = 0;
        initGiftItem1.ADSLimitCount++;
        if (initGiftItem1.ADSLimitCountMax <= initGiftItem1.ADSLimitCount)
        {
            initGiftItem1.ADSLimitCount = 0;
            reverse_point = 1;
        }
    }

    //关闭广告界面
    public void CloseNOADBox()
    {
        // The copy is kept because ADRESULT is cleared below, but the revive check at the end
        // still needs to know whether revive money was just granted.
        int _ADREWARD = ADRESULT;
        switch (ADRESULT)
        {
            case 1:
                // Amounts come from the config keys ADForSpirit and ADForRevive. picMove is passed
                // the name of the resource granted.
                Base.AddUserSprite(Config.Instance.vardata.getInt(Config.ADForSpirit, "NULL"),false);
                SingletonManager<mc>.Instance.picMove("spirit");
                break;

            case 2:
                int rate = Config.Instance.vardata.getInt(Config.ADForRevive, "NULL");

                Base.AddRiviveMoney(rate);

                SingletonManager<mc>.Instance.picMove("revivemoney");
                break;

            case 0:
            default:
                break;

        }
        // Zeroing ADTYPE and ADRESULT makes any later call pay nothing until OpenNOADBox sets up a
        // new request.
        ADTYPE = 0;
        ADRESULT = 0;
        ADBox.SetActive(false);

        int FailCount = PlayerPrefs.GetInt("FailCount", 0);

        _showAds = false;
        // A revive reward earned while dead prices the revive at 1 + FailCount and revives at once
        // if the balance covers it. For example, FailCount 2 gives price 3, so a balance of 3 or
        // more revives the player and pays 3.
        if (mc.stat == mc.userstat.DEAD && _ADREWARD == 2)
        {
            _reviveMoneyCount = 1 + FailCount;
            if (Base.currentReverseMoney >= _reviveMoneyCount)
            {
                SingletonManager<UI>.Instance.Revive();
            }
        }
    }

    //奖励礼包
    public void OpenGiftBox(int type = -1)
    {
        // The shop title is set from the localization key SHOP before the panels are reset.
        shopTitle.GetComponent<Text>().text = UnityGlobalObject<LanguageLocalizationManager>.GetInstance().GetString("SHOP");
        OpenSecondBox();
        click.Play();
    }

    public void CloseGiftBox(int type = -1)
    {
        if (mc.stat == mc.userstat.READY)
        {
            mainScence.SetActive(true);
            SingletonManager<UI>.Instance.hideBanner();
        }
        CloseSecondBox();
        _giftShop.Close();
        click.Play();
    }



    public void OpenADBox()
    {
        ADBox.SetActive(true);
    }

    public void CloseADBox()
    {
        ADBox.SetActive(false);
    }

    public void OpenResourceBox(int type)
    {
        OpenSecondBox();
        // The resource shop is looked up by name under the Canvas object, then told which page to
        // show through ShowType.
        GameObject _res = GameObject.Find("Canvas").transform.Find("ResourceShop").gameObject;
        if (_res)
        {
            TiliAddChild _tili = _res.GetComponent<TiliAddChild>();
            if(_tili)
            {
                _tili.ShowType(type);
            }
        }
        click.Play();
    }
    public void CloseRsourceBox()
    {
        if (mc.stat == mc.userstat.READY)
        {
            mainScence.SetActive(true);
            SingletonManager<UI>.Instance.hideBanner();
        }
        CloseSecondBox();


    }

    public void OpenSecondBox()
    {
        // Hides the main menu, the main scene and every panel under secondFuncBox, so callers show
        // their own panel after this.
        MM.SetActive(false);
        mainScence.SetActive(false);
        CloseSecondBoxChild();
        click.Play();
    }

    public void CloseSecondBox()
    {
        CloseSecondBoxChild();
        // The main scene comes back only in the READY state.
        if (mc.stat == mc.userstat.READY)
        {
            mainScence.SetActive(true);
        }
    }

    public void hideBanner()
    {
    }

    public void showBanner()
    {
    }

    public void CloseSecondBoxChild()
    {
        // Hides each direct child of secondFuncBox; grandchildren keep their own flags but
        // disappear with their parent.
        for (int i = 0; i < secondFuncBox.transform.childCount; i++)
        {
            secondFuncBox.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void GamePlay()
    {
        // Hides the menus, shows InfoBox, marks the game started in mc and starts it in Base. MM
        // is turned on and then off within the same call.
        MM.SetActive(true);
        CloseSecondBox();
        mainScence.SetActive(false);
        InfoBox.SetActive(true);
        MM.SetActive(false);
        SingletonManager<mc>.Instance.isGameStarted = true;
        SingletonManager<Base>.Instance.StartGame();
    }

    public void showMainMenu()
    {
        mainScence.SetActive(true);
        SingletonManager<UI>.Instance.hideBanner();

    }

    public void PayNOAds()
    {

        // The purchase starts only when no-ads is not already owned; the offer box hides either
        // way.
        if (!Base.isNoAds)
        {
            IapManger.instance.BuyProductID("com.seltalix.jumprelax_noads");
        }
        noadsBox.SetActive(false);

    }

    public void showNoads()
    {
        noadsBox.SetActive(true);
    }

    public void closeNoads()
    {
        noadsBox.SetActive(false);
    }

    public void showSkinChance()
    {
        // Records that the skin trial was offered and at which level, both in Base and in
        // PlayerPrefs, so it survives restarts.
        Base.testedSkinStat = 1;
        Base.testSkinLevel = Base.currentLevel;
        PlayerPrefs.SetInt("testedSkinStat", Base.testedSkinStat);
        PlayerPrefs.SetInt("testSkinLevel", Base.testSkinLevel);
        skinChanceBox.SetActive(true);
    }

    public void closeSkinChance()
    {
        skinChanceBox.SetActive(false);
    }

    public void showSkin(int skinid, int now, int need, string text)
    {
        // Pauses play by saving the state and setting ADING; closeSkinShow restores it.
        mc.statbak = mc.stat;
        mc.stat = mc.userstat.ADING;

        // Progress shows now/need and the bar fills to now / need; for example, 3 and 5 give 3/5
        // and 0.6. When both are 0 the bar is hidden, since 0/0 gives no usable fill.
        SKINSSHOWTRATEEXT.GetComponent<Text>().text = now.ToString() + "/" + need.ToString();
        SKINSSHOWTEXT.GetComponent<Text>().text = text;
        SKINSSHOWTBARIMG.GetComponent<Image>().fillAmount = (float)now / need;
        SKINSSHOWTBAR.SetActive(true);
        if(now == 0 && need == 0)
        {
            SKINSSHOWTBAR.SetActive(false);
        }

        // Only the entry at index skinid is shown; an id outside the list hides all of them.
        for (int i = 0; i < SKINSLIST.Count; i++)
        {
            if(skinid==i)
            {
                SKINSLIST[i].SetActive(true);
            }else
            {
                SKINSLIST[i].SetActive(false);
            }
        }
        // SKINHIDELIST objects are hidden and SKINSHOWLIST objects shown for the showcase;
        // closeSkinShow reverses both.
        for (int i = 0; i < SKINHIDELIST.Count; i++)
        {
            SKINHIDELIST[i].SetActive(false);
        }

        for (int i = 0; i < SKINSHOWLIST.Count; i++)
        {
            SKINSHOWLIST[i].SetActive(true);
        }

        click.Play();
    }

    public void closeSkinShow()
    {
        // The saved state is restored first, so the check below sees it.
        mc.stat = mc.statbak;
        for (int i = 0; i < SKINHIDELIST.Count; i++)
        {
            SKINHIDELIST[i].SetActive(true);
        }

        for (int i = 0; i < SKINSHOWLIST.Count; i++)
        {
            SKINSHOWLIST[i].SetActive(false);
        }
        // The game scene stays visible only for PLAYING or DEAD; the main scene is hidden in every
        // case.
        if(mc.stat != mc.userstat.PLAYING && mc.stat != mc.userstat.DEAD)
        {
            gameScence.SetActive(false);
        }
        mainScence.SetActive(false);
        click.Play();
    }

}
