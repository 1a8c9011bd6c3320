/*
 * Runs the quest window, which has two tabs: the current room's quest and a set of daily quests.
 * Start picks the tab, falling back to daily quests when the room has no quest or saved dialogue
 * 17 is neither shown nor the current one. UpdateView then draws each daily quest slot and the
 * main prize button, and starts a one-second countdown refresh. Clicks claim quest rewards or the
 * 3-gem main prize, or play ads whose granted callback gives a bonus. Each grant redraws the view
 * and tells the scene's DecorSceneController to refresh its UI. Quest state lives in the shared
 * dailyQuestManager and SaveManager.playerData.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using Lean.Localization;
using System;
using UnityEngine;
using AlveZo.Assets.Scripts.Model;

public class WDailyQuest : MonoBehaviour {

	public Button mainPrizeBtn;
	public Slider mainPrizeSlider;
	public TMPro.TextMeshProUGUI mainPrizeProgressTxt;
	
	public Image[] iconAr;
	public Button[] cheatQuadAr;
	public TMPro.TextMeshProUGUI[] amountTxtAr;
	public TMPro.TextMeshProUGUI[] descAr;
	public TMPro.TextMeshProUGUI[] progressAr;
	public Button[] questBtn;
	public TMPro.TextMeshProUGUI limitText;

	/// <summary>
	/// Holds one entry per shown slot; a slot's row is stored in whichever array matches its
	/// isPresetQuest flag.
	/// </summary>
	Google2u.DailyQuestRow[] dQuestRowAr;
	Google2u.FirstDailyQuestRow[] dFQuestRowAr;
	public QuestController questController;

	public GameObject dailyQuestContainer;
	public GameObject questContainer;
	public GameObject tabContainer;
	public TMPro.TextMeshProUGUI windowTitleText;

	int _currentTab;
	public int currentTab{
		get{
			return _currentTab;
		}
		// The setter greys the old tab and shifts it to x 19, then whitens the new tab, shifts it
		// to x 9 and draws it above its siblings. Setting the current value does nothing, and
		// since _currentTab starts at 0, a first assignment of 0 changes nothing.
		set{
			if(_currentTab == value) return;

			tabs[_currentTab].image.color = offTabColor;
			tabs[_currentTab].transform.localPosition = new Vector2(offX, tabs[_currentTab].transform.localPosition.y);

			_currentTab = value;
			tabs[value].image.color = onTabColor;
			tabs[value].transform.localPosition = new Vector2(onX, tabs[value].transform.localPosition.y);
			tabs[value].transform.SetAsLastSibling();

			// Tab 0 shows the room quest, titled from the RoomID enum name of the current room.
			// Tab 1 shows the daily quests and updates the countdown text at once.
			if(value == 0){
				questContainer.SetActive(true);
				dailyQuestContainer.SetActive(false);
				windowTitleText.text = Utilities.ToTitleCase(Utilities.PascalCaseToSnakeCase(((RoomID)SaveManager.playerData.currentRoom).ToString()).Replace("_", " ")) + " Quest";
			}else if(value == 1){
				questContainer.SetActive(false);
				dailyQuestContainer.SetActive(true);
				windowTitleText.text = LeanLocalization.GetTranslationText("daily_quest");
				UpdateNewQuestsText();
			}
		}
	}

	public List<Button> tabs;
    private UnityEngine.Color32 offTabColor = new UnityEngine.Color32(200,200,200, 255);
    private UnityEngine.Color32 onTabColor = new UnityEngine.Color32(255,255,255, 255);
	private const int offX = 19;
	private const int onX = 9;

	public void OnTabClick(int tabIndex){
		currentTab = tabIndex;
	}
	
	void Start () {
		dQuestRowAr = new Google2u.DailyQuestRow[DailyQuestManager.QUEST_TO_SHOW];
		dFQuestRowAr = new Google2u.FirstDailyQuestRow[DailyQuestManager.QUEST_TO_SHOW];
		bool questAvailable = Google2u.QuestData.Instance.Rows.Find(x => x._RoomIdx == SaveManager.playerData.currentRoom) != null;
		//if quest in the current room is not available, or tutorial is not yet done, show daily quest
		if(!questAvailable || (!SaveManager.playerData.dialogueShowed[17] && Singleton<Core>.Instance.dialogueManager.currentDialogueId != 17)){
			// Hiding the tab bar leaves the daily quests as the only view.
			currentTab = 1;
			tabContainer.gameObject.SetActive(false);
		}
		// Here the tab bar stays visible, so the room tab can still be opened.
		if(!questController.IsQuestAvailable()){
			currentTab = 1;
		}
		windowTitleText.text = Utilities.ToTitleCase(Utilities.PascalCaseToSnakeCase(((RoomID)SaveManager.playerData.currentRoom).ToString()).Replace("_", " ")) + " Quest";
		UpdateView();
	}
			
	public void UpdateView(){
		
		// Preset slots read their row from FirstDailyQuest and the others from DailyQuest; both
		// are indexed by the manager's quest ID for that slot.
		for (int i = 0; i < DailyQuestManager.QUEST_TO_SHOW; i++){
			if(!SaveManager.playerData.dailyQuestData[i].isPresetQuest){
				dQuestRowAr[i] = Google2u.DailyQuest.Instance.Rows[Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberID(i)];
				UpdateQuestView(i, dQuestRowAr[i]._PrizeType, dQuestRowAr[i]._PrizeAmount, dQuestRowAr[i]._Description);
			}else{
				dFQuestRowAr[i] = Google2u.FirstDailyQuest.Instance.Rows[Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberID(i)];
				UpdateQuestView(i, dFQuestRowAr[i]._PrizeType, dFQuestRowAr[i]._PrizeAmount, dFQuestRowAr[i]._Description);
			}
		}

		var mainPrizeAni = mainPrizeBtn.GetComponent<Animation>();

		mainPrizeSlider.normalizedValue = Singleton<Core>.Instance.dailyQuestManager.CurrentMainPrizeProgress;
		mainPrizeProgressTxt.text = "" + mainPrizeSlider.normalizedValue * 100f + "%";

        // The main prize button has four states. Below full progress it is a still red claim
        // button. At full progress and unclaimed it is an animated blue claim button. Once
        // claimed, with the bonus unclaimed and an ad ready, it is an animated yellow bonus
        // button. Otherwise it is a still red claimed button.
        if (mainPrizeSlider.normalizedValue == 1f) {
            if (SaveManager.playerData.dailyQuestPrizeClaimed) {//sudah di klaim

                if (!SaveManager.playerData.dailyQuestBonusClaimed && WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.DailyQuestBonusReward))
                {
                    mainPrizeBtn.image.sprite = Singleton<Core>.Instance.windowAtlas["yellow_button"];
                    mainPrizeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("bonus");
                    mainPrizeAni.Play("TweenScale");
                }
                else {
                    mainPrizeBtn.image.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
                    mainPrizeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claimed");
                    mainPrizeAni.Stop();
                }
            }
            else {//blm di klaim
                mainPrizeBtn.image.sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
                mainPrizeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claim");
                mainPrizeAni.Play("TweenScale");
            }
        }
        else {//belom claim semua
            mainPrizeBtn.image.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
            mainPrizeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claim");
            mainPrizeAni.Stop();
        }


		// Calls UpdateNewQuestsText right away and then every second until it is cancelled.
		InvokeRepeating("UpdateNewQuestsText", 0f, 1f);
	}

    void UpdateQuestView(int idx, string prizeType, int prizeAmount, string desc) {
        // The sprite key is the prize type in lower case, and the icon is fitted into 165 by 165.
        iconAr[idx].sprite = Singleton<Core>.Instance.windowAtlas[prizeType.ToLower()];
        iconAr[idx].SetNativeSize();
        Utilities.FitImageIntoRect(iconAr[idx], 165, 165);

        // Money and Gem show a bare number; other items show a count such as "x 3".
        if (prizeType == "Money" || prizeType == "Gem") {
            amountTxtAr[idx].text = "" + prizeAmount;
        }
        else {
            amountTxtAr[idx].text = "x " + prizeAmount;
        }

        descAr[idx].text = desc;

        // Status 0 shows progress as count over display target. Status 1 shows a blue claim
        // button, and status 2 with an ad ready shows a yellow bonus button. Status 2 with no ad
        // ready, and any other status, shows a red claimed button.
        if (Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberStatus(idx) == 0) {
            //not clear
            questBtn[idx].gameObject.SetActive(false);
            progressAr[idx].gameObject.SetActive(true);
			progressAr[idx].text = LeanLocalization.GetTranslationText("progress") + " : " + Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberCount(idx) + " / " + Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberDisplayTarget(idx);
        }
        else if (Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberStatus(idx) == 1) {
            //clear
            progressAr[idx].gameObject.SetActive(false);
            questBtn[idx].gameObject.SetActive(true);
            questBtn[idx].image.sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
            questBtn[idx].GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claim");
        }
        else if (Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberStatus(idx) == 2 && WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.DailyQuestBonusReward)) {
            progressAr[idx].gameObject.SetActive(false);
            questBtn[idx].gameObject.SetActive(true);
            questBtn[idx].image.sprite = Singleton<Core>.Instance.windowAtlas["yellow_button"];
                        questBtn[idx].GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("bonus"); ;
        }
        else {
            progressAr[idx].gameObject.SetActive(false);
            questBtn[idx].gameObject.SetActive(true);
            questBtn[idx].image.sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
            questBtn[idx].GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claimed");
        }
    }

    void UpdateNewQuestsText() {
        // When the refresh time runs out, the manager regenerates the quests and this timer is
        // stopped. UpdateView then redraws the slots and starts a new timer.
        if (Singleton<Core>.Instance.dailyQuestManager.GetNewQuestsTimeRemaining() <= 0) {
            Singleton<Core>.Instance.dailyQuestManager.Initialize();
            CancelInvoke("UpdateNewQuestsText");
            UpdateView();
            GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
        }
        else {
            // Otherwise the label shows the remaining time as formatted by the cooldown manager.
            limitText.SetText(LeanLocalization.GetTranslationText("quest_refreshed_in") + " " + Singleton<Core>.Instance.cooldownManager.GetCooldownTextFromTimeLeft(Singleton<Core>.Instance.dailyQuestManager.GetNewQuestsTimeRemaining()));
        }
    }

    public void OnDisable() {
        if (Core.isQuitting) return;
        // Assigning null clears every handler on the reward callback, including ones set
        // elsewhere.
        WrapperClass.OnRewardGranted = null;
    }

    /// <summary>
    /// Ad callback for the main prize bonus: it adds 3 gems and saves the bonus flag, so UpdateView
    /// then shows the red claimed button.
    /// </summary>
    void OnAdsFreeGemWatched() {
        Singleton<Core>.Instance.gemsManager.Add(3f);
        SaveManager.playerData.dailyQuestBonusClaimed = true;
        SaveManager.SaveGame();
        UpdateView();
        GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
    }

    /// <summary>
    /// Ad callback for a quest bonus: it grants the quest's reward string a second time and has the
    /// manager mark the bonus as claimed.
    /// </summary>
    void OnAdsBonusRewardWatched(int index) {
        List<RegularData> regDatas = Utilities.ParseRegular(Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberRewardString(index));
        Utilities.AddRegular(regDatas);
        Singleton<Core>.Instance.dailyQuestManager.ClaimBonusQuestNumber(index);
        UpdateView();
        GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
    }
	
	public void OnButtonClicked(string btnName){
		int idx;

		switch (btnName) {
            case "main_prize":
                // The main prize is granted once, at full progress. After that, a click with the
                // bonus unclaimed and an ad ready plays the gem ad instead.
                if (!SaveManager.playerData.dailyQuestPrizeClaimed && mainPrizeSlider.normalizedValue == 1f) {
                    Singleton<Core>.Instance.gemsManager.Add(3f);
                    SaveManager.playerData.dailyQuestPrizeClaimed = true;
                    SaveManager.SaveGame();
                    UpdateView();
		                        WrapperClass.LogEvent("Complete DailyQuest");
                    GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
                }
                else if (SaveManager.playerData.dailyQuestPrizeClaimed && !SaveManager.playerData.dailyQuestBonusClaimed && WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.DailyQuestBonusGem)) {
		    WrapperClass.LogEvent("Watch DailyQuest FreeGem");
                    // The callback is reset before subscribing, so only this handler runs when the
                    // reward is granted.
                    WrapperClass.OnRewardGranted = null;
                    WrapperClass.OnRewardGranted += OnAdsFreeGemWatched;
                    WrapperClass.ShowAd(AdsID.Neutral, AdsTarget.DailyQuestBonusGem);
                }
                
                break;
		        case "close":
                Singleton<Core>.Instance.windowManager.CloseActiveWindow();
                break;
		        case "refresh":
				// Regenerating the quests works only once cheats are active.
				if(Settings.cheatActivate){
                	Singleton<Core>.Instance.dailyQuestManager.ForceGenerateNewQuests();
                	UpdateView();
                	GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
				}
                break;
            default:
                // Other button names end in "_N" with N counted from 1: "quest_2" gives idx 1, and
                // N of 0 gives -1, which both branches skip.
                idx = Int32.Parse(btnName.Substring(btnName.IndexOf("_") + 1)) - 1;
                //quest
                if (btnName.IndexOf("quest") > -1) {
                	if(idx > -1){
	                    // Status 1 grants the reward and marks the quest claimed. Status 2 plays
	                    // an ad whose callback grants the bonus for this idx.
	                    if (Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberStatus(idx) == 1) {
	                        List<RegularData> regDatas = Utilities.ParseRegular(Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberRewardString(idx));
	                        Utilities.AddRegular(regDatas);
	                        Singleton<Core>.Instance.dailyQuestManager.ClaimQuestNumber(idx);
	                        UpdateView();
	                        GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
	                    }
	                    else if (Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberStatus(idx) == 2) {
		                        WrapperClass.LogEvent("Watch DailyQuest BonusReward");
	                        WrapperClass.OnRewardGranted = null;
	                        // The delegate captures idx, so the callback acts on the slot that was
	                        // clicked.
	                        WrapperClass.OnRewardGranted += delegate { OnAdsBonusRewardWatched(idx); };
	                        WrapperClass.ShowAd(AdsID.Neutral, AdsTarget.DailyQuestBonusReward);
	                    }
                	}
                }
                //cheat
                else if (btnName.IndexOf("cheat") > -1) {
                	// Cheat buttons complete a quest's task through the manager, and only while
                	// cheats are active.
                	if (!Settings.cheatActivate) return;

                	if(idx > -1){
                    	QuestTaskLabel cheatGoal = Singleton<Core>.Instance.dailyQuestManager.GetQuestNumberTask(idx);
	                    Singleton<Core>.Instance.dailyQuestManager.TriggerQuestCheat(cheatGoal);
	                    UpdateView();
	                    GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
	                }
                }
                break;
        }
	}

	void OnWindowClosed(){
		// Refreshes the scene UI after the window closes.
		GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
	}
}
