/*
 * Shows the result of a finished pairs level. InitWithData computes the reward and credits it in
 * Story and Event modes. It builds a final summary string and a zeroed starting one, and picks
 * which tips and buttons appear. OnWindowOpened then starts a coroutine that animates the summary
 * from the zeroed values. The bonus button plays a rewarded ad, and WrapperClass.OnRewardGranted,
 * subscribed while enabled, pays the extra coins through OnBonusGranted. Clicks lead to the decor
 * scene, the next level or event, or a bonus package window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lean.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Windows.Pairs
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
		/// Amount paid again when the rewarded ad completes. It is taken before the VIP multiplier,
		/// so it is never VIP-scaled.
		/// </summary>
		private double offerBonus;

		private List<string> dataString;
		/// <summary>
		/// Maps a line index in dataString to a (from, to) pair of values for the text animation.
		/// </summary>
		private Dictionary<int, Vector2> fromToValue;

		private Color endTextColor;
		/// <summary>
		/// Final summary text and its original color. They are restored when the bonus is chosen or
		/// paid, because the animated text starts transparent.
		/// </summary>
		private string endTextString;

        /// <summary>
        /// Limits the bonus package prompt on "next" to one per window instance.
        /// </summary>
        private bool bonusPackageShowed;

		private void OnEnable()
		{
			WrapperClass.OnRewardGranted += OnBonusGranted;
		}

		private void OnDisable()
		{
			if (Core.isQuitting) return;

            WrapperClass.OnRewardGranted -= OnBonusGranted;
		}

		private void InitWithData(PairsCompleteData data)
		{
			// For example, a completion bonus of 100, a time bonus of 40 and 12 pairs give 152. A
			// VIP multiplier of 2 would raise totalReward to 304 while offerBonus stays 152.
			totalReward = MoneyWorth.COMPLETION_BONUS + data.timeBonus + data.paired;

			offerBonus = totalReward;

			if (AlveZo.Assets.Scripts.Model.PlayerStatus.Instance.IsVipActive())
				totalReward *= AlveZo.Assets.Scripts.Model.PlayerStatus.Instance.GetVipBonusMoney();

			// Coins and leaderboard score are credited only in Story and Event modes; other modes
			// still build the summary.
			if (LevelingManager.levelMode == LevelingManager.LevelMode.Story || LevelingManager.levelMode == LevelingManager.LevelMode.Event)
			{
				Core.Instance.coinsManager.Add(totalReward, true);
				Core.Instance.googleGamesController.AddScoreToLeaderboard((long)totalReward);
			}

            if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
            {
                tipsContainer.SetActive(true);
                eventDropContainer.SetActive(false);
            }
            else if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
            {
                tipsContainer.SetActive(false);
                eventDropContainer.SetActive(true);
                eventDropContainer.transform.Find("txt").GetComponent<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("you_found_info") + " " + data.eventItemDrop;
                eventDropContainer.transform.Find("Image").GetComponent<Image>().sprite = Core.Instance.windowAtlas[WEvent.gameEvent.itemDropSprite];
            }

            // Captured before the text is made transparent below, so OnBonusGranted can restore
            // the visible color.
            endTextColor = summaryText.color;

			// Final text with the real time bonus, subtotal and coin total. The rich-text tags put
			// each label on the left and its value right-aligned on the next line, and the
			// struck-through tabs draw a divider.
			endTextString = "<align=left>" + LeanLocalization.GetTranslationText("items_paired").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.AddCommas(data.paired) + "<line-height=1em>")
							+ "\n<align=left>" + LeanLocalization.GetTranslationText("completion_reward").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>")
							+ "\n<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(data.timeBonus) + "<line-height=1em>")
							+ "\n<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(totalReward) + "<line-height=1em>")
							+ "\n\n<s>\t\t\t\t\t</s>\n<align=left>" + LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");

			dataString = new List<string>();

			// Starting text for the animation. The time bonus and subtotal read 0 here, so they
			// can be counted up.
			string startString = "<align=left>" + LeanLocalization.GetTranslationText("items_paired").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.AddCommas(data.paired) + "<line-height=1em>")
								+ "\n<align=left>" + LeanLocalization.GetTranslationText("completion_reward").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>")
								+ "\n<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(0) + "<line-height=1em>")
								+ "\n<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(0) + "<line-height=1em>")
								+ "\n\n<s>\t\t\t\t\t</s>\n<align=left>" + LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");

			string[] splitText = startString.Split('\n');

			List<string> list = startString.Split('\n').ToList();

			// dataString ends up holding the lines of startString, split on each newline.
			dataString = dataString.Concat(list).ToList();

			// Keys index dataString, provided each translated label holds one {0} and no line
			// break of its own. Index 5 is the time-bonus value, 7 the subtotal value and 11 the
			// coin total; 8 is the blank line and 9 the divider.
			fromToValue = new Dictionary<int, Vector2>();
			fromToValue.Add(5, new Vector2(0, (float)data.timeBonus));
			fromToValue.Add(7, new Vector2((float)totalReward, 0));
			// The total counts from the balance before this reward up to the current coins. When
			// the reward was credited above, totalCoins already includes it.
			fromToValue.Add(11, new Vector2((float)(SaveManager.playerData.totalCoins - totalReward), (float)SaveManager.playerData.totalCoins));

			summaryText.text = startString;
			// Starts fully transparent until the animation shows it.
			summaryText.color = new Color(summaryText.color.r, summaryText.color.g, summaryText.color.b, 0);

			tipsText.SetText(Core.Instance.tipsAndFactsManager.GetTips(TipsLocation.SummaryALL));

			// A tip about affording decor also lights the dot on the decor button.
			if (tipsText.text.Equals(LeanLocalization.GetTranslationText("afford_buy_decor")))
			{
				decorDot.SetActive(true);
			}

			// Saves after the coins have been credited.
			SaveManager.SaveGame();

			var notif = Instantiate(Resources.Load("AllScene/Notif Count"), bonusButton.transform, false) as GameObject;

			notif.transform.localPosition = new Vector3(72, 17, 0);

			// The badge shows the bonus ads left: entry 3 of the limit minus entry 3 of the used
			// counter.
			notif.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = "" + (WrapperClass.ADS_BONUS_LIMIT[3] - SaveManager.playerData.limitAdsBonusCounter[3]);

			// The bonus offer appears only outside Event mode, from the fifth played level on, and
			// only when the rewarded ad is loaded and no helper was used.
			bonusButton.SetActive(LevelingManager.levelMode != LevelingManager.LevelMode.Event && SaveManager.playerData.currentLevelPlayed >= 5 && WrapperClass.IsAdReady(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess) && !data.helperCalled);

			// An interstitial plays on even played-level counts (2, 4, 6…) in Story mode when no
			// helper was used.
			if (!data.helperCalled && SaveManager.playerData.currentLevelPlayed % 2 == 0 && LevelingManager.levelMode == LevelingManager.LevelMode.Story)
			{
				WrapperClass.ShowAd(AdsID.Interstitial, AdsTarget.None);
			}
		}

		void Start()
		{
            // While a bonus package is ready, the next button is hidden, leaving the decor button,
            // which opens the package.
            if (WBonusPackage.CheckState() == BonusPackageState.READY)
            {
                NextLevelButton.SetActive(false);
            }
		}

		/// <summary>
		/// Rewarded-ad callback. It adds offerBonus on top of the reward credited in InitWithData,
		/// then shows the final text at full color with an extra offer line.
		/// </summary>
		void OnBonusGranted()
		{
			bonusButton.SetActive(false);

			Core.Instance.coinsManager.Add(offerBonus, true);

			summaryText.color = endTextColor;
			summaryText.text = endTextString;

			summaryText.text += "\n<align=left>" + LeanLocalization.GetTranslationText("special_offer_withvalue").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + Utilities.AddCommas(offerBonus) + "<line-height=1em>");
		}

		public void OnWindowOpened()
		{
			StartCoroutine("AnimationCor");
		}

		public IEnumerator AnimationCor()
		{
			// Waits one frame, then fetches the scene timer's slider and passes it to the
			// animation together with the lines to count up (5 and 11).
			yield return null;

			Slider slider = GameObject.FindGameObjectWithTag("GameController").GetComponent<PairsSceneController>().timerController.transform.GetComponent<Slider>();

			levelCompleteTexAnim.StartAnimation(dataString, new List<int> { 5, 11 }, fromToValue, slider);
		}

		public void OnButtonClick(string btnName)
		{
			// Every button first stops the completion particles.
			levelCompleteTexAnim.StopParticle();

			SoundManager.PlaySFX("button_click");

			switch (btnName)
			{
				case "decor":
                    if (WBonusPackage.CheckState() == BonusPackageState.READY)
                    {
                        // When a bonus package is ready, the callback opens its window once the
                        // decor scene has loaded.
                        Core.Instance.LoadScene(SceneID.DecorScene, OpenBonusPackageWindow);
                    }
                    else
                    {
                        Core.Instance.LoadScene(SceneID.DecorScene);
                    }
					break;
				case "next":
                    if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
                    {
                        // Event mode spends energy and starts the next event, skipping the bonus
                        // package check.
                        WEvent.ReduceEnergy();
                        LevelingManager.PlayNextEvent();
                    }
                    else
                    {
                        // When the played-level count gives count % 4 == 1 (5, 9, 13…), the first
                        // click shows the bonus package window instead of advancing, unless its
                        // state is NOT_READY. The flag lets a second click go on to the next
                        // level.
                        if (!bonusPackageShowed && SaveManager.playerData.currentLevelPlayed % 4 == 1)
                        {
                            bonusPackageShowed = true;
                            
                            if (WBonusPackage.CheckState() != BonusPackageState.NOT_READY)
                            {
                                Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage");
                                return;
                            }
                        }

                        LevelingManager.PlayNextLevel();
                    }
					break;
				// Skips the count-up and shows the final text at full opacity, then plays the
				// rewarded ad. The extra coins arrive later through OnBonusGranted.
				case "bonus":
					bonusButton.SetActive(false);
					levelCompleteTexAnim.ForceStopAnim();
					summaryText.text = endTextString;

					summaryText.color = new Color(summaryText.color.r, summaryText.color.g, summaryText.color.b, 1);

					WrapperClass.LogEvent("Watch BonusMoney Ads");
					WrapperClass.ShowAd(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess);
					break;
			}
		}

        private void OpenBonusPackageWindow(object obj)
        {
            Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage");
        }

		void OnWindowClosed()
		{

		}
	}
}
