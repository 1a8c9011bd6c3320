/*
 * Shows the end-of-level summary for the match-three mode. InitWithData works out the reward,
 * grants coins in Minigame and Event modes, fills the item-drop row and decides which buttons
 * show. It builds two summaries: a transparent starting text whose bonus values read zero, with
 * per-line value pairs for animation, and a final text in endTextString. OnWindowOpened starts
 * AnimationCor, which passes the starting lines and pairs to LevelCompleteTextAnim. The bonus
 * button plays an ad, and WrapperClass.OnRewardGranted then reaches OnBonusGranted, which pays
 * offerBonus again and shows the final text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Windows.M3
{
	public class WLevelComplete : MonoBehaviour
	{
		public TextMeshProUGUI titleText;

		public TextMeshProUGUI summaryText;

		public TextMeshProUGUI tipsText;

		public ParticleSystem completePS;

		public LevelCompleteTextAnim levelCompleteTexAnim;

		public GameObject decorDot;

		public GameObject bonusButton;

		public GameObject NextLevelButton;

		public GameObject tipsContainer;

		public GameObject dropContainer;

		public TextMeshProUGUI itemAmountText;

		public Image itemImage;

		/// <summary>
		/// Set by InitWithData. UpdateSummaryText reads it, so InitWithData has to run before the
		/// summary is rebuilt or animated.
		/// </summary>
		private WLevelCompleteData data;

		private double totalReward;

		/// <summary>
		/// Reward before any VIP multiplier is applied. OnBonusGranted pays this amount when the ad
		/// reward arrives.
		/// </summary>
		private double offerBonus;

		private List<string> dataString;

		/// <summary>
		/// Keyed by line index in dataString. Each Vector2 holds the pair of numbers handed to the
		/// text animation for that line. It is filled by UpdateSummaryText.
		/// </summary>
		private Dictionary<int, Vector2> fromToValue;

		private Color endTextColor;

		private string endTextString;

		private bool bonusPackageShowed;

		private void OnEnable()
		{
			// Subscribed only while the window is enabled, so an ad reward granted during this
			// window reaches OnBonusGranted.
			WrapperClass.OnRewardGranted += OnBonusGranted;
		}

		private void OnDisable()
		{
			// While the game is quitting the handler is left attached. Otherwise it is removed, so
			// a disabled window stops paying out rewards.
			if (Core.isQuitting)
			{
				return;
			}
			WrapperClass.OnRewardGranted -= OnBonusGranted;
		}

		public void InitWithData(WLevelCompleteData completeData)
		{
			data = completeData;
			// Example: a completion bonus of 100, timeBonus 30 and bombBonus 20 give totalReward
			// 150 and offerBonus 150. With a VIP multiplier of 2, totalReward becomes 300.
			totalReward = MoneyWorth.COMPLETION_BONUS + (double)data.timeBonus + (double)data.bombBonus;
			offerBonus = totalReward;
			if (PlayerStatus.Instance.IsVipActive())
			{
				totalReward *= (double)PlayerStatus.Instance.GetVipBonusMoney();
			}
			// Only Minigame and Event modes pay the reward here. The leaderboard score is the
			// multiplied reward cut to a whole number.
			if (LevelingManager.levelMode == LevelingManager.LevelMode.Minigame || LevelingManager.levelMode == LevelingManager.LevelMode.Event)
			{
				Core.Instance.coinsManager.Add(totalReward, true, default(Vector2));
				Core.Instance.googleGamesController.AddScoreToLeaderboard((long)totalReward);
			}
			tipsContainer.SetActive(false);
			dropContainer.SetActive(true);
			// The first drop reuses the existing text and image. Each further drop clones both
			// under the same parents, so they appear as extra siblings.
			if (data.itemsDropAmount != null && data.itemsDropAmount.Count > 0)
			{
				dropContainer.transform.Find("txt").GetComponent<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("you_found_info");
				for (int i = 0; i < data.itemsDropAmount.Count; i++)
				{
					TextMeshProUGUI textMeshProUGUI;
					Image image;
					if (i == 0)
					{
						textMeshProUGUI = itemAmountText;
						image = itemImage;
					}
					else
					{
						textMeshProUGUI = Instantiate(itemAmountText.gameObject, itemAmountText.transform.parent).GetComponent<TextMeshProUGUI>();
						image = Instantiate(itemImage.gameObject, itemImage.transform.parent).GetComponent<Image>();
					}
					// data.sprites is indexed in step with itemsDropAmount, so it needs at least
					// as many entries.
					image.sprite = Core.Instance.windowAtlas[data.sprites[i]];
					// Amounts after the first get a leading comma. For amounts [3, 5] the texts
					// read "3" and ",5".
					textMeshProUGUI.text = ((i > 0) ? "," : string.Empty) + data.itemsDropAmount[i].ToString();
				}
			}
			else
			{
				// With a null or empty drop list, the row shows the "none" caption and the
				// template text and image are hidden.
				dropContainer.transform.Find("txt").GetComponent<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("none_caps");
				itemAmountText.gameObject.SetActive(false);
				itemImage.gameObject.SetActive(false);
			}
			if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
			{
				// In Event mode, Next is hidden when event energy is zero or less, or when either
				// claim check returns true.
				if (SaveManager.playerData.eventData.totalEventEnergy <= 0 || WEvent.CheckIfCanClaim() || WEvent.CheckIfCanClaimDaily())
				{
					NextLevelButton.SetActive(false);
				}
			}
			else if (LevelingManager.levelMode == LevelingManager.LevelMode.Minigame && SaveManager.playerData.totalTickets <= 0)
			{
				NextLevelButton.SetActive(false);
			}
			// The colour is captured before UpdateSummaryText sets alpha to 0. If the order were
			// reversed, restoring endTextColor later would keep the text invisible.
			endTextColor = summaryText.color;
			// The final summary with real values. Its sub-total is totalReward minus bombBonus, so
			// it includes the VIP multiplier. In the example above it shows 280.
			endTextString = "<align=left>" + LeanLocalization.GetTranslationText("items_collected").Replace("{0}", "<line-height=1>\n<align=right>" + data.itemsCollected + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("money_earned").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(data.timeBonus) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(totalReward - data.bombBonus) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("bomb_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(data.bombBonus) + "<line-height=1em>") + "\n" + "<s>\t\t\t\t\t</s>\n" + "<align=left>" + LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");
			UpdateSummaryText();
			SaveManager.SaveGame(true, false, false);
			tipsText.SetText(Core.Instance.tipsAndFactsManager.GetTips(TipsLocation.SummaryM3));
			if (tipsText.text.Equals(LeanLocalization.GetTranslationText("afford_buy_decor")))
			{
				decorDot.SetActive(true);
			}
			// Adds a count badge to the bonus button. The badge shows the ad limit minus the
			// counter at index 3; for example, a limit of 3 and a counter of 1 shows "2".
			GameObject gameObject = Instantiate(Resources.Load("AllScene/Notif Count"), bonusButton.transform, false) as GameObject;
			gameObject.transform.localPosition = new Vector3(72f, 17f, 0f);
			gameObject.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = string.Empty + (WrapperClass.ADS_BONUS_LIMIT[3] - SaveManager.playerData.limitAdsBonusCounter[3]);
			bonusButton.SetActive(LevelingManager.levelMode != LevelingManager.LevelMode.Event && SaveManager.playerData.currentLevelPlayed >= 5 && WrapperClass.IsAdReady(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess) && !data.helperCalled);
			bonusButton.gameObject.SetActive(false);
			// Plays an interstitial only in Minigame mode, when no helper was called and the
			// minigame level count is even. For example, a count of 4 shows the ad and a count of
			// 5 does not.
			if (!data.helperCalled && SaveManager.playerData.currentMinigameLevelPlayed % 2 == 0 && LevelingManager.levelMode == LevelingManager.LevelMode.Minigame)
			{
				WrapperClass.ShowAd(AdsID.Interstitial, AdsTarget.None);
			}
		}

		private void Start()
		{
			// Dialogue id 15 hides Next and skips the bonus-package check. Otherwise Next is
			// hidden only when the bonus package is READY.
			if (Core.Instance.dialogueManager.currentDialogueId == 15)
			{
				NextLevelButton.SetActive(false);
				return;
			}
			if (WBonusPackage.CheckState() == BonusPackageState.READY)
			{
				NextLevelButton.SetActive(false);
			}
		}

		public void OnWindowOpened()
		{
			StartCoroutine("AnimationCor");
		}

		/// <summary>
		/// Rebuilds the starting text, in which time bonus, sub-total and bomb bonus read zero, and
		/// the per-line value pairs that the animation works from.
		/// </summary>
		public void UpdateSummaryText(bool bonusCoins = false)
		{
			dataString = new List<string>();
			string text = "<align=left>" + LeanLocalization.GetTranslationText("items_collected").Replace("{0}", "<line-height=1>\n<align=right>" + data.itemsCollected + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("money_earned").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(0f) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(0f) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("bomb_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(0f) + "<line-height=1em>") + "\n" + "<s>\t\t\t\t\t</s>\n" + "<align=left>" + LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");
			// Each localized entry contributes two lines, a label and a right-aligned value,
			// because of the embedded newline. So 5, 7 and 9 are the value lines for time bonus,
			// sub total and bomb bonus, and 12 is total money, after the strike-through line 10.
			List<string> range = text.Split('\n').ToList<string>();
			dataString = dataString.Concat(range).ToList<string>();
			fromToValue = new Dictionary<int, Vector2>();
			fromToValue.Add(5, new Vector2(0f, (float)data.timeBonus));
			// Time bonus goes from 0 to its value. Sub-total and bomb bonus go from their values
			// to 0. Total money goes from the balance minus totalReward to the balance. For
			// example, a totalReward of 300 and a balance of 1000 gives 700 to 1000.
			fromToValue.Add(7, new Vector2((float)(totalReward - data.bombBonus), 0f));
			fromToValue.Add(9, new Vector2((float)data.bombBonus, 0f));
			fromToValue.Add(12, new Vector2((float)(SaveManager.playerData.totalCoins - totalReward), (float)SaveManager.playerData.totalCoins));
			summaryText.text = text;
			// Leaves the colour unchanged but sets alpha to 0, so the starting text is invisible
			// until something changes its colour.
			summaryText.color = new Color(summaryText.color.r, summaryText.color.g, summaryText.color.b, 0f);
		}

		private void OnBonusGranted()
		{
			// Pays offerBonus, the amount before VIP, then replaces the summary with the final
			// text plus an extra line showing that offer amount. It also restores the captured
			// colour.
			bonusButton.SetActive(false);
			Core instance = Core.Instance;
			double amount = offerBonus;
			instance.coinsManager.Add(amount, true, default(Vector2));
			summaryText.color = endTextColor;
			summaryText.text = endTextString;
			TextMeshProUGUI textMeshProUGUI = summaryText;
			textMeshProUGUI.text = textMeshProUGUI.text + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("special_offer_withvalue").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(offerBonus) + "<line-height=1em>");
		}

		public void OnButtonClick(string btnName)
		{
			// Every button stops the particles and plays the click sound before the switch on the
			// button name.
			levelCompleteTexAnim.StopParticle();
			SoundManager.PlaySFX("button_click", false, 0f, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
			switch (btnName)
			{
			case "decor":
				Core.Instance.dialogueManager.DialogueEvent.Invoke("back_to_decor");
				if (WBonusPackage.CheckState() == BonusPackageState.READY)
				{
					// When the bonus package is READY, the decor scene load is given
					// OpenBonusPackageWindow as a callback, which opens that window.
					Core.Instance.LoadScene(SceneID.DecorScene, new Action<object>(OpenBonusPackageWindow), null, true, false);
					return;
				}
				Core.Instance.LoadScene(SceneID.DecorScene, null, null, true, false);
				return;
			case "next_level":
			{
				// Event mode spends one energy and Minigame mode spends one ticket before loading
				// the next level. Any other mode does nothing.
				if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
				{
					WEvent.ReduceEnergy(1);
					LevelingManager.PlayNextEvent();
					return;
				}
				if (LevelingManager.levelMode != LevelingManager.LevelMode.Minigame)
				{
					return;
				}
				WMiniGame.ReduceTicket(1);
				LevelingManager.PlayNextMinigame();
				return;
			}
			case "bonus":
				// Ends the animation early and shows the final text. The coins themselves arrive
				// later through OnRewardGranted.
				bonusButton.SetActive(false);
				levelCompleteTexAnim.ForceStopAnim();
				summaryText.text = endTextString;
				WrapperClass.LogEvent("Watch BonusMoney Ads", null, true);
				WrapperClass.ShowAd(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess);
				return;
			default:
				return;
			}
		}

		private void OpenBonusPackageWindow(object obj)
		{
			Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage", null, true, null, null);
		}

		/// <summary>
		/// Waits 1.2 s before starting; lines 5 and 12 are passed as the special lines to the
		/// animation, along with the game timer slider.
		/// </summary>
		public IEnumerator AnimationCor()
		{
			yield return new WaitForSeconds(1.2f);
			// The slider is the match-three game timer. It is handed to the animation together
			// with the special lines.
			Slider slider = SessionAssistant.main.gameTimer.transform.GetComponent<Slider>();
			// When the animation finishes, OnLevelCompleteAnimationCompleted forwards the finish
			// to the dialogue manager as a named event.
			levelCompleteTexAnim.LevelCompleteAnimationCompleted += OnLevelCompleteAnimationCompleted;
			levelCompleteTexAnim.StartAnimation(dataString, new List<int>
			{
				5,
				12
			}, fromToValue, slider);
			yield break;
		}

		private void OnLevelCompleteAnimationCompleted()
		{
			Core.Instance.dialogueManager.DialogueEvent.Invoke("on_level_complete_animation_complete");
		}
	}
}
