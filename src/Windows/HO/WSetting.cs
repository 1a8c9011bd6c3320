/*
 * Runs the settings window. Start sets each checkbox and label from saved data and shows either
 * the desktop options (full screen, custom cursor) or the mobile ones (Facebook, Google Play,
 * input code). It also shows either the exit or the main menu button. Clicks flip a saved flag,
 * save, redraw the checkbox and apply the change, or open other windows. Facebook login events and
 * Google Play results are subscribed while enabled, so the login buttons update when a login
 * finishes.
 */
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using TMPro;

namespace Windows.HO
{
    public class WSetting : MonoBehaviour
    {
        /// <summary>
        /// Last window opened from here, kept so the difficulty callback can be attached to it.
        /// </summary>
        GameObject tmpWindow;

        public TextMeshProUGUI difficultyText;

        public GameObject exitButton;
        public GameObject mainmenuButton;

        public GameObject fullscreen;

        public GameObject dyslexicFont;

        public GameObject customCursor;

        public GameObject inputCodeContainer;

        public TextMeshProUGUI fbBtnText;
        public TextMeshProUGUI gpBtnText;

        public GameObject inputCode;
        public GameObject languages;

        void Start()
        {
            UpdateMusicBtn();
            UpdateSoundBtn();
            UpdateDifficulty();

            UpdateDyslexicFontBtn();
            // The dyslexic-font row is visible only when Settings.enableDyslexicFontFeature is
            // set.
            dyslexicFont.SetActive(Settings.enableDyslexicFontFeature);

            if (Singleton<Core>.Instance.desktopMode)
            {
                fullscreen.SetActive(true);
                customCursor.SetActive(true);

                fbBtnText.gameObject.SetActive(false);
                gpBtnText.gameObject.SetActive(false);

                UpdateFullScreenBtn();
                UpdateCursorBtn();
            }
            else
            {
                fullscreen.SetActive(false);
                customCursor.SetActive(false);

                fbBtnText.gameObject.SetActive(true);
                gpBtnText.gameObject.SetActive(true);

                // The input-code row appears only once dialogueShowed[1] is true.
                inputCodeContainer.SetActive((SaveManager.playerData.dialogueShowed[1]));

                UpdateFBInfo();
                UpdateGoogleLoginInfo();
            }

            // loadingTitle is set by the main_menu action below. When it is null, exit is hidden
            // and main menu stays; otherwise main menu is hidden and exit stays.
            if (GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().loadingTitle == null)
            {
                exitButton.SetActive(false);
            }
            else
            {
                mainmenuButton.SetActive(false);
            }
        }

        void OnEnable()
        {
            // Both events call UpdateFBInfo, and each event's delegate type picks which overload
            // is bound. The removal in OnDisable keeps one subscription per enable.
            Singleton<Core>.Instance.facebookManager.LoggedIn += UpdateFBInfo;
            Singleton<Core>.Instance.facebookManager.LoggedOut += UpdateFBInfo;

            GooglePlayConnection.ActionConnectionResultReceived += GooglePlayConnectionResultReceived;
        }

        void OnDisable()
        {
            if (Core.isQuitting) return;
            
            Singleton<Core>.Instance.facebookManager.LoggedIn -= UpdateFBInfo;
            Singleton<Core>.Instance.facebookManager.LoggedOut -= UpdateFBInfo;

            GooglePlayConnection.ActionConnectionResultReceived -= GooglePlayConnectionResultReceived;
        }

        private void GooglePlayConnectionResultReceived(GooglePlayConnectionResult result)
        {
            if (result.IsSuccess)
            {
                Debug.Log("Google Play Games Connected!");
            }
            else
            {
                Debug.Log("Google Play Games Connection failed with code: " + result.code);
            }

            // Runs after both success and failure, so the Google button reflects the connection
            // state after each result.
            UpdateGoogleLoginInfo();
        }

        public void OnButtonClick(string btnName)
        {
            SoundManager.PlaySFX("button_click");
            switch (btnName)
            {
                case "music":
                    // Each toggle follows the same order: flip the saved flag, save, redraw its
                    // checkbox, then apply the setting.
                    SaveManager.playerData.muteMusic = !SaveManager.playerData.muteMusic;
                    SaveManager.SaveGame();

                    UpdateMusicBtn();

                    SoundManager.MuteMusic(SaveManager.playerData.muteMusic);
                    break;
                case "sound":
                    SaveManager.playerData.muteSound = !SaveManager.playerData.muteSound;
                    SaveManager.SaveGame();

                    UpdateSoundBtn();

                    SoundManager.MuteSFX(SaveManager.playerData.muteSound);
                    break;
                case "full_screen":
                    SaveManager.playerData.isWindowed = !SaveManager.playerData.isWindowed;
                    SaveManager.SaveGame();

                    UpdateFullScreenBtn();
                    // isWindowed is the inverse of full screen, so it is negated before being
                    // applied.
                    Utilities.setFullScreen(!SaveManager.playerData.isWindowed);

                    break;
                case "dyslexicfont":
                    // This flag lives in Settings rather than in playerData, but SaveGame is still
                    // called after flipping it.
                    Settings.DyslexicMode = !Settings.DyslexicMode;
                    SaveManager.SaveGame();

                    UpdateDyslexicFontBtn();
                    break;
                case "exit_game":
                    // The confirm-exit window is shown from the close callback, after this window
                    // has closed.
                    Singleton<Core>.Instance.windowManager.CloseActiveWindow(true, delegate() {
                        Singleton<Core>.Instance.windowManager.ShowWindow("Title/WConfirmExit");
                        return;
                    });
                    break;
                case "main_menu":
                    // The loading overlay is stored on the decor scene controller as loadingTitle.
                    // Start reads that value to choose between the exit and main menu buttons.
                    GameObject overlayMenu = Instantiate(Resources.Load("DecorScene/Loading Title"), Singleton<Core>.Instance.overlayCanvas.transform, false) as GameObject;
                    overlayMenu.GetComponent<OverlayMenuController>().GotoMainMenu();
                    GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().loadingTitle = overlayMenu;

                    Singleton<Core>.Instance.windowManager.CloseActiveWindow();
                    break;
                case "reset_game":
                    // The Facebook logout and the game reset run only when the player confirms; no
                    // cancel action is passed.
                    Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WConfirmation", new WConfirmationData(LeanLocalization.GetTranslationText("confirm"), LeanLocalization.GetTranslationText("confirm_reset_desc"), delegate() {
                        Singleton<Core>.Instance.facebookManager.Logout();
                        Core.ResetGame();
                    }, null));
                    break;
                case "difficulty":
                    tmpWindow = Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WDifficulty");
                    // The callback refreshes the difficulty label once a level is chosen in that
                    // window.
                    tmpWindow.GetComponent<Windows.Decor.WDifficulty>().onSelectDifficulty = UpdateDifficulty;
                    break;
                case "cursor":
                    SaveManager.playerData.disableCustomCursor = !SaveManager.playerData.disableCustomCursor;
                    SaveManager.SaveGame();

                    UpdateCursorBtn();

                    Singleton<Core>.Instance.UpdateCursor();
                    break;
                case "facebook":
                    if (Singleton<Core>.Instance.facebookManager.IsLoggedIn)
                    {
                        Singleton<Core>.Instance.facebookManager.Logout();
                    }
                    else
                    {
                        Singleton<Core>.Instance.facebookManager.Login(null, null, null, null, true);
                    }
                    break;
                case "input_code":
                    Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WInputCode");
                    break;
                case "google":
                    // When connected, clearing the default account is followed by an immediate
                    // label refresh. When connecting, the label updates later through
                    // GooglePlayConnectionResultReceived.
                    if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
                    {
                        SA.Common.Pattern.Singleton<GooglePlusAPI>.Instance.ClearDefaultAccount();
                        UpdateGoogleLoginInfo();
                    }
                    else
                    {
                        SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
                    }
                    break;
            }
        }

        public void UpdateDifficulty()
        {
            // Level 0 shows normal; any other level shows challenging.
            difficultyText.text = ((SaveManager.playerData.difficultyLevel == 0) ? LeanLocalization.GetTranslationText("normal") : LeanLocalization.GetTranslationText("challenging"));
        }

        public void UpdateFBInfo()
        {
            // A red logout button is shown when logged in, and a green login button otherwise.
            Debug.Log("UpdatFBLoginButton() : " + Singleton<Core>.Instance.facebookManager.IsLoggedIn);

            (fbBtnText.transform.parent).GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[(Singleton<Core>.Instance.facebookManager.IsLoggedIn ? "red_button" : "green_button")];
            fbBtnText.text = (!Singleton<Core>.Instance.facebookManager.IsLoggedIn ? LeanLocalization.GetTranslationText("fb_login") : LeanLocalization.GetTranslationText("fb_logout"));
        }

        public void UpdateFBInfo(string facebookID)
        {
            // A null ID falls back to the one saved in player data.
            if (facebookID == null)
            {
                facebookID = SaveManager.playerData.facebookID;
            }

            string fbInfoText = Singleton<Core>.Instance.facebookManager.IsLoggedIn ? facebookID : LeanLocalization.GetTranslationText("please_login_fb");
            Debug.Log("UpdatFBLoginButton() : " + Singleton<Core>.Instance.facebookManager.IsLoggedIn);

            (fbBtnText.transform.parent).GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[(Singleton<Core>.Instance.facebookManager.IsLoggedIn ? "red_button" : "green_button")];
            fbBtnText.text = (!Singleton<Core>.Instance.facebookManager.IsLoggedIn ? LeanLocalization.GetTranslationText("fb_login") : LeanLocalization.GetTranslationText("fb_logout"));
        }

        /// <summary>
        /// Reads the live connection state on each call: connected shows a red logout button,
        /// anything else a green login button.
        /// </summary>
        public void UpdateGoogleLoginInfo()
        {
            (gpBtnText.transform.parent).GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED ? "red_button" : "green_button")];
            gpBtnText.text = (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED ? LeanLocalization.GetTranslationText("gp_logout") : LeanLocalization.GetTranslationText("gp_login"));
        }

        void GoToMap()
        {
            Singleton<Core>.Instance.windowManager.CloseActiveWindow(false);
            Singleton<Core>.Instance.LoadScene(SceneID.DecorScene);
        }

        public void UpdateMusicBtn()
        {
            // Found by a fixed child path. If that hierarchy is renamed, Find returns null and the
            // next line throws.
            Transform btnTransform = base.transform.Find("Background/Content Container/Music Container/Music Button");
            // Muted shows the empty box, so a checked box means music is playing.
            btnTransform.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[SaveManager.playerData.muteMusic ? "empty_checklist" : "checked_checklist"];
        }

        public void UpdateSoundBtn()
        {
            Transform btnTransform = base.transform.Find("Background/Content Container/Sound Container/Sound Button");
            btnTransform.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[SaveManager.playerData.muteSound ? "empty_checklist" : "checked_checklist"];
        }

        public void UpdateFullScreenBtn()
        {
            Transform btnTransform = base.transform.Find("Background/Content Container/FullScreen Container/FullScreen Button");
            // A checked box means full screen, since the stored flag is isWindowed.
            btnTransform.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[SaveManager.playerData.isWindowed ? "empty_checklist" : "checked_checklist"];
        }

        public void UpdateCursorBtn()
        {
            Transform btnTransform = base.transform.Find("Background/Content Container/Cursor Container/CustomCursor Button");
            // A checked box means the custom cursor is on, since the stored flag is
            // disableCustomCursor.
            btnTransform.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[SaveManager.playerData.disableCustomCursor ? "empty_checklist" : "checked_checklist"];
        }

        public void UpdateDyslexicFontBtn()
        {
            Transform btnTransform = base.transform.Find("Background/Content Container/DyslexicFont Container/DyslexicFont Button");
            // Unlike the other toggles, this flag is positive: isDyslexicFont true shows the
            // checked box.
            btnTransform.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas[SaveManager.playerData.isDyslexicFont ? "checked_checklist" : "empty_checklist"];
        }

        void OnWindowClosed()
        {
        }
    }
}
