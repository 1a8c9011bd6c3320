/*
 * Shows the end-of-level summary for the tile-pairing mode. InitWithData works out the reward from
 * the completion bonus, time bonus and pairs. It grants coins in Story and Event modes, picks the
 * tips or event-drop panel, and builds the transparent starting text, its value pairs and the
 * final text endTextString. OnWindowOpened starts AnimationCor, which finds the game timer slider
 * and starts LevelCompleteTextAnim. The bonus ad reward arrives through
 * WrapperClass.OnRewardGranted, and OnBonusGranted pays offerBonus and shows the final text.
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

namespace Windows.Onet
{
	public class WLevelComplete : MonoBehaviour
	{
		public TextMeshProUGUI summaryText;

		public TextMeshProUGUI tipsText;

		public LevelCompleteTextAnim levelCompleteTexAnim;

		public GameObject decorDot;

		public GameObject bonusButton;

		public GameObject NextLevelButton;

		public GameObject tipsContainer;

		public GameObject eventDropContainer;

		private double totalReward;

		/// <summary>
		/// Reward before the VIP multiplier. OnBonusGranted pays it again when the ad reward
		/// arrives.
		/// </summary>
		private double offerBonus;

		private List<string> dataString;

		private Dictionary<int, Vector2> fromToValue;

		private Color endTextColor;

		private string endTextString;

		/// <summary>
		/// Set the first time Next is pressed on a qualifying level, so the bonus-package check
		/// runs at most once per window.
		/// </summary>
		private bool bonusPackageShowed;

		private void OnEnable()
		{
			WrapperClass.OnRewardGranted += OnBonusGranted;
		}

		private void OnDisable()
		{
			// Detaches the handler unless the game is quitting, so a disabled window stops
			// receiving ad rewards.
			if (!Core.isQuitting)
			{
				WrapperClass.OnRewardGranted -= OnBonusGranted;
			}
		}

		private void InitWithData(OnetCompleteData data)
		{
			// Example: a completion bonus of 100, timeBonus 30 and 40 pairs give totalReward 170.
			// With a VIP multiplier of 2 it becomes 340, and offerBonus stays 170.
			totalReward = MoneyWorth.COMPLETION_BONUS + (double)data.timeBonus + (double)data.paired;
			offerBonus = totalReward;
			if (PlayerStatus.Instance.IsVipActive())
			{
				totalReward *= (double)PlayerStatus.Instance.GetVipBonusMoney();
			}
			if (LevelingManager.levelMode == LevelingManager.LevelMode.Story || LevelingManager.levelMode == LevelingManager.LevelMode.Event)
			{
				Core.Instance.coinsManager.Add(totalReward, true, default(Vector2));
				Core.Instance.googleGamesController.AddScoreToLeaderboard((long)totalReward);
			}
			switch (LevelingManager.levelMode)
			{
			case LevelingManager.LevelMode.Story:
				tipsContainer.SetActive(true);
				eventDropContainer.SetActive(false);
				break;
			case LevelingManager.LevelMode.Event:
				tipsContainer.SetActive(false);
				eventDropContainer.SetActive(true);
				// The event panel shows the localized caption followed by the dropped item count,
				// with the current event's drop sprite.
				eventDropContainer.transform.Find("txt").GetComponent<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("you_found_info") + " " + data.eventItemDrop;
				eventDropContainer.transform.Find("Image").GetComponent<Image>().sprite = Core.Instance.windowAtlas[WEvent.gameEvent.itemDropSprite];
				break;
			}
			// The colour is captured before alpha is set to 0 below, so OnBonusGranted can restore
			// a visible colour.
			endTextColor = summaryText.color;
			// The final text. Unlike the match-three window, its sub-total is the full multiplied
			// totalReward, and the extra newline leaves a blank line where a bomb row would be.
			endTextString = "<align=left>" + LeanLocalization.GetTranslationText("tiles_paired").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.AddCommas(data.paired) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("completion_reward").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(data.timeBonus) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(totalReward) + "<line-height=1em>") + "\n\n" + "<s>\t\t\t\t\t</s>\n" + "<align=left>" + LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");
			dataString = new List<string>();
			string text = "<align=left>" + LeanLocalization.GetTranslationText("tiles_paired").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.AddCommas(data.paired) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("completion_reward").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(0f) + "<line-height=1em>") + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(0f) + "<line-height=1em>") + "\n\n" + "<s>\t\t\t\t\t</s>\n" + "<align=left>" + LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");
			List<string> range = text.Split('\n').ToList();
			dataString = dataString.Concat(range).ToList();
			fromToValue = new Dictionary<int, Vector2>();
			fromToValue.Add(5, new Vector2(0f, (float)data.timeBonus));
			// Sub-total goes from totalReward down to 0, and total money goes from the balance
			// minus totalReward up to the balance. For example, 340 and 1000 give 660 to 1000.
			fromToValue.Add(7, new Vector2((float)totalReward, 0f));
			fromToValue.Add(11, new Vector2((float)(SaveManager.playerData.totalCoins - totalReward), (float)SaveManager.playerData.totalCoins));
			summaryText.text = text;
			summaryText.color = new Color(summaryText.color.r, summaryText.color.g, summaryText.color.b, 0f);
			tipsText.SetText(Core.Instance.tipsAndFactsManager.GetTips(TipsLocation.SummaryMAHJONG));
			if (tipsText.text.Equals(LeanLocalization.GetTranslationText("afford_buy_decor")))
			{
				decorDot.SetActive(true);
			}
			SaveManager.SaveGame(true, false, false);
			GameObject gameObject = Instantiate(Resources.Load("AllScene/Notif Count"), bonusButton.transform, false) as GameObject;
			gameObject.transform.localPosition = new Vector3(72f, 17f, 0f);
			gameObject.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = string.Empty + (WrapperClass.ADS_BONUS_LIMIT[3] - SaveManager.playerData.limitAdsBonusCounter[3]);
			// The bonus button shows only outside Event mode, from level 5 on, with an ad ready
			// and no helper called.
			bonusButton.SetActive(LevelingManager.levelMode != LevelingManager.LevelMode.Event && SaveManager.playerData.currentLevelPlayed >= 5 && WrapperClass.IsAdReady(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess) && !data.helperCalled);
			// An interstitial plays only in Story mode, when no helper was called and the level
			// count is even.
			if (!data.helperCalled && SaveManager.playerData.currentLevelPlayed % 2 == 0 && LevelingManager.levelMode == LevelingManager.LevelMode.Story)
			{
				WrapperClass.ShowAd(AdsID.Interstitial, AdsTarget.None);
			}
		}

		private void Start()
		{
			// Hides Next when the bonus package is READY.
			if (WBonusPackage.CheckState() == BonusPackageState.READY)
			{
				NextLevelButton.SetActive(false);
			}
		}

		private void OnBonusGranted()
		{
			// Pays offerBonus, the amount before VIP, then shows the final text in its original
			// colour with an added line showing that offer amount.
			bonusButton.SetActive(false);
			Core instance = Core.Instance;
			double amount = offerBonus;
			instance.coinsManager.Add(amount, true, default(Vector2));
			summaryText.color = endTextColor;
			summaryText.text = endTextString;
			TextMeshProUGUI textMeshProUGUI = summaryText;
			textMeshProUGUI.text = textMeshProUGUI.text + "\n" + "<align=left>" + LeanLocalization.GetTranslationText("special_offer_withvalue").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(offerBonus) + "<line-height=1em>");
		}

		public void OnWindowOpened()
		{
			StartCoroutine("AnimationCor");
		}

		public IEnumerator AnimationCor()
		{
			// Waits one frame before looking up the GameController-tagged object and its timer
			// slider.
			yield return null;
			Slider slider = GameObject.FindGameObjectWithTag("GameController").GetComponent<OnetGameController>().onetGameDataController.gameTimerController.transform.GetComponent<Slider>();
			levelCompleteTexAnim.StartAnimation(dataString, new List<int>
			{
				5,
				11
			}, fromToValue, slider);
		}

		public void OnButtonClick(string btnName)
		{
			// Every button stops the particles and plays the click sound first.
			levelCompleteTexAnim.StopParticle();
			SoundManager.PlaySFX("button_click", false, 0f, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
			switch (btnName)
			{
			case "decor":
				if (WBonusPackage.CheckState() == BonusPackageState.READY)
				{
					Core.Instance.LoadScene(SceneID.DecorScene, new Action<object>(OpenBonusPackageWindow), null, true, false);
				}
				else
				{
					Core.Instance.LoadScene(SceneID.DecorScene, null, null, true, false);
				}
				break;
			case "next":
				if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
				{
					WEvent.ReduceEnergy(1);
					LevelingManager.PlayNextEvent();
					break;
				}
				// On levels where the count modulo 4 is 1 (for example 5 or 9), the first Next
				// press may open the bonus package window instead of loading the next level. The
				// flag is set either way, so a later press goes on to the next level.
				if (!bonusPackageShowed && SaveManager.playerData.currentLevelPlayed % 4 == 1)
				{
					if (WBonusPackage.CheckState() != default(BonusPackageState))
					{
						Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage", null, true, null, null);
						bonusPackageShowed = true;
						break;
					}
					bonusPackageShowed = true;
				}
				LevelingManager.PlayNextLevel();
				break;
			case "bonus":
				bonusButton.SetActive(false);
				// Ends the animation and shows the final text at full alpha. The ad's reward comes
				// back through OnRewardGranted.
				levelCompleteTexAnim.ForceStopAnim();
				summaryText.text = endTextString;
				summaryText.color = new Color(summaryText.color.r, summaryText.color.g, summaryText.color.b, 1f);
				WrapperClass.LogEvent("Watch BonusMoney Ads", null, true);
				WrapperClass.ShowAd(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess);
				break;
			}
		}

		private void OpenBonusPackageWindow(object obj)
		{
			Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage", null, true, null, null);
		}

		private void OnWindowClosed()
		{
		}
	}
}
