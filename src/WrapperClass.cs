/*
 * Static front for rewarded and interstitial ads, analytics events and data-consent calls. Callers
 * check IsAdReady, which applies level gating, then per-target reward caps from ADS_BONUS_LIMIT,
 * then the ads SDK's own readiness. ShowAd records the target and id and hands off to the SDK. The
 * SDK's reward callbacks come back to the private handlers, which count the reward against the
 * target, clear isWatchingAds and raise the public OnReward events. ShowAd also hooks the next
 * opened window, so a level-complete window can start the ads-free campaign. LogEvent sends one
 * event to Unity Analytics, Fabric Answers and AppsFlyer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class WrapperClass
{
    /// <summary>
    /// Reward caps are indexed by the int value of AdsTarget, so the list order must follow the
    /// enum. int.MaxValue means no practical cap, and GetCoin stops being offered after 10 granted
    /// rewards.
    /// </summary>
    public static readonly List<int> ADS_BONUS_LIMIT = new List<int>
    {
        0, // None
        5, // GetCashChest
        int.MaxValue, // GetCash
        10, // GetCoin
        int.MaxValue,// Skip
        int.MaxValue,// ShowAnswer
        int.MaxValue,// WatchVideo
        5, // LivesPlums
        int.MaxValue, // ShowMoreLevel
        int.MaxValue, // FreeSpin
        int.MaxValue, // FreeSpinX7 
        int.MaxValue, // DealOfTheDay
        3, // DailyRacingBooster
        2, // DailyRacingSpawn
        3 // PiecesOfPlunder
    };

    public const int NO_ADS_VIP_LEVEL = 1;
    public const int ADS_STARTING_LEVEL = 10;

    static bool _disableAllAds = false;

    /// <summary>
    /// Target of the ad in progress; OnRewardGrantedHandler charges the reward to it.
    /// </summary>
    public static AdsTarget currentlyShowAdsTarget;

    public static System.Action OnRewardGranted;
    public static System.Action OnRewardDeclined;
    public static System.Action OnRewardUnavailable;

    static WindowManager.OnWindowOpenedHandler onRewardGrantedHandlerWindow;
    static WindowManager.OnWindowOpenedHandler onRewardDeclinedHandlerWindow;

    /// <summary>
    /// True from showing a rewarded ad until one of the three reward handlers runs; ShowAd refuses
    /// any other ad meanwhile.
    /// </summary>
    public static bool isWatchingAds = false;


    public static bool disableAllAds
    {
        get
        {
            // Below the starting level every ad counts as disabled, whatever the flag holds.
            if (SaveManager.playerData.currentLevelPlayed < ADS_STARTING_LEVEL)
                return true;
            return _disableAllAds;
        }
    }

    public static int AdsShowedCount(AdsTarget target = AdsTarget.None)
    {
        return SaveManager.playerData.limitAdsBonusCounter[(int)target];
    }

    public static bool IsAdReady(AdsID id, AdsTarget target = AdsTarget.None)
    {
        if (disableAllAds)
            return false;

        if (target != AdsTarget.None && id != AdsID.Interstitial)
        {
            // Interstitials and untargeted ads skip the cap; a targeted rewarded ad is reported
            // unavailable once its saved counter reaches the cap.
            if (SaveManager.playerData.limitAdsBonusCounter[(int)target] >= ADS_BONUS_LIMIT[(int)target])
                return false;
        }

        // Test mode reports ready after the level and cap checks, without asking the SDK.
        if (Settings.testIapAndAds)
            return true;

        var result = false;
        CallIsAdReady(id, ref result);

        return result;
    }

    /// <summary>
    /// Last requested id. The SDK's grant callback carries no id, so the two-argument handler
    /// forwards this value instead.
    /// </summary>
    public static AdsID AdID;

    public static void ShowAd(AdsID id, AdsTarget target = AdsTarget.None)
    {
        // In test mode, ads pass this gate even below the starting level.
        if (disableAllAds && !Settings.testIapAndAds)
            return;

        if (isWatchingAds == true) {
            Debug.Log("Is watching ads!");
            return;
        }

        var dateTime = Core.Instance.timeManager.isServerTimeAvailable ? Core.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);

        if (id == AdsID.Interstitial)
        {
            // Interstitials are skipped for no-ads or VIP players and below the starting level;
            // rewarded ads are not gated here.
            if (AlveZo.Assets.Scripts.Model.PlayerStatus.Instance.IsNoAdsActive()
                || AlveZo.Assets.Scripts.Model.PlayerStatus.Instance.IsVipActive()
                )
            {
                Debug.Log("Don't show interstitial ads because VIP or AdsFree is Active");
                return;
            }

            if (SaveManager.playerData.currentLevelPlayed < ADS_STARTING_LEVEL)
            {
                Debug.Log("Don't show interstitial ads because currentLeveL < " + ADS_STARTING_LEVEL);
                return;
            }
        }

        Debug.Log("Show Ad: " + id.ToString());

        // Set before the SDK call so the grant handler charges the right target.
        currentlyShowAdsTarget = target;

        // Added on every shown ad and removed by OnWindowOpened on the next window that opens.
        Core.Instance.windowManager.OnWindowOpened += OnWindowOpened;

        CallShowAd(id);
        if (id == AdsID.Interstitial)
        {
            // Interstitials count as viewed as soon as the show is requested. They never set
            // isWatchingAds, because no reward handler clears it for them.
            SaveManager.playerData.adsViewed++;

            AppsFlyer.trackRichEvent("interstitial_ad_complete", new Dictionary<string, string>());
        }
        else {
            isWatchingAds = true;
        }
        Fabric.Answers.Answers.LogContentView("Ads Viewed", "Ads", target.ToString());
    }

    static void OnWindowOpened(GameObject sender)
    {
        // Unsubscribes first, so only the first window opened after an ad is inspected, even when
        // it is not the level-complete window.
        Core.Instance.windowManager.OnWindowOpened -= OnWindowOpened;
        if (sender.name != "WLevelComplete") return;

        if (!Core.Instance.timeManager.isServerTimeAvailable) return;

        // The campaign starts only after at least 2 interstitials, from level 9, and while
        // adsFreeCampaign is 0 or less; without server time nothing happens.
        if (SaveManager.playerData.adsViewed >= 2
            && SaveManager.playerData.currentLevelPlayed >= 9
            && SaveManager.playerData.adsFreeCampaign <= 0
            )
        {
            WrapperClass.beginAdsFreeCampaign(1);
        }
    }

    /// <summary>
    /// Free VIP ads free
    /// </summary>
    public static bool WillShowAdsFreeCampaign()
    {
        // For VIP players, adsFreeCampaign is set to 3 and saved as a side effect; the result is
        // true only for logged-in players without VIP.
        if(AlveZo.Assets.Scripts.Model.PlayerStatus.Instance.IsVipActive())
        {            
            SaveManager.playerData.adsFreeCampaign = 3;
            SaveManager.SaveGame(true);
        }

        if (PlayfabManager.IsLoggedIn
          && !AlveZo.Assets.Scripts.Model.PlayerStatus.Instance.IsVipActive()
          )
        {
            return true;
        }

        return false;
    }
    public static void beginAdsFreeCampaign(int idx, Texture2D screenshot = null)
    {
        var achievementWaitList = new WAdsFreeCampaignData();
        achievementWaitList.idx = idx;

        var go = GameObject.FindGameObjectWithTag("GameController");
        DecorSceneController ds = null;
        // Without the scene controller nothing happens. A player who is not logged in, or a VIP
        // player, only gets the scene UI tweened back in; a VIP player also gets campaign value 3
        // saved.
        if (go != null)
        {
            ds = go.GetComponent<DecorSceneController>();
        }
        else return;
        if (!PlayfabManager.IsLoggedIn)
        {
            if (ds != null)
                ds.TweenInUi();
            return;
        }
        if (AlveZo.Assets.Scripts.Model.PlayerStatus.Instance.IsVipActive())
        {
            if (ds != null)
                ds.TweenInUi();

            SaveManager.playerData.adsFreeCampaign = 3;
            SaveManager.SaveGame(true);
            return;
        }

        // idx chooses the window text (1 the info and thank-you, 2 the second offer, 3 the free
        // trial); other values open the window without setting title, body or button here.
        if (idx == 1)
        {
            achievementWaitList.title = string.Empty;
            achievementWaitList.body = Lean.Localization.LeanLocalization.GetTranslationText("ads_free_campaign_info");
            achievementWaitList.button = Lean.Localization.LeanLocalization.GetTranslationText("thankyou");
            
            WrapperClass.LogEvent("AdsFreeEvent 1", null);
        }
        else if (idx == 2)
        {
            achievementWaitList.title = string.Empty;
            achievementWaitList.body = Lean.Localization.LeanLocalization.GetTranslationText("ads_free_campaign_info_2");
            achievementWaitList.button = Lean.Localization.LeanLocalization.GetTranslationText("ads_free_button_info_2");
        }
        else if (idx == 3)
        {
            achievementWaitList.title = string.Empty;
            achievementWaitList.body = Lean.Localization.LeanLocalization.GetTranslationText("free_trial_premium_account");
            achievementWaitList.button = Lean.Localization.LeanLocalization.GetTranslationText("free_trial_button");
        }

        Core.Instance.windowManager.ShowWindow("AllScene/WAdsFreeCampaign", achievementWaitList);

    }

    static void OnRewardGrantedHandler(AdsID id)
    {
        Debug.Log("Reward Granted!");

        // Only targeted rewarded ads are counted, and the count is saved at once so caps persist
        // across sessions.
        if (id != AdsID.Interstitial && currentlyShowAdsTarget != AdsTarget.None)
        {
            Debug.Log("Limit Ads Count : " + currentlyShowAdsTarget.ToString() +","+ SaveManager.playerData.limitAdsBonusCounter[(int)currentlyShowAdsTarget]);

            SaveManager.playerData.limitAdsBonusCounter[(int)currentlyShowAdsTarget]++;
            SaveManager.SaveGame(true);
        }

        AppsFlyer.trackRichEvent("rewarded_ad_complete", new Dictionary<string, string>());

        // Cleared before OnRewardGranted fires, so listeners can show another ad right away.
        isWatchingAds = false;

        if (OnRewardGranted != null)
            OnRewardGranted();
    }

    static void OnRewardDeclinedHandler()
    {
        Debug.Log("Reward declined");

        // A declined ad shows a wait message, and the reward event is not raised.
        Core.Instance.windowManager.ShowInfo("Please wait until ads completed to receive your reward", null, true, null, true);

        isWatchingAds = false;

        if (OnRewardDeclined != null)
            OnRewardDeclined();
    }

    static void OnRewardUnavailableHandler()
    {
        Debug.Log("Reward unavailable");
        
        Core.Instance.windowManager.ShowInfo("There are currently no ads available.", null, true, null, true);
        
        isWatchingAds = false;

        if (OnRewardUnavailable != null)
            OnRewardUnavailable();
    }

    public static void LogEvent(string eventName, Dictionary<string, object> eventData = null, bool passToAppsFlyer = true)
    {
        // Cheat mode and debug builds send no events at all.
        if (Settings.cheatActivate || Debug.isDebugBuild)
            return;

        UnityEngine.Analytics.Analytics.CustomEvent(eventName, eventData);

        Fabric.Answers.Answers.LogCustom(eventName, eventData);

        if (passToAppsFlyer)
        {
            // AppsFlyer takes string values, so each value is converted with ToString; a null
            // eventData sends an empty dictionary.
            Dictionary<string, string> newEventData = new Dictionary<string, string>();
            if (eventData != null)
            {
                foreach (var item in eventData)
                {
                    newEventData[item.Key] = item.Value.ToString();
                }
            }
            AppsFlyer.trackRichEvent(eventName, newEventData);
        }
    }

    public static void IsGDPRRequired(System.Action OnGDPRRequired, System.Action OnGDPRNotRequired)
    {
        CallIsGDPRRequired(OnGDPRRequired, OnGDPRNotRequired);
    }


    public static void AcceptGDPROptIn()
    {
        CallAcceptGDPROptIn();
    }

    #region The call from each ads supplier


    /// <summary>
    /// Only for each ads supplier
    /// </summary>
    private static void CallIsAdReady(AdsID id, ref bool value)
    {
        // Ids not listed leave value untouched, which makes IsAdReady return false.
        switch (id)
        {
            case AdsID.SuccessLevelComplete:
                value = FGLEnhance.IsRewardedAdReady("SUCCESS");
                break;
            case AdsID.Helper:
                value = FGLEnhance.IsRewardedAdReady("HELPER");
                break;
            case AdsID.Neutral:
                value = FGLEnhance.IsRewardedAdReady("NEUTRAL");
                break;
            case AdsID.Interstitial:
                value = FGLEnhance.IsInterstitialReady("default");
                break;
        }
    }

    /// <summary>
    /// Only for each ads supplier
    /// </summary>
    private static void CallShowAd(AdsID id)
    {
        switch (id)
        {
            // Each rewarded id maps to an SDK placement name and passes the same three handlers.
            case AdsID.SuccessLevelComplete:
                FGLEnhance.ShowRewardedAd("SUCCESS", OnRewardGrantedHandler, OnRewardDeclinedHandler, OnRewardUnavailableHandler);
                break;
            case AdsID.Helper:
                FGLEnhance.ShowRewardedAd("HELPER", OnRewardGrantedHandler, OnRewardDeclinedHandler, OnRewardUnavailableHandler);
                break;
            case AdsID.Neutral:
                FGLEnhance.ShowRewardedAd("HELPER", OnRewardGrantedHandler, OnRewardDeclinedHandler, OnRewardUnavailableHandler);
                break;
            case AdsID.Interstitial:
                // Interstitial readiness is checked again at show time, and nothing is shown when
                // no interstitial is ready.
                if (FGLEnhance.IsInterstitialReady("default"))
                    FGLEnhance.ShowInterstitialAd("default");
                    
                break;
        }

        AdID = id;
    }

    #endregion


    #region Callback from each ads supplier

    /// <summary>
    /// Matches the SDK's grant callback signature; the reward type and value are ignored, and the
    /// stored AdID is forwarded.
    /// </summary>
    static void OnRewardGrantedHandler(FGLEnhance.RewardType rewardType, int rewardValue)
    {
        OnRewardGrantedHandler(AdID);
    }
    #endregion




    #region For each ads supplier about GDPR

    private static void CallIsGDPRRequired(System.Action OnGDPRRequired, System.Action OnGDPRNotRequired)
    {
        // Passes both callbacks to the SDK, which runs the one that fits the player's consent
        // requirement.
        Enhance.RequiresDataConsentOptIn(OnGDPRRequired, OnGDPRNotRequired);
    }
    private static void CallAcceptGDPROptIn()
    {
        Enhance.ServiceTermsOptIn();
    }

    #endregion

}
