/*
 * Wraps the PlayFab client API for a Unity game: device or Facebook login, then a chain of
 * post-login fetches (player status, cheat tag, title data, announcement, and remote event, shop,
 * IAP and package data), plus thin forwards to server cloud script functions for wishlist,
 * friends, social help, coupons, referrals and title news. Login state is split between the SDK
 * session and the static _loggedIn flag, and IsLoggedIn requires both. Cloud save compares a
 * server timestamp cached in PlayerPrefs with the cloud's latest-date key. The
 * shouldAutoSaveToCloud flag keeps save-triggered uploads from overlapping with each other or with
 * the login-time comparison. Most calls need OnLoginSuccess to have run first.
 */
using AlveZo.Assets.Scripts.Model;

using Newtonsoft.Json;

using PlayFab;
using PlayFab.ClientModels;

using UnityEngine.Events;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using Lean.Localization;

using UnityEngine.Purchasing;

using UnityEngine.Networking;


using DG.Tweening;


public class PlayfabManager : MonoBehaviour
{
    /// <summary>
    /// Assigned to PlayFabSettings.TitleId in Start and also sent as TitleId in every login
    /// request, so both must name the same title or requests go to different titles.
    /// </summary>
    public const string titleId = "YOUR_TITLE_ID";
    /// <summary>
    /// Outcome passed with a subscription lookup: no_error comes with a parsed status, try_again
    /// follows a transport error, and dont_try_again follows a response that could not be parsed
    /// into a subscription.
    /// </summary>
    public enum ErrorStatus { no_error, try_again, dont_try_again };
    public enum FRIEND_STATUS { FRIEND, FACEBOOK_FRIEND, PENDING, TO_CONFIRM, NOT_FRIEND};
    /// <summary>
    /// Bounds applied by FbNameUpdateHandler before sending a display name: longer names are cut
    /// and shorter ones padded.
    /// </summary>
    public const int TITLE_DISPLAY_NAME_MIN_LENGTH = 3;
    public const int TITLE_DISPLAY_NAME_MAX_LENGTH = 25;
    /// <summary>
    /// Static, so it is shared by every instance and lasts for the process; once true,
    /// GetPlayerStatus stops looping and any later run of it exits at once, even after a new login.
    /// </summary>
    static bool alreadyGetStatus = false;

    /// <summary>
    /// Prefix and separator for player data key names; the old-version key has the same text as the
    /// prefix, and CompareLocalToCloudAndActWithUI uses it to detect saves stored under the bare
    /// key.
    /// </summary>
    public const string PLAYERDATA_PREFIX = "playerData";
    public const string PLAYERDATA_SEPARATOR = "_";
    public const string PLAYERDATA_LATEST_KEY = "playerData_latest";
    /// <summary>
    /// User data key holding the cloud's latest save time string; an absent or empty value is
    /// treated as "no cloud save" by CompareLocalToCloudAndAct.
    /// </summary>
    public const string PLAYERDATA_LATESTDATE_KEY = "playerData_latestDate";
    public const string PLAYERDATA_OLD_VERSION_KEY = "playerData";
    public const string WISHLIST_KEY = "wishlist";
    public const string DECOR_DATA_KEY = "decorItemLevel";
    public const string CAT_ITEM_KEY = "catItem";
    public const string SOCIAL_HELP_KEY = "socialHelp";
    public const string UPDATES_KEY = "Updates";
    /// <summary>
    /// OnLoginSuccess picks between these by platform: Android uses the first and every other
    /// platform, the editor included, uses the iOS key.
    /// </summary>
    public const string ASSETBUNDLE_KEY_ANDROID = "AssetBundle";
    public const string ASSETBUNDLE_KEY_IOS = "AssetBundleIOS";
    public const string DISCOUNT_KEY = "DiscountItem";
    public const string SPENT_STATICTIC_KEY = "moneySpent";
    public const string LEVELCOMPLETE_STATICTIC_KEY = "LevelCompleted";
    public const string MONTHLYLEVELCOMPLETE_STATICTIC_KEY = "Monthly Level Completed";
    /// <summary>
    /// Suffix of the player tag checked by UpdateCanUseCheatValue; the full tag is "title.", the
    /// title id, ".", then this value.
    /// </summary>
    public const string WHITE_LIST_DEVICES_KEY = "WLD";

    const string CLOUD_SAVE_TIME_KEY = "cloud_save_time";

    /// <summary>
    /// When player gives consent to cloud save first time this key will store server's time
    /// When this key is missing/empty, it means player has no cloud save, so if player mobile has data, it will be new cloud save
    /// When this key is present,
    ///     if mobile time is greater then we know mobile has new save (att cloud: so update cloud)
    ///     if mobile time is lesser we know that mobile has old save (att cloud: so update cloud from latest date data / cloud time has been updated)
    ///     if mobile time is equal, mobile is fine
    /// </summary>
    public const string CLOUD_SAVE_TIME_ON_SERVER_KEY = "cloud_save_time_on_server";

    /// <summary>
    /// This key stores last playerdata sync to playfab cloud time.
    /// It will be used to throttle player data sync from occuring more than once in a minute
    /// </summary>
    public const string LAST_SYNC_PLAYERDATA_TO_CLOUD_TIME_KEY = "last_sync_player_data_to_cloud_time";

    /// <summary>
    /// Localization keys resolved through LeanLocalization for the dialogs shown by Login and
    /// CompareLocalToCloudAndActWithUI.
    /// </summary>
    public const string ERROR_TITLE = "error";
    public const string NOT_CONNECTED_LOCALIZATION_KEY = "playfab_not_connected";
    public const string CONNECTING_LOCALIZATION_KEY = "playfab_connecting_server";
    public const string CONNECTING_FAIL_LOCALIZATION_KEY = "playfab_connecting_server_fail";
    public const string CONNECTING_FAIL_ASK_RETRY_LOCALIZATION_KEY = "playfab_connecting_server_fail_ask_retry";
    public const string CHECKING_CLOUD_SAVE = "playfab_checking_cloud_save";
    public const string DATA_NOT_COMPATIBLE_LOCALIZATION_KEY = "playfab_data_not_compatible";
    public const string ADD_FRIEND_LIMITED_LOCALIZATION_KEY = "add_friend_limit_info";
    public const string ACCEPT_FRIEND_FAILED_LOCALIZATION_KEY = "accept_friend_failed";

    /// <summary>
    /// Raised only from the Facebook Login path, after OnLoginSuccess; device-id logins in
    /// LoginDeviceId never raise it.
    /// </summary>
    public event LoggedInHandler LoggedIn;
    public delegate void LoggedInHandler(LoginResult loginResult);

    /// <summary>
    /// Raised with the wishlist string returned by the addToWishlist and removeFromWishlist
    /// scripts.
    /// </summary>
    public event UpdatedWishlistHandler UpdatedWishlist;
    public delegate void UpdatedWishlistHandler(string wishlistString);

    /// <summary>
    /// Raised from GetData once the IAP and shop parse has been attempted, whether it succeeded or
    /// fell back to SetDefaultIAP.
    /// </summary>
    public event GetIAPDataCompleteHandler GetIAPDataComplete;

    public delegate void GetIAPDataCompleteHandler(AlveZo.Assets.Scripts.Model.IAPData result);

    /// <summary>
    /// Raised at the end of GetData, after PackageList.UpdatePlayerData, when the getData script
    /// returned a result.
    /// </summary>
    public event GetPackageCompleteHandler OnGetPackageComplete;

    public delegate void GetPackageCompleteHandler();
    /// <summary>
    /// Set from the login result in OnLoginSuccess; until then it is null, and GetPlayerStatusData
    /// sends that value as the PlayFabId.
    /// </summary>
    private string _playfabId;

    public string PlayfabId {
        get { return _playfabId; }
    }

    /// <summary>
    /// Both conditions are needed: Logout clears only _loggedIn, so after it this is false while
    /// the SDK session stays open and methods that check IsClientLoggedIn directly, such as
    /// RedeemCode, still proceed.
    /// </summary>
    public static bool IsLoggedIn {
        get { return  PlayFabClientAPI.IsClientLoggedIn() && _loggedIn; }
    }
    /// <summary>
    /// Cleared while a login-time comparison or an auto-save cycle is running and set back in each
    /// of their completion paths, so AutoSaveHandler ignores saves that arrive in between.
    /// </summary>
    public bool shouldAutoSaveToCloud = true;

    private static bool _loggedIn = false;

    public Updates updates;
    public IAPData storeData;
    /// <summary>
    /// Handle of the 10-second timeout tween in LoginDeviceId; it is non-null only while that tween
    /// is pending, so only one timeout exists at a time.
    /// </summary>
    Tween loginTimeoutDelayedCall;
    /// <summary>
    /// Used twice in LoginDeviceId: as the maximum number of attempts and as the number of seconds
    /// waited between attempts.
    /// </summary>
    private const int TRYLOGIN_LIMIT = 5;
    /// <summary>
    /// Three states: -1 before title data is requested (reset in Start), 0 after the request
    /// failed, 1 after it succeeded and the announcement and data fetches were started.
    /// </summary>
    public int alreadyGetTitleData = -1;
	
    /// <summary>
    /// Endpoint that GetPlayerSubscriptionExpire posts the subscription token and product id to.
    /// </summary>
    public const string SUBSCRIPTION_EXPIRY_STATUS_URL = "https://subscription-check.example/exec";

    /// <summary>
    /// Subscribes to local saves for cloud auto-save and to Facebook name changes; Core.Instance
    /// and its facebookManager must already exist when this component is enabled.
    /// </summary>
    public void OnEnable()
    {
        SaveManager.SavePerformed += AutoSaveHandler;
        Core.Instance.facebookManager.FacebookNameUpdated += FbNameUpdateHandler;
    }
    
    public void OnDisable()
    {
        // While Core.isQuitting is set the handlers are left attached and Core.Instance is not
        // touched during shutdown.
        if (Core.isQuitting) return;

        SaveManager.SavePerformed -= AutoSaveHandler;
        Core.Instance.facebookManager.FacebookNameUpdated -= FbNameUpdateHandler;
    }

    void Start()
    {
        PlayFabSettings.TitleId = titleId; // Please change this value to your own titleId from PlayFab Game Manager
        // Reset here so that a fresh component reports title data as not yet requested.
        alreadyGetTitleData = -1;
    }

    #region login

    public void CallLoginDeviceId()
    {
        // Runs the retrying device login as a coroutine on this component, so it stops if the
        // GameObject is disabled or destroyed.
        StartCoroutine(LoginDeviceId());
    }

    IEnumerator LoginDeviceId()
    {
        // isLoggingin is true while a request is in flight; the success and failure callbacks and
        // the timeout tween all clear it, which releases the wait loop below.
        bool isLoggingin = false;
        int tryLogin = 0;
        // Example: with a limit of 5, attempts start at roughly 0, 5, 10, 15 and 20 seconds when
        // each answers quickly; a slow request stretches the gap up to the 10-second timeout.
        // After the fifth attempt the loop ends with no further retries.
        while(tryLogin<TRYLOGIN_LIMIT)
        {
            while (isLoggingin)
            {
                yield return null;
            }
            // Stops as soon as any login, including a Facebook login started elsewhere, has opened
            // an SDK session.
            if (PlayFabClientAPI.IsClientLoggedIn())
                yield break;
            isLoggingin = true;
            tryLogin++;
            Debug.Log("Try login for " + tryLogin + " times");

            // The timeout is armed only when none is pending, so a quick answer leaves the earlier
            // tween running until it expires.
            if (loginTimeoutDelayedCall == null)
            {
                loginTimeoutDelayedCall = DOVirtual.DelayedCall(10, () =>
                {
                    isLoggingin = false;
                    loginTimeoutDelayedCall = null;
                });
            }

            // Android and iOS use their device-id logins; every other platform uses a custom id
            // built from the same deviceUniqueIdentifier. CreateAccount is true in all three, so
            // the first login on a device creates the PlayFab account.
            if (Application.platform == RuntimePlatform.Android)
            {
                PlayFabClientAPI.LoginWithAndroidDeviceID(new LoginWithAndroidDeviceIDRequest
                {
                    TitleId = titleId,
                    AndroidDeviceId = SystemInfo.deviceUniqueIdentifier,
                    OS = SystemInfo.operatingSystem,
                    AndroidDevice = SystemInfo.deviceModel,
                    CreateAccount = true
                },
                    (loginResult) =>
                    {
                        // OnLoginSuccess runs before the flag is cleared, so the next loop pass
                        // sees IsClientLoggedIn true and exits.
                        OnLoginSuccess(loginResult);
                        isLoggingin = false;
                    },
                    (loginFailed) =>
                    {
                        Debug.Log(loginFailed.ErrorMessage);
                        isLoggingin = false;
                    }
                    );
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                PlayFabClientAPI.LoginWithIOSDeviceID(new LoginWithIOSDeviceIDRequest
                {
                    TitleId = titleId,
                    DeviceId = SystemInfo.deviceUniqueIdentifier,
                    OS = SystemInfo.operatingSystem,
                    DeviceModel = SystemInfo.deviceModel,
                    CreateAccount = true
                },
                    (loginResult) =>
                    {
                        OnLoginSuccess(loginResult);
                        isLoggingin = false;
                    },
                    (loginFailed) =>
                    {
                        Debug.Log(loginFailed.ErrorMessage);
                        isLoggingin = false;
                    }
                    );
            }
            else
            {
                PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest
                {
                    TitleId = titleId,
                    CustomId = SystemInfo.deviceUniqueIdentifier,
                    CreateAccount = true
                },
                (loginResult) =>
                {
                    OnLoginSuccess(loginResult);
                    isLoggingin = false;
                },
                (loginFailed) =>
                {
                    Debug.Log(loginFailed.ErrorMessage);
                    isLoggingin = false;
                }
                );
            }
            // Pause between attempts, in seconds, taken from the attempt limit constant.
            yield return new WaitForSeconds(TRYLOGIN_LIMIT);
        }
        
    }

    /// <summary>
    /// Links the Facebook account behind the token to the PlayFab account currently signed in.
    /// ForceLink is false, so PlayFab does not move a Facebook account already linked to another
    /// player and the error path runs instead. The callback receives exactly one non-null argument:
    /// the result or the error.
    /// </summary>
    public void LinkDeviceToFacebook(string FbAccessToken, System.Action<LinkFacebookAccountResult, PlayFabError> callback = null)
    {
        PlayFabClientAPI.LinkFacebookAccount(new LinkFacebookAccountRequest
        {
            AccessToken = FbAccessToken,
            ForceLink = false
        },
        res =>
        {
            Debug.Log("Link Success");
            if (callback != null)
                callback(res, null);
        },
        err =>
        {
            Debug.Log("Link Failed Err => " + err.ErrorMessage);
            if (callback != null)
                callback(null, err);
        }
            );
    }

    public void UpdateCanUseCheatValue(string id)
    {
        GetPlayerTagsRequest getTag = new GetPlayerTagsRequest();
        getTag.PlayFabId = id;
        PlayFabClientAPI.GetPlayerTags(getTag, res =>
        {
            // The flag becomes true only when the tag list contains the whitelist tag built from
            // the current title id; a failed request leaves its previous value unchanged.
            Settings.canActiveCheat = res.Tags.IndexOf("title." + PlayFabSettings.TitleId + "." + WHITE_LIST_DEVICES_KEY) >= 0;
        }, err =>
        {
            Debug.Log("Failed get tags");
        }
            );
    }

    /// <summary>
    /// Sends one statistic update per index, pairing staticName[i] with amount[i], so amount needs
    /// at least as many entries as staticName. Does nothing when not logged in, and an empty name
    /// list sends a request with no updates.
    /// </summary>
    public void AddToStatistic(List<string> staticName, List<int> amount)
    {
        if (!IsLoggedIn) return; 

        UpdatePlayerStatisticsRequest request = new UpdatePlayerStatisticsRequest();
        request.Statistics = new List<StatisticUpdate>();
        for (int i=0; i<staticName.Count;i++)
        {
            request.Statistics.Add(new StatisticUpdate
            {
                StatisticName = staticName[i],
                Value = amount[i]
            });
        }
        PlayFabClientAPI.UpdatePlayerStatistics(request, onComplete =>
        {
            Debug.Log("Added Statistic Success");
        }, onError =>
        {
            Debug.Log("Added Statistic Error: " + onError.ErrorMessage);
        }
            );
    }

    /// <summary>
    /// Shared by the device-id and Facebook login paths. Stores the id, sets the login flag, starts
    /// the status coroutine and the cheat-tag lookup, then requests title data. The announcement
    /// and remote data fetches start only after title data succeeds.
    /// </summary>
    public void OnLoginSuccess(LoginResult loginResult)
    {
        _playfabId = loginResult.PlayFabId;
        _loggedIn = true;
        Debug.Log("Login Success " + IsLoggedIn + ", playfabId:" + _playfabId);

        // Runs independently of the title data request below; its retry loop ends after the first
        // status read, even across later logins.
        StartCoroutine(GetPlayerStatus());

        UpdateCanUseCheatValue(loginResult.PlayFabId);
        string ASSETBUNDLE_KEY = (Application.platform == RuntimePlatform.Android) ? ASSETBUNDLE_KEY_ANDROID : ASSETBUNDLE_KEY_IOS;
        GetTitleData(new List<string> { ASSETBUNDLE_KEY, DISCOUNT_KEY}, (result, err) =>
          {
              // On failure the flag records 0 and neither GetAnnouncement nor GetData is called,
              // so remote event, IAP and package data stay unloaded until this method runs again.
              if (!string.IsNullOrEmpty(err))
              {
                  alreadyGetTitleData = 0;
                  Debug.Log("GetTitleData Failed");
                  return;
              }

              // Each title data key is optional: a missing key leaves the existing asset bundle
              // list or discount list as it was.
              if(result.Data.ContainsKey(ASSETBUNDLE_KEY))
              {
                    Core.Instance.loadAssets.mAssetBundles = JsonConvert.DeserializeObject<mAssetBundle[]>(result.Data[ASSETBUNDLE_KEY]);
              }

              if(result.Data.ContainsKey(DISCOUNT_KEY))
              {
                    // A malformed discount value is only logged, so the announcement and data
                    // fetches below still run.
                    try
                    {
                        Discount.discountItems = JsonConvert.DeserializeObject<List<DiscountItem>>(result.Data[DISCOUNT_KEY]);
                    }
                    catch(Exception e)
                    {
                        Debug.LogError(e);
                    }
              }
              // Called only after both title data keys have been handled.
              GetAnnouncement();
              GetData();
              alreadyGetTitleData = 1;
          }
            );
    }

    /// <summary>
    /// Runs the getAnnouncement cloud script, which returns an object with "result" and "dataStr".
    /// A "not_available" result or a null FunctionResult leaves the announcement manager untouched;
    /// otherwise dataStr is parsed as AnnouncementData, and parse errors are only logged.
    /// </summary>
    public void GetAnnouncement()
    {
        ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest();
        request.FunctionName = "getAnnouncement";

        PlayFabClientAPI.ExecuteCloudScript(request, (result) =>
        {
            if (result.FunctionResult != null)
            {
                var dict = SimpleJSON.JSON.Parse(result.FunctionResult.ToString());
                string announcementStatus = (string)dict["result"];
                if (announcementStatus == "not_available")
                {
                    return;
                }

                string response = (string)dict["dataStr"];

                try
                {
                    Core.Instance.announcementManager.SetAnnouncementData(JsonConvert.DeserializeObject<AnnouncementData>(response));

                }
                catch(Exception)
                {
                    Debug.Log("Parsing Announcement Error");
                }
            }
        }, (error) =>
        {
            Debug.Log("Error : " + error.ErrorMessage);
        }, null, null);
    }
    
    /// <summary>
    /// Runs the getData cloud script and reads four JSON strings from its result: "event", "iap",
    /// "shop" and "package". Each is parsed and applied in its own try block. The parsed IAP, shop
    /// and package strings are written under Core.internalAndroidPath, and the listeners are
    /// notified after each section.
    /// </summary>
    public void GetData()
    {
        ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest();
        request.FunctionName = "getData";

        PlayFabClientAPI.ExecuteCloudScript(request, (result) =>
        {
            if (result.FunctionResult != null)
            {
                var dict = SimpleJSON.JSON.Parse(result.FunctionResult.ToString());
                Debug.Log(result.FunctionResult.ToString());
                Debug.Log(dict["eventVersion"]);
                string eventStr = (string)dict["event"];
                // An empty or missing event string skips the whole event block, including the
                // scene refresh and the save.
                if (!string.IsNullOrEmpty(eventStr))
                {
                    try
                    {
                        GameEvent gameEvent = JsonConvert.DeserializeObject<GameEvent>(eventStr);

                        // The decor scene buttons are refreshed before WEvent is updated below, so
                        // they see the event state from before this fetch.
                        GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
                        if (gameController != null)
                        {
                            DecorSceneController decor = gameController.GetComponent<DecorSceneController>();
                            if (decor != null)
                            {
                                decor.UpdateAllButtons();
                            }
                        }

                        // An existing event is replaced only when its endDate is earlier than the
                        // current UTC time and WEvent.isEventActive() is false; an event that is
                        // still running or still active is kept.
                        if (WEvent.gameEvent != null && DateTime.UtcNow.CompareTo(WEvent.gameEvent.endDate) > 0 && !WEvent.isEventActive())
                        {
                            WEvent.gameEvent = gameEvent;
                            WEvent.currentGameEventIsOnline = true;
                            WEvent.SetEventData();
                        }
                        // With no current event the fetched one is always adopted. After the
                        // previous block has assigned one, this check is false, so SetEventData
                        // runs at most once per call.
                        if (WEvent.gameEvent == null)
                        {
                            WEvent.gameEvent = gameEvent;
                            WEvent.currentGameEventIsOnline = true;
                            WEvent.SetEventData();
                        }

                        // Runs whenever the event string parsed, whether or not the fetched event
                        // was adopted.
                        SaveManager.SaveGame();
                    }
                    catch (Exception)
                    {
                        Debug.Log("Deserialize event failed");
                    }
                }
                Debug.Log(dict["shopVersion"]);
                Debug.Log(dict["iapVersion"]);
                string iap = (string)dict["iap"];
                string shop = (string)dict["shop"];

                try
                {
                    // Both strings must parse before either file is written. If the shop parse
                    // throws, WIAP.iapData already holds the new value and the default IAP setup
                    // then runs.
                    WIAP.iapData = JsonConvert.DeserializeObject<IAPData>(iap);
                    WIAP.shopData = JsonConvert.DeserializeObject<IAPData>(shop);

                    File.WriteAllText(Core.internalAndroidPath + "/pai", iap);
                    File.WriteAllText(Core.internalAndroidPath + "/pohs", shop);
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                    Core.Instance.iapManager.SetDefaultIAP();
                }


                // The event fires on both outcomes of the parse above, with whatever WIAP.iapData
                // holds afterwards.
                if (GetIAPDataComplete != null)
                    GetIAPDataComplete(WIAP.iapData);

                Debug.Log(dict["packageVersion"]);

                string str = (string)dict["package"];

                try
                {
                    // The package file is written only after a successful parse; on failure the
                    // previous PackageList data stays, and UpdatePlayerData below still runs.
                    PackageList.SetData(JsonConvert.DeserializeObject<PackageList>(str));
                    File.WriteAllText(Core.internalAndroidPath + "/pl", str);
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                }
                PackageList.UpdatePlayerData();

                if (OnGetPackageComplete != null)
                    OnGetPackageComplete();

            }
        }, (error) =>
        {
            Debug.Log("Error : " + error.ErrorMessage);

        }, null, null);
    }
    #endregion

    #region wishlist

    /// <summary>
    /// Runs action when a PlayFab session exists. When only Facebook is logged in, it logs in with
    /// a cloud check and runs action for the equal, choose-local and no-cloud-data outcomes but not
    /// for the choose-cloud outcome. With neither, it shows the login window or, when askToLogin is
    /// false, calls failAction.
    /// </summary>
    public void EnsureLoggedIn(System.Action action = null, System.Action failAction = null, bool askToLogin = true)
    {
        if (IsLoggedIn)
        {
            if (action != null) action();
        }
        else if (Core.Instance.facebookManager.IsLoggedIn)
        {
            Core.Instance.playfabManager.LoginWithCloudChecking((playfabLoginResult) => {
                if (action != null) action();
            },
            (playfabLoginResult) => {
                if (action != null) action();
            },
            (playfabLoginResult) => {
            },
            (playfabLoginResult) => {
                if (action != null) action();
            },
            (playfabError) => {
                if (failAction != null) failAction();
            });

        }
        else
        {
            if (askToLogin)
            {
                Core.Instance.facebookManager.ShowLoginRequiredWindow(null, action, failAction, true);
            }
            else
            {
                if (failAction != null) failAction();
            }
        }
    }

    /// <summary>
    /// Facebook-only login. If Facebook is not logged in, it logs an error and calls none of the
    /// callbacks. Otherwise it shows a connecting dialog and logs in with the current access token.
    /// CreateAccount is false, so a Facebook user with no PlayFab account gets the failure path.
    /// </summary>
    public void Login(UnityEngine.Events.UnityAction<LoginResult> action = null, UnityEngine.Events.UnityAction<PlayFabError> failAction = null, System.Action completeAction = null, bool withRetry = true)
	{
		if (Core.Instance.facebookManager.IsLoggedIn) {
			string message = LeanLocalization.GetTranslationText (CONNECTING_LOCALIZATION_KEY);
			WInfo wInfo = Core.Instance.windowManager.CreateAndShowMessageDialog (message, false, true);

            WindowController infoController = wInfo.GetComponent<WindowController>();

            LoginWithFacebookRequest loginWithFacebookRequest = new LoginWithFacebookRequest();

            Debug.Log("Facebook ID " + Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
            loginWithFacebookRequest.AccessToken = Facebook.Unity.AccessToken.CurrentAccessToken.TokenString;
            loginWithFacebookRequest.TitleId = PlayfabManager.titleId;
            loginWithFacebookRequest.CreateAccount = false;

			PlayFabClientAPI.LoginWithFacebook (loginWithFacebookRequest, (LoginResult loginResult) => {
				
				// Unity object checks: a dialog destroyed in the meantime reads as false, and its
				// handling is skipped.
				if(wInfo)
				{
					wInfo.SetIsLoading(false);

                    if (infoController)
                    {
                        infoController.CloseWindow();
                    }
				}

                //Update name to facebook's
                string name = Core.Instance.facebookManager.FbName;
                // The display name is updated before OnLoginSuccess sets the login flag, so
                // FbNameUpdateHandler sends a name only if an earlier session had already set
                // IsLoggedIn.
                if (!string.IsNullOrEmpty(name))
                {
                    FbNameUpdateHandler(name);
                }

                // Order on success: OnLoginSuccess, then the LoggedIn event, then action, then
                // completeAction, so listeners already see IsLoggedIn as true.
                OnLoginSuccess (loginResult);
				if (LoggedIn != null)
					LoggedIn (loginResult);

				if (action != null)
					action (loginResult);

				if (completeAction != null)
					completeAction ();
			},
				(PlayFabError error) => {

					if (Debug.isDebugBuild)
						Debug.LogWarning ("Here's some debug information: " + error.GenerateErrorReport ());

                    // With retry enabled and the dialog still alive, the dialog closes and a
                    // confirmation appears. Confirming calls Login again with the same arguments,
                    // so completeAction runs once that later attempt finishes; declining calls
                    // failAction and then completeAction.
                    if (withRetry && infoController)
                    {
                        infoController.CloseWindow(true, true, () =>
                        {
                            string msg = LeanLocalization.GetTranslationText(CONNECTING_FAIL_ASK_RETRY_LOCALIZATION_KEY);
                            string title = LeanLocalization.GetTranslationText(ERROR_TITLE);

                            WConfirmationData confirmationData = new WConfirmationData(title, msg, () => {

                                Login(action, failAction, completeAction, withRetry);
                            }, () => {

                                if (failAction != null)
                                    failAction(error);

                                if (completeAction != null)
                                    completeAction();
                            });

                            Core.Instance.windowManager.ShowWindow("AllScene/WConfirmation", confirmationData);
                        });
                    }
                    else
                    {
                        // Without retry, or when the dialog controller is gone, the dialog turns
                        // into a closable failure message, and failAction and completeAction run
                        // only when the player closes it. If wInfo itself is gone, no callback
                        // runs.
                        string failMessage = LeanLocalization.GetTranslationText(CONNECTING_FAIL_LOCALIZATION_KEY);
                        
                        if (wInfo)
                        {
                            wInfo.SetMessage(failMessage);
                            wInfo.SetIsLoading(false);
                            wInfo.SetCloseable(true);
                            wInfo.closedAction = () => {
                                if (failAction != null)
                                    failAction(error);

                                if (completeAction != null)
                                    completeAction();
                            };
                        }
                    }

                                
				}
			);
		} else {
			Debug.LogError ("PlayfabManager.Login() : Facebook not logged in");
		}
    }

    /// <summary>
    /// Logs the player in with Facebook, then compares local and cloud saves.
    /// When the save times differ the player is asked which save to keep.
    /// </summary>
    public void LoginWithCloudChecking(System.Action<LoginResult> equalsAction, System.Action<LoginResult> choosesLocalAction, System.Action<LoginResult> choosesCloudAction, System.Action<LoginResult> noDataAction, System.Action<PlayFabError> failAction, System.Action completeAction = null)
    {
        // Auto-save stays off from the start of login until one of the comparison outcomes below
        // has been handled. A save performed meanwhile therefore cannot upload local data before
        // the player has seen the cloud comparison. Each branch turns it back on before calling
        // its callback.
        shouldAutoSaveToCloud = false;
        // completeAction is handed to Login, which calls it right after the login itself finishes.
        // On success that happens while the comparison below is still in progress, so it does not
        // signal the end of the cloud check.
        Login((result) => {
            CompareLocalToCloudAndActWithUI(() => {
                shouldAutoSaveToCloud = true;
                if (equalsAction != null)
                    equalsAction(result);
            },
             () => {
                shouldAutoSaveToCloud = true;
                if (choosesLocalAction != null)
                    choosesLocalAction(result);
            },
            () => {
                shouldAutoSaveToCloud = true;
                if (choosesCloudAction != null)
                    choosesCloudAction(result);
            },
            () => {
                shouldAutoSaveToCloud = true;
                if (noDataAction != null)
                    noDataAction(result);

            },
            error => {
                // A failed comparison drops the session flag through Logout and reports failAction
                // with a null error, since only a string message is available here.
                Logout();
                shouldAutoSaveToCloud = true;
                if (failAction != null)
                    failAction(null);
            });
        }, 
        (error) => {
            shouldAutoSaveToCloud = true;
            if (failAction != null)
                failAction(error);
        }, 
        () => {
            if (completeAction != null) completeAction();
        },true);
    }

    /// <summary>
    /// Ignores its argument and reads FbName from the Facebook manager again. The name is cut to
    /// its first 25 characters, and one shorter than 3 is padded with three spaces; for example
    /// "Al" is sent as "Al" plus three spaces, length 5. Only runs when logged in, and the server
    /// result is ignored.
    /// </summary>
    private void FbNameUpdateHandler(string fbName)
    {
        if (IsLoggedIn)
        {
            UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
            string s = Core.Instance.facebookManager.FbName;
            if (s.Length > 25)
            {
                s = s.Substring(0, TITLE_DISPLAY_NAME_MAX_LENGTH);
            }
            if (s.Length < TITLE_DISPLAY_NAME_MIN_LENGTH)
            {
                s = s + "   ";
            }
            request.DisplayName = s;
            Debug.Log("UpdateUserTitleDisplayName:" + s);
            PlayFabClientAPI.UpdateUserTitleDisplayName(request, result => {
            }, error => {
            });
        }
    }

	public void Logout()
    {
		// Clears only the local flag and makes no PlayFab call; the SDK session stays open, and
		// the next OnLoginSuccess sets the flag again.
		_loggedIn = false;
	}

    /// <summary>
    /// Get a playerid's visitable data for decor scene.
    /// If playfabId is null, it'll get the current player
    /// </summary>
    /// <param name="playfabId"></param>
    /// <param name="action"></param>
    public void GetVisitingData(string playfabId, UnityAction<GetUserDataResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Requests exactly the wishlist, decor level and cat item keys. When no PlayFabId is set,
        // the request reads the calling player's own data, so passing null returns the current
        // player's data.
        var request = new GetUserDataRequest();
        if (playfabId != null)
            request.PlayFabId = playfabId;

        request.Keys = new List<string>();
        request.Keys.Add(WISHLIST_KEY);
        request.Keys.Add(DECOR_DATA_KEY);
        request.Keys.Add(CAT_ITEM_KEY);

        PlayFabClientAPI.GetUserData(request,
            (result) =>
            {
                if (action != null)
                    action(result);
            },
            (error) =>
            {
                Debug.Log("PlayfabManager.FriendData() " + error.ErrorMessage);
                if (failAction != null)
                    failAction(error);
            }
        );
    }

    /// <summary>
    /// Calls the addToWishlist script with the item. action receives the raw result first;
    /// UpdatedWishlist is raised afterwards only when the script reports success true, with its
    /// wishlistResult string.
    /// </summary>
    public void AddToWishlist(string item, UnityAction<ExecuteCloudScriptResult> action, UnityAction<PlayFabError> failAction = null)
    {
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "addToWishlist", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new { Item = item }, // The parameter provided to the function
        },
         (result) =>
         {
             if (action != null)
                 action(result);
             var resultJson = SimpleJSON.JSON.Parse(result.FunctionResult.ToString());
             bool success = resultJson["success"].AsBool;
             string wishlistString = (string)resultJson["wishlistResult"];
             if (success)
             {
                if (UpdatedWishlist != null)
                    UpdatedWishlist(wishlistString);
             }
         },
        (error) => { if (failAction != null) failAction(error); }
        );
    }

    /// <summary>
    /// Serializes the status to JSON under the single "Status" user data key. OnComplete receives
    /// null on success and the PlayFab error message on failure.
    /// </summary>
    public void UpdatePlayerStatusData (PlayerPlayfabStatus status, Action<string> OnComplete)
    {
      var request = new UpdateUserDataRequest();
      Dictionary<string, string> dict = new Dictionary<string, string>();
      dict.Add("Status", JsonConvert.SerializeObject(status));
      request.Data = dict;

      PlayFabClientAPI.UpdateUserData(request, result => {
        if (OnComplete != null)
          OnComplete(null);

        Debug.Log("Update Status Success");
      }, error => {

        if (OnComplete != null)
          OnComplete(error.ErrorMessage);

        Debug.Log("Update Status Error");
      });
    }

    /// <summary>
    /// Fetches the stored status until one read counts as final. Each pass waits for network
    /// reachability (checking once a second), then for the previous request to finish or for its
    /// 10-second timeout. It then sends one request and waits one second before the next pass.
    /// There is no attempt cap.
    /// </summary>
    IEnumerator GetPlayerStatus()
    {
      bool gettingPlayerStatus = false;
      int tryGettingStatus = 0;

      while (!alreadyGetStatus)
      {
          while(Application.internetReachability == NetworkReachability.NotReachable)
          {
            yield return new WaitForSeconds(1);
          }
          while (gettingPlayerStatus)
          {
            yield return null;
          }

          if (alreadyGetStatus)
            yield break;

          gettingPlayerStatus = true;
          tryGettingStatus++;
          Debug.Log("Try get status for " + tryGettingStatus + " times");

          // A request that never answers is abandoned after 10 seconds by clearing the flag, which
          // lets the next pass send a new request.
          DOVirtual.DelayedCall(10, () =>
          {
            gettingPlayerStatus = false;
          });

          GetPlayerStatusData((status, error) => {
            // A successful read ends the loop even when the status is null. A "No status field"
            // error also ends it, because the player simply has no stored status; any other error
            // leaves the flag false so the loop retries.
            if (string.IsNullOrEmpty (error)) {
              if (status != null)
                    PlayerStatus.Instance.playfabStatus = status;

              alreadyGetStatus = true;

            } else {
              if (error == "No status field") {
                alreadyGetStatus = true;
              }
            }

            gettingPlayerStatus = false;
          });

          yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Starts the subscription lookup coroutine on this component; the callback runs from that
    /// coroutine.
    /// </summary>
    public void GetPlayerSubscriptionExpiration (PlayerStatus playerStatus, Action<PurchasesSubscription, ErrorStatus> callback)
    {
      StartCoroutine(GetPlayerSubscriptionExpire(playerStatus, callback));
    }

    /// <summary>
    /// Posts action, token and product id as form fields and parses the reply as
    /// PurchasesSubscription. A transport error yields try_again. A non-null parse yields the
    /// status with no_error. A parse that yields null calls nothing.
    /// </summary>
    public IEnumerator GetPlayerSubscriptionExpire (PlayerStatus playerStatus, Action<PurchasesSubscription, ErrorStatus> callback)
    {
      WWWForm datas = new WWWForm();
      datas.AddField ("action", "subscription_v1");
      datas.AddField ("token", playerStatus.subscribeToken);
      datas.AddField ("product_id", playerStatus.subscribedProductId);
      var www = UnityWebRequest.Post(SUBSCRIPTION_EXPIRY_STATUS_URL, datas);
      yield return www.Send ();

      if(www.isError)
      {
        Debug.Log (www.error);

        if (callback != null)
          callback (null, ErrorStatus.try_again);
      }
      else {
        try {
          PurchasesSubscription status = JsonConvert.DeserializeObject<PurchasesSubscription> (www.downloadHandler.text);
          if (status != null) {
            Debug.Log ("got subscription status");

            callback(status, ErrorStatus.no_error);
          }
        }
        catch (Exception e) {
          Debug.Log ("Error getting subscription status " + e.Message);
          Debug.Log ("Error getting subscription status response from server:\n" + www.downloadHandler.text);

          //if response has googleResponseCode between 400-499, this means that the subscription is invalid or expired, or token is corrupt, so don't try again
          var result = SimpleJSON.JSON.Parse (www.downloadHandler.text);
          int responseCode;
          if (int.TryParse (result["googleResponseCode"].Value, out responseCode)) {
            if (responseCode >= 400 && responseCode <= 499) {
              callback(null, ErrorStatus.dont_try_again);
            }
            else if (responseCode >= 500) {
              //it seems like server side error, don't try again
              callback(null, ErrorStatus.dont_try_again);
            }
          }
          else {
            callback(null, ErrorStatus.dont_try_again);
          }
        }
      }
    }


    /// <summary>
    /// Reads the "Status" key of the player whose id is in PlayfabId. A missing key yields (null,
    /// "No status field"), which GetPlayerStatus treats as final. A present key is deserialized
    /// into PlayerPlayfabStatus, and PlayFab errors pass their message as the second argument.
    /// </summary>
    public void GetPlayerStatusData (Action<PlayerPlayfabStatus, string> callback)
    {
      PlayFabClientAPI.GetUserData (new GetUserDataRequest
      () { 
        Keys = new List<string> () { "Status" },
        PlayFabId = PlayfabId
      }, result => {
        if (!result.Data.ContainsKey ("Status")) {
          callback(null, "No status field");
          return;
        }

        string statusStr = result.Data["Status"].Value;

        PlayerPlayfabStatus status = JsonConvert.DeserializeObject<PlayerPlayfabStatus> (statusStr);

        callback(status, null);
        Debug.Log("Get Status success");
      }, error => {
        callback(null, error.ErrorMessage);
        Debug.Log("Get Status Error");
        callback(null, error.ErrorMessage);
      });
    }

    /// <summary>
    /// Requests only the wishlist key of the calling player and passes the raw result on; parsing
    /// the value is left to the caller.
    /// </summary>
    public void GetWishlist(UnityAction<GetUserDataResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        var request = new GetUserDataRequest();
        request.Keys = new List<string>();
        request.Keys.Add(WISHLIST_KEY);

        PlayFabClientAPI.GetUserData(request,
            (result) =>
            {
                if (action != null)
                    action(result);
            },
            (error) =>
            {
                Debug.Log("PlayfabManager.GetWishlit() " + error.ErrorMessage);
                if (failAction != null) failAction(error);
            }
        );
    }

    /// <summary>
    /// Calls the removeFromWishlist script with the slot index. Unlike AddToWishlist,
    /// UpdatedWishlist is raised with the returned wishlistResult without checking a success field.
    /// </summary>
    public void RemoveFromWishlist(int slotIdx, UnityAction<ExecuteCloudScriptResult> action, UnityAction<PlayFabError> failAction = null)
    {
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "removeFromWishlist", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new { SlotIdx = slotIdx }, // The parameter provided to the function
        },
         (result) =>
         {
             if (action != null)
                 action(result);

             var resultJson = SimpleJSON.JSON.Parse(result.FunctionResult.ToString());
             string wishlistString = (string)resultJson["wishlistResult"];

             if (UpdatedWishlist != null)
                 UpdatedWishlist(wishlistString);
         },
        (error) => { if (failAction != null) failAction(error); }
        );
    }
    #endregion

    #region friend manager

    /// <summary>
    /// Get a player's friends and friend request
    /// </summary>
    public void GetFriendsList(UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Runs the getFriendsList script with no parameters and hands the raw result to action;
        // reading friends and pending requests out of FunctionResult is up to the caller.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "getFriendsList", //Arbitrary function name
        },
         (result) =>
         {
             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.Log("PlayfabManager: GetRandomNonFriendPlayers() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }

    public void GetPlayersToAddList(UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Runs the getPlayersToAddList script with no parameters and passes the raw result on.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "getPlayersToAddList", //Arbitrary function name
        },
         (result) =>
         {
             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.Log("PlayfabManager: GetPlayersToAddList() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }

    public void SendFriendRequest(string playfabId, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Passes the target id to the sendFriendRequest script; the script result, including any
        // error field, goes to action unchanged.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "sendFriendRequest", //Arbitrary function name
            FunctionParameter = new { PlayfabId = playfabId }
        },
         (result) =>
         {
             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.Log("PlayfabManager: sendFriendRequest() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }

    public void CancelFriendRequest(string playfabId, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Cancelling an outgoing request uses the same removeFriend script as removing a confirmed
        // friend.
        RemoveFriend(playfabId, action, failAction);
    }
    
    public void AcceptFriend(string playfabId, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "acceptFriend", //Arbitrary function name
            FunctionParameter = new { PlayfabId = playfabId }
        },
         (result) =>
         {
             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.Log("PlayfabManager: AcceptFriend() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }
    public void DeclineFriend(string playfabId, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Declining an incoming request also goes through the removeFriend script, with the
        // requester's id.
        RemoveFriend(playfabId, action, failAction);
    }

    public void RemoveFriend(string playfabId, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "removeFriend", //Arbitrary function name
            FunctionParameter = new { PlayfabId = playfabId }
        },
         (result) =>
         {
             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.Log("PlayfabManager: RemoveFriend() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }


    #endregion


    #region social help system
    public void SendSocialHelp(string receiverPlayfabId, string helpType, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Sends receiver id and help type to the sendSocialHelp script. action receives the full
        // result whether the script's success field is true or false, so callers must check it
        // themselves.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "sendSocialHelp", //Arbitrary function name
            FunctionParameter = new { ReceiverPlayfabId = receiverPlayfabId, HelpType=helpType }
        },
                (result) =>
                {
                    var resultJson = SimpleJSON.JSON.Parse(result.FunctionResult.ToString());
                    bool success = resultJson["success"].AsBool;
                    if (action != null)
                        action(result);
                },
        (error) => {
            Debug.Log("PlayfabManager: SendSocialHelp() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }

    public void GetCanSendItemTo(string receiverPlayfabId, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        // Asks the getCanSendItemTo script about the receiver and passes the raw result on.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "getCanSendItemTo", //Arbitrary function name
            FunctionParameter = new { PlayfabId = receiverPlayfabId }
        },
         (result) =>
         {
             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.Log("PlayfabManager: GetCanSendItemTo() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }

    public void SetAlreadySendItemTo(string playfabId, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "setAlreadySendItemTo", //Arbitrary function name
            FunctionParameter = new { PlayfabId = playfabId}
        },
         (result) =>
         {
             // A script execution error is logged, but action is still called and failAction is
             // not, so callers must inspect result.Error.
             if (result.Error != null)
             {
                 Debug.LogError("PlayfabManager: SetAlreadySendItemTo() with script execution error : " + result.Error.Error);
             }

             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.LogError("PlayfabManager: SetAlreadySendItemTo() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }
    #endregion

    #region cloud save
    public static void StoreServerCloudSaveTimeLocally(string timeInString)
    {
        // Saved immediately with PlayerPrefs.Save so the server save time survives a crash;
        // CompareLocalToCloudAndAct reads it back through GetServerCloudSaveTimeStoredLocally.
        PlayerPrefs.SetString(CLOUD_SAVE_TIME_ON_SERVER_KEY, timeInString);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// NULLABLE !!!
    /// </summary>
    /// <returns></returns>
    public static string GetServerCloudSaveTimeStoredLocally()
    {
        // Returns null both when the key was never written and when an empty string is stored, so
        // callers only need a null-or-empty check.
        string timeInString = string.Empty;
        if (PlayerPrefs.HasKey(CLOUD_SAVE_TIME_ON_SERVER_KEY))
        {
            timeInString = PlayerPrefs.GetString(CLOUD_SAVE_TIME_ON_SERVER_KEY);
        }

        if(!string.IsNullOrEmpty(timeInString))
        {
            return timeInString;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Handles every local save. It uploads only when logged in to PlayFab and Facebook, when
    /// auto-save is enabled, and when at least one minute has passed since the last successful
    /// cloud sync. The cloud comparison decides whether to upload directly or ask the player first.
    /// </summary>
    private void AutoSaveHandler(PlayerData playerData)
    {
        if(Debug.isDebugBuild)
        {
            Debug.Log("PlayfabManager.AutoSaveHandler() : invoked with isLoggedIn = " + IsLoggedIn + " and shouldAutoSave = " + shouldAutoSaveToCloud);
        }

        if (!IsLoggedIn)
        {
            return;
        }

        if (!Core.Instance.facebookManager.IsLoggedIn)
        {
            return;
        }

        if (!shouldAutoSaveToCloud)
        {
            return;
        }

        //Check playerprefs to see if we "should" save to cloud
        //If current time is more than one minute then last shot, we attempt save
        //First load last save time
        DateTime lastCloudSaveExecutionTime = DateTime.MinValue;

        // The last sync time is written with DateTime.Now.ToString in SavePlayerDataToCloud and
        // parsed here with the same culture rules. A missing value leaves DateTime.MinValue, so
        // the first save always passes the one-minute check.
        string lastCloudSaveExecutionTimeString = PlayerPrefs.GetString(LAST_SYNC_PLAYERDATA_TO_CLOUD_TIME_KEY);
        if (!string.IsNullOrEmpty(lastCloudSaveExecutionTimeString))
        {
            lastCloudSaveExecutionTime = DateTime.Parse(lastCloudSaveExecutionTimeString);
        }

        DateTime currentTime = DateTime.Now;
        double totalMinuteSpanFromLastCloudSaveSyncToCurrentTime = currentTime.Subtract(lastCloudSaveExecutionTime).TotalMinutes;

        if (Debug.isDebugBuild)
        {
            Debug.Log("PlayfabManager.AutoSaveHandler() : lastCloudSaveExecutionTimeString = " + lastCloudSaveExecutionTimeString + ", currentTime = " + currentTime.ToString() + " totalMinutes = " + totalMinuteSpanFromLastCloudSaveSyncToCurrentTime);
        }

        // Example: last sync at 12:00:30 and a save at 12:01:10 gives about 0.67 minutes, and
        // nothing is uploaded; a save at 12:01:30 gives 1.0 and the upload cycle starts.
        if (totalMinuteSpanFromLastCloudSaveSyncToCurrentTime >= 1)
        {
            // Cleared before the comparison so saves arriving during the network round trip skip
            // the upload; each of the four outcomes below sets it back to true.
            shouldAutoSaveToCloud = false;

            CompareLocalToCloudAndAct(
                () => {
                    SavePlayerDataToCloud(playerData, result =>
                    {
                        if (Debug.isDebugBuild)
                        {
                            Debug.Log("Saved to cloud");
                        }
                        shouldAutoSaveToCloud = true;
                    },
                        error =>
                        {
                            if (Debug.isDebugBuild)
                            {
                                Debug.LogError("Encounter error while PlayfabManager.AutoSaveHandler was trying to save to Cloud");
                            }
                            shouldAutoSaveToCloud = true;
                        });
                },
                (lastCloudSaveTimeString) =>
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log("AutoSave : Compared localcloudsave time to servercloudsave time, result shows that local is earlier, showing WCloudSave");
                }

                // The cloud holds a newer save than this device last uploaded, so the player
                // decides. The cloud-select element is hidden. The reinit path only re-enables
                // auto-save, and choosing local uploads the playerData from this save.
                WCloudSave cloudSaveWindow = Instantiate(Resources.Load<WCloudSave>("Windows/AllScene/WCloudSave"));
                cloudSaveWindow.cloudSelect.SetActive(false);
                cloudSaveWindow.beforeReinitAction = () => 
                {
                    shouldAutoSaveToCloud = true;
                };
                cloudSaveWindow.afterLocalChooseAction = () =>
                {
                    SavePlayerDataToCloud(playerData, result =>
                    {
                        if (Debug.isDebugBuild)
                        {
                            Debug.Log("Saved to cloud");
                        }
                        shouldAutoSaveToCloud = true;
                    },
                        error =>
                        {
                            if (Debug.isDebugBuild)
                            {
                                Debug.LogError("Encounter error while PlayfabManager.AutoSaveHandler was trying to save to Cloud");
                            }
                            shouldAutoSaveToCloud = true;
                        });
                };
                cloudSaveWindow.shouldLoadBackups = false;
                Core.Instance.windowManager.ShowWindow(cloudSaveWindow.GetComponent<WindowController>());
            },
            () =>
            {
                //Basically no data on cloud save, just save locally to cloud
                SavePlayerDataToCloud(playerData, result =>
                {
                    // Taken when the cloud has no latest-date value; the first upload creates it
                    // and stores the returned server time locally.
                    if (Debug.isDebugBuild)
                    {
                        Debug.Log("Saved to cloud");
                    }
                    shouldAutoSaveToCloud = true;
                },
                        error =>
                        {
                            if (Debug.isDebugBuild)
                            {
                                Debug.LogError("Encounter error while PlayfabManager.AutoSaveHandler was trying to save to Cloud");
                            }
                            shouldAutoSaveToCloud = true;
                        });
            },
            (error) =>
            {
                // Also taken when the local server time is later than the cloud's, since
                // CompareLocalToCloudAndAct reports that through failAction; nothing is uploaded
                // then.
                if (Debug.isDebugBuild)
                {
                    Debug.LogError("PlayfabManager.AutoSaveHandler() : compare failed : " + error);
                }
                shouldAutoSaveToCloud = true;
            });
        }
    }

    /// <summary>
    /// Saves player's progress to cloud. Overrides older cloud version.
    /// </summary>
    public void SavePlayerDataToCloud(PlayerData playerData, UnityAction<ExecuteCloudScriptResult> action = null, UnityAction<PlayFabError> failAction = null)
    {
      // Serializes the data, compresses and encodes it with SaveManager, and sends it to the
      // saveGame script. Success needs both no script error and a true success field. Only then is
      // the returned timestamp cached as the local server save time and the last sync time
      // updated.
      string json = JsonConvert.SerializeObject(playerData);
      string compressedEncodedPlayerData = SaveManager.CompressAndEncodeString(json);

      ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
      {
          FunctionName = "saveGame", // Arbitrary function name (must exist in your uploaded cloud.js file)
          FunctionParameter = new { playerDataString = compressedEncodedPlayerData }, // The parameter provided to the function
      };

      PlayFabClientAPI.ExecuteCloudScript(request,
          (ExecuteCloudScriptResult result) =>
          {
              if (result.Error == null)
              {
                  var resultJson = SimpleJSON.JSON.Parse(result.FunctionResult.ToString());
                  bool success = resultJson["success"].AsBool;
                  string timestamp = (string)resultJson["timestamp"];
                  if (success)
                  {
                      if (timestamp != null)
                      {
                          StoreServerCloudSaveTimeLocally(timestamp.ToString());
                      }
                      PlayerPrefs.SetString(LAST_SYNC_PLAYERDATA_TO_CLOUD_TIME_KEY, DateTime.Now.ToString());

                      if (action != null)
                          action(result);
                  }
                  else
                  {
                      // Both script-level failures report an empty PlayFabError, so failAction
                      // cannot tell them apart from its argument; details go only to the log.
                      if (failAction != null)
                          failAction(new PlayFabError());

                      Debug.LogError("PlayfabManager.SavePlayerDataToCloud() : finished with cloudscript execution without error, but the 'success' param we got from server is false, something must be wrong. Most likely server side error");
                  }
              }
              else
              {
                  if (failAction != null)
                      failAction(new PlayFabError());

                  Debug.LogError("PlayfabManager.SavePlayerDataToCloud() : error : " + result.Error.Error + " : " + result.Error.Message);
              }
          },
          (error) => { if (failAction != null) failAction(error); }
      );

    }

    /// <summary>
    /// Loads player's progress from cloud if it exists, else action will not be called
    /// </summary>
    /// <param name="playerDataKey"></param>
    /// <param name="action"></param>
    /// <param name="failAction"></param>
    public void LoadPlayerDataFromCloud(string playerDataKey, System.Action<PlayerData> action, System.Action noDataAction, System.Action<string> failAction)
    {
        // Reads one user data key and reverses the upload encoding with
        // SaveManager.DecodeAndUncompressString before deserializing. Not being logged in reports
        // "Not Logged In", and an empty result reports "No Data", both through failAction.
        if (!IsLoggedIn)
        {
            if (failAction != null)
                failAction("Not Logged In");
            return;
        }

        GetUserDataRequest request = new GetUserDataRequest();
        request.Keys = new List<string>();
        request.Keys.Add(playerDataKey);

        PlayFabClientAPI.GetUserData(request, (result) =>
        {
            if(result.Data == null || result.Data.Count == 0)
            {
                Debug.Log("PlayfabManager : GetUserData() : Success but no Data");
                failAction("No Data");
            }
            else
            {
                string cloudPlayerData = result.Data[playerDataKey].Value;
                PlayerData playerData = JsonConvert.DeserializeObject<PlayerData>(SaveManager.DecodeAndUncompressString(cloudPlayerData));
                action(playerData);
            }
        },
        (error) =>
        {
            failAction(error.ErrorMessage);
        }
        );

    }

    /// <summary>
    /// Reads only the latest-date key and returns its raw string. An empty result gives action an
    /// empty string, which CompareLocalToCloudAndAct treats as no cloud save.
    /// </summary>
    public void GetPlayerDataLatestDate(System.Action<string> action, System.Action<string> failAction = null)
    {
        if (!IsLoggedIn)
        {
            if (failAction != null)
                failAction("Not Logged In");
            return;
        }

        GetUserDataRequest request = new GetUserDataRequest();
        request.Keys = new List<string>();
        request.Keys.Add(PLAYERDATA_LATESTDATE_KEY);

        PlayFabClientAPI.GetUserData(request, (result) =>
        {
            DateTime dateTime = DateTime.MinValue;
            if (result.Data == null || result.Data.Count == 0)
            {
                if (action != null)
                {
                    action(string.Empty);
                }
            }
            else
            {
                string cloudPlayerDataLatestDate = result.Data[PLAYERDATA_LATESTDATE_KEY].Value;

                if (action != null)
                {
                    action(cloudPlayerDataLatestDate);
                }
            }
        },
        (error) =>
        {
            if (failAction != null)
                failAction(error.ErrorMessage);
        }
        );

    }

    public void GetPlayerDataBackupDateString(System.Action<string> action, System.Action<string> failAction = null)
    {
        if (!IsLoggedIn)
        {
            if (failAction != null)
                failAction("Not Logged In");
            return;
        }

        // Runs getBackupDates and passes its result to action as a string. A null result becomes
        // an empty string, so action always receives a non-null value.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "getBackupDates"
        },
         (ExecuteCloudScriptResult result) =>
         {
             if(result.FunctionResult == null)
             {
                 result.FunctionResult = string.Empty;
             }

             if (action != null)
                 action(result.FunctionResult.ToString());
         },
        (error) => {
            if (failAction != null)
                failAction(error.ErrorMessage);
        }
        );

    }

    /// <summary>
    /// Compares the cloud latest date with the server save time this device last cached. With no
    /// cached time the local side is DateTime.MinValue, so any cloud date counts as local-earlier.
    /// An empty cloud date goes to noDataOnCloudAction.
    /// </summary>
    public void CompareLocalToCloudAndAct(System.Action equalsAction, System.Action<string> localIsEarlierAction, System.Action noDataOnCloudAction, System.Action<string> failAction = null)
    {
        if(!IsLoggedIn)
        {
            Debug.LogError("PlayfabManager.CompareLocalToCloudAndAct() : error, called when not logged in");
            if (failAction != null)
                failAction("Not Logged In");
            return;
        }

        GetPlayerDataLatestDate((cloudTimeString) =>
        {
            if (string.IsNullOrEmpty(cloudTimeString))
            {
                if(noDataOnCloudAction != null)
                {
                    noDataOnCloudAction();
                }
            }
            else
            {
                DateTime dateTimeCloud = DateTime.Parse(cloudTimeString);
                DateTime dateTimeLocalCloudSave = DateTime.MinValue;
                string localCloudSaveTimeString = GetServerCloudSaveTimeStoredLocally();
                if (!string.IsNullOrEmpty(localCloudSaveTimeString))
                {
                    dateTimeLocalCloudSave = DateTime.Parse(localCloudSaveTimeString);
                }

                // DateTime.CompareTo yields -1, 0 or 1, so exactly one branch below runs.
                // Local-earlier passes the cloud time string to its callback, equal calls
                // equalsAction, and local-later is reported through failAction.
                int result = dateTimeLocalCloudSave.CompareTo(dateTimeCloud);
                
                if (result == -1)
                {
                    //LocalCloud is earlier
                    if (localIsEarlierAction != null)
                    {
                        localIsEarlierAction(cloudTimeString);
                    }
                }
                else if (result == 0)
                {
                    //LocalCloud is equal
                    if (equalsAction != null)
                    {
                        equalsAction();
                    }
                }
                else if (result == 1)
                {
                    //LocalCloud is later
                    if (Debug.isDebugBuild)
                    {
                        Debug.LogError("PlayfabManager.CompareLocalToCloudAndAct() : result in 'local is newer' this shouldn't have happened. LocalCloudSaveTime in UTC : " + dateTimeLocalCloudSave.ToString() + " . CloudTime in UTC : " + dateTimeCloud.ToString());
                    }
                    if (failAction != null)
                        failAction("PlayfabManager.CompareLocalToCloudAndAct() invoked and local is newer");
                }
            }
        },
        (error) =>
        {
            if (failAction != null)
                failAction(error);
        }
        );
    }

    /// <summary>
    /// Shows Window to user for processing local and cloud save
    /// </summary>
    /// <param name="equalsAction"></param>
    /// <param name="choosesLocalAction"></param>
    /// <param name="choosesCloudAction"></param>
    /// <param name="noDataOnCloudAction"></param>
    /// <param name="failAction"></param>
    public void CompareLocalToCloudAndActWithUI (System.Action equalsAction, System.Action choosesLocalAction, System.Action choosesCloudAction, System.Action noDataOnCloudAction, System.Action<string> failAction = null)
    {
        //Show windows saying checking cloud save
        WInfo infoWindow = Instantiate(Resources.Load<WInfo>("Windows/AllScene/WInfo"));
        // Shows a non-closable checking dialog and then runs the same comparison. Every outcome
        // first closes that dialog and only acts in its close callback, so the player never sees
        // two windows at once.
        string title = "";
        string message = LeanLocalization.GetTranslationText(CHECKING_CLOUD_SAVE);
        infoWindow.SetTitle(title);
        infoWindow.SetMessage(message);
        infoWindow.SetIsLoading(true);
        infoWindow.SetCloseable(false);

        infoWindow.GetComponent<WindowController>().ShowWindow();

        CompareLocalToCloudAndAct
        (
            () =>
            {
                //if equals, close the window and just load
                infoWindow.GetComponent<WindowController>().CloseWindow(true, true, () =>
                {
                    if (equalsAction != null)
                    {
                        equalsAction();
                    }
                });
            },
            (lastCloudSaveTimeString) =>
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log("PlayfabManager.CompareLocalToCloudAndActWithUI() : Compared localcloudsave time to servercloudsave time, result shows that local is earlier, showing WCloudSave");
                }

                //close the window and show wCloud save for the player decision
                infoWindow.GetComponent<WindowController>().CloseWindow(true, true, () =>
                {
                    WCloudSave cloudSaveWindow = Instantiate(Resources.Load<WCloudSave>("Windows/AllScene/WCloudSave"));
                    cloudSaveWindow.cloudSelect.SetActive(false);

                    // In the local-earlier case, the window's reinit path maps to choosing the
                    // cloud save and its local-choice path maps to choosing local data.
                    cloudSaveWindow.beforeReinitAction = choosesCloudAction;

                    cloudSaveWindow.afterLocalChooseAction = choosesLocalAction;

                    cloudSaveWindow.shouldLoadBackups = false;

                    Core.Instance.windowManager.ShowWindow(cloudSaveWindow.GetComponent<WindowController>());
                });
            },
            () =>
            {
                //no cloud save time on the server
                if (Debug.isDebugBuild)
                {
                    Debug.Log("PlayfabManager.CompareLocalToCloudAndActWithUI() : trying to compare localcloudsave time to servercloudsave time, but found no severcloudsavetime");
                }

                //check for old version
                if (Debug.isDebugBuild)
                {
                    Debug.Log("PlayfabManager.CompareLocalToCloudAndActWithUI() : now attemping to check for old version of player data");
                }
                // With no latest-date value, the bare old-version key is checked so that saves
                // stored under the old scheme are still offered to the player.
                GetUserDataRequest request = new GetUserDataRequest();
                request.Keys = new List<string>();
                request.Keys.Add(PlayfabManager.PLAYERDATA_OLD_VERSION_KEY);

                PlayFabClientAPI.GetUserData(request, (result) =>
                {
                    // Neither new nor old cloud data exists, so the flow ends in
                    // noDataOnCloudAction.
                    if (result.Data == null || result.Data.Count == 0)
                    {
                        //close window and call end action
                        infoWindow.GetComponent<WindowController>().CloseWindow(true, true, () =>
                        {
                            if (noDataOnCloudAction != null)
                            {
                                noDataOnCloudAction();
                            }
                        });
                    }
                    else
                    {
                        //close window and show wcloudsave, offer option to use the old data
                        infoWindow.GetComponent<WindowController>().CloseWindow(true, true, () =>
                        {
                            WCloudSave cloudSaveWindow = Instantiate(Resources.Load<WCloudSave>("Windows/AllScene/WCloudSave"));
                            cloudSaveWindow.cloudSelect.SetActive(false);

                            // Old-format data exists: both window choices run choosesCloudAction,
                            // so either choice ends on the cloud path.
                            cloudSaveWindow.beforeReinitAction = choosesCloudAction;

                            cloudSaveWindow.afterLocalChooseAction = choosesCloudAction;

                            cloudSaveWindow.shouldLoadBackups = false;

                            Core.Instance.windowManager.ShowWindow(cloudSaveWindow.GetComponent<WindowController>());
                        });
                    }
                },
                (error) =>
                {
                    infoWindow.GetComponent<WindowController>().CloseWindow(true, true, () =>
                    {
                        failAction(error.ErrorMessage);
                    });
                });
            },
            (error) =>
            {
                //close window and don't do anything
                infoWindow.GetComponent<WindowController>().CloseWindow(true, true, () =>
                {
                    if (failAction != null)
                        failAction(error);
                });
            }
        );
    }

	#endregion

	#region coupons
	public void RedeemCode(string code, Action<ExecuteCloudScriptResult> action, Action<PlayFabError> failAction)
	{
        // Checks only the SDK session, not IsLoggedIn, so it still runs after Logout. When there
        // is no session it returns without calling either callback.
        if (!PlayFabClientAPI.IsClientLoggedIn())
        {
            Debug.LogError("PlayfabManager.RedeemCode() : error, called when not logged in");

            return;
        }

        // Passes the current PlayFab id and the code to the redeemCoupon script; the raw result
        // goes to action.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "redeemCoupon", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new { playerId = Core.Instance.playfabManager.PlayfabId, vouchersCode = code }
        },
                 (result) =>
                 {
                    if (action != null)
                         action(result);
                 },
                (error) => { if (failAction != null) failAction(error); }
                );
	}
    public void RedeemCoupon(string code, Action<RedeemCouponResult> action, Action<PlayFabError> failAction)
    {
        // Same session check as RedeemCode. This uses PlayFab's built-in RedeemCoupon call instead
        // of a cloud script.
        if (!PlayFabClientAPI.IsClientLoggedIn())
        {
            Debug.LogError("PlayfabManager.RedeemCoupon() : error, called when not logged in");

            return;
        }

        PlayFabClientAPI.RedeemCoupon(
                        new RedeemCouponRequest()
                        {
                            CouponCode = code
                        },
                        (redeemResult) =>
                        {
                            if (action != null)
                                action(redeemResult);
                        },
                        (error) => { if (failAction != null) failAction(error); },
                        null,
                        null);
    }
    #endregion

    #region referral system
    public void SetReferral(string targetFacebookId, Action<ExecuteCloudScriptResult> action, Action<PlayFabError> failAction)
    {
        // Returns without calling either callback when not logged in.
        if (!IsLoggedIn)
        {
            Debug.LogError("PlayfabManager.SetReferral() : error, called when not logged in");

            return;
        }

        // Sends this player's Facebook id and the target's Facebook id to setReferrer. Script
        // errors are logged, and action still receives the result.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "setReferrer", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new { facebookId= Core.Instance.facebookManager.FbId, friendFacebookId=targetFacebookId }
        },
         (result) =>
         {
             if(result.Error != null)
             {
                 Debug.LogError("PlayfabManager: SetReferral() with script execution error : " + result.Error.Error);
             }
             if (action != null)
                 action(result);
         },
        (error) => {
            Debug.LogError("PlayfabManager.SetReferral() : " + error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }

    #endregion

    #region game title news

    public void GetTitleNews(System.Action<ExecuteCloudScriptResult> action, System.Action<PlayFabError> failAction)
    {
        // Returns without calling either callback when not logged in.
        if (!IsLoggedIn)
        {
            Debug.LogError("PlayfabManager.GetTitleNews() : error, called when not logged in");

            return;
        }

        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "getTitleNews", // Arbitrary function name (must exist in your uploaded cloud.js file)
        },
         (result) =>
         {
             // A script execution error is only logged: neither action nor failAction is called in
             // that case.
             if (result.Error != null)
             {
                 Debug.LogError(result.Error);
             }
             else
             {
                 if (action != null)
                     action(result);
             }
         },
        (error) => {
            Debug.LogError(error.ErrorMessage);
            if (failAction != null) failAction(error);
        }
        );
    }

	public void InvalidateTitleNews(string newsId, System.Action<ExecuteCloudScriptResult> action, System.Action<PlayFabError> failAction)
	{
		// Returns without calling either callback when not logged in.
		if(!IsLoggedIn)
		{
			Debug.LogError("PlayfabManager.InvalidateTitleNews() : error, called when not logged in");

			return;
		}

		PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
			{
				FunctionName = "setTitleNewsAsInvalid",
				FunctionParameter = new { TitleNewsId = newsId }
			},
			(result) =>
				{
					// On a script execution error, failAction receives a PlayFabError carrying the
					// script's message, and action is then also called, so both callbacks fire.
					if (result.Error != null)
					{
						Debug.LogError("PlayfabManager: InvalidateTitleNews() with script execution error : " + result.Error.Error);

						if(failAction != null)
							failAction(new PlayFabError(){ ErrorMessage = "PlayfabManager: InvalidateTitleNews() with script execution error message :" + result.Error.Message});
					}

					if (action != null)
						action(result);
				},
			(error) => {
				Debug.LogError("PlayfabManager.InvalidateTitleNews() : " + error.ErrorMessage);
				if (failAction != null) failAction(error);
			}
		);
	}

	public void SetTitleNewsAsRead(string newsId, System.Action<ExecuteCloudScriptResult> action = null, System.Action<PlayFabError> failAction = null)
	{
        if (!IsLoggedIn)
        {
            Debug.LogError("PlayfabManager.SetTitleNewsAsRead() : error, called when not logged in");

            return;
        }

        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
            {
                FunctionName = "setTitleNewsAsRead", // Arbitrary function name (must exist in your uploaded cloud.js file)
                FunctionParameter = new { TitleNewsId = newsId }
            },
            (result) =>
                {
                    // Same pattern as InvalidateTitleNews: a script error calls failAction with
                    // its message and then still calls action.
                    if (result.Error != null)
                    {
                        Debug.LogError("PlayfabManager: SetTitleNewsAsRead() with script execution error : " + result.Error.Error);

                        if(failAction != null)
                            failAction(new PlayFabError(){ ErrorMessage = "PlayfabManager: SetTitleNewsAsRead() with script execution error message : " + result.Error.Message});
                    }

                    if (action != null)
                        action(result);
                },
            (error) => {
                Debug.LogError("PlayfabManager.SetTitleNewsAsRead() : " + error.ErrorMessage);
                if (failAction != null) failAction(error);
            }
        );
	}

    #endregion

    #region title data
    public void GetTitleData(List<string> Keys, Action<GetTitleDataResult, String> action)
    {
        // action receives (result, null) on success and (null, message) on failure; it is called
        // without a null check, so it must be supplied.
        PlayFabClientAPI.GetTitleData(new GetTitleDataRequest()
        {
            Keys = Keys
        },
        (result) => {
            action(result, null);
        },
        (errorCallback) => {
            action(null, errorCallback.ErrorMessage);
        });
    }

    #endregion

    #region social help

    public void GetSocialHelpReceived(System.Action<string> successAction, System.Action<PlayFabError> failAction)
    {
        GetUserDataRequest request = new GetUserDataRequest();
        request.Keys = new List<string>();
        request.Keys.Add(SOCIAL_HELP_KEY);

        // The stored value is a semicolon-separated run of JSON entries turned into a JSON array
        // string. For example, {a};{b} becomes [{a},{b}], and a missing or empty value becomes [].
        PlayFabClientAPI.GetUserData(request, (result) =>
        {
            string socialHelpString;
            if (result.Data == null || result.Data.Count == 0)
            {
                socialHelpString = string.Empty;
            }
            else
            {
                socialHelpString = result.Data[SOCIAL_HELP_KEY].Value;
            }
            string jsonArrayString = "[" + (string.IsNullOrEmpty(socialHelpString) ? string.Empty : socialHelpString.Trim().Replace(';', ',')) + "]";

            if (successAction != null)
                successAction(jsonArrayString);
        },
        (error) =>
        {
            if (failAction != null)
                failAction(error);
        }
        );
    }

    public void SetSocialHelpAsRead(string senderId, DateTime time, System.Action<ExecuteCloudScriptResult> action = null, System.Action<PlayFabError> failAction = null)
    {
        if (!IsLoggedIn)
        {
            Debug.LogError("PlayfabManager.SetSocialHelpAsRead() : error, called when not logged in");

            return;
        }

        // The time goes through Utilities.DateTimeToAS3Date before sending, and
        // GeneratePlayStreamEvent is set for the call. A script error calls failAction with its
        // message and then still calls action.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
            {
                FunctionName = "setSocialHelpAsRead", // Arbitrary function name (must exist in your uploaded cloud.js file)
                FunctionParameter = new { SenderId = senderId, Time = Utilities.DateTimeToAS3Date(time) },
                GeneratePlayStreamEvent = true
            },
            (result) =>
            {
                if (result.Error != null)
                {
                    Debug.LogError("PlayfabManager: SetSocialHelpAsRead() with script execution error : " + result.Error.Error);

                    if (failAction != null)
                        failAction(new PlayFabError() { ErrorMessage = "PlayfabManager: SetSocialHelpAsRead() with script execution error message: " + result.Error.Message });
                }

                if (action != null)
                    action(result);
            },
            (error) => {
                Debug.LogError("PlayfabManager.SetSocialHelpAsRead() : " + error.ErrorMessage);
                if (failAction != null) failAction(error);
            }
        );
    }

    public void DeleteSocialHelp(string senderId, string date, System.Action<ExecuteCloudScriptResult> action, System.Action<PlayFabError> failAction)
    {
        if (!IsLoggedIn)
        {
            Debug.LogError("PlayfabManager.DeleteSocialHelp() : error, called when not logged in");

            return;
        }

        // Passes sender id and date string to deleteSocialHelp with a PlayStream event. As with
        // the other social help calls, a script error triggers failAction and then action.
        PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest()
        {
            FunctionName = "deleteSocialHelp", // Arbitrary function name (must exist in your uploaded cloud.js file)
            FunctionParameter = new { SenderId = senderId, Date = date },
            GeneratePlayStreamEvent = true
        },
                 (result) =>
                 {
                     if (result.Error != null)
                     {
                         Debug.LogError("PlayfabManager: DeleteSocialHelp() with script execution error : " + result.Error.Error);

                         if (failAction != null)
                             failAction(new PlayFabError() { ErrorMessage = "PlayfabManager: DeleteSocialHelp() with script execution error message: " + result.Error.Message });
                     }

                     if (action != null)
                         action(result);
                 },
                (error) => {
                    Debug.LogError("PlayfabManager.DeleteSocialHelp() : " + error.ErrorMessage);
                    if (failAction != null) failAction(error);
                }
                );
    }
    #endregion
}
