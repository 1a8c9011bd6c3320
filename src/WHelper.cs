/*
 * Offers a helper in exchange for watching an ad. InitWithData shows the item sprite from the
 * window atlas, or hides the image when there is no sprite name. "yes" shows the ad for extra time
 * or for a hint. A granted reward clears declinedAction, closes the window and runs
 * acceptedAction; a close without a reward runs declinedAction from OnWindowClosed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using UnityEngine.SceneManagement;

public class WHelper : MonoBehaviour
{
    public TextMeshProUGUI descText;
    public Image itemImage;

    private WHelperData data;

    /// <summary>
    /// The reward event is handled only while this window is enabled.
    /// </summary>
    private void OnEnable() {
        WrapperClass.OnRewardGranted += OnBonusGranted;
    }

    private void OnDisable() {
        if (Core.isQuitting) return;
        WrapperClass.OnRewardGranted -= OnBonusGranted;
    }

    void InitWithData(WHelperData data)
    {
        this.data = data;
        // An empty spriteName marks the extra-time helper; a sprite name marks a hint helper.
        if (!string.IsNullOrEmpty(data.spriteName))
        {
            itemImage.gameObject.SetActive(true);
            itemImage.sprite = Core.Instance.windowAtlas[data.spriteName];
            itemImage.SetNativeSize();
            // Set to native size first, then fitted within 100x100.
            Utilities.FitImageIntoRect(itemImage, 100, 100);
        }
        else
        {
            itemImage.gameObject.SetActive(false);
        }

        descText.text = data.description;
    }

    public void OnButtonClick(string btnName)
    {
        SoundManager.PlaySFX("button_click");

        switch (btnName)
        {
            case "close":
                // In JigsawScene the window and the black background are moved to these depths
                // before the close.
                if (SceneManager.GetActiveScene().name == "JigsawScene")
                {
                    Core.Instance.windowManager.currentActiveWindow.transform.localPosition = new Vector3(0f, 0f, -30f);
                    Core.Instance.windowManager.blackBG.transform.position = new Vector3(0f, 0f, -0.3f);
                }
                Core.Instance.windowManager.CloseActiveWindow ();
                break;
            case "yes":
                if (string.IsNullOrEmpty(data.spriteName))
                {
                    WrapperClass.LogEvent("Watch ExtraTime Ads");
					WrapperClass.ShowAd(AdsID.Helper, AdsTarget.RescueHelper);
                }
                else
                {
                    // The ad target is found by name: amuletID 3 gives "Hint3"; Enum.Parse throws
                    // ArgumentException if AdsTarget has no such member.
                    AdsTarget target = (AdsTarget)Enum.Parse(typeof(AdsTarget), "Hint" + data.amuletID.ToString());
					WrapperClass.LogEvent("Watch " + target.ToString() + " Ads");
					WrapperClass.ShowAd(AdsID.Helper, target);
				}
                break;
        }
    }

    void OnWindowClosed()
    {
        if (data.declinedAction != null) data.declinedAction();
    }

    void OnBonusGranted()
    {
        // Cleared first so that OnWindowClosed does not also run the decline path.
        data.declinedAction = null;
        if (SceneManager.GetActiveScene().name == "JigsawScene")
        {
            Core.Instance.windowManager.currentActiveWindow.transform.localPosition = new Vector3(0f, 0f, -30f);
            Core.Instance.windowManager.blackBG.transform.position = new Vector3(0f, 0f, -0.3f);
        }
        Core.Instance.windowManager.CloseActiveWindow (false);
        // Called without a null check, so acceptedAction must be set whenever an ad can grant a
        // reward.
        data.acceptedAction();
    }
}
