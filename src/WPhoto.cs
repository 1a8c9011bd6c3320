/*
 * Shows the current photo, captures a centred region of the screen and lets the player share it
 * for a temporary ad-free status. InitWithData must run before the window opens, because
 * OnWindowOpened reads data.currentImage. A snapshot coroutine then stores the captured texture in
 * result and scales in the share and cancel buttons. Sharing posts that texture as a JPG through
 * the facebook manager. Success leads to UpdatePlayerStatus, which sets the no-ads end date and
 * sends it through the playfab manager under a timeout; any failure turns the message dialog into
 * a retry.
 */
using UnityEngine;
using AlveZo.Assets.Scripts.Model;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Lean.Localization;

public class WPhoto : MonoBehaviour {

    public void InitWithData(WPhotoData data){
        this.data = data;
		shareButton.transform.localScale = cancelButton.transform.localScale = Vector3.zero;
	}

    public Image afterPhoto;
    public Button shareButton;
    public Button cancelButton;
    public RectTransform rectToScreenshot;

    Texture2D result;
    private WPhotoData data;

    /// <summary>
    /// Assumes a centred pivot: the position minus half the scaled size. For example, size 200x100
    /// at lossyScale 1 and position (512,300) gives x 412, y 250, width 200, height 100.
    /// </summary>
    public static Rect RectTransformToScreenSpace(RectTransform transform)
    {
        Vector2 size = Vector2.Scale(transform.rect.size, transform.lossyScale);
        Rect rect = new Rect(
            (transform.transform as RectTransform).position.x - (size.x * 0.5f),
            (transform.transform as RectTransform).position.y - (size.y * 0.5f),
            size.x,
            size.y
        );
        return rect;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Restores the scene UI and ends the campaign state when this window closes.
    /// </summary>
    public void OnWindowClosed()
    {
		DecorSceneController component = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
        component.UpdateUIView();
        component.TweenInUi(null);
        component.campaignActive = false;
    }

    public void OnWindowOpened()
    {
        // The buttons are kept at zero scale until the snapshot callback grows them, so share is
        // not shown before result is set.
        shareButton.transform.localScale = cancelButton.transform.localScale = Vector3.zero;

		Sprite sprite = Sprite.Create(data.currentImage, new Rect(0f, 0f, data.currentImage.width, data.currentImage.height), new Vector2(0.5f, 0.5f), 100f);

		afterPhoto.sprite = sprite;

        RectTransform ClientRect = rectToScreenshot;

        Debug.Log(Screen.width);
        // Against a 1024x600 reference, the width is scaled by the height ratio and the height by
        // the width ratio, then the rect is centred. On a 2048x1200 screen, an 800x400 rect
        // becomes 1600x800 at (224, 200).
        float ratio = Screen.width / 1024.0f;
        float calcYRatio = Screen.height / 600.0f;
        float calcWidth = (ClientRect.sizeDelta.x * calcYRatio);
        float calcHeight = (ClientRect.sizeDelta.y * ratio);
        float calcX = (Screen.width / 2) - (calcWidth / 2);
        float calcY = (Screen.height / 2) - (calcHeight / 2);

        StartCoroutine(Singleton<Core>.Instance.screenshot.TakeSnapshot(calcX, calcY, calcWidth, calcHeight, delegate (Texture2D result)
        {
            this.result = result;
            shareButton.gameObject.SetActive(true);
            cancelButton.gameObject.SetActive(true);
            shareButton.transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
            cancelButton.transform.DOScale(new Vector3(1f, 1f, 1f), 1f);
        }));
	}

    // Update is called once per frame
    void Update () {
	
	}

    public void UpdatePlayerStatus(WInfo wInfo)
    {
        // The end date is set to three days after server time before the request is sent, and each
        // retry sets it again from the current server time.
        PlayerStatus.Instance.playfabStatus.noAdsEndDate = Singleton<Core>.Instance.timeManager.serverTime.AddDays(3);
        Action succesAction = delegate ()
        {
            wInfo.GetComponent<WindowController>().CloseWindow();

            Singleton<Core>.Instance.windowManager.ShowInfo(LeanLocalization.GetTranslationText("share_screenshot_success"), null, true, delegate()
            {
                GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().checkAdsFree();
            }, false);
			DecorSceneController component = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
			component.TweenInUi(null);
			component.campaignActive = false;
			GetComponent<WindowController>().CloseWindow();
        };
        Action<string> failAction = delegate (string error)
        {
            wInfo.SetIsLoading(false);
            wInfo.SetMessage(error);
            wInfo.SetButtonText(LeanLocalization.GetTranslationText("retry"));
            // Replaces the dialog's OK action with a retry of the status update.
            wInfo.btnOk.onClick.RemoveAllListeners();
            wInfo.btnOk.onClick.AddListener(delegate ()
            {
                UpdatePlayerStatus(wInfo);
            });
            wInfo.SetCloseable(true);
        };

        // A 20-second fallback, ignoring time scale, shows the connection error if no response
        // arrives; the "timeout" id lets the response callback kill it.
        Tween successTimedOut = DOVirtual.DelayedCall(20, () => failAction.Invoke(LeanLocalization.GetTranslationText("internet_connection_needed")), true);

        successTimedOut.SetId("timeout");

        Singleton<Core>.Instance.playfabManager.UpdatePlayerStatusData(PlayerStatus.Instance.playfabStatus, delegate (string errorMessage)
        {
            // Killed before the result is handled, so a late timeout cannot show an error over a
            // finished request.
            DOTween.Kill("timeout", false);

            if (string.IsNullOrEmpty(errorMessage))
            {
                succesAction();
                WrapperClass.LogEvent("AdsFreeEvent 2", null);
            }
            else
            {
                failAction(LeanLocalization.GetTranslationText("internet_connection_needed"));
            }
        });
    }

    public void OnButtonClick(string name)
	{
		switch (name)
		{
		case "share":
        {
            string fbBody = LeanLocalization.GetTranslationText("ads_free_campaign_2_fb");

            Singleton<Core>.Instance.facebookManager.EnsureLoggedIn(delegate ()
            {
                string posting = "Posting to FB...";
                WInfo wInfo = Singleton<Core>.Instance.windowManager.CreateAndShowMessageDialog(posting);

                Action<string> postSSFailAction = delegate (string error)
                {
                    wInfo.SetIsLoading(false);
                    string postError = "Posting to FB Error: " + error;
                    wInfo.SetMessage(postError);
                    wInfo.SetButtonText(LeanLocalization.GetTranslationText("retry"));
                    wInfo.btnOk.onClick.RemoveAllListeners();
                    wInfo.btnOk.onClick.AddListener(delegate ()
                    {
                        this.OnButtonClick("share");
                    });
                    wInfo.SetCloseable(true);
                };

                // The post body is the localized campaign text; on success the same dialog is
                // handed on to UpdatePlayerStatus.
                Singleton<Core>.Instance.facebookManager.PostScreenshot(result.EncodeToJPG(), "Home Design", fbBody,
                    delegate () { UpdatePlayerStatus(wInfo); },
                    delegate (string error) { postSSFailAction(error); });
            });
			break;
        }
        case "close":
        {
                // Closing asks for confirmation first; only confirming closes this window.
                WConfirmationData data = new WConfirmationData();
                WindowController controller = this.GetComponent<WindowController>();
                data.confirmAction = delegate ()
                {
                    controller.CloseWindow();
                };
                data.title = LeanLocalization.GetTranslationText("confirmation");
                data.description = LeanLocalization.GetTranslationText("free_ads_campaign_2_confimation");

                Core.Instance.windowManager.ShowWindow("AllScene/WConfirmation", data);

            break;
        }
		}
	}
}
