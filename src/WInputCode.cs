/*
 * Handles redeem-code entry. The trimmed code is sent through the PlayFab manager's cloud call,
 * and the JSON reply decides what a single WInfo dialog shows. A granted reply lists reward
 * strings, which appear in a reward window and are added to the player when that window closes. If
 * an entry asks to load a backup, the cloud save window opens instead, after a Facebook login when
 * the player is not logged in. The login path can restart itself from its error dialog. No request
 * is sent while the client has no PlayFab session.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using Lean.Localization;
using PlayFab;
using PlayFab.ClientModels;
using SimpleJSON;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class WInputCode : MonoBehaviour
{
    public TextMeshProUGUI inputCode;

    public Button redeem;

    public WInputCode()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnButtonClick(string name)
    {
        if (name != null && name == "redeem")
        {
            // Input of only whitespace trims to empty and gets the please-enter message instead of
            // a server call.
            string text = this.inputCode.text.Trim();
            if (!string.IsNullOrEmpty(text))
            {
                this.RedeemCode(text);
            }
            else
            {
                string translationText = LeanLocalization.GetTranslationText("input_code_please_enter");
                Singleton<Core>.Instance.windowManager.ShowInfo(translationText, LeanLocalization.GetTranslationText("redeem_failed"), true, null, true);
            }
        }
    }

    private void ShowCloudSaveWithBackupWindow()
    {
        // Opens the cloud save window in backup mode with the cloud selector hidden; both the
        // before-reinit and after-local-choice callbacks turn cloud auto-save back on.
        WCloudSave wCloudSave = UnityEngine.Object.Instantiate<WCloudSave>(Resources.Load<WCloudSave>("Windows/AllScene/WCloudSave"));
        wCloudSave.cloudSelect.SetActive(false);
        wCloudSave.beforeReinitAction = delegate ()
        {
            Singleton<Core>.Instance.playfabManager.shouldAutoSaveToCloud = true;
        };
        wCloudSave.afterLocalChooseAction = delegate ()
        {
            Singleton<Core>.Instance.playfabManager.shouldAutoSaveToCloud = true;
        };
        wCloudSave.shouldLoadBackups = true;
        Singleton<Core>.Instance.windowManager.ShowWindow(wCloudSave.GetComponent<WindowController>(), default(Vector2), true, null);
    }

    private void LoginFaceBookAndShowCloudSaveWithBackupWindow()
    {
        // The confirmation text is two localized lines, each ending in a newline.
        string text = LeanLocalization.GetTranslationText("facebook_login_required") + "\n";
        text = text + LeanLocalization.GetTranslationText("login_fb_confirmation") + "\n";
        Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WConfirmation", new WConfirmationData
        {
            title = LeanLocalization.GetTranslationText("confirm"),
            description = text,
            confirmAction = delegate ()
            {
                // A non-closable please-wait dialog covers the login; success closes it, and
                // failure turns it into a closable retry prompt.
                WInfo wInfo = Singleton<Core>.Instance.windowManager.CreateAndShowMessageDialog(LeanLocalization.GetTranslationText("please_wait"), false, true);
                // Three callbacks are passed: an empty one for the Facebook login result, one for
                // the PlayFab login result, and one for an error string.
                Singleton<Core>.Instance.facebookManager.Login(delegate (ILoginResult iLoginResult)
                {
                }, delegate (LoginResult loginResult)
                {
                    wInfo.GetComponent<WindowController>().CloseWindow();
                    this.ShowCloudSaveWithBackupWindow();
                }, delegate (string error)
                {
                    wInfo.SetIsLoading(false);
                    wInfo.SetMessage(error);
                    wInfo.SetButtonText(LeanLocalization.GetTranslationText("retry"));
                    // Clearing the listeners first keeps the old OK action from running alongside
                    // the retry, which restarts the whole flow from the confirmation window.
                    wInfo.btnOk.onClick.RemoveAllListeners();
                    wInfo.btnOk.onClick.AddListener(delegate ()
                    {
                        this.LoginFaceBookAndShowCloudSaveWithBackupWindow();
                    });
                    wInfo.SetCloseable(true);
                }, null, true);
            }
        }, true, null, null);
    }

    private void RedeemCode(string code)
    {
        // One WInfo instance serves as the not-connected notice, the loading dialog and the final
        // result message.
        WInfo wInfo = UnityEngine.Object.Instantiate<WInfo>(Resources.Load<WInfo>("Windows/AllScene/WInfo"));
        Debug.Log("Is Play Fab Loggin " + PlayFabClientAPI.IsClientLoggedIn());
        // Without a PlayFab session, a closable notice is shown and the method returns without
        // calling the server.
        if (!PlayFabClientAPI.IsClientLoggedIn())
        {
            string translationText = LeanLocalization.GetTranslationText("playfab_not_connected");
            wInfo.SetTitle(LeanLocalization.GetTranslationText("facebook_not_connected"));
            wInfo.SetMessage(translationText);
            Singleton<Core>.Instance.windowManager.ShowWindow(wInfo.GetComponent<WindowController>(), default(Vector2), true, null);
            return;
        }
        wInfo.SetTitle(string.Empty);
        // The dialog is non-closable while loading; a result value not handled by the switch below
        // leaves it in that loading, non-closable state.
        wInfo.SetCloseable(false);
        wInfo.SetIsLoading(true);
        string translationText2 = LeanLocalization.GetTranslationText("playfab_connecting_server");
        wInfo.SetMessage(translationText2);
        Singleton<Core>.Instance.windowManager.ShowWindow(wInfo.GetComponent<WindowController>(), default(Vector2), true, null);
        Singleton<Core>.Instance.playfabManager.RedeemCode(code, delegate (ExecuteCloudScriptResult result)
        {
            // FunctionResult is parsed as JSON; its "result" string selects the branch and, when
            // the reply is granted, "data" holds the reward entries.
            JSONNode jsonnode = JSON.Parse(result.FunctionResult.ToString());
            string value = jsonnode["result"].Value;
            switch (value)
            {
                case "granted":
                    {
                        wInfo.SetIsLoading(false);
                        wInfo.GetComponent<WindowController>().CloseWindow();
                        // For example, data of ["a_1","load_backup"] collects a_1, then meets
                        // load_backup and returns, so a_1 is neither shown nor granted.
                        JSONArray asArray = jsonnode["data"].AsArray;
                        List<string> list = new List<string>();
                        foreach (JSONNode jsonnode2 in asArray)
                        {
                            if (jsonnode2.ToString().Contains("load_backup"))
                            {
                                // FB.IsLoggedIn decides whether the cloud save window opens
                                // directly or needs a Facebook login first.
                                if (FB.IsLoggedIn)
                                {
                                    this.ShowCloudSaveWithBackupWindow();
                                    return;
                                }
                                this.LoginFaceBookAndShowCloudSaveWithBackupWindow();
                                return;
                            }
                            else
                            {
                                // Casting a JSONNode to string gives its plain value, without the
                                // quotes that ToString adds.
                                list.Add((string)jsonnode2);
                            }
                        }
                        this.ShowRedeemWindow(list);
                        break;
                    }
                // The remaining branches keep the dialog open, make it closable, and put in a
                // localized title and message for that reply.
                case "exceeded":
                    {
                        wInfo.SetIsLoading(false);
                        string translationText3 = LeanLocalization.GetTranslationText("redeem_code_exceeded");
                        wInfo.SetTitle(translationText3);
                        string translationText4 = LeanLocalization.GetTranslationText("redeem_code_exceeded_info");
                        wInfo.SetMessage(translationText4);
                        wInfo.SetCloseable(true);
                        break;
                    }
                case "expired":
                    {
                        wInfo.SetIsLoading(false);
                        string translationText5 = LeanLocalization.GetTranslationText("redeem_code_expired");
                        wInfo.SetTitle(translationText5);
                        string translationText6 = LeanLocalization.GetTranslationText("redeem_code_expired_info");
                        wInfo.SetMessage(translationText6);
                        wInfo.SetCloseable(true);
                        break;
                    }
                case "claimed":
                    {
                        wInfo.SetIsLoading(false);
                        string translationText7 = LeanLocalization.GetTranslationText("redeem_code_already_claimed");
                        wInfo.SetTitle(translationText7);
                        string translationText8 = LeanLocalization.GetTranslationText("redeem_code_already_claimed_info");
                        wInfo.SetMessage(translationText8);
                        wInfo.SetCloseable(true);
                        break;
                    }
                case "not_authenticated":
                    {
                        wInfo.SetIsLoading(false);
                        string translationText9 = LeanLocalization.GetTranslationText("facebook_not_connected");
                        wInfo.SetTitle(translationText9);
                        string translationText10 = LeanLocalization.GetTranslationText("facebook_not_required");
                        wInfo.SetMessage(translationText10);
                        wInfo.SetCloseable(true);
                        break;
                    }
                case "not_found":
                    {
                        wInfo.SetIsLoading(false);
                        string translationText11 = LeanLocalization.GetTranslationText("code_not_found");
                        wInfo.SetTitle(translationText11);
                        string translationText12 = LeanLocalization.GetTranslationText("check_your_code");
                        wInfo.SetMessage(translationText12);
                        wInfo.SetCloseable(true);
                        break;
                    }
            }
        }, delegate (PlayFabError error)
        {
            // On a PlayFab error the dialog stays open, stops loading, becomes closable and shows
            // the failure message.
            Debug.LogError("WSettings : ClaimCode() : " + error.ErrorMessage);
            wInfo.SetCloseable(true);
            wInfo.SetIsLoading(false);
            string translationText3 = LeanLocalization.GetTranslationText("playfab_connecting_server_fail");
            wInfo.SetMessage(translationText3);
        });
    }

    public void ShowRedeemWindow(List<string> items)
    {
        string translationText = LeanLocalization.GetTranslationText("youve_just_got");
        for (int i = 0; i < items.Count; i++)
        {
            // Underscores become spaces in place, so the caller's list changes too; e.g. a_b
            // becomes a b.
            items[i] = items[i].Replace('_', ' ');
        }
        WRewardInfo wRewardInfo = UnityEngine.Object.Instantiate<WRewardInfo>(Resources.Load<WRewardInfo>("Windows/AllScene/WRewardInfo"));
        wRewardInfo.SetTitle(LeanLocalization.GetTranslationText("redeem"));
        wRewardInfo.SetMessage(translationText);
        wRewardInfo.SetRegularItems(items);
        wRewardInfo.GetComponent<WindowController>().ShowWindow(default(Vector2), true, null);
        // Rewards are granted only when the reward window closes, with each text parsed together
        // with its amount.
        wRewardInfo.closedAction = delegate ()
        {
            foreach (string text in items)
            {
                Utilities.AddRegular(Utilities.ParseRegular(text, ParseRegularFormat.NormalWithAmount, null), true, default(Vector2));
            }
        };
    }
}
