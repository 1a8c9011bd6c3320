/*
 * Connects the game to Facebook and PlayFab: it initialises the Facebook SDK, logs the player in,
 * links that login to PlayFab and loads the profile name and picture. It also sends invites and
 * item gifts, shares links, posts photos, and reads or deletes app requests. Login is the central
 * path: a Facebook read-permission login, then a PlayFab link, then a branch on the Facebook id
 * stored in SaveManager.playerData. That branch decides whether local progress is kept, merged
 * with the cloud or replaced by it. Results come back through callbacks passed by the caller and
 * through the public delegates and events.
 */
using Lean.Localization;
using PlayFab;
using PlayFab.ClientModels;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using SimpleJSON;

/// <summary>
/// Meant to be a single component: Logout and InvokeLogoutTweaked reach back through
/// Singleton&lt;Core&gt;.Instance, and profile updates go to the scene's DecorSceneController.
/// </summary>
public class FacebookManager : MonoBehaviour
{
    #region Delegates
    /// <summary>
    /// Signatures for the public delegate fields and events below; each argument is the value that
    /// triggered the notification, such as the Facebook id, the new name or the number of invited
    /// friends.
    /// </summary>
    public delegate void LoggedInHandler(string fbId);
    public delegate void LoggedOutHandler();
    public delegate void FacebookNameUpdatedHandler(string fbname);
    public delegate void PictureUpdatedHandler(Sprite profilePicture);
    public delegate void InvitedFriendsHandler(int invitationCount);
    public delegate void HOPlaySharedHandler(int sceneIdx);
    public delegate void CurrentLevelSharedHandler();
    public delegate void MasteryStarSharedHandler(int sceneIdx);
    public delegate void DecorBoughtSharedHandler(string decorName);
    public delegate void ItemCraftedSharedHandler(string itemName);
    public delegate void WishlistSharedHandler();
    public delegate void AchievementsSharedHandler(int achievementIdx);
    public delegate void ScreenshotSharedHandler();
    #endregion

    public const string LOGIN_REQUIRED_LOCALIZATION_KEY = "facebook_login_required";
    public const string SEND_ITEM_TITLE_LOCALIZATION_KEY = "received_gift";
    public const string NOT_CONNECTED_LOCALIZATION_KEY = "facebook_not_connected";
    public const string LOGIN_FB_CONFIRMATION_KEY = "login_fb_confirmation";
    public const string DATA_LINKED_TO_ANOTHER_ACCOUNT_LOCALIZATION_KEY = "data_linked_to_another_account";
    public const string DATA_LINKED_TO_ANOTHER_ACCOUNT_WITH_ACTION_LOCALIZATION_KEY = "data_linked_to_another_account_with_action";
    public const string FB_APP_LINK = "https://www.facebook.com/HomeDesignerGame/";

    /// <summary>
    /// Both properties read the SDK's live state on every call rather than a cached copy, so FbId
    /// is only meaningful while a Facebook session exists.
    /// </summary>
    public bool IsLoggedIn { get { return FB.IsLoggedIn; } }
    public string FbId { get { return AccessToken.CurrentAccessToken.UserId; } }
    /// <summary>
    /// Null until FBGetInfoCallback succeeds, and reset to null by Logout.
    /// </summary>
    public string FbName { get { return this._fbName; } }

    /// <summary>
    /// Holds the profile picture built by FBGetPictureCallback; Logout sets it back to null.
    /// </summary>
    public Sprite displayPicSprite;

    /// <summary>
    /// Set to true only in InitCallback after a successful SDK initialisation; when Start finds the
    /// SDK already initialised, this flag is left unchanged.
    /// </summary>
    public bool getStatusDone;

    /// <summary>
    /// These are plain delegate fields, not events, so any caller can replace them outright with =
    /// and they are invoked directly after a null check.
    /// </summary>
    public LoggedInHandler LoggedIn;
    public LoggedOutHandler LoggedOut;
    public FacebookNameUpdatedHandler FacebookNameUpdated;
    public PictureUpdatedHandler PictureUpdated;

    /// <summary>
    /// Raised only after the matching Facebook action succeeds, and each is raised before the
    /// per-call success action.
    /// </summary>
    public event InvitedFriendsHandler InvitedFriends;
    public event HOPlaySharedHandler HOPlayShared;
    public event CurrentLevelSharedHandler CurrentLevelShared;
    public event MasteryStarSharedHandler MasteryStarShared;
    public event DecorBoughtSharedHandler DecorBoughtShared;
    public event ItemCraftedSharedHandler ItemCraftedShared;
    public event WishlistSharedHandler WishlishShared;
    public event AchievementsSharedHandler AchievementShared;
    public event ScreenshotSharedHandler ScreenshotShared;

    private string _fbName;

    /// <summary>
    /// Initialises the SDK once; if it is already initialised, it skips straight to app activation
    /// and refreshes profile data when a session is already present.
    /// </summary>
    private void Start() 
    {
        if (!FB.IsInitialized)
            FB.Init(InitCallback, OnHideUnity);
        else
        {
            FB.ActivateApp();

            if (FB.IsLoggedIn)
                GetFBData();
        }
    }

    /// <summary>
    /// Called by FB.Init when initialisation finishes; it marks status as done and loads profile
    /// data when a previous login is still valid.
    /// </summary>
    private void InitCallback()
    {
        if(FB.IsInitialized) 
        {
            FB.ActivateApp();

            getStatusDone = true;

            if(FB.IsLoggedIn)
                GetFBData();
        } 
        else 
        {
            if (Debug.isDebugBuild)
                Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    /// <summary>
    /// Runs when the Facebook UI covers or uncovers the game. A timeScale of 0 freezes time-scaled
    /// updates until the UI closes and the scale is restored to 1.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        // Pause the game while the Facebook UI is shown
        if (!isGameShown)
            Time.timeScale = 0f;
        else
            Time.timeScale = 1f;
    }

    #region Login & LoggedIn
    /// <summary>
    /// Runs action right away when logged in. Otherwise it either asks the player to log in, with
    /// action deferred until the Facebook login succeeds, or calls failAction straight away when
    /// askToLogin is false.
    /// </summary>
    public void EnsureLoggedIn(Action action=null, Action failAction=null, bool askToLogin=true)
    {
        if(IsLoggedIn)
        {
            if(action!=null)
                action();
        }
        else if(askToLogin)
        {
            // No PlayFab-specific action is passed here, so only the Facebook-success path runs
            // the caller's action.
            ShowLoginRequiredWindow(action, null, failAction);
        }
        else
        {
            if(failAction!=null)
                failAction();
        }
    }

    /// <summary>
    /// With askToLogin true, it shows a confirmation whose confirm button starts Login; declining
    /// the window runs none of the three actions. With askToLogin false, it only shows a message
    /// and never calls any action.
    /// </summary>
    public void ShowLoginRequiredWindow(Action action = null, Action playfabAction = null, Action failAction = null, bool askToLogin = true)
    {
        if (askToLogin)
        {
            // The text is the two localized strings, each followed by a newline.
            string message = LeanLocalization.GetTranslationText(LOGIN_REQUIRED_LOCALIZATION_KEY) + "\n";
            message += LeanLocalization.GetTranslationText(LOGIN_FB_CONFIRMATION_KEY) + "\n";

            Singleton<Core>.Instance.windowManager.ShowWindow(
                   "AllScene/WConfirmation",
                   new WConfirmationData
                   {
                       title = LeanLocalization.GetTranslationText("confirm"),
                       description = message,
                       confirmAction = delegate ()
                       {
                           // Maps the three caller actions onto Login's Facebook-success,
                           // PlayFab-success and failure callbacks; the error string is ignored.
                           Login(
                               delegate (ILoginResult iLoginResult) //facebook
                               {
                                   if (action != null)
                                       action();
                               },
                               delegate (LoginResult loginResult) //playfab
                               {
                                   if (playfabAction != null)
                                       playfabAction();
                               },
                               delegate (string error) //fail
                               {
                                   if (failAction != null)
                                       failAction();
                               });
                       }
                   });
        }
        else
        {
            string message = LeanLocalization.GetTranslationText(LOGIN_REQUIRED_LOCALIZATION_KEY);
            Singleton<Core>.Instance.windowManager.CreateAndShowMessageDialog(message, true);
        }
    }

#region NEW FB LOGIN
    /// <summary>
    /// Logs in to Facebook, links the token to PlayFab, then chooses among four paths by comparing
    /// the Facebook id stored in the save with the logged-in id. The save may have no id, the same
    /// id, or a different id; the different-id case splits on whether the caller passed a success
    /// callback. loginWithCloudSave decides whether the PlayFab login compares local and cloud
    /// progress. completeAction is called only on the cancel or failure branch and inside the
    /// confirmation path.
    /// </summary>
    public void Login(
        Action<ILoginResult> facebookSuccessAction = null, 
        Action<LoginResult> playfabSuccessAction = null, 
        Action<string> failAction = null, 
        Action completeAction = null, 
        bool loginWithCloudSave = false)
    {
        //login to facebook
        FB.LogInWithReadPermissions(
        null,
        delegate (ILoginResult fbLoginResult) 
        {
            // Continues only when the dialog was not cancelled and the SDK reports an active
            // session; either failure goes to the else branch at the bottom.
            if ((!fbLoginResult.Cancelled) && (FB.IsLoggedIn))
            {
                AccessToken userTokenResult = AccessToken.CurrentAccessToken;
                string fbID = userTokenResult.UserId;

                if (Debug.isDebugBuild)
                    Debug.Log("User logged in to facebook of id: " + fbID);
                
                //Login To facebook Success Action
                Action fbLoggedInAction = new Action(() =>
                {
                    if (LoggedIn != null)
                        LoggedIn(fbID);

                    // Also overwrites SaveManager.playerData.facebookID once the name request
                    // returns, whichever branch called it.
                    GetFBData();
                });

                //Login To facebook Fail or decline link Action
                Action declineAction = new Action(() =>
                {
                    // Used by every refusal or failure after the Facebook login succeeded: it logs
                    // out of both Facebook and PlayFab, so no half-linked session remains, then
                    // reports "declined".
                    Logout();
                    
                    if (failAction != null)
                        failAction("declined");
                });

                // Link errors reporting that the account is already linked or claimed are not
                // failures; they fall into the success branch just like a clean link.
                Singleton<Core>.Instance.playfabManager.LinkDeviceToFacebook(
                    AccessToken.CurrentAccessToken.TokenString,
                    delegate (LinkFacebookAccountResult linkRes, PlayFabError linkErr) 
                    {
                        //Link Checking
                        if ((linkErr != null) && (linkErr.Error != PlayFabErrorCode.AccountAlreadyLinked) && (linkErr.Error != PlayFabErrorCode.LinkedAccountAlreadyClaimed))
                        {
                            // Any other link error undoes the login, reports the failure and shows
                            // the error code to the player.
                            Logout();

                            if (failAction != null)
                                failAction("declined");

                            Singleton<Core>.Instance.windowManager.ShowInfo(LeanLocalization.GetTranslationText("please_try_again") + "\n" + LeanLocalization.GetTranslationText("error") + " : " + linkErr.Error.ToString(), 
                                LeanLocalization.GetTranslationText("login_failed"), true);
                        }
                        //Link Success
                        else
                        {
                            // An empty stored id means the local save is not yet tied to any
                            // Facebook account.
                            if (string.IsNullOrEmpty(SaveManager.playerData.facebookID))
                            {
                                //playfab login but dont replace local data
                                if (!loginWithCloudSave)
                                {
                                    // Plain PlayFab login: local data is left as it is and nothing
                                    // here writes facebookID. The id is filled in later by the
                                    // profile request that fbLoggedInAction starts.
                                    Singleton<Core>.Instance.playfabManager.Login(
                                        delegate (LoginResult playfabLoginResult) 
                                        {
                                            fbLoggedInAction();

                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            // Only these plain-login callbacks guard against a
                                            // null PlayFab result; the cloud-checked callbacks
                                            // pass the result through unchecked.
                                            if (playfabLoginResult != null && playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);
                                        },
                                        delegate (PlayFabError playfabError)
                                        {
                                            declineAction();
                                        }, 
                                        null, true);
                                }
                                //playfab login with cloud-check
                                else
                                {
                                    // This login compares local and cloud progress, and each
                                    // outcome comes back through its own callback. In the
                                    // callbacks that write the id, it is written only after the
                                    // caller's callbacks run.
                                    Singleton<Core>.Instance.playfabManager.LoginWithCloudChecking(
                                        equalsAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            fbLoggedInAction();

                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);

                                            SaveManager.playerData.facebookID = fbID;

                                            Debug.LogError("FacebookManager.Login() calls Playfab.LoginWithCloudChecking() while playerdata isn't associated with any facebookId, and the result shows that local data is equals to cloud data. THIS SHOULDNT HAVE HAPPENED, PLEASE CHECK");
                                        },
                                        choosesCloudAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            //fbLogged in
                                            fbLoggedInAction();

                                            // The player picked cloud progress for a save with no
                                            // id, so the save is claimed for this Facebook id
                                            // after the callers are notified.
                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);

                                            SaveManager.playerData.facebookID = fbID;
                                        },
                                        noDataAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            //fbLogged in
                                            fbLoggedInAction();

                                            // Unlike the other outcomes, this one writes no
                                            // facebookID here; it relies on GetFBData, started by
                                            // fbLoggedInAction, to store the id.
                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);
                                        },
                                        choosesLocalAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            fbLoggedInAction();

                                            // Local progress was kept; the save is then tagged
                                            // with this Facebook id.
                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);

                                            SaveManager.playerData.facebookID = fbID;
                                        },
                                        failAction: delegate (PlayFabError error)
                                        {                            
                                            declineAction();
                                        });
                                }
                            }
                            else if (SaveManager.playerData.facebookID == fbID)
                            {
                                //already linked to this playfab

                                if (!loginWithCloudSave)
                                {
                                    // The save already belongs to this Facebook id, so there is no
                                    // ownership question; only the choice between plain and
                                    // cloud-checked login remains.
                                    Singleton<Core>.Instance.playfabManager.Login(
                                    delegate (LoginResult playfabLoginResult)
                                    {
                                        fbLoggedInAction();

                                        if (facebookSuccessAction != null)
                                            facebookSuccessAction(fbLoginResult);

                                        if (playfabLoginResult != null && playfabSuccessAction != null)
                                            playfabSuccessAction(playfabLoginResult);
                                    },
                                    delegate (PlayFabError playfabError)
                                    {
                                        declineAction();
                                    },
                                    null, true);
                                }
                                else
                                {
                                    // Same outcomes as the unlinked case, but facebookID is never
                                    // rewritten because it already equals fbID.
                                    Singleton<Core>.Instance.playfabManager.LoginWithCloudChecking(
                                        equalsAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            fbLoggedInAction();

                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);
                                        },
                                        choosesCloudAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            fbLoggedInAction();

                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);

                                            // Cloud data was chosen and this save already belongs
                                            // to fbID, so the merged state is pushed back to the
                                            // cloud right away.
                                            SaveManager.SaveGame(forceSaveToCloud: true);
                                        },
                                        noDataAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            fbLoggedInAction();

                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);
                                        },
                                        choosesLocalAction: delegate (LoginResult playfabLoginResult)
                                        {
                                            fbLoggedInAction();

                                            if (facebookSuccessAction != null)
                                                facebookSuccessAction(fbLoginResult);

                                            if (playfabSuccessAction != null)
                                                playfabSuccessAction(playfabLoginResult);

                                            // Local progress was chosen over the cloud, so the
                                            // cloud copy is overwritten at once with a forced
                                            // save.
                                            SaveManager.SaveGame(forceSaveToCloud: true);
                                        },
                                        failAction: delegate (PlayFabError error)
                                        {
                                            declineAction();
                                        });
                                }
                                
                            }
                            else if ((facebookSuccessAction != null) || (playfabSuccessAction != null))
                            {
                                // The save belongs to a different Facebook id and the caller
                                // expects a success callback: the login is undone and an error
                                // window names the stored id. None of the caller's success
                                // callbacks run.
                                declineAction();

                                
                                // The window is built straight from its prefab so its title and
                                // message text can be set before it is shown.
                                WInfo wInfo = GameObject.Instantiate(Resources.Load<WInfo>("Windows/AllScene/WInfo"));
                                string title = LeanLocalization.GetTranslationText("error");
                                // The {0} placeholder in the localized template is replaced with
                                // the Facebook id the save is tied to.
                                string desc = LeanLocalization.GetTranslationText(DATA_LINKED_TO_ANOTHER_ACCOUNT_WITH_ACTION_LOCALIZATION_KEY).Replace("{0}", SaveManager.playerData.facebookID);
                                wInfo.txtTitle.text = title;
                                wInfo.txtMessage.text = desc;
                                wInfo.GetComponent<WindowController>().ShowWindow();
                                
                            }
                            else
                            {
                                // The save belongs to a different Facebook id and no success
                                // callback was given. Confirming discards local progress in favour
                                // of this account's cloud data. Cloud autosave stays off from this
                                // point until ResetGame finishes or a failure path turns it back
                                // on.
                                Action confirmAction = new Action(() =>
                                {
                                    //disable autsave
                                    Singleton<Core>.Instance.playfabManager.shouldAutoSaveToCloud = false;

                                    //try login normally
                                    Singleton<Core>.Instance.playfabManager.Login(
                                        delegate (LoginResult playfabLoginResult)
                                        {

                                            //load latest cloud
                                            Singleton<Core>.Instance.playfabManager.LoadPlayerDataFromCloud("playerData_latest", 
                                                //load cloud success
                                                delegate (PlayerData data)
                                                {
                                                    //run action
                                                    fbLoggedInAction();

                                                    // Callers are notified and completeAction runs
                                                    // before the game is reset with the downloaded data.
                                                    if (facebookSuccessAction != null)
                                                        facebookSuccessAction(fbLoginResult);

                                                    if (playfabSuccessAction != null)
                                                        playfabSuccessAction(playfabLoginResult);

                                                    if (completeAction != null)
                                                        completeAction();

                                                    // After the reset, it records the local sync time,
                                                    // turns autosave back on and stores the server's
                                                    // save timestamp. That order means the first
                                                    // autosave follows a fully loaded state.
                                                    Core.ResetGame(data, delegate
                                                    {
                                                        //save login time locally
                                                        PlayerPrefs.SetString("last_sync_player_data_to_cloud_time", DateTime.Now.ToString());

                                                        //resume autosave
                                                        Singleton<Core>.Instance.playfabManager.shouldAutoSaveToCloud = true;

                                                        //Save the cloud time locally
                                                        Singleton<Core>.Instance.playfabManager.GetPlayerDataLatestDate(
                                                            (string timestamp) => 
                                                            { 
                                                                // The timestamp arrives in a later callback, so the
                                                                // stored value updates after autosave has already
                                                                // been re-enabled.
                                                                PlayfabManager.StoreServerCloudSaveTimeLocally(timestamp);
                                                            });
                                                            
                                                    });
                                                },
                                                //load cloud fail ,but login still valid
                                                delegate ()
                                                {
                                                    // The PlayFab login succeeded but no cloud data
                                                    // could be loaded, so the game resets with no data
                                                    // and the login is kept.
                                                    fbLoggedInAction();

                                                    if (facebookSuccessAction != null)
                                                        facebookSuccessAction(fbLoginResult);

                                                    if (playfabSuccessAction != null)
                                                        playfabSuccessAction(playfabLoginResult);

                                                    if (completeAction != null)
                                                        completeAction();

                                                    Core.ResetGame(null, delegate
                                                    {
                                                        //autosave as new data to facebook cloud
                                                        Singleton<Core>.Instance.playfabManager.shouldAutoSaveToCloud = true;
                                                        // The id is written before the forced save so the
                                                        // new cloud copy is already tagged with this
                                                        // Facebook account.
                                                        SaveManager.playerData.facebookID = fbID;
                                                        SaveManager.SaveGame(forceSaveToCloud: true);
                                                    });
                                                },
                                                //login fail and couldnt continue
                                                delegate (string error)
                                                {
                                                    // Autosave was turned off in confirmAction, so each
                                                    // failure exit must restore it before logging out.
                                                    Singleton<Core>.Instance.playfabManager.shouldAutoSaveToCloud = true;
                                                    declineAction();

                                                    if (failAction != null)
                                                        failAction("decline");

                                                    if (completeAction != null)
                                                        completeAction();
                                                });
                                        },
                                        delegate (PlayFabError error)
                                        {
                                            // The PlayFab login itself failed; the PlayFab error
                                            // message is passed to the caller instead of a fixed
                                            // reason string.
                                            Singleton<Core>.Instance.playfabManager.shouldAutoSaveToCloud = true;
                                            declineAction();

                                            if (failAction != null)
                                                failAction(error.ErrorMessage);

                                            if (completeAction != null)
                                                completeAction();
                                        },
                                        null, true);
                                        
                                });

                                
                                // Confirming runs confirmAction above; declining runs
                                // declineAction, which logs out of both services.
                                Singleton<Core>.Instance.windowManager.ShowWindow(
                                    "AllScene/WConfirmation",
                                    new WConfirmationData
                                    {
                                        title = LeanLocalization.GetTranslationText("warning"),
                                        description = LeanLocalization.GetTranslationText(DATA_LINKED_TO_ANOTHER_ACCOUNT_LOCALIZATION_KEY).Replace("{0}", SaveManager.playerData.facebookID),
                                        confirmAction = confirmAction,
                                        declineAction = declineAction
                                    });

                            }
                        }
                    });
            }
            else
            {
                // Reached when the dialog was cancelled or no session resulted. There was no
                // PlayFab step, so only the callers are notified.
                if (Debug.isDebugBuild)
                    Debug.Log("User cancelled login or user is unable to logged in");

                // The reason is the literal "cancelled" for a cancelled dialog, or otherwise the
                // SDK's error text.
                if (failAction != null)
                    failAction(fbLoginResult.Cancelled ? "cancelled" : fbLoginResult.Error);

                if (completeAction != null)
                    completeAction();
            }
        });
    }
#endregion

    /// <summary>
    /// Ends both sessions and clears the cached name and picture at once. LoggedOut is raised only
    /// later, once the SDK no longer reports a login.
    /// </summary>
    public void Logout()
    {
        FB.LogOut();

        Singleton<Core>.Instance.playfabManager.Logout();

        _fbName = null;

        //Update profile icon on decor screen
        if (SceneManager.GetActiveScene().buildIndex == 9)
        {
            // Assumes a GameObject tagged GameController with a DecorSceneController exists
            // whenever the scene with build index 9 is active.
            DecorSceneController decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
            decorSceneController.profileImage.sprite = null;
            decorSceneController.profileImage.gameObject.SetActive(false);
        }
        displayPicSprite = null;

        // LoggedOut is deferred to this coroutine, so listeners never see IsLoggedIn still true.
        StartCoroutine(InvokeLogoutTweaked());

    }

    /// <summary>
    /// Checks the login state once per frame and raises LoggedOut after it turns false; if it never
    /// turns false, the event never fires.
    /// </summary>
    IEnumerator InvokeLogoutTweaked()
    {
        while (Singleton<Core>.Instance.facebookManager.IsLoggedIn) yield return null;
        if (LoggedOut != null)
            LoggedOut();
    }
    #endregion

    /// <summary>
    /// Two independent Graph requests whose callbacks may arrive in either order; each one updates
    /// its own cached value.
    /// </summary>
    public void GetFBData()
    {
        FB.API("/me?fields=name,id", HttpMethod.GET, FBGetInfoCallback);
        FB.API("/me/picture?type=square", HttpMethod.GET, FBGetPictureCallback);
    }

    /// <summary>
    /// On error, it only logs in debug builds and returns, so the name and id keep their previous
    /// values and no event fires.
    /// </summary>
    void FBGetInfoCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            if (Debug.isDebugBuild)
                Debug.Log("Error Response:\n" + result.Error);
            return;
        }

        IDictionary<string, object> infoDict = result.ResultDictionary;
        // Assumes the response holds both a name key and an id key, as requested by the fields
        // parameter.
        string name = infoDict["name"].ToString();

        if (Debug.isDebugBuild)
            Debug.Log("your name is: " + name);

        // This overwrites the stored Facebook id with the Graph response, so any login that
        // reaches GetFBData ties the save to the current account.
        SaveManager.playerData.facebookID = infoDict["id"].ToString();
        _fbName = name;

        if (FacebookNameUpdated != null)
            FacebookNameUpdated(name);
    }

    /// <summary>
    /// Converts the downloaded picture into a Sprite, caches it and shows it on the decor screen
    /// when that scene is active.
    /// </summary>
    void FBGetPictureCallback(IGraphResult result)
    {
        if (result.Error != null)
        {
            if (Debug.isDebugBuild)
                Debug.Log("Error Response:\n" + result.Error);
        }
        else
        {
            Texture2D texture = result.Texture;
            // The rectangle spans the whole texture; for example, a 50 by 50 picture gives Rect(0,
            // 0, 50, 50), with the pivot at the bottom-left corner.
            Sprite sprite = Sprite.Create(
                texture,
                new Rect(0, 0, texture.width, texture.height),
                new Vector2(0, 0));

            displayPicSprite = sprite;

            //Update profile icon on decor screen
            if (SceneManager.GetActiveScene().buildIndex == 9)
            {
                DecorSceneController decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
                decorSceneController.profileImage.sprite = displayPicSprite;
                decorSceneController.profileImage.gameObject.SetActive(true);
            }

            if (PictureUpdated != null)
                PictureUpdated(sprite);
        }
    }

    #region Invite Friends
    /// <summary>
    /// Opens the invite dialog and, on success, counts the recipients from the raw response. Errors
    /// and cancellations end silently without raising the event.
    /// </summary>
    public void SendInviteRequest()
    {
        FB.AppRequest(
            message: "I played this game, it's nice, you should try it too",
            callback: delegate (IAppRequestResult result)
            {
                // on error
                if(result.Error != null)
                    return;
                // on cancel
                if(result.Cancelled)
                    return;
                
                // The "to" field may arrive as a JSON array or as one comma-separated string. For
                // example, "a,b" splits into two entries, giving a count of 2.
                JSONNode resultObject = JSON.Parse(result.RawResult);
                JSONArray invitedFriendsArr = resultObject["to"].AsArray;
                int invitedFriends;
                
                if(invitedFriendsArr != null)
                    invitedFriends = invitedFriendsArr.Count;
                else
                    invitedFriends = resultObject["to"].ToString().Split(',').Length;

                if (Debug.isDebugBuild)
                    Debug.Log("invited " + invitedFriends + " person(s)");

                // succesfully sent request
                if(invitedFriends > 0 && InvitedFriends != null)
                    InvitedFriends(invitedFriends);
                
            });
    }
    #endregion

    /// <summary>
    /// Sends an app request whose data payload carries "send:" followed by the item name with
    /// underscores turned into spaces. For example, "gold_coin" becomes "send:gold coin", which
    /// GetAppRequestsItems later recognises and strips.
    /// </summary>
    public void SendItem(string fbId, string itemName, int amount, UnityAction<IDictionary<string, object>> action, UnityAction<string> failAction)
    {
        string message = string.Empty;
        List<string> invitedFriends = new List<string>();
        // A null or empty fbId leaves the recipient list empty instead of adding an empty entry.
        if (fbId != null && fbId != string.Empty)
            invitedFriends.Add(fbId);
        String actionTitle = LeanLocalization.GetTranslationText(SEND_ITEM_TITLE_LOCALIZATION_KEY);

        FB.AppRequest(
             message: message,
             actionType: OGActionType.SEND,
             objectId: "YOUR_FB_APP_ID",
             to: invitedFriends,
             data: "send:" + itemName.Replace("_", " "),
             title: actionTitle,
             callback: delegate (IAppRequestResult result)
             {
                 // on cancel
                 if (result.Cancelled)
                 {
                     // A cancellation returns without calling either callback.
                     Debug.Log("FacebookManager.SendItem(), user cancelled send item app request");
                     return;
                 }
                 else if (result.Error != null)
                 {
                     Debug.LogError("Facebook.SendItem() : " + result.Error);

                     if (failAction != null)
                         failAction(result.Error);
                 }
                 else if (action != null)
                 {
                     // Success hands the raw SDK result dictionary to the caller.
                     action(result.ResultDictionary);
                 }

             });
    }

    #region ShareLink Functions
    /// <summary>
    /// Fills the localized template's {0} with the scene name, appends a fixed hashtag and shares
    /// it. On success, HOPlayShared fires before the caller's action.
    /// </summary>
    public void ShareHOPlay(int sceneIdx, Action successAction = null)
    {
        string title = "Home Designer";
        string desc = LeanLocalization.GetTranslationText("just_complete_jumble_sale");
        desc = desc.Replace("{0}", HOUtilities.GetHOSceneNameFromIdx(sceneIdx)) + " #Home_Designer";
        string pictureUrl = "http://assets.example/Attachments/hm4/hm4-fb-levelcomplete.jpg";

        ShareLink(title, desc, pictureUrl,
            delegate ()
            {
                if (HOPlayShared != null)
                    HOPlayShared(sceneIdx);

                if (successAction != null)
                    successAction();
            });
    }

    /// <summary>
    /// Same share flow as ShareHOPlay, with the decor name filling {0} and DecorBoughtShared raised
    /// on success.
    /// </summary>
    public void ShareDecorBought(string decorName, Action successAction = null)
    {
        string title = "Home Designer";
        string desc = LeanLocalization.GetTranslationText("just_bought_new");
        desc = desc.Replace("{0}", decorName) + " #Home_Designer";
        string pictureUrl = "http://assets.example/Attachments/hm4/hm4-fb-decor.jpg";

        ShareLink(title, desc, pictureUrl,
            delegate ()
            {
                if (DecorBoughtShared != null)
                    DecorBoughtShared(decorName);

                if (successAction != null)
                    successAction();
            });
    }

    /// <summary>
    /// Same share flow, with the crafted item name filling {0} and ItemCraftedShared raised on
    /// success.
    /// </summary>
    public void ShareItemCrafted(string itemName, Action successAction = null)
    {
        string title = "Home Designer";
        string desc = LeanLocalization.GetTranslationText("just_completed");
        desc = desc.Replace("{0}", itemName) + " #Home_Designer";
        string pictureUrl = "http://assets.example/Attachments/hm4/hm4-fb-collection.jpg";

        ShareLink(title, desc, pictureUrl,
            delegate ()
            {
                if (ItemCraftedShared != null)
                    ItemCraftedShared(itemName);

                if (successAction != null)
                    successAction();
            });
    }

    /// <summary>
    /// Here the title is localized too; itemNames is inserted as one preformatted string.
    /// </summary>
    public void ShareWishlist(string itemNames, Action successAction = null)
    {
        string title = LeanLocalization.GetTranslationText("my_wishlist");
        string desc = LeanLocalization.GetTranslationText("hope_someone_give");
        desc = desc.Replace("{0}", itemNames) + " #Home_Designer";
        string pictureUrl = "http://assets.example/Attachments/hm4/hm4-fb-wishlist.jpg";

        ShareLink(title, desc, pictureUrl,
            delegate ()
            {
                if (WishlishShared != null)
                    WishlishShared();

                if (successAction != null)
                    successAction();
            });
    }

    /// <summary>
    /// The player's current level from expManager fills {0}; CurrentLevelShared fires on success.
    /// </summary>
    public void ShareCurrentLevel(Action succesAction = null)
    {
        string title = "Home Makeover 4";
        string desc = LeanLocalization.GetTranslationText("i_reached_level");
        desc = desc.Replace("{0}", Singleton<Core>.Instance.expManager.GetLevel().ToString()) + " #Home_Designer";
        string pictureUrl = "http://assets.example/Attachments/hm4/hm4-fb-levelup.jpg";

        ShareLink(title, desc, pictureUrl,
            delegate ()
            {
                if (CurrentLevelShared != null)
                    CurrentLevelShared();

                if (succesAction != null)
                    succesAction();
            });
    }

    /// <summary>
    /// Opens the share dialog and calls successAction only when there is no error and no
    /// cancellation. Errors and cancellations are only logged in debug builds, and no failure
    /// callback exists.
    /// </summary>
    public void ShareLink(string title, string desc, string pictureUrl, Action successAction = null)
    {
        // pictureUrl must be an absolute URI, because new Uri throws on a malformed string before
        // the dialog opens.
        FB.ShareLink(new Uri("https://fb.me/YOUR_APP_LINK_ID"), title, desc, new Uri(pictureUrl),

            delegate (IShareResult result)
            {
                if (result.Error != null)
                {
                    if (Debug.isDebugBuild)
                        Debug.Log("FacebookManager.ShareLink() : Error Share Link " + result.Error);
                }
                else if (result.Cancelled)
                {
                    if (Debug.isDebugBuild)
                        Debug.Log("FacebookManager.ShareLink() : Cancelled by user");
                }
                else
                {
                    if (Debug.isDebugBuild)
                        Debug.Log("FacebookManager : ShareLink() : shared a link");


                    if (successAction != null)
                        successAction();
                }
            });
    }
    #endregion

    #region Post Functions
    /// <summary>
    /// Makes sure the token has publish permission, then uploads the image bytes with a caption to
    /// the player's photos. ScreenshotShared fires on success, before successAction.
    /// </summary>
    public void PostScreenshot(byte[] imageByteArray, string imgName, string body, UnityAction successAction = null, UnityAction<string> failedAction = null)
    {
        CheckPublishPermission(
            delegate
            {
                WWWForm wwwForm = new WWWForm();
                // The form field takes the fixed label, the raw image bytes and imgName as the
                // file name.
                wwwForm.AddBinaryData("Home Designer Photos", imageByteArray, imgName);
                wwwForm.AddField("caption", body);

                FB.API("me/photos", HttpMethod.POST,
                    delegate (IGraphResult result)
                    {
                        if (result.Error != null)
                        {
                            Debug.Log("FacebookManager : PostScreenshot : Error: " + result.Error);

                            if (failedAction != null)
                                failedAction(result.Error);
                        }
                        else
                        {
                            if (ScreenshotShared != null)
                                ScreenshotShared();

                            Debug.Log("FacebookManager : PostScreenshot : Success! ");

                            if (successAction != null)
                                successAction();

                        }
                            
                    }, wwwForm);
            },
            delegate
            {
                // Reached when publish permission was not granted; the caller gets a fixed
                // explanation string.
                if (failedAction != null)
                    failedAction("Publish Permission Required for sharing.");
            });
    }

    /// <summary>
    /// Runs action at once when the current token already holds the publish permission. Otherwise
    /// it requests that permission and runs action only when the new token contains it.
    /// Cancellation and refusal both call failedAction, then show an info window.
    /// </summary>
    public void CheckPublishPermission(UnityAction action, UnityAction failedAction)
    {
        // Reads the current token directly, so callers need an active Facebook login first.
        if (AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
            action();
        else
        {
            List<string> permissions = new List<string>();
            permissions.Add("publish_actions");

            FB.LogInWithPublishPermissions(
                permissions,
                delegate (ILoginResult result)
                {
                    // Tracks whether action ran, so a cancel and a missing permission fall into
                    // one shared failure path.
                    var permissionGiven = false;

                    Debug.Log("raw result " + result.RawResult);
                    if (!result.Cancelled)
                        if (AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
                        {
                            action();
                            permissionGiven = true;
                        }

                    if (!permissionGiven)
                    {
                        failedAction();
                        Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WInfo", "Share Failed. Publish Permission Required for sharing.");
                    }
                });
        }
    }
    #endregion
    #region Get Functions
    /// <summary>
    /// Reads the player's app requests and keeps only those whose data starts with "send:". It
    /// returns them as a JSON array string of objects with id, senderId, senderName, item and date.
    /// When nothing matches, the array is empty.
    /// </summary>
    public void GetAppRequestsItems(UnityAction<string> successAction = null, UnityAction<string> failAction = null)
    {
        FB.API("me/apprequests", HttpMethod.GET, (IGraphResult graphResult) =>
        {
            if (graphResult.Error != null)
            {
                if (Debug.isDebugBuild)
                    Debug.Log("Error Response:\n" + graphResult.Error);

                if (failAction != null)
                    failAction(graphResult.Error);
            }
            else
            {
                JSONArray output = new JSONArray();

                JSONNode resultObject = JSON.Parse(graphResult.RawResult);
                JSONArray appRequestsArray = resultObject["data"].AsArray;
                // Assumes the response has a "data" array; each entry is checked on its own.
                for (int i = 0; i < appRequestsArray.Count; i++)
                {
                    JSONNode appRequest = appRequestsArray[i];
                    Debug.Log(appRequest);

                    string appRequestData = appRequest["data"];
                    // The pattern is anchored, so "send:" must open the payload; text merely
                    // containing it elsewhere is skipped.
                    bool appRequestValid = !string.IsNullOrEmpty(appRequestData) && Regex.Match(appRequestData, "^send:").Success;

                    if (!string.IsNullOrEmpty(appRequestData) && appRequestValid)
                    {
                        JSONObject requestObj = new JSONObject();
                        requestObj["id"] = appRequest["id"];
                        requestObj["senderId"] = appRequest["from"]["id"];
                        requestObj["senderName"] = appRequest["from"]["name"];
                        // Removes only the leading prefix; for example, "send:gold coin" becomes
                        // the item "gold coin".
                        requestObj["item"] = Regex.Replace(appRequestData, "^send:", string.Empty);
                        requestObj["date"] = appRequest["created_time"];

                        output.Add(requestObj);
                    }

                }

                // The result is serialised once, after every request has been checked.
                if (successAction != null)
                    successAction(output.ToString());
            }

        });
    }
    #endregion
    #region Delete Functions
    /// <summary>
    /// Uses the request id itself as the Graph path and deletes it; the callers get no details on
    /// failure, only a call to failAction.
    /// </summary>
    public void DeleteAppRequest(string appRequestId, UnityAction successAction = null, UnityAction failAction = null)
    {
        FB.API(appRequestId, HttpMethod.DELETE, (IGraphResult graphResult) =>
        {
            if (graphResult.Error != null)
            {
                if (Debug.isDebugBuild)
                    Debug.Log("Error Response:\n" + graphResult.Error);

                if (failAction != null)
                    failAction();
            }
            else
            {
                if (successAction != null)
                    successAction();
            }
        });
    }
    #endregion
}
