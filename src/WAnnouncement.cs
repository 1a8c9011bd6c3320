/*
 * Shows the announcement held by the announcement manager. For each text it uses the localized
 * string when its translation is non-empty and the fallback field otherwise. The close button
 * appears only for closeable announcements, and only those are saved as shown when the window
 * starts. The ok button closes the active window before running the manager's button callback.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;

public class WAnnouncement : MonoBehaviour {
	public Button closeButton;
	public Button okButton;
	public TMPro.TextMeshProUGUI titleText;
	public TMPro.TextMeshProUGUI bodyText;

	private AnnouncementData data;

	#region unity method
	// Use this for initialization
	void Start () {
		data = Core.Instance.announcementManager.Data;

		titleText.text = string.IsNullOrEmpty(LeanLocalization.GetTranslationText(data.titleStr))? data.titleFBStr : LeanLocalization.GetTranslationText(data.titleStr);
		bodyText.text = string.IsNullOrEmpty(LeanLocalization.GetTranslationText(data.bodyStr))? data.bodyFBStr : LeanLocalization.GetTranslationText(data.bodyStr);
		okButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = string.IsNullOrEmpty(LeanLocalization.GetTranslationText(data.btnStr))? data.btnFBStr : LeanLocalization.GetTranslationText(data.btnStr);

		closeButton.gameObject.SetActive(data.closeable);

		if(data.closeable)
			Core.Instance.announcementManager.SaveAnnouncementShowed();
	}
	#endregion

	#region messaging
	public void OnButtonClicked(string btnName){
		switch(btnName){
			case "close":
				Core.Instance.windowManager.CloseActiveWindow();
				break;
			case "ok":
				Core.Instance.windowManager.CloseActiveWindow();
				Core.Instance.announcementManager.InvokeBtnCallback();
				break;
		}
	}
	#endregion
}
