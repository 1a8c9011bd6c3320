/*
 * Shows the confirmation after a screenshot is saved, naming the save folder in a localized
 * message, and can share the image to Facebook. Sharing reads the file at path into memory,
 * ensures a login and shows a loading dialog before posting. On success it closes both dialogs and
 * then opens a success window; on failure it turns the loading dialog into a closeable error
 * message. Closing the window ends observing in the decor scene controller and clears the stored
 * screenshot texture data.
 */
using System;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using UnityEngine;
using Windows.Decor;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using TMPro;

namespace Windows.Decor
{
    public class WScreenshotSaved : MonoBehaviour
    {
        public TextMeshProUGUI descText;
        public GameObject btnShare;

        public string path;

        void InitWithData(ScreenshotData data)
        {
            // Path of the saved image file that the share action reads.
            path = data.filaPath;
        }

        void Start()
        {
            // The {0} token in the localized text is replaced with the folder path reported by the
            // screenshot service.
            descText.SetText(LeanLocalization.GetTranslationText("screenshot_saved_to").Replace("{0}", Singleton<Core>.Instance.screenshot.GetSaveFolderLocation()));

            btnShare.SetActive(false);
        }

        public void OnButtonClick(string btnName)
        {
            SoundManager.PlaySFX("button_click");
            switch (btnName)
            {
                case "ok":

                    Singleton<Core>.Instance.windowManager.CloseActiveWindow();

                    break;
                case "share":

                    // The whole file is read into fileBytes before login starts, and the callbacks
                    // below post that array.
                    System.IO.FileStream readStream = System.IO.File.OpenRead(path);
                    var fileBytes = new byte[readStream.Length];
                    readStream.Read(fileBytes, 0, fileBytes.Length);
                    readStream.Close();

                    // Empty caption sent along with the post.
                    string body = string.Empty;

                    Singleton<Core>.Instance.facebookManager.EnsureLoggedIn(delegate() {
                        string loadingStr = "Posting to FB...";
                        // The loading dialog is kept in wInfo so the success callback can close it
                        // and the error callback can reuse it for the message.
                        WInfo wInfo = Singleton<Core>.Instance.windowManager.CreateAndShowMessageDialog(loadingStr);

                        Singleton<Core>.Instance.facebookManager.PostScreenshot(fileBytes, Singleton<Core>.Instance.screenshot.lastScreenshotFileName, body, delegate()
                        {
                            WrapperClass.LogEvent("Share Screenshot");

                            wInfo.GetComponent<WindowController>().CloseWindow();
                            // The success window is opened only from the close callback, after
                            // this window has finished closing.
                            GetComponent<WindowController>().CloseWindow(true, true, delegate() {
                                Singleton<Core>.Instance.windowManager.ShowWindow(
                                    "AllScene/WInfo", LeanLocalization.GetTranslationText("share_screenshot_success"));
                                return;
                            });
                            return;
                        }, delegate(string error)
                        {
                            // Instead of closing, the loading dialog leaves its loading state,
                            // shows the error text and becomes closeable, so the player dismisses
                            // it by hand.
                            wInfo.SetIsLoading(false);
                            string errorMsg = "Posting to FB Error: " + error;
                            wInfo.SetMessage(errorMsg);
                            wInfo.SetCloseable(true);
                            return;
                        });
                        return;
                    }, null, true);
                    break;
                default:
                    break;
            }
        }

        void OnWindowClosed()
        {
            // Needs an object tagged GameController carrying a DecorSceneController in the current
            // scene.
            GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().EndObserving();

            Singleton<Core>.Instance.screenshot.ClearLastScreenshotTextureData();
        }
    }
}
