/*
 * A Unity debug panel. UI buttons pass a string name to OnButtonClick, which toggles the debug,
 * FPS and overlay-text panels through their PanelController tweens, or applies the cheat chosen in
 * a dropdown: currency, items, windows, ad-free campaigns or a save export. Other code feeds lines
 * into AppendOverlayDebugText, which keeps a capped StringBuilder and, while the overlay is
 * visible, shows its last TextMeshPro page; the page buttons then step back through earlier pages.
 * Start copies the Settings flags into the toggles. The toggle handlers close the panel and write
 * changes back to Settings.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using System;
using System.Text;
using Newtonsoft.Json;
using Facebook.Unity;

public class DebugPanelController : MonoBehaviour
{
    public PanelController debugPanelPC;
	public PanelController overlayDebugTextPC;
	public TextMeshProUGUI overlayDebugText;
	/// <summary>
	/// Log buffer shared by AppendOverlayDebugText and SetOverlayDebugText. It is created in Awake,
	/// so lines appended from other objects' Start calls find it ready.
	/// </summary>
	private StringBuilder debugText;
	/// <summary>
	/// Character cap for the buffer; past it, the oldest text is dropped from the front.
	/// </summary>
	private int debugTextMaxCharacterCount = 20000;

	public PanelController fpsCounterPC;

	public Toggle tutorialToggle;
	public Toggle unlockFeaturesToggle;
	public Toggle testIapAndAdsToggle;

	public TMP_Dropdown addItemDropdown;
	public TMP_InputField addItemInput;


	void Awake ()
	{
		debugText = new StringBuilder();
	}
	
	
	void Start ()
	{
		tutorialToggle.isOn = Settings.showTutorials;
		unlockFeaturesToggle.isOn = Settings.unlockAllFeatures;
		testIapAndAdsToggle.isOn = Settings.testIapAndAds;

		// Primes the amount field for the dropdown's first option by reading options[0] directly,
		// not the dropdown's current value.
		OnAddItemFilterChanged(0);
	}


	public void OnButtonClick(string btnName)
	{
		SoundManager.PlaySFX ("button_click");

		switch(btnName)
		{
		case "close":
			debugPanelPC.TweenOut();
			break;
		
		case "toggle":
			// Clicks while the panel is tweening are dropped, so one tween finishes before another
			// starts.
			if(debugPanelPC.isTweening)
			{
				return;
			}

			if(!debugPanelPC.tweenedIn)
			{
				debugPanelPC.TweenIn();
			}
			else
			{
				debugPanelPC.TweenOut();
			}
			break;

		case "fps":
			if(debugPanelPC.isTweening)
			{
				return;
			}

			debugPanelPC.TweenOut();

			if(!fpsCounterPC.tweenedIn)
			{
				fpsCounterPC.TweenIn();
			}
			else
			{
				fpsCounterPC.TweenOut();
			}
			break;

		case "debug_text":
			if(overlayDebugTextPC.isTweening)
			{
				return;
			}

			debugPanelPC.TweenOut();

			if(!overlayDebugTextPC.tweenedIn)
			{
				overlayDebugTextPC.TweenIn();
				// Filled right after TweenIn so the overlay opens already showing the trimmed
				// buffer at its last page.
				SetOverlayDebugText();
			}
			else
			{
				overlayDebugTextPC.TweenOut();
			}
			break;
			
		case "add":
			switch(addItemDropdown.options[addItemDropdown.value].text)
			{
			case "Money":
				// double.Parse throws a FormatException on non-numeric text, and nothing here
				// catches it.
				double money = double.Parse(addItemInput.text);
				Core.Instance.coinsManager.Add(money, useAnimation:true);
				break;

			case "Gem":
				// This reuses the money variable declared in the Money case, because all switch
				// sections share one scope; int.Parse rejects fractional input such as 1.5.
				money = int.Parse (addItemInput.text);
				Core.Instance.gemsManager.Add(money, useAnimation:true);
				break;

			case "Experience":
				money = int.Parse (addItemInput.text);
				Core.Instance.expManager.Add(money, useAnimation:true);
				break;

			case "Show Daily Login":
				Core.Instance.windowManager.ShowWindow("Decor/WDailyLogin");
				break;

			case "Jump to Campaign":
				SaveManager.playerData.adsFreeCampaign = 0;
				SaveManager.playerData.currentLevelPlayed = 9;
				SaveManager.playerData.dialogueShowed[0] = true;
				SaveManager.playerData.dialogueShowed[4] = true;
				break;

			case "Ads free 1":
				WrapperClass.beginAdsFreeCampaign(1);
				break;

			case "Ads free 2":
				GameObject dsc_game_obj = GameObject.Find("DecorSceneController");
				if(dsc_game_obj != null)
				{
					debugPanelPC.TweenOut();
					WrapperClass.beginAdsFreeCampaign(2);
				}
				break;

			case "Ads free 3":
				WrapperClass.beginAdsFreeCampaign(3);
				break;

			case "Review App":
				Core.Instance.windowManager.ShowWindow("Decor/WReviewApp");
				break;

			case "Item Collection":
				try
				{
					// The text is tried as an ItemID, then as an ItemCollectionID, then as an
					// EventItemID; if the last parse also throws, the exception leaves this
					// method.
					ItemID target_item_id = Utilities.ParseEnum<ItemID>(addItemInput.text);
					Core.Instance.storageManager.AddItem(target_item_id, 1);
				}
				catch(Exception)
				{
					try
					{
						ItemCollectionID target_item_id = Utilities.ParseEnum<ItemCollectionID>(addItemInput.text);
						Core.Instance.storageManager.AddItem(target_item_id, 1);
					}
					catch(Exception)
					{
						EventItemID target_item_id = Utilities.ParseEnum<EventItemID>(addItemInput.text);
						Core.Instance.storageManager.AddItem(target_item_id, 1);
					}
				}
				break;
			}
			break;

		case "save_to_clipboard":
			// The whole player save is serialized as indented JSON and placed on the clipboard
			// through Android's ClipboardManager via JNI, so this case needs a running Android
			// activity.
			string save_str = JsonConvert.SerializeObject(SaveManager.playerData, Formatting.Indented);
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	 
			AndroidJavaObject clipBoardManager = activity.Call<AndroidJavaObject>("getSystemService",new object[]{"clipboard"});
			AndroidJavaClass clipDataClass = new AndroidJavaClass("android.content.ClipData");
			AndroidJavaObject clipData = clipDataClass.CallStatic<AndroidJavaObject>("newPlainText",new object[]{"label",save_str});
			clipBoardManager.Call("setPrimaryClip",new object[]{clipData});

			break;
        }
    }


	public void OnAddItemFilterChanged(int idx)
	{
		string s = addItemDropdown.options[idx].text;
		
		addItemInput.interactable = true;

		switch(s)
		{
		case "Money":
			addItemInput.text = "1000";
			break;

		case "Gem":
			addItemInput.text = "100";
			break;

		case "Experience":
			addItemInput.text = "50";
			break;

		default:
			addItemInput.text = string.Empty;
			break;
		}
	}


	public void AppendOverlayDebugText(string text)
	{
		debugText.AppendLine(text);

		int characterCount = debugText.Length;

		// While the overlay is hidden, only the newest 20000 characters are kept; a
		// 20500-character buffer loses its first 500. While it is visible, SetOverlayDebugText
		// trims instead.
		if(!overlayDebugText.isActiveAndEnabled && characterCount > debugTextMaxCharacterCount)
		{
			debugText.Remove(0, characterCount - debugTextMaxCharacterCount);
		}

		if(overlayDebugText.isActiveAndEnabled)
		{
			SetOverlayDebugText();
		}
	}


	private void SetOverlayDebugText()
	{
		int characterCount = debugText.Length;

		if(characterCount > debugTextMaxCharacterCount)
		{
			// Trims by one whole page: pageInfo[0] still describes the previous layout, so the
			// characters of that first page are cut from the front of the buffer.
			debugText.Remove(0, overlayDebugText.textInfo.pageInfo[0].lastCharacterIndex + 1);
		}

		overlayDebugText.text = debugText.ToString();
		// ForceMeshUpdate recomputes textInfo at once, so pageCount reflects the new text before
		// the last page is selected.
		overlayDebugText.ForceMeshUpdate();
		overlayDebugText.pageToDisplay = overlayDebugText.textInfo.pageCount;
	}


	public void OverlayDebugTextNextPage()
	{
		if(overlayDebugText.pageToDisplay < overlayDebugText.textInfo.pageCount)
		{
			overlayDebugText.pageToDisplay++;
		}
	}


	public void OverlayDebugTextPrevPage()
	{
		if(overlayDebugText.pageToDisplay > 1)
		{
			overlayDebugText.pageToDisplay--;
		}
	}


	public void OnTutorialToggleChanged(bool enable)
	{
		debugPanelPC.TweenOut();

		Settings.showTutorials = enable;

		// A non-negative currentDialogueId is treated as an open dialogue, which is ended when
		// tutorials are switched off.
		if(!enable && Core.Instance.dialogueManager.currentDialogueId >= 0)
		{
			Core.Instance.dialogueManager.EndDialogue();
		}
	}


	public void OnUnlockFeaturesToggleChanged(bool enable)
	{
		debugPanelPC.TweenOut();

		Settings.unlockAllFeatures = enable;
	}

	public void OnTestIapAndAdsToggleChanged(bool enable)
	{
		debugPanelPC.TweenOut();

		Settings.testIapAndAds = enable;
	}
}
