/*
 * Drives the event window for a decor game: it shows a chain of task prizes on a progress bar, an
 * optional daily prize, and an energy meter that gates play. Static members hold the active
 * GameEvent and the energy limits. They also update the saved progress in
 * SaveManager.playerData.eventData from gameplay without an open window. Instance members render
 * that saved state in UpdateView and handle tooltips, claims and trades. Each claim writes the
 * save and re-renders. Energy is recomputed from server time in RefreshTime, and OnUpdateTime
 * advances a local countdown each time the server-time event fires. SetEventData and
 * UpdateCurrentMaxEnergy must run before the window opens, because every view method reads the
 * state they prepare.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using System.Linq;
using AlveZo.Assets.Scripts.Utils;
using Google2u;
using AlveZo.Assets.Scripts.Model;
using TMPro;
using Lean.Localization;
using DG.Tweening;
using TouchScript.Gestures;

public class WEvent : MonoBehaviour 
{
	/// <summary>
	/// When false, isEventActive treats the event as active without checking the asset bundle, and
	/// clears it once its date window has passed.
	/// </summary>
	public static bool currentGameEventIsOnline = false;
	public static AlveZo.Assets.Scripts.Model.GameEvent gameEvent;


	/// <summary>
	/// Energy cap including any purchased booster; set by UpdateCurrentMaxEnergy. While it stays at
	/// the default -1, or at any value up to 0, IsEventHasEnergy is false and every energy method
	/// does nothing.
	/// </summary>
	public static int currentMaxEnergy = -1;
	/// <summary>
	/// Seconds needed to regain one energy point, possibly shortened by
	/// UpdateCurrentSecondsToRefill.
	/// </summary>
	public static int currenttotalSecondsToRefill = 600;

	public Slider progressBar;
	public Button prizeGOTemplate;
	public TextMeshProUGUI tasksText;
	public Image itemDropIcon;
	public TextMeshProUGUI itemDropText;

	/// <summary>
	/// Index of the first unclaimed task whose cumulative target covers the saved progress, or -1
	/// when UpdateView found none.
	/// </summary>
	private int currentTaskIndex;
	/// <summary>
	/// GameObject whose tooltip is showing, or null. ClaimPrize reads it to decide which prize to
	/// grant, so ShowToolTip must have set it first.
	/// </summary>
	private GameObject currentSelectedPrizeButton;

	/// <summary>
	/// Kept index-aligned with gameEvent.tasks: prizeGOs[i] is the button for tasks[i], and
	/// ClaimPrize, TradeItem and ShowToolTip map a button back to its task through IndexOf.
	/// </summary>
	public List<GameObject> prizeGOs;
	public TextMeshProUGUI titleText, bodyText, dateText;
	public RectTransform tooltipGO;
	public Image titleBG;
	/// <summary>
	/// Scratch reference reassigned for each prize while UpdateView runs; it holds no state between
	/// calls.
	/// </summary>
	private Image glowBG;
	/// <summary>
	/// Progress inside the current task, i.e. completedTarget minus the targets of all earlier
	/// tasks.
	/// </summary>
	private int currentProgressCount;
	private DecorSceneController decorSceneController;

	public TextMeshProUGUI energyText;
	public TextMeshProUGUI coolDownText;

	/// <summary>
	/// Seconds elapsed toward the next energy point. RefreshTime sets it from server time and
	/// OnUpdateTime adds one second per call.
	/// </summary>
	private TimeSpan currentCooldown;

	public Slider dailyProgressBar;
	public Button dailyPrize;
	public TextMeshProUGUI dailyDescText;
	public Button playBtn;
	public Image adsIcon;

	/// <summary>
	/// Index into gameEvent.daily of the daily prize being shown, copied from the saved
	/// dailyProgressIdx; CheckIfCanClaimDaily treats -1 as no daily prize.
	/// </summary>
	public static int currentDailyPrizeIdx;
	public Button prizeToolTipInfoButton;
	/// <summary>
	/// First claimable prize found by UpdateView; OnWindowOpened opens its tooltip so a pending
	/// reward is shown straight away.
	/// </summary>
	private GameObject onWindowOpenedToolTipShow;
	private bool hasDaily;
	private TapGesture windowTapGesture;

	void Start()
	{
		// Cached once; the daily branches throughout the class rely on this flag rather than
		// re-checking the list.
		hasDaily = gameEvent.daily != null && gameEvent.daily.Count > 0;

		decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
		
		tooltipGO.gameObject.SetActive(false);

		// The tooltip itself is the claim button: tapping it grants whichever prize
		// currentSelectedPrizeButton points to.
		tooltipGO.GetComponent<Button>().onClick.AddListener(() =>
			{ 
				ClaimPrize();
			});
			
		// Falls back to the event's own text when the localization key has no translation; the
		// body line below does the same.
		titleText.text = string.IsNullOrEmpty(LeanLocalization.GetTranslationText(gameEvent.Title)) ? gameEvent.TitleFBText : LeanLocalization.GetTranslationText(gameEvent.Title);
		bodyText.text = string.IsNullOrEmpty(LeanLocalization.GetTranslationText(gameEvent.Body)) ? gameEvent.BodyFBText : LeanLocalization.GetTranslationText(gameEvent.Body);
		dateText.text = string.Format(LeanLocalization.GetTranslationText("event_date"), gameEvent.startDateText.ToString("dd MMMM"), gameEvent.endDateText.ToString("dd MMMM"));
		currentSelectedPrizeButton = null;

		UpdateView();

		if (IsEventHasEnergy())
		{
			RefreshTime();
		}
	}
		
	/// <summary>
	/// Prepares the saved progress for the current gameEvent and performs the daily reset. Returns
	/// at once when no event is loaded.
	/// </summary>
	public static void SetEventData()
	{
		if (gameEvent == null)
		{
			return;
		}

		// A different saved id means the save belongs to an earlier event, so all progress,
		// boosters and energy are reset and the claim lists are rebuilt at the new sizes.
		if (gameEvent != null && SaveManager.playerData.eventData.id != gameEvent.id)
		{
			SaveManager.playerData.eventData.completedTarget = 0;
			SaveManager.playerData.eventData.id = gameEvent.id;
			SaveManager.playerData.eventData.claimedPrize.Clear();
			SaveManager.playerData.eventData.claimedDailyPrize.Clear();
			SaveManager.playerData.eventData.dailyTarget = 0;
			SaveManager.playerData.eventData.lastEnergyTimeUpdated = DateTime.MinValue;
			// Energy starts full at the event's maximum; a maximum below -1 is stored as -1.
			SaveManager.playerData.eventData.totalEventEnergy = gameEvent.maxEnergy > -1 ? gameEvent.maxEnergy : -1;
			SaveManager.playerData.eventData.maxEnergyBooster = false;
			SaveManager.playerData.eventData.energyAcceleratorBooster = false;
			SaveManager.playerData.eventData.dailyProgressIdx = 0;

			// One false entry per task; the views index claimedPrize by task index, so its length
			// must match tasks.Count.
			for (int i = 0; i < gameEvent.tasks.Count; i++)
			{
				SaveManager.playerData.eventData.claimedPrize.Add(false);
			}

			// Daily claims use 0 for unclaimed and a positive value for claimed.
			for (int i = 0; gameEvent.daily != null && i < gameEvent.daily.Count; i++)
			{
				SaveManager.playerData.eventData.claimedDailyPrize.Add(0);
			}
		}

		if (gameEvent.daily != null && gameEvent.daily.Count > 0)
		{
			// Only the date parts are compared, so a reset happens once per calendar day of server
			// time, regardless of the hour.
			TimeSpan timeDifference = Core.Instance.timeManager.serverTime.Date.Subtract(SaveManager.playerData.eventData.lastResetDailyTarget.Date);

			if (((int)timeDifference.TotalDays) > 0)
			{
				SaveManager.playerData.eventData.dailyTarget = 0;
				SaveManager.playerData.eventData.lastResetDailyTarget = Core.Instance.timeManager.serverTime.Date;

				// On a new day the shown daily prize moves to the first unclaimed one. If every
				// entry is claimed the loop finds nothing and the old index stays.
				for (int i = 0; i < SaveManager.playerData.eventData.claimedDailyPrize.Count; i++)
				{
					if (SaveManager.playerData.eventData.claimedDailyPrize[i] == 0)
					{
						SaveManager.playerData.eventData.dailyProgressIdx = i;
						break;
					}
				}
			}

			currentDailyPrizeIdx = SaveManager.playerData.eventData.dailyProgressIdx;
		}
	}

	public static DateTime countdownDate = DateTime.MinValue;
	/// <summary>
	/// Opens the countdown window at most once per save, and only while server time is earlier than
	/// countdownDate.
	/// </summary>
	public static void ShowCountdownNotice()
	{
		if (!Core.Instance.timeManager.isServerTimeAvailable)
			return;

		if (!SaveManager.playerData.dailyCountdownShowed && Core.Instance.timeManager.serverTime < countdownDate)
		{
			SaveManager.playerData.dailyCountdownShowed = true;
			Core.Instance.windowManager.ShowWindow("Decor/WEventCountdown");
		}
	}

	/// <summary>
	/// Clears the loaded event; after this, gameEvent is null and IsEventHasEnergy and
	/// HasOwnGamePlay return false.
	/// </summary>
	public static void LoadLocalEvent()
	{
		countdownDate = DateTime.MinValue;
		gameEvent = null;
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// While paused, stop the per-second countdown. On resume, RefreshTime first credits the
		// energy earned during the pause from server time, then resubscribes.
		if (pauseStatus)
		{
			if (Core.Instance.timeManager != null && Core.Instance.timeManager.ServerTimeUpdated != null
				&& IsEventHasEnergy())
			{
				Core.Instance.timeManager.ServerTimeUpdated -= OnUpdateTime;

			}
		}
		else
		{
			if (IsEventHasEnergy())
			{
				RefreshTime();

				Core.Instance.timeManager.ServerTimeUpdated += OnUpdateTime;
			}
		}
	}

	private void OnWindowTapped(object sender, System.EventArgs e)
	{
		HideToolTip();
	}

	/// <summary>
	/// Every subscription added here has a matching removal in OnDisable, which keeps handlers from
	/// stacking when the window is reopened.
	/// </summary>
	private void OnEnable()
	{
		if (transform.Find("Tap") != null && transform.Find("Tap").GetComponent<TapGesture>() != null)
		{
			transform.Find("Tap").GetComponent<TapGesture>().Tapped += OnWindowTapped;
		}

		if (bodyText != null)
		{
			bodyText.gameObject.GetComponent<TapGesture>().Tapped += TapCheat;
		}

		if (dateText != null && dateText.gameObject.GetComponent<TapGesture>() != null)
		{
			dateText.gameObject.GetComponent<TapGesture>().Tapped += TapCheat;
		}

		if (dailyProgressBar != null && dailyProgressBar.gameObject.GetComponent<TapGesture>() != null)
		{
			dailyProgressBar.gameObject.GetComponent<TapGesture>().Tapped += TapCheat;
		}

		if (dailyDescText != null && dailyDescText.gameObject.GetComponent<TapGesture>() != null)
		{
			dailyDescText.gameObject.GetComponent<TapGesture>().Tapped += TapCheat;
		}

		if (IsEventHasEnergy())
		{
			RefreshTime();

			Core.Instance.timeManager.ServerTimeUpdated += OnUpdateTime;
		}

		WrapperClass.OnRewardGranted += OnAdsCompleted;
	}

	private void OnDisable()
	{
		// Skips unsubscribing during application quit.
		if (Core.isQuitting)
			return;
		
		if (transform.Find("Tap") != null && transform.Find("Tap").GetComponent<TapGesture>() != null)
			transform.Find("Tap").GetComponent<TapGesture>().Tapped -= OnWindowTapped;

		if (bodyText != null && bodyText.gameObject.GetComponent<TapGesture>() != null)
		{
			bodyText.gameObject.GetComponent<TapGesture>().Tapped -= TapCheat;
		}

		if (dateText != null && dateText.gameObject.GetComponent<TapGesture>() != null)
		{
			dateText.gameObject.GetComponent<TapGesture>().Tapped -= TapCheat;
		}

		if (dailyProgressBar != null && dailyProgressBar.gameObject.GetComponent<TapGesture>() != null)
		{
			dailyProgressBar.gameObject.GetComponent<TapGesture>().Tapped -= TapCheat;
		}

		if (dailyDescText != null && dailyDescText.gameObject.GetComponent<TapGesture>() != null)
		{
			dailyDescText.gameObject.GetComponent<TapGesture>().Tapped -= TapCheat;
		}

		if (Core.Instance.timeManager != null && Core.Instance.timeManager.ServerTimeUpdated != null)
		{
			Core.Instance.timeManager.ServerTimeUpdated -= OnUpdateTime;
		}

		WrapperClass.OnRewardGranted -= OnAdsCompleted;
	}

	/// <summary>
	/// Reopens the tooltip for the prize that UpdateView marked as claimable.
	/// </summary>
	private void OnWindowOpened()
	{
		if (onWindowOpenedToolTipShow != null)
		{
			ShowToolTip(onWindowOpenedToolTipShow);
		}
	}

	private void OnWindowClosed()
	{
		Core.Instance.tooltipManager.HideTooltipImmediately();
	}

	/// <summary>
	/// Acts only when Settings.cheatActivate is set. The tapped object picks the edit: body adds
	/// task progress, date removes one point, daily bar steps daily progress, daily text advances
	/// the daily prize.
	/// </summary>
	private void TapCheat(object sender, System.EventArgs e)
	{
		HideToolTip();

		if (Settings.cheatActivate)
		{
			int currentTarget = 0;
			int taskIdx = -1;

			// Adds 5 progress and one energy point, but only when no reward is already waiting to
			// be claimed.
			if (((TapGesture)sender).gameObject == bodyText.gameObject)
			{
				if (!CheckIfCanClaim())
				{
					SaveManager.playerData.eventData.completedTarget += 5;
					OnAdsCompleted();
				}

				UpdateView();
			}
			else if (((TapGesture)sender).gameObject == dateText.gameObject)
			{
				// After removing a point, the loop finds the first task whose cumulative target
				// still covers the progress. That task and every later one are marked unclaimed,
				// so their rewards can be claimed again.
				SaveManager.playerData.eventData.completedTarget--;

				for (int i = 0; i < gameEvent.tasks.Count; i++)
				{
					currentTarget += gameEvent.tasks[i].target;
					if (SaveManager.playerData.eventData.completedTarget <= currentTarget)
					{
						taskIdx = i;
						break;
					}
				}

				if (taskIdx < 0)
				{
					return;
				}

				for (int i = taskIdx; i < SaveManager.playerData.eventData.claimedPrize.Count; i++)
				{
					SaveManager.playerData.eventData.claimedPrize[i] = false;
				}

				UpdateView();
			}
			else if (((TapGesture)sender).gameObject == dailyProgressBar.gameObject)
			{
				// Steps daily progress by one until it reaches the target, then wraps back to 0.
				if (SaveManager.playerData.eventData.dailyTarget >= gameEvent.daily[currentDailyPrizeIdx].target)
				{
					SaveManager.playerData.eventData.dailyTarget = 0;
				}
				else
				{
					SaveManager.playerData.eventData.dailyTarget++;
				}


				UpdateView();
			}
			else if (((TapGesture)sender).gameObject == dailyDescText.gameObject)
			{
				// Stops at the last daily entry so dailyProgressIdx stays a valid index.
				if (SaveManager.playerData.eventData.dailyProgressIdx >= gameEvent.daily.Count - 1)
					return;
				
				SaveManager.playerData.eventData.dailyTarget = 0;
				SaveManager.playerData.eventData.dailyProgressIdx++;

				currentDailyPrizeIdx = SaveManager.playerData.eventData.dailyProgressIdx;

				UpdateView();
			}
		}
	}


	/// <summary>
	/// Grants the prize of the selected button. For the daily prize it checks the claim flag and
	/// the daily target; for a task prize it checks the claim flag and the cumulative target. Then
	/// it records the claim, saves, and refreshes this view and the decor scene.
	/// </summary>
	void ClaimPrize()
	{
		int taskIdx;

		string[] prizes;
		string prizesDetail;
		string itemIdentifier;

		if (hasDaily && dailyPrize != null && dailyPrize.gameObject == currentSelectedPrizeButton)
		{
			taskIdx = currentDailyPrizeIdx;

			if (SaveManager.playerData.eventData.claimedDailyPrize[taskIdx] > 0)
			{
				return;
			}

			if (!CheckCanClaimDailyItem(taskIdx))
			{
				return;
			}

			// Prize strings are split on spaces: the first token is the amount shown in the
			// tooltip and the rest is the item key. For example, "3 gem" gives identifier "3" and
			// detail "gem", which are rejoined for ParseRegular.
			prizes = gameEvent.daily[taskIdx].prize.ToLower().Split(' ');

			prizesDetail = gameEvent.daily[taskIdx].prize.Substring(gameEvent.daily[taskIdx].prize.IndexOf(' ') + 1);
			itemIdentifier = prizes[0];

			List<RegularData> parsedRegular = Utilities.ParseRegular(itemIdentifier + " " + prizesDetail, ParseRegularFormat.NormalWithAmount);
			Utilities.AddRegular(parsedRegular, true, new Vector2(currentSelectedPrizeButton.transform.transform.position.x, currentSelectedPrizeButton.transform.position.y));
		}
		else
		{
			// The selected button's position in prizeGOs is the task index.
			taskIdx = prizeGOs.IndexOf(currentSelectedPrizeButton);

			if (SaveManager.playerData.eventData.claimedPrize[taskIdx])
			{
				return;
			}

			if (!CheckCanClaimItem(taskIdx))
			{
				return;
			}

			prizes = gameEvent.tasks[taskIdx].prize.ToLower().Split(' ');

			prizesDetail = gameEvent.tasks[taskIdx].prize.Substring(gameEvent.tasks[taskIdx].prize.IndexOf(' ') + 1);
			itemIdentifier = prizes[0];
			RectTransform tooltipRectTransform = tooltipGO.GetComponent<RectTransform>();

			RegularData parsedDecor = new RegularData();

			// A preset package replaces the parsed prize string; in that case parsedDecor keeps
			// its default value and the decor window is not shown.
			if (gameEvent.tasks[taskIdx].presetPackageItem != null)
			{
				List<PresetPackageItem> presetPackageItems = new List<PresetPackageItem>(gameEvent.tasks[taskIdx].presetPackageItem);
				Utilities.OpenPackage(presetPackageItems);
			}
			else
			{
				List<RegularData> parsedRegular = Utilities.ParseRegular(itemIdentifier + " " + prizesDetail, ParseRegularFormat.NormalWithAmount);
				Utilities.AddRegular(parsedRegular, true, new Vector2(currentSelectedPrizeButton.transform.transform.position.x, currentSelectedPrizeButton.transform.position.y));
				// Remembers a decor item from the granted list so the decor preview can be opened
				// below.
				parsedDecor = parsedRegular.Find(x => x.type == RegularType.Decor);
			}
			
			if (parsedDecor.type == RegularType.Decor)
			{
				// The decor name is read as three space-separated integers: room, category and
				// variant, in that order. Together they pick the matching DecorData row.
				string[] splitProperties = parsedDecor.name.Split(' ');
				int tRoomIdx;
				int tCategoryIdx;
				int tVariantIdx;

				int.TryParse(splitProperties[0], out tRoomIdx);
				int.TryParse(splitProperties[1], out tCategoryIdx);
				int.TryParse(splitProperties[2], out tVariantIdx);

				DecorDataRow matchingDecorDataRow = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == tCategoryIdx && data._OptionsIdx == tVariantIdx && data._RoomIdx == tRoomIdx);
				if (matchingDecorDataRow != null)
				{
					string spriteName = parsedDecor.texture;

					// The event sprite is loaded from Resources on first use and cached in
					// windowAtlas, so later lookups by the same name find it.
					if (!Core.Instance.windowAtlas.ContainsKey(spriteName))
					{
						Sprite texture = Resources.Load<Sprite>("DecorScene/Event/" + spriteName);
						Core.Instance.windowAtlas.Add(spriteName, texture);
					}

					Core.Instance.windowManager.ShowWindow("Decor/WPremiumDecor", new Windows.Decor.WPremiumDecorData(){
						decorData = matchingDecorDataRow,
						sprite = Core.Instance.windowAtlas[spriteName]
					});
				}
			}
		}

		if (hasDaily && dailyPrize != null && dailyPrize.gameObject == currentSelectedPrizeButton)
		{
			// The claim is recorded only after the reward has been granted. The tooltip is then
			// reopened so it shows the "claimed" text.
			SaveManager.playerData.eventData.claimedDailyPrize[taskIdx] = 1;
			ShowToolTip(dailyPrize.gameObject);

			WrapperClass.LogEvent("Complete Daily Event", new Dictionary<string, object>(){{"Event", gameEvent.id}}, true);
		}
		else
		{
			SaveManager.playerData.eventData.claimedPrize[taskIdx] = true;
			ShowToolTip(prizeGOs[taskIdx]);
		}

		// The save is written before the views refresh, so the claim is stored even if a later
		// step fails.
		SaveManager.SaveGame();

		UpdateView();
		GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();

		// Reads the last task's flag after every claim, including daily ones, so this log fires
		// again on each later claim.
		if (SaveManager.playerData.eventData.claimedPrize[SaveManager.playerData.eventData.claimedPrize.Count - 1])
		{
			WrapperClass.LogEvent("Complete Event", new Dictionary<string, object>(){{"Event", gameEvent.id}}, true);
		}
	}

	/// <summary>
	/// Rebuilds the widgets from the saved progress; called after each claim, trade or progress
	/// change. Listeners are cleared before being added because this runs many times on the same
	/// buttons.
	/// </summary>
	public void UpdateView()
	{
		if (gameEvent.eventType == GameEventType.normal_event)
		{
			// The task loop below sets this to the current task; -1 stays when every task up to
			// the last is claimed.
			currentTaskIndex = -1;
			int currentTarget = 0;

			if (gameEvent.gamePlay == null || gameEvent.gamePlay.Count <= 0)
			{
				if (playBtn != null)
				{
					playBtn.gameObject.SetActive(false);
				}
				else if (playBtn != null)
				{
					playBtn.gameObject.SetActive(true);
				}
			}

			for (int i = 0; i < gameEvent.tasks.Count; i++)
			{
				GameObject prizeGO;

				// Buttons are created lazily: the first task reuses the template object itself,
				// and each later task gets a clone under the same parent.
				if (i >= prizeGOs.Count)
				{
					if (i == 0)
					{
						prizeGO = prizeGOTemplate.gameObject;
					}
					else
					{
						prizeGO = Instantiate(prizeGOTemplate.gameObject, prizeGOTemplate.transform.parent);
					}

					prizeGOs.Add(prizeGO);
				}
				else
				{
					prizeGO = prizeGOs[i];
				}

				Image prizeIcon = prizeGO.transform.Find("Image").GetComponent<Image>();
				Image checkIcon = prizeGO.transform.Find("Check").GetComponent<Image>();

				if (!string.IsNullOrEmpty(gameEvent.tasks[i].prizeImagePreview))
				{
					// Prefers an explicit preview sprite; otherwise it uses the second token of
					// the prize string as the atlas key.
					prizeIcon.sprite = Core.Instance.windowAtlas[gameEvent.tasks[i].prizeImagePreview];
				}
				else
				{
					prizeIcon.sprite = Core.Instance.windowAtlas[gameEvent.tasks[i].prize.Split(' ')[1]];
				}
				
				if (!SaveManager.playerData.eventData.claimedPrize[i])
				{
					checkIcon.gameObject.SetActive(false);
					prizeIcon.gameObject.SetActive(true);
				}
				else
				{
					checkIcon.gameObject.SetActive(true);
					prizeIcon.gameObject.SetActive(false);
				}

				Utilities.FitImageIntoRect(prizeIcon, 60, 60);

				RectTransform rectTransform = prizeGO.GetComponent<RectTransform>();

				// Places each prize at the end of its equal share of the bar. With 4 tasks and a
				// bar 400 wide, task 0 sits at x = 100 and the last task at x = 400.
				float xpos = ((i + 1) / ((float)gameEvent.tasks.Count)) * ((RectTransform)progressBar.GetComponent<RectTransform>().transform).rect.width;
				rectTransform.anchoredPosition = new Vector2(xpos, rectTransform.localPosition.y);

				int prizeTarget = gameEvent.tasks[i].target;

				Button prizeButton = prizeGO.GetComponent<Button>();
				prizeButton.onClick.RemoveAllListeners();
				// Tapping the button whose tooltip is open closes it; tapping another button moves
				// the tooltip there.
				prizeButton.onClick.AddListener(() =>
					{ 
						if (currentSelectedPrizeButton != null)
						{
							bool sameBtn = prizeButton.gameObject == currentSelectedPrizeButton;
							HideToolTip();

							if (!sameBtn)
							{
								ShowToolTip(prizeGO);
							}
						}
						else
						{
							ShowToolTip(prizeGO);
						}
					});

				if (currentTaskIndex == -1)
				{
					// The current task is the first one that is unclaimed and whose cumulative end
					// reaches the progress, or failing that, the last task if unclaimed. A claimed
					// task is passed over, and the search continues.
					if (SaveManager.playerData.eventData.completedTarget <= currentTarget + gameEvent.tasks[i].target || i == gameEvent.tasks.Count - 1)
					{
						if (!SaveManager.playerData.eventData.claimedPrize[i])
						{
							currentTaskIndex = i;
							currentProgressCount = (SaveManager.playerData.eventData.completedTarget - currentTarget);

							string tDesc = LeanLocalization.GetTranslationText(gameEvent.tasks[i].desc);

							if (string.IsNullOrEmpty(tDesc))
							{
								tDesc = gameEvent.tasks[i].descFB;
							}

							// The localized description is a format string that receives progress
							// (capped at the target) and the target.
							tasksText.text = string.Format(tDesc, Math.Min(currentProgressCount, gameEvent.tasks[i].target), gameEvent.tasks[i].target);
						}
					}
				}

				currentTarget += gameEvent.tasks[i].target;

				glowBG = prizeGO.transform.Find("GlowBG").GetComponent<Image>();
				// currentTarget now includes this task. A reached but unclaimed task glows, and
				// the first such prize becomes the tooltip opened on window open.
				if (SaveManager.playerData.eventData.completedTarget >= currentTarget && !SaveManager.playerData.eventData.claimedPrize[i])
				{
					if (onWindowOpenedToolTipShow == null)
					{
						currentSelectedPrizeButton = null;
						onWindowOpenedToolTipShow = prizeGO;
					}

					glowBG.gameObject.SetActive(true);
				}
				else
				{
					glowBG.gameObject.SetActive(false);
				}
			}

			if (currentTaskIndex != -1 && currentTaskIndex < gameEvent.tasks.Count)
			{
				float tOneProgressValue = 1f / (float)gameEvent.tasks.Count;
				// Whole tasks before the current one, plus this task's fraction of one slot. With
				// 4 tasks, index 1, 3 of 10 done: 0.25 + 0.3 × 0.25 = 0.325.
				progressBar.value = ((float)currentTaskIndex / (float)gameEvent.tasks.Count) + ((float)currentProgressCount / (float)gameEvent.tasks[currentTaskIndex].target * tOneProgressValue); 
			}
			else if (SaveManager.playerData.eventData.claimedPrize[SaveManager.playerData.eventData.claimedPrize.Count - 1])
			{
				progressBar.value = 1f;
				tasksText.text = LeanLocalization.GetTranslationText("event_completed");
			}
		}
		else if (gameEvent.eventType == GameEventType.collect_trading_event)
		{
			for (int i = 0; i < gameEvent.tasks.Count; i++)
			{
				// In trading mode, buttons are not created; tasks without a prefab button are
				// skipped.
				if (i < prizeGOs.Count)
				{
					GameObject prizeGO = prizeGOs[i];

					Image prizeIcon = prizeGO.transform.Find("BG/Icon").GetComponent<Image>();
					prizeIcon.sprite = Core.Instance.windowAtlas[gameEvent.tasks[i].prize.Split(' ')[1]];

					Image buttonIcon = prizeGO.transform.Find("Button/Image").GetComponent<Image>();
					buttonIcon.sprite = Core.Instance.windowAtlas[gameEvent.itemDropSprite];

					TextMeshProUGUI buttonText = prizeGO.transform.Find("Button/Text").GetComponent<TextMeshProUGUI>();
					buttonText.text = gameEvent.tasks[i].tradePrice + "";

					Transform itemText = prizeGO.transform.Find("Item Text");
					if (itemText != null)
					{
						string tDesc = LeanLocalization.GetTranslationText(gameEvent.tasks[i].desc);
						if (string.IsNullOrEmpty(tDesc))
						{
							tDesc = gameEvent.tasks[i].descFB;
						}

						itemText.GetComponent<TextMeshProUGUI>().text = tDesc;
					}

					Button button = prizeGO.transform.Find("Button").GetComponent<Button>();
					// A claimOnce task that has been traded shows a red "claimed" button with
					// centered text. Otherwise the button is red when the price exceeds the
					// collected amount and blue when it can be paid.
					if (SaveManager.playerData.eventData.claimedPrize[i] && gameEvent.tasks[i].claimOnce)
					{
						buttonIcon.gameObject.SetActive(false);
						buttonText.text = LeanLocalization.GetTranslationText("claimed");
						buttonText.GetComponent<RectTransform>().sizeDelta = new Vector2(75, buttonText.GetComponent<RectTransform>().sizeDelta.y);
						buttonText.alignment = TextAlignmentOptions.Center;
						button.image.sprite = Core.Instance.windowAtlas["red_button"];
						buttonText.transform.localPosition = new Vector2(0, buttonText.transform.localPosition.y);
					}
					else if (SaveManager.playerData.eventData.completedTarget < gameEvent.tasks[i].tradePrice)
					{
						button.image.sprite = Core.Instance.windowAtlas["red_button"];
					}
					else
					{
						button.image.sprite = Core.Instance.windowAtlas["blue_button"];
					}

					// Copies the loop variable into a local for the click handler to capture.
					GameObject tPrizeGO = prizeGO;
					button.onClick.RemoveAllListeners();
					button.onClick.AddListener(() => { TradeItem(tPrizeGO); });
				}
			}
		}

		if (IsDropEventItemMode())
		{
			if (itemDropIcon != null)
			{
				itemDropIcon.sprite = Core.Instance.windowAtlas[gameEvent.itemDropSprite];
			}

			if (itemDropText != null)
			{
				// In item-drop mode, completedTarget is shown as the number of collected event
				// items.
				itemDropText.text = SaveManager.playerData.eventData.completedTarget + "";
			}
		}

		if (hasDaily)
		{
			dailyPrize.onClick.RemoveAllListeners();
			dailyPrize.onClick.AddListener(() =>
				{ 
					// Tapping the daily button while its tooltip is open closes it; otherwise it
					// opens it.
					bool sameBtn = dailyPrize.gameObject == currentSelectedPrizeButton;

					if (sameBtn)
					{
						HideToolTip();
					}
					else
					{
						ShowToolTip(dailyPrize.gameObject);
					}
				});

			Image prizeIcon = dailyPrize.transform.Find("Image").GetComponent<Image>();
			prizeIcon.sprite = Core.Instance.windowAtlas[gameEvent.daily[currentDailyPrizeIdx].prize.Split(' ')[1]];

			dailyProgressBar.maxValue = gameEvent.daily[currentDailyPrizeIdx].target;
			dailyProgressBar.minValue = 0;

			glowBG = dailyPrize.transform.Find("GlowBG").GetComponent<Image>();

			string tDesc = LeanLocalization.GetTranslationText(gameEvent.daily[currentDailyPrizeIdx].desc);

			if (string.IsNullOrEmpty(tDesc))
			{
				tDesc = gameEvent.daily[currentDailyPrizeIdx].descFB;
			}

			dailyProgressBar.value = SaveManager.playerData.eventData.dailyTarget;

			// The daily prize shows as done once it has been claimed. If it is reached but
			// unclaimed it glows and becomes the auto-opened tooltip. If it is not yet reached it
			// shows progress.
			if (gameEvent.daily[currentDailyPrizeIdx].target <= SaveManager.playerData.eventData.dailyTarget)
			{
				if (SaveManager.playerData.eventData.claimedDailyPrize[currentDailyPrizeIdx] > 0)
				{
					// A finished day shows the last daily prize's sprite and fills the bar.
					prizeIcon.sprite = Core.Instance.windowAtlas[gameEvent.daily[gameEvent.daily.Count - 1].prize.Split(' ')[1]];
					dailyDescText.text = LeanLocalization.GetTranslationText("daily_event_completed");

					Image checkIcon = dailyPrize.transform.Find("Check").GetComponent<Image>();
					checkIcon.gameObject.SetActive(true);
					Image prizeImage = dailyPrize.transform.Find("Image").GetComponent<Image>();
					prizeImage.gameObject.SetActive(false);
					glowBG.gameObject.SetActive(false);

					dailyProgressBar.value = dailyProgressBar.maxValue;
				}
				else
				{
					Image checkIcon = dailyPrize.transform.Find("Check").GetComponent<Image>();
					checkIcon.gameObject.SetActive(false);
					Image prizeImage = dailyPrize.transform.Find("Image").GetComponent<Image>();
					prizeImage.gameObject.SetActive(true);

					if (onWindowOpenedToolTipShow == null)
						onWindowOpenedToolTipShow = dailyPrize.gameObject;

					glowBG.gameObject.SetActive(true);

					dailyDescText.text = string.Format(tDesc, Math.Min(SaveManager.playerData.eventData.dailyTarget, gameEvent.daily[currentDailyPrizeIdx].target), gameEvent.daily[currentDailyPrizeIdx].target);
				}
			}
			else
			{
				Image checkIcon = dailyPrize.transform.Find("Check").GetComponent<Image>();
				checkIcon.gameObject.SetActive(false);
				Image prizeImage = dailyPrize.transform.Find("Image").GetComponent<Image>();
				prizeImage.gameObject.SetActive(true);

				glowBG.gameObject.SetActive(false);

				dailyDescText.text = string.Format(tDesc, SaveManager.playerData.eventData.dailyTarget, gameEvent.daily[currentDailyPrizeIdx].target);
			}
		}

		// The play button stays visible while the last task is unclaimed (normal event) and always
		// in trading mode. The block below can hide it again.
		if (playBtn != null)
		{
			if (gameEvent.eventType == GameEventType.normal_event)
			{
				playBtn.gameObject.SetActive(!SaveManager.playerData.eventData.claimedPrize[SaveManager.playerData.eventData.claimedPrize.Count - 1]);
			} 
			else if (gameEvent.eventType == GameEventType.collect_trading_event)
			{
				playBtn.gameObject.SetActive(true);
			}
		}

		// With all tasks claimed, play remains available only while a daily prize is still
		// unclaimed.
		if (gameEvent.eventType == GameEventType.normal_event && SaveManager.playerData.eventData.claimedPrize[SaveManager.playerData.eventData.claimedPrize.Count - 1])
		{
			if (hasDaily)
			{
				if (currentDailyPrizeIdx == -1 || SaveManager.playerData.eventData.claimedDailyPrize[currentDailyPrizeIdx] > 0)
				{
					if (playBtn != null)
					{
						playBtn.gameObject.SetActive(false);
					}
				}
				else
				{
					if (playBtn != null)
					{
						playBtn.gameObject.SetActive(true);
					}
				}
			}
			else
			{
				if (playBtn != null)
				{
					playBtn.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Buys a task prize in trading mode, spending completedTarget as currency. Returns without
	/// change for an unknown button, too small a balance, or a claimOnce prize already taken. Other
	/// prizes can be bought repeatedly.
	/// </summary>
	void TradeItem(GameObject sender)
	{
		int taskIdx = prizeGOs.IndexOf(sender);

		if (taskIdx == -1)
			return;
		
		if (gameEvent.tasks[taskIdx].tradePrice > SaveManager.playerData.eventData.completedTarget)
		{
			return;
		}
		
		if (SaveManager.playerData.eventData.claimedPrize[taskIdx] && gameEvent.tasks[taskIdx].claimOnce)
		{
			return;
		}

		// Unlike ClaimPrize, only the second token is used as the detail; for example, "2 coin"
		// parses as "2 coin".
		string[] prizes = gameEvent.tasks[taskIdx].prize.Split(' ');

		string prizesDetail = prizes[1];
		string itemIdentifier = prizes[0];


		if (gameEvent.tasks[taskIdx].presetPackageItem != null)
		{
			List<PresetPackageItem> presetPackageItems = new List<PresetPackageItem>(gameEvent.tasks[taskIdx].presetPackageItem);
			Utilities.OpenPackage(presetPackageItems);
		}
		else
		{
			List<RegularData> parsedRegular = Utilities.ParseRegular(itemIdentifier + " " + prizesDetail, ParseRegularFormat.NormalWithAmount);
			Utilities.AddRegular(parsedRegular, true, sender.transform.position);
		}

		SaveManager.playerData.eventData.claimedPrize[taskIdx] = true;
		// The claim flag is set before the price is deducted; for repeatable prizes the flag stays
		// true with no effect on buying again.
		SaveManager.playerData.eventData.completedTarget -= gameEvent.tasks[taskIdx].tradePrice;

		if (gameEvent.tasks[taskIdx].claimOnce)
		{
			WrapperClass.LogEvent("Get GrandPrize", new Dictionary<string, object>(){{"Special Package", gameEvent.id}}, true);
			Debug.Log("Get GrandPrize");
		}

		UpdateView();
	}

	/// <summary>
	/// True when daily progress has reached the target of daily entry idx; the claimed flag is not
	/// checked here.
	/// </summary>
	private bool CheckCanClaimDailyItem(int idx)
	{
		if (!hasDaily)
		{
			return false;
		}

		if (gameEvent.daily == null)
		{
			return false;
		}

		if (gameEvent.daily.Count <= 0)
		{
			return false;
		}

		return SaveManager.playerData.eventData.dailyTarget >= gameEvent.daily[idx].target;
	}

	/// <summary>
	/// Task idx can be claimed once progress covers the sum of targets up to and including it. For
	/// targets 5, 10, 20 and idx 1, at least 15 is needed.
	/// </summary>
	private bool CheckCanClaimItem(int idx)
	{
		int currentTarget = 0;

		for (int i = 0; i <= idx; i++)
		{
			currentTarget += gameEvent.tasks[i].target;
		}

		return SaveManager.playerData.eventData.completedTarget >= currentTarget;
	}

	/// <summary>
	/// True when some task's cumulative target is reached but its prize is unclaimed. It is always
	/// false in trading mode. A pending reward stops further progress (CanAddItem) and blocks Play.
	/// </summary>
	public static bool CheckIfCanClaim()
	{
		if (gameEvent.eventType == GameEventType.collect_trading_event)
		{
			return false;
		}

		int currentTarget = 0;
		for (int i = 0; i < gameEvent.tasks.Count; i++)
		{
			currentTarget += gameEvent.tasks[i].target;

			if (SaveManager.playerData.eventData.completedTarget >= currentTarget && !SaveManager.playerData.eventData.claimedPrize[i])
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// True when today's daily prize is reached but not yet claimed; needs server time and a valid
	/// currentDailyPrizeIdx.
	/// </summary>
	public static bool CheckIfCanClaimDaily()
	{
		if (gameEvent.daily == null)
		{
			return false;
		}

		if (gameEvent.daily.Count <= 0)
		{
			return false;
		}

		if (!Core.Instance.timeManager.isServerTimeAvailable)
		{
			return false;
		}

		if (currentDailyPrizeIdx == -1)
		{
			return false;
		}

		return SaveManager.playerData.eventData.dailyTarget >= gameEvent.daily[currentDailyPrizeIdx].target && SaveManager.playerData.eventData.claimedDailyPrize[currentDailyPrizeIdx] == 0;
	}

	/// <summary>
	/// Daily progress may be added only when the event is active, the current game condition
	/// matches a daily task, and no daily reward is waiting.
	/// </summary>
	public static bool CanAddDailyItem()
	{
		if (gameEvent.daily == null)
		{
			return false;
		}

		if (gameEvent.daily.Count <= 0)
		{
			return false;
		}

		if (!Core.Instance.timeManager.isServerTimeAvailable)
		{
			return false;
		}

		return isEventActive() && gameEvent.GetConditionMetObjectDaily(Core.Instance.GameCondition) != null
			&& !CheckIfCanClaimDaily();
	}

	public static bool CanAddItem()
	{
		return isEventActive() && gameEvent.GetConditionMetObject(Core.Instance.GameCondition) != null
			&& !CheckIfCanClaim();
	}

	/// <summary>
	/// Returns the matched task conditions under the same rules as CanAddItem, or null.
	/// </summary>
	public static List<TaskCondition> GetCanAddItem()
	{
		List<TaskCondition> tGameCond = gameEvent.GetConditionMetObject(Core.Instance.GameCondition);

		if (isEventActive() && tGameCond != null && !CheckIfCanClaim())
		{
			return tGameCond;
		}

		return null;
	}

	public static List<TaskCondition> GetCanAddItemDaily()
	{
		List<TaskCondition> tGameCond = gameEvent.GetConditionMetObjectDaily(Core.Instance.GameCondition);

		if (isEventActive() && tGameCond != null && !CheckIfCanClaimDaily())
		{
			return tGameCond;
		}

		return null;
	}

	/// <summary>
	/// Adds progress from the current game condition after a level. It stops when no event is
	/// loaded or the event is inactive. It also stops when the event has its own gameplay and the
	/// level was not played in event mode.
	/// </summary>
	public static void AddCompleteCount()
	{
		if (gameEvent == null)
		{
			return;
		}

		if (!isEventActive())
		{
			return;
		}

		if (LevelingManager.levelMode != LevelingManager.LevelMode.Event && HasOwnGamePlay())
		{
			return;
		}
		
		List<TaskCondition> canAddItem = GetCanAddItem();
		int currentTarget = 0;
		int taskIdx = -1;

		// Finds the current task as UpdateView does. currentTarget ends as the cumulative target
		// through that task, or through all tasks if none is found, and serves as the cap below.
		// For targets 5 and 10, task 0 claimed and progress 7, the cap is 15.
		for (int i = 0; i < gameEvent.tasks.Count; i++)
		{
			if (taskIdx == -1)
			{
				if (SaveManager.playerData.eventData.completedTarget <= currentTarget + gameEvent.tasks[i].target || i == gameEvent.tasks.Count - 1)
				{
					if (!SaveManager.playerData.eventData.claimedPrize[i])
					{
						currentTarget += gameEvent.tasks[i].target;
						taskIdx = i;
						break;
					}
				}
			}

			currentTarget += gameEvent.tasks[i].target;
		}

		if (canAddItem != null)
		{
			for (int i = 0; i < canAddItem.Count; i++)
			{
				int itemCount;

				// targetCount is either an integer amount or, case-insensitively, the name of a
				// ConditionType whose current value in GameCondition is added. Normal events clamp
				// at the current task's end so progress cannot spill into the next task; trading
				// events add without limit.
				if (int.TryParse(canAddItem[i].targetCount, out itemCount))
				{
					if (gameEvent.eventType == GameEventType.normal_event)
					{
						SaveManager.playerData.eventData.completedTarget = Math.Min(SaveManager.playerData.eventData.completedTarget + itemCount, currentTarget);
					}
					else if (gameEvent.eventType == GameEventType.collect_trading_event)
					{
						SaveManager.playerData.eventData.completedTarget += itemCount;
					}

				}
				else
				{
					if (gameEvent.eventType == GameEventType.normal_event)
					{
						ConditionType cond = (ConditionType)Enum.Parse(typeof(ConditionType), canAddItem[i].targetCount, true);
						SaveManager.playerData.eventData.completedTarget = Math.Min(SaveManager.playerData.eventData.completedTarget + Core.Instance.GameCondition.condition[cond], currentTarget);
					}
					else if (gameEvent.eventType == GameEventType.collect_trading_event)
					{
						ConditionType cond = (ConditionType)Enum.Parse(typeof(ConditionType), canAddItem[i].targetCount, true);
						SaveManager.playerData.eventData.completedTarget += Core.Instance.GameCondition.condition[cond];
					}
				}
			}
		}
	}

	public static bool IsDropEventItemMode()
	{
		return !string.IsNullOrEmpty(gameEvent.itemDropSprite);
	}

	/// <summary>
	/// Energy applies only when an event is loaded and currentMaxEnergy is positive.
	/// </summary>
	public static bool IsEventHasEnergy()
	{
		if (gameEvent == null)
		{
			return false;
		}

		return currentMaxEnergy > 0;
	}

	public static bool HasOwnGamePlay()
	{
		if (gameEvent == null)
		{
			return false;
		}

		return gameEvent.gamePlay != null && gameEvent.gamePlay.Count > 0;
	}

	/// <summary>
	/// Adds today's daily progress from the game condition, with the same activity and
	/// gameplay-mode checks as AddCompleteCount but with no cap.
	/// </summary>
	public static void AddDailyCompleteCount()
	{
		if (gameEvent == null)
		{
			return;
		}

		if (!isEventActive())
		{
			return;
		}

		if (LevelingManager.levelMode != LevelingManager.LevelMode.Event && HasOwnGamePlay())
		{
			return;
		}

		List<TaskCondition> canAddItem = GetCanAddItemDaily();
		int currentTarget = 0;

		if (canAddItem != null)
		{
			for (int i = 0; i < canAddItem.Count; i++)
			{
				int itemCount;

				if (int.TryParse(canAddItem[i].targetCount, out itemCount))
				{
					SaveManager.playerData.eventData.dailyTarget += itemCount;
					currentTarget += itemCount;
				}
				else
				{
					// A non-numeric targetCount must name a ConditionType; any other text makes
					// Enum.Parse throw.
					ConditionType cond = (ConditionType)Enum.Parse(typeof(ConditionType), canAddItem[i].targetCount, true);
					SaveManager.playerData.eventData.dailyTarget += Core.Instance.GameCondition.condition[cond];
					currentTarget += Core.Instance.GameCondition.condition[cond];
				}
			}
		}

	}

	/// <summary>
	/// With cheats on, any event whose required prefab is in the "event" bundle counts as active.
	/// Otherwise the checks are: server time, the saved flag at dialogueShowed[13], and server time
	/// within the start and end dates. An online event also needs its prefab in the bundle.
	/// </summary>
	public static bool isEventActive()
	{
		if (Settings.cheatActivate && gameEvent != null && LoadAssetBundle.assetBundleDict.ContainsKey("event")
			&& LoadAssetBundle.assetBundleDict["event"].assetBundle.Contains(gameEvent.requiredPrefab))
		{
			return true;
		}

		if (gameEvent != null && Core.Instance.timeManager.isServerTimeAvailable
			&& SaveManager.playerData.dialogueShowed[13])
		{
			if (gameEvent.startDate <= Core.Instance.timeManager.serverTime
				&& gameEvent.endDate >= Core.Instance.timeManager.serverTime)
			{
				if (!currentGameEventIsOnline)
				{
					return true;
				}

				if (LoadAssetBundle.assetBundleDict.ContainsKey("event")
				    && LoadAssetBundle.assetBundleDict["event"].assetBundle.Contains(gameEvent.requiredPrefab))
				{
					return true;
				}
				else
				{
					Debug.Log("Required prefab not found");
				}
			}
			else if (!currentGameEventIsOnline)
			{
				WEvent.LoadLocalEvent();
			}
		}
		return false;
	}

	/// <summary>
	/// Closes both the shared tooltip manager's tooltip and this window's prize tooltip, and
	/// forgets the selection.
	/// </summary>
	public void HideToolTip()
	{
		Core.Instance.tooltipManager.HideTooltipImmediately();
		tooltipGO.gameObject.SetActive(false);
		currentSelectedPrizeButton = null;
	}

	/// <summary>
	/// Opens the prize tooltip above a button, fills it from the matching daily or task prize, and
	/// records the button as the selection that ClaimPrize will use.
	/// </summary>
	private void ShowToolTip(GameObject buttonGO)
	{
		int idx;
		tooltipGO.gameObject.SetActive(true);

		// The button's world position is turned into a screen point and then into the tooltip
		// parent's local space, so the tooltip lands over the button whatever the canvas scale.
		Vector2 pos = Camera.main.WorldToScreenPoint(buttonGO.transform.position);
		Vector2 localPos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(tooltipGO.parent.GetComponent<RectTransform>(), 
			pos,
			Camera.main, 
			out localPos);

		RectTransform tButtonRect = buttonGO.GetComponent<RectTransform>();

		// The y offset lifts the tooltip's bottom edge to the button's top edge, assuming centered
		// pivots: a button 80 high and a tooltip 120 high give 80 + 60 − 40 = 100.
		tooltipGO.localPosition = new Vector3(localPos.x, localPos.y + tButtonRect.rect.height + (tooltipGO.rect.height / 2) - (tButtonRect.rect.height / 2));

		Sequence seq = DOTween.Sequence();
		// The pop animation scales from zero to 1.25 over 0.15 s, then settles to 1 over the next
		// 0.15 s.
		tooltipGO.localScale = Vector3.zero;
		seq.Append(tooltipGO.transform.DOScale(new Vector3(1.25f, 1.25f, 0), 0.15f));
		seq.Insert(0.15f, tooltipGO.transform.DOScale(new Vector3(1, 1, 0), 0.15f));
		seq.Play();

		string prizesDetail;
		string itemIdentifier;
		bool hasClaim;
		bool claimed;

		Image prizeImage = tooltipGO.transform.Find("PrizeImage").GetComponent<Image>();
		TextMeshProUGUI claimText = tooltipGO.transform.Find("ClaimBG/ClaimText").GetComponent<TextMeshProUGUI>();

		if (hasDaily && dailyPrize != null && buttonGO == dailyPrize.gameObject)
		{
			idx = currentDailyPrizeIdx;
			hasClaim = CheckCanClaimDailyItem(idx);
			claimed = SaveManager.playerData.eventData.claimedDailyPrize[idx] > 0;

			prizesDetail = gameEvent.daily[idx].prize.Substring(gameEvent.daily[idx].prize.IndexOf(' ') + 1);
			itemIdentifier = gameEvent.daily[idx].prize.Substring(0, gameEvent.daily[idx].prize.IndexOf(' '));
		}
		else
		{
			idx = prizeGOs.IndexOf(buttonGO);
			hasClaim = CheckCanClaimItem(idx);
			claimed = SaveManager.playerData.eventData.claimedPrize[idx];

			prizesDetail = gameEvent.tasks[idx].prize.Substring(gameEvent.tasks[idx].prize.IndexOf(' ') + 1);
			itemIdentifier = gameEvent.tasks[idx].prize.Substring(0, gameEvent.tasks[idx].prize.IndexOf(' '));
		}


		// Text choice: "reward" while the target is not reached, "claimed" once taken, "claim"
		// when it can be collected.
		if (!hasClaim)
		{
			claimText.text = LeanLocalization.GetTranslationText("reward");
		}
		else
		{
			if (claimed)
			{
				claimText.text = LeanLocalization.GetTranslationText("claimed");
			}
			else
			{
				claimText.text = LeanLocalization.GetTranslationText("claim");
			}
		}

		// Decor prizes are parsed to find their sprite name, loaded from Resources if not cached.
		// Other prizes use the detail text directly as the atlas key.
		if (prizesDetail.Contains("decor"))
		{
			List<RegularData> parsedRegular = Utilities.ParseRegular(itemIdentifier + " " + prizesDetail, ParseRegularFormat.NormalWithAmount);
			string spriteName = parsedRegular[0].texture;

			if (!Core.Instance.windowAtlas.ContainsKey(spriteName))
			{
				Sprite texture = Resources.Load<Sprite>("DecorScene/Event/" + spriteName);
				Core.Instance.windowAtlas.Add(spriteName, texture);
			}
			
			prizeImage.sprite = Core.Instance.windowAtlas[spriteName];
		}
		else
		{
			prizeImage.sprite = Core.Instance.windowAtlas[prizesDetail];
		}
		prizeImage.SetNativeSize();

		Utilities.FitImageIntoRect(prizeImage, 100, 100);


		tooltipGO.Find("AmountText").GetComponent<TextMeshProUGUI>().text = itemIdentifier;

		if (prizeToolTipInfoButton != null)
		{
			// The extra info button appears only for task prizes that define prizeToolTip; the
			// handler captures idx for the text lookup.
			if (!(hasDaily && dailyPrize != null && buttonGO == dailyPrize.gameObject) && !string.IsNullOrEmpty(gameEvent.tasks[idx].prizeToolTip))
			{
				prizeToolTipInfoButton.gameObject.SetActive(true);
				prizeToolTipInfoButton.onClick.RemoveAllListeners();
				prizeToolTipInfoButton.onClick.AddListener(() =>
					{
						Core.Instance.tooltipManager.ShowTooltip(string.Empty, gameEvent.tasks[idx].prizeToolTip, prizeToolTipInfoButton.transform.position,
							TooltipArrow.AUTO, 200f, 0.5f, 4f, TooltipTheme.Black);
					});
			}
			else
			{
				prizeToolTipInfoButton.gameObject.SetActive(false);
			}
		}

		currentSelectedPrizeButton = buttonGO;
	}

	/// <summary>
	/// With cheats on, S spends one energy point and A moves the refill clock back nine minutes,
	/// which makes RefreshTime credit time sooner.
	/// </summary>
	void Update()
	{
		if (Settings.cheatActivate)
		{
			if (Input.GetKeyDown(KeyCode.S))
			{
				ReduceEnergy(1);
				RefreshTime();
			}
			else if (Input.GetKeyDown(KeyCode.A))
			{
				SaveManager.playerData.eventData.lastEnergyTimeUpdated = SaveManager.playerData.eventData.lastEnergyTimeUpdated.AddMinutes(-9);
				RefreshTime();
			}
		}
	}

	public void OnAddEnergyButtonClick()
	{
		WIAPData data = new WIAPData()
		{
			currentTab = "special"
		};

		Core.Instance.windowManager.ShowWindow("Decor/WIAP", data);
	}

	/// <summary>
	/// Recomputes energy from server time and updates the meter, countdown and play button, then
	/// saves. Every refill already due is credited at once.
	/// </summary>
	public void RefreshTime()
	{
		if (!IsEventHasEnergy())
		{
			return;
		}

		coolDownText.gameObject.SetActive(!(SaveManager.playerData.eventData.totalEventEnergy == currentMaxEnergy));
		energyText.text = string.Format("{0}/{1}", SaveManager.playerData.eventData.totalEventEnergy, currentMaxEnergy);
		adsIcon.gameObject.SetActive(SaveManager.playerData.eventData.totalEventEnergy == 0 &&
		                             WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.EventEnergy));
		playBtn.image.sprite = Core.Instance.windowAtlas["blue_button"];
		playBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("play");

		// At full energy nothing is computed; the refill clock is restarted by ReduceEnergy.
		if (SaveManager.playerData.eventData.totalEventEnergy == currentMaxEnergy)
		{
			return;
		}

		TimeSpan timeDifference = Core.Instance.timeManager.serverTime.Subtract(SaveManager.playerData.eventData.lastEnergyTimeUpdated);

		// Whole refill periods and leftovers. With 600 s per point and 1500 s elapsed: 2 points,
		// 300 s left over, the clock moves ahead 1200 s, and the countdown shows 05:00.
		int multiplyCount = (int)timeDifference.TotalSeconds / currenttotalSecondsToRefill;
		int remainSeconds = (int)timeDifference.TotalSeconds % currenttotalSecondsToRefill;

		SaveManager.playerData.eventData.totalEventEnergy = Math.Min(SaveManager.playerData.eventData.totalEventEnergy + multiplyCount, currentMaxEnergy);

		if (multiplyCount > 0)
		{
			// The clock moves forward only by whole periods, so leftover seconds carry into the
			// next refill.
			SaveManager.playerData.eventData.lastEnergyTimeUpdated = SaveManager.playerData.eventData.lastEnergyTimeUpdated.AddSeconds((currenttotalSecondsToRefill * multiplyCount));
		}

		if (SaveManager.playerData.eventData.totalEventEnergy < currentMaxEnergy)
		{
			currentCooldown = new TimeSpan(0, 0, 0, remainSeconds);
			TimeSpan timeAfterDifference = new TimeSpan(0, 0, currenttotalSecondsToRefill).Subtract(currentCooldown);
			coolDownText.text = timeAfterDifference.Minutes.ToString("D2") + ":" + timeAfterDifference.Seconds.ToString("D2");
		}

		energyText.text = string.Format("{0}/{1}", SaveManager.playerData.eventData.totalEventEnergy, currentMaxEnergy);

		// With no energy and an ad ready, the play button turns into a yellow "watch" button.
		if (SaveManager.playerData.eventData.totalEventEnergy == 0 && WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.EventEnergy))
		{
			playBtn.image.sprite = Core.Instance.windowAtlas["yellow_button"];
			playBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("watch");
			adsIcon.gameObject.SetActive(true);
		}
		else
		{
			adsIcon.gameObject.SetActive(false);
			playBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("play");
			if (SaveManager.playerData.eventData.totalEventEnergy <= 0)
			{
				playBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
			}
			else
			{
				playBtn.image.sprite = Core.Instance.windowAtlas["blue_button"];
			}
		}

		SaveManager.SaveGame();
	}

	/// <summary>
	/// Called by the server-time event. Each call adds one second to the local cooldown; once a
	/// full period has passed it grants a point and resyncs through RefreshTime.
	/// </summary>
	private void OnUpdateTime()
	{
		if (!IsEventHasEnergy())
		{
			return;
		}

		if (SaveManager.playerData.eventData.totalEventEnergy == currentMaxEnergy)
		{
			return;
		}

		currentCooldown = currentCooldown.Add(new TimeSpan(0, 0, 0, 1));

		if (currentCooldown.TotalSeconds >= currenttotalSecondsToRefill)
		{
			AddEnergy(1);
			RefreshTime();
			currentCooldown = TimeSpan.Zero;
		}

		if (SaveManager.playerData.eventData.totalEventEnergy == currentMaxEnergy)
		{
			currentCooldown = TimeSpan.Zero;
			coolDownText.gameObject.SetActive(false);
		}
		else
		{
			TimeSpan timeAfterDifference = new TimeSpan(0, 0, currenttotalSecondsToRefill).Subtract(currentCooldown);
			coolDownText.text = timeAfterDifference.Minutes.ToString("D2") + ":" + timeAfterDifference.Seconds.ToString("D2");
		}
	}

	/// <summary>
	/// With no energy, plays a rewarded ad only when the ad icon is showing, meaning RefreshTime
	/// found one ready. Otherwise play is refused while any task or daily reward is unclaimed. If
	/// allowed, one energy point is spent and the next event level starts.
	/// </summary>
	public void Play()
	{
		Core.Instance.tooltipManager.HideTooltipImmediately();

		if (SaveManager.playerData.eventData.totalEventEnergy <= 0)
		{
			if (adsIcon.gameObject.activeSelf)
			{
				WrapperClass.LogEvent("Watch EventEnergy Ads");
				WrapperClass.ShowAd(AdsID.Neutral, AdsTarget.EventEnergy);
			}
		}
		else
		{
			if (gameEvent.eventType == GameEventType.normal_event && CheckIfCanClaim())
			{
				Core.Instance.windowManager.ShowInfo(LeanLocalization.GetTranslationText("please_claim_reward"));
				return;
			}

			if (hasDaily && CheckIfCanClaimDaily())
			{
				Core.Instance.windowManager.ShowInfo(LeanLocalization.GetTranslationText("please_claim_reward"));
				return;
			}

			ReduceEnergy(1);
			RefreshTime();

			LevelingManager.PlayNextEvent();

			// Progress of zero or less at launch marks the first play of this event for analytics.
			if (SaveManager.playerData.eventData.completedTarget <= 0)
			{
				WrapperClass.LogEvent("Start Event", new Dictionary<string, object>(){{"Event", gameEvent.id}}, true);
			}
		}
	}

	/// <summary>
	/// Subscribed to WrapperClass.OnRewardGranted while enabled; each granted reward adds one
	/// energy point.
	/// </summary>
	public void OnAdsCompleted()
	{
		AddEnergy(1);
		RefreshTime();
	}

	/// <summary>
	/// The cap is the event's maxEnergy, plus the number after ':' in the "energy_max" product's
	/// "increase_max_energy" item when that booster is owned. If the product row is missing, the
	/// previous value stays.
	/// </summary>
	public static void UpdateCurrentMaxEnergy()
	{
		if (SaveManager.playerData.eventData.maxEnergyBooster)
		{
			IAPDataRow tIAPDataRow = WIAP.iapData.Rows.Find(x => x._ProductID == "energy_max");

			if (tIAPDataRow == null)
			{
				return;
			}

			string item = tIAPDataRow._Item.Find(x => x.IndexOf("increase_max_energy") >= 0);
			currentMaxEnergy = gameEvent.maxEnergy + int.Parse(item.Split(':')[1]);
		}
		else
		{
			currentMaxEnergy = gameEvent.maxEnergy;
		}
	}

	/// <summary>
	/// With the accelerator, the event's refill time is multiplied by the decimal after ':' in the
	/// product's item, parsed culture-invariantly. A factor of 0.5 turns 600 s into 300 s.
	/// </summary>
	public static void UpdateCurrentSecondsToRefill()
	{
		if (SaveManager.playerData.eventData.energyAcceleratorBooster)
		{
			IAPDataRow tIAPDataRow = WIAP.iapData.Rows.Find(x => x._ProductID == "energy_accelerator");

			if (tIAPDataRow == null)
			{
				return;
			}

			string item = tIAPDataRow._Item.Find(x => x.IndexOf("energy_accelerator") >= 0);
			currenttotalSecondsToRefill = (int)(gameEvent.totalSecondsToRefill * float.Parse(item.Split(':')[1], System.Globalization.CultureInfo.InvariantCulture));
		}
		else
		{
			currenttotalSecondsToRefill = gameEvent.totalSecondsToRefill;
		}
	}

	/// <summary>
	/// Picks gameplay in rotation by play count: with 3 entries and playCount 7, entry 1 is used.
	/// The list must not be empty.
	/// </summary>
	public static EventGamePlay GetEventGamePlay()
	{
		return gameEvent.gamePlay[SaveManager.playerData.eventData.playCount % gameEvent.gamePlay.Count];
	}

	/// <summary>
	/// Spends energy only when enough is available. Leaving full energy starts the refill clock at
	/// the current server time, because no refill time is counted while full.
	/// </summary>
	public static void ReduceEnergy(int amount = 1)
	{
		if (!IsEventHasEnergy())
		{
			return;
		}

		if (SaveManager.playerData.eventData.totalEventEnergy < amount)
		{
			return;
		}

		if (SaveManager.playerData.eventData.totalEventEnergy == currentMaxEnergy)
		{
			SaveManager.playerData.eventData.lastEnergyTimeUpdated = Core.Instance.timeManager.serverTime;
		}

		SaveManager.playerData.eventData.totalEventEnergy -= amount;
	}

	/// <summary>
	/// Adds energy up to the cap and restarts the refill clock at server time.
	/// </summary>
	private void AddEnergy(int amount)
	{
		if (!IsEventHasEnergy())
		{
			return;
		}

		SaveManager.playerData.eventData.totalEventEnergy = Math.Min(SaveManager.playerData.eventData.totalEventEnergy + amount, currentMaxEnergy);
		SaveManager.playerData.eventData.lastEnergyTimeUpdated = Core.Instance.timeManager.serverTime;
	}
}
