/*
 * Shows the results window after a hidden-object level. InitWithData runs before the opening
 * animation: it totals and credits the reward, builds the final summary (endTextString), and calls
 * UpdateSummaryText to put a zeroed, hidden copy on screen. It then saves, reports the play
 * result, and decides on the bonus-ad button and an interstitial. OnWindowOpened starts
 * AnimationCor, which hands the split lines and the fromToValue amounts to LevelCompleteTextAnim.
 * The bonus button plays a rewarded ad, and OnBonusGranted, subscribed while the window is
 * enabled, then pays offerBonus again and shows the final text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;
using AlveZo.Assets.Scripts.Model;

namespace Windows.HO
{
    public class WLevelComplete : MonoBehaviour
    {
        //UI References
        public TextMeshProUGUI titleText, summaryText, tipsText;
        public ParticleSystem completePS;
        public LevelCompleteTextAnim levelCompleteTexAnim;

        public GameObject NextLevelButton, bonusButton, decorDot;
        public GameObject tipsContainer, eventDropContainer, adsContainer;

        //Class Variables
        WLevelCompleteData data;

        bool tweenLastStarScale;
        /// <summary>
        /// Coins credited for the level, including the VIP multiplier when VIP is active. It also
        /// sets where the total-coins line starts.
        /// </summary>
        double totalReward;

        /// <summary>
        /// The reward before the VIP multiplier, paid out once more when the bonus ad grants its
        /// reward.
        /// </summary>
        double offerBonus;

        /// <summary>
        /// The zeroed summary text split on line breaks, one entry per segment, passed whole to the
        /// text animation.
        /// </summary>
        List<string> dataString;
        /// <summary>
        /// Maps a segment index in dataString to a pair of amounts for that line. It is rebuilt on
        /// every UpdateSummaryText call.
        /// </summary>
        Dictionary<int, Vector2> fromToValue;

        /// <summary>
        /// Captured before UpdateSummaryText sets the alpha to zero, so OnBonusGranted can make the
        /// text visible again.
        /// </summary>
        private Color endTextColor;
        private string endTextString;

        /// <summary>
        /// Set the first time a next-level click offers the bonus package, so the next click goes
        /// straight to the next level.
        /// </summary>
        private bool bonusPackageShowed;
        #region UNITY_CONTROLS
        void OnEnable()
        {
            //Subscribe for Bonus Delegate
            WrapperClass.OnRewardGranted += OnBonusGranted;
        }

        void OnDisable()
        {
            // While the application is quitting, the method returns before unsubscribing.
            if (Core.isQuitting) return;
            //Unsubscribe for Bonus Delegate
            WrapperClass.OnRewardGranted -= OnBonusGranted;
        }
        #endregion
        #region PUBLIC_METHOD
        //The Initilization of the window happen Before the window Opening Animation
        public void InitWithData(WLevelCompleteData completeData)
        {
            data = completeData;
            int hintCount = 0;
            // Sums the completion bonus, time bonus, loose coins and logo value. For example, with
            // a completion bonus of 100, timeBonus 50, moneyFromItem 20 and 2 logos worth 10 each,
            // the total is 190.
            totalReward = MoneyWorth.COMPLETION_BONUS + data.timeBonus + data.moneyFromItem +
                (data.logoFound * MoneyWorth.ELVEVAN_LOGO);

            // Copied before the VIP step. With a VIP multiplier of 1.5, the example credits 285
            // while offerBonus stays 190.
            offerBonus = totalReward;
            #region new PlayerData
            if (PlayerStatus.Instance.IsVipActive() == true)
            {
                totalReward = (double)totalReward * PlayerStatus.Instance.GetVipBonusMoney();
            }
            #endregion
            if (LevelingManager.levelMode == LevelingManager.LevelMode.Story ||
                LevelingManager.levelMode == LevelingManager.LevelMode.Event)
            {
                // Coins and the leaderboard score are granted only in Story and Event modes; other
                // modes show the summary without paying.
                Core.Instance.coinsManager.Add(this.totalReward, true, default(Vector2));
                Core.Instance.googleGamesController.AddScoreToLeaderboard((long)totalReward);
            }
            if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
            {
                eventDropContainer.SetActive(false);
                tipsContainer.SetActive(true);
                // The ad image is enabled only for the Difference game mode, matched by the mode's
                // name. Event mode leaves adsContainer untouched.
                if (HOGameplayManager.HOGameMode.ToString() == "Difference")
                {
                    adsContainer.transform.GetComponentInChildren<Image>().enabled = true;
                }
                else
                {
                    adsContainer.transform.GetComponentInChildren<Image>().enabled = false;
                }
            }
            else if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
            {
                tipsContainer.SetActive(false);
                eventDropContainer.SetActive(true);
                // Event levels replace the tips with a line naming the dropped event item, and
                // take its sprite from the window atlas.
                eventDropContainer.transform.Find("txt").GetComponent<TextMeshProUGUI>().text = 
                    LeanLocalization.GetTranslationText("you_found_info") + " " +data.eventItemDrop;
                eventDropContainer.transform.Find("Image").GetComponent<Image>().sprite = 
                    Core.Instance.windowAtlas[WEvent.gameEvent.itemDropSprite];
            }
            #region Text_Handling
            // Must run before UpdateSummaryText, which zeroes the alpha of this same colour.
            endTextColor = summaryText.color;
            // The finished summary with real amounts, shown at once by the bonus button or
            // OnBonusGranted. Its total line reads totalCoins as it stands after the Add call
            // above.
            endTextString = "<align=left>" + LeanLocalization.GetTranslationText("items_sold").Replace("{0}",
                    "<line-height=1>\n<align=right>" + data.custServed + "<line-height=1em>") +
                    "\n<align=left>" + LeanLocalization.GetTranslationText("money_earned").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + 
                    Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>") +
                    "\n<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(data.timeBonus) + "<line-height=1em>") + "\n<align=left>" +
                    LeanLocalization.GetTranslationText("sub_total").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS + data.timeBonus) +
                    "<line-height=1em>") + "\n<align=left>" + LeanLocalization.GetTranslationText("loose_coins").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(data.moneyFromItem) + "<line-height=1em>") + "\n<align=left>" +
                    LeanLocalization.GetTranslationText("elvevan_logo").Replace("{0}", "<line-height=1>\n<align=right>" +
                    Utilities.GetIcon("money") + Utilities.AddCommas(data.logoFound * MoneyWorth.ELVEVAN_LOGO) +
                    "<line-height=1em>") + "\n<s>\t\t\t\t\t</s>\n<align=left>" +
                    LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");


            // Puts the zeroed version on screen and fills dataString and fromToValue for
            // AnimationCor.
            UpdateSummaryText();
            #endregion

            // Saves after the reward has been added.
            SaveManager.SaveGame(true, false ,false);
            tipsText.SetText(Core.Instance.tipsAndFactsManager.GetTips(TipsLocation.SummaryHO));
            // The decor hint dot appears only when the chosen tip is exactly the translated
            // afford_buy_decor text.
            if (tipsText.text.Equals(LeanLocalization.GetTranslationText("afford_buy_decor")))
            {
                decorDot.SetActive(true);
            }
            Core.Instance.hoGameplayManager.AssignPlayResult(new HOGameplayData()
            {
                sceneIdx = HOGameplayManager.HOSceneIdx,
                gameMode = HOGameplayManager.HOGameMode.ToString(),
                achievedExperience = hintCount,
                customerServedCount = data.custServed,
                zoomUsed = data.zoomUsed,
                itemSoldCount = data.itemsFound
            });
			
			// Badge on the bonus button showing the limit at index 3 minus the player's counter at
			// index 3. For example, a limit of 5 with 2 used shows 3.
			GameObject notifPrefab = Instantiate(Resources.Load("AllScene/Notif Count"), bonusButton.transform, false) as GameObject;
	    	notifPrefab.transform.localPosition = new Vector3(72, 17, 0 );
	   		notifPrefab.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = string.Empty + (WrapperClass.ADS_BONUS_LIMIT[3] - SaveManager.playerData.limitAdsBonusCounter[3]);
			
			// The bonus button shows only outside Event mode, from level 5 on, when the rewarded
			// ad is ready and data.helperCalled is false.
			bonusButton.SetActive(LevelingManager.levelMode != LevelingManager.LevelMode.Event &&
                SaveManager.playerData.currentLevelPlayed >= 5&& WrapperClass.IsAdReady(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess) && 
                !data.helperCalled);
            // Story levels without the helper show an interstitial on even level numbers (2, 4, 6,
            // ...).
            if(!data.helperCalled && SaveManager.playerData.currentLevelPlayed % 2 == 0 &&
                LevelingManager.levelMode == LevelingManager.LevelMode.Story)
                WrapperClass.ShowAd(AdsID.Interstitial, AdsTarget.None);
        }

        //This called After the Opening Animation
        public void OnWindowOpened()
        {
            // Begins the summary animation once the window's opening animation has finished.
            StartCoroutine("AnimationCor");
        }
        #endregion
        #region PRIVATE_METHOD
        #region UNITY_CONTROLS
        void Start()
        {
            // In Event mode, the next button is hidden and the remaining checks are skipped when
            // energy is used up or an event reward can be claimed.
            if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
            {
                if (SaveManager.playerData.eventData.totalEventEnergy <= 0 ||
                    WEvent.CheckIfCanClaim() ||
                    WEvent.CheckIfCanClaimDaily())
                {
                    NextLevelButton.SetActive(false);
                    return;
                }
            }

            //During the Next Level Button Is Deactivated because we used your next level button in bonus package
            if (WBonusPackage.CheckState() == BonusPackageState.READY)
            {
                NextLevelButton.SetActive(false);
            }
            else if (
            SaveManager.playerData.currentLevelPlayed == 3 ||
            SaveManager.playerData.currentLevelPlayed == 4 ||
            SaveManager.playerData.currentLevelPlayed == 7 ||
            SaveManager.playerData.currentLevelPlayed == 9 ||
            SaveManager.playerData.currentLevelPlayed == 15 ||
            SaveManager.playerData.currentLevelPlayed == 21)
            {
                // When no bonus package is READY, levels 3, 4, 7, 9, 15 and 21 still hide the next
                // button.
                NextLevelButton.SetActive(false);
            }
        }

        public void UpdateSummaryText()
        {
            #region Text_Handling
            // Uses the same layout as endTextString, but time bonus, subtotal, loose coins and
            // logo value are written as 0, and the total shows the current coins.
            dataString = new List<string>();
            
            string fullEndText = "<align=left>" + LeanLocalization.GetTranslationText("items_sold").Replace("{0}",
                    "<line-height=1>\n<align=right>" + data.custServed + "<line-height=1em>") +
                    "\n<align=left>" + LeanLocalization.GetTranslationText("money_earned").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + 
                    Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + "<line-height=1em>") +
                    "\n<align=left>" + LeanLocalization.GetTranslationText("time_bonus").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(0) + "<line-height=1em>") + "\n<align=left>" +
                    LeanLocalization.GetTranslationText("sub_total").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(0) +
                    "<line-height=1em>") + "\n<align=left>" + LeanLocalization.GetTranslationText("loose_coins").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(0) + "<line-height=1em>") + "\n<align=left>" +
                    LeanLocalization.GetTranslationText("elvevan_logo").Replace("{0}", "<line-height=1>\n<align=right>" +
                    Utilities.GetIcon("money") + Utilities.AddCommas(0) +
                    "<line-height=1em>") + "\n<s>\t\t\t\t\t</s>\n<align=left>" +
                    LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(SaveManager.playerData.totalCoins) + "<line-height=1em>");

            // Segment indices count every line break, including the one inside each replaced {0}.
            // With one {0} per translation, segment 5 is the time-bonus amount, 7 the subtotal, 9
            // the loose coins, 11 the logo value and 14 the total coins. Adding a line shifts
            // these keys.
            string[] dataToTween = fullEndText.Split('\n');
            var tempSplit = fullEndText.Split('\n').ToList<string>();
            dataString = dataString.Concat(tempSplit).ToList<string>();

            fromToValue = new Dictionary<int, Vector2>();
            // With timeBonus 50, key 5 holds (0, 50). With 10000 coins after a reward of 190, key
            // 14 holds (9810, 10000).
            fromToValue.Add(5, new Vector2(0f, (float)data.timeBonus));
            fromToValue.Add(7, new Vector2((float)(MoneyWorth.COMPLETION_BONUS + data.timeBonus), 0f));
            fromToValue.Add(9, new Vector2((float)data.moneyFromItem, 0));
            fromToValue.Add(11, new Vector2((float)(data.logoFound * MoneyWorth.ELVEVAN_LOGO), 0));
            fromToValue.Add(14, new Vector2((float)(SaveManager.playerData.totalCoins - totalReward), (float)SaveManager.playerData.totalCoins));

            summaryText.text = fullEndText;
            // Alpha 0 keeps the zeroed text invisible until the animation runs.
            summaryText.color = new Color(summaryText.color.r, summaryText.color.g, summaryText.color.b, 0);
            #endregion
        }

        /// <summary>
        /// Runs when WrapperClass.OnRewardGranted fires while the window is enabled. It credits
        /// offerBonus, restores the captured colour and final text, and appends a special-offer
        /// line with the same amount.
        /// </summary>
        private void OnBonusGranted()
        {
            bonusButton.SetActive(false);
            Core.Instance.coinsManager.Add(this.offerBonus, true, default(Vector2));

            summaryText.color = endTextColor;
            summaryText.text = endTextString;
            summaryText.text += "\n<align=left>" + LeanLocalization.GetTranslationText("special_offer_withvalue").Replace("{0}",
                     "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                     Utilities.AddCommas(offerBonus) + "<line-height=1em>");
        }

        #endregion
        #region UI_CONTROLS
        public void OnButtonClick (string btnName)
        {
            // Every button first stops the text particles and plays the click sound.
            levelCompleteTexAnim.StopParticle();
            SoundManager.PlaySFX("button_click");
        switch (btnName)
            {
                case ("decor"):
                    //Check if the BonusPackage still ready then send it to popup next
                    if (WBonusPackage.CheckState() == BonusPackageState.READY)
                    {
                        // With a bonus package ready, OpenBonusPackageWindow is passed with the
                        // scene load so the package window is shown for the decor scene.
                        Core.Instance.LoadScene(SceneID.DecorScene, OpenBonusPackageWindow);
                    }
                    else
                    {
                        Core.Instance.LoadScene(SceneID.DecorScene);
                    }
                    break;
                case ("next_level"):
                    if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
                    {
                        // Event play spends one energy before the next event level starts.
                        WEvent.ReduceEnergy(1);
                        LevelingManager.PlayNextEvent();
                    }
                    else
                    {
                        // On levels where currentLevelPlayed % 4 == 1 (1, 5, 9, ...), the first
                        // click opens the bonus package window instead of advancing, unless the
                        // package is LOCKED.
                        if(!bonusPackageShowed && (SaveManager.playerData.currentLevelPlayed) % 4 == 1)
                        {
                            bonusPackageShowed = true;
                            if(WBonusPackage.CheckState() != BonusPackageState.LOCKED)
                            {
                                Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage");
                                return;
                            }
                        }
                        LevelingManager.PlayNextLevel();
                    }
                    break;
                case ("bonus"):
                    // Shows the finished text at once, then plays the rewarded ad. The coins
                    // arrive later through OnBonusGranted.
                    bonusButton.SetActive(false);
                    levelCompleteTexAnim.ForceStopAnim();
                    summaryText.text = endTextString;
                    #region AdColony Ads
                    WrapperClass.LogEvent("Watch BonusMoney Ads");
                    WrapperClass.ShowAd(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess);
                    #endregion
                    break;
                case "ads":
                    Application.OpenURL("http://promo.example/game");
                    break;
            }
        }
        private void OpenBonusPackageWindow (object obj)
        {
            Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage");
        }
        #endregion
        #region COROUTINE_FUNCTION
        //The Main Level Complete Animation Func
        public IEnumerator AnimationCor()
        {
            // Waits 1.2 seconds of scaled time before starting.
            yield return new WaitForSeconds(1.2f);
            // Needs an object tagged GameController carrying HiddenObjectSceneController; its
            // timer slider is passed to the animation.
            Slider slider = GameObject.FindGameObjectWithTag("GameController").
                GetComponent<HiddenObjectSceneController>().timerManager.transform.GetComponent<Slider>();
            // Segments 5 and 14 are listed for the animation alongside all lines and their amount
            // pairs.
            levelCompleteTexAnim.StartAnimation(
                dataString,
                new List<int>() { 5, 14 },
                fromToValue, slider);

            yield return new WaitForSeconds(0.2f);
        }
        #endregion
        #endregion
    }
}
