/*
 * Shows the results window after a jigsaw level. InitWithData, run before the opening animation,
 * totals and credits the reward in story and event modes. It builds the final summary
 * (endTextString) plus a zeroed, hidden copy, records per-line amounts in fromToValue, saves, and
 * decides on the bonus-ad button and an interstitial. OnWindowOpened starts AnimationCor, which
 * passes the lines and amounts to LevelCompleteTextAnim. The bonus button plays a rewarded ad, and
 * OnBonusGranted then pays offerBonus again and shows the final text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;
using AlveZo.Assets.Scripts.Model;

namespace Windows.JigSaw
{
    public class WLevelComplete : MonoBehaviour
    {
        //UI References
        public TextMeshProUGUI summaryText, tipsText;
        public LevelCompleteTextAnim levelCompleteTexAnim;
        public GameObject decorDot, bonusButton, NextLevelButton;
        public GameObject tipsContainer, eventDropContainer;

        /// <summary>
        /// Coins credited for the puzzle, after the VIP multiplier when VIP is active.
        /// </summary>
        double totalReward;

        /// <summary>
        /// The reward before the VIP multiplier, paid once more when the bonus ad grants its
        /// reward.
        /// </summary>
        double offerBonus;

        /// <summary>
        /// The zeroed summary split on line breaks; fromToValue keys index into this list.
        /// </summary>
        List<string> dataString;
        Dictionary<int, Vector2> fromToValue;

        /// <summary>
        /// Captured before the summary's alpha is zeroed, and restored by OnBonusGranted.
        /// </summary>
        private Color endTextColor;
        private string endTextString;
        /// <summary>
        /// Limits the bonus-package offer on a next click to once per window.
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
            // Once the application is quitting, no unsubscribe happens.
            if (Core.isQuitting) return;
            //Unsubscribe for Bonus Delegate
            WrapperClass.OnRewardGranted -= OnBonusGranted;
        }
        #endregion
        #region PRIVATE_METHOD
        //The Initilization of the window happen Before the window Opening Animation
        private void InitWithData(JigSawCompleteData data)
        {

            // Completion bonus plus time bonus plus one coin per piece. With a completion bonus of
            // 100, timeBonus 40 and 48 pieces, that is 188; a VIP multiplier of 2 would credit 376
            // while offerBonus stays 188.
            totalReward = MoneyWorth.COMPLETION_BONUS + data.timeBonus + data.pieces;
            offerBonus = totalReward;
            if (PlayerStatus.Instance.IsVipActive() == true)
            {
                totalReward = (double)totalReward * PlayerStatus.Instance.GetVipBonusMoney();
            }
            
            if (LevelingManager.levelMode == LevelingManager.LevelMode.Story ||
                LevelingManager.levelMode == LevelingManager.LevelMode.Event)
            {
                // Only Story and Event modes pay coins and post the leaderboard score.
                Core.Instance.coinsManager.Add(this.totalReward);
                Core.Instance.googleGamesController.AddScoreToLeaderboard((long)totalReward);
            }
            if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
            {
                tipsContainer.SetActive(true);
                eventDropContainer.SetActive(false);
            }
            else if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
            {
                // Event puzzles hide the tips and name the dropped event item, using its sprite
                // from the window atlas.
                tipsContainer.SetActive(false);
                eventDropContainer.SetActive(true);
                eventDropContainer.transform.Find("txt").GetComponent<TextMeshProUGUI>().text = 
                    LeanLocalization.GetTranslationText("you_found_info") + " " +data.eventItemDrop;
                eventDropContainer.transform.Find("Image").GetComponent<Image>().sprite = 
                    Core.Instance.windowAtlas[WEvent.gameEvent.itemDropSprite];
            }
            #region Text_Handling
            // Taken before the alpha is set to zero further down.
            endTextColor = summaryText.color;
            // The final text with real amounts. Its subtotal is totalReward, so it includes any
            // VIP multiplier, and the total reads totalCoins after the Add call above.
            endTextString = "<align=left>" + LeanLocalization.GetTranslationText("pieces_solved").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.AddCommas(data.pieces) + 
                    "<line-height=1em>") + "\n<align=left>" +
                    LeanLocalization.GetTranslationText("completion_reward").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + 
                    Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + 
                    "<line-height=1em>") + "\n<align=left>" + 
                    LeanLocalization.GetTranslationText("time_bonus").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(data.timeBonus) + "<line-height=1em>") +
                    "\n<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + 
                    Utilities.AddCommas(totalReward) + "<line-height=1em>") + "\n\n<s>\t\t\t\t\t</s>\n<align=left>" +
                    LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" +
                    Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) +
                    "<line-height=1em>");

            dataString = new List<string>();
            // Same layout with time bonus and subtotal at 0. The double line break before the
            // strike line adds an empty segment.
            string fullEndText = "<align=left>" + LeanLocalization.GetTranslationText("pieces_solved").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.AddCommas(data.pieces) + 
                    "<line-height=1em>") + "\n<align=left>" +
                    LeanLocalization.GetTranslationText("completion_reward").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + 
                    Utilities.AddCommas(MoneyWorth.COMPLETION_BONUS) + 
                    "<line-height=1em>") + "\n<align=left>" + 
                    LeanLocalization.GetTranslationText("time_bonus").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                    Utilities.AddCommas(0) + "<line-height=1em>") +
                    "\n<align=left>" + LeanLocalization.GetTranslationText("sub_total").Replace("{0}",
                    "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") + 
                    Utilities.AddCommas(0) + "<line-height=1em>") + "\n\n<s>\t\t\t\t\t</s>\n<align=left>" +
                    LeanLocalization.GetTranslationText("total_money").Replace("{0}", "<line-height=1>\n<align=right>" +
                    Utilities.GetIcon("money") + Utilities.AddCommas(SaveManager.playerData.totalCoins) +
                    "<line-height=1em>");
            // With one {0} per translation, segment 5 is the time-bonus amount, 7 the subtotal, 8
            // empty, 9 the strike line and 11 the total coins. Changing the text shifts these
            // keys.
            string[] dataToTween = fullEndText.Split('\n');
            var tempSplit = fullEndText.Split('\n').ToList<string>();
            dataString = dataString.Concat(tempSplit).ToList<string>();
            fromToValue = new Dictionary<int, Vector2>();
            // With timeBonus 40, key 5 holds (0, 40). Key 11 spans from totalCoins minus
            // totalReward to totalCoins, e.g. (9812, 10000) after a reward of 188.
            fromToValue.Add(5, new Vector2(0f, (float)data.timeBonus));
            fromToValue.Add(7, new Vector2((float)totalReward, 0f));
            fromToValue.Add(11, new Vector2((float)(SaveManager.playerData.totalCoins - totalReward), (float)SaveManager.playerData.totalCoins));

            summaryText.text = fullEndText;
            // Alpha 0 hides the text until the animation or the bonus button shows it.
            summaryText.color = new Color(summaryText.color.r, summaryText.color.g, summaryText.color.b, 0);
            #endregion

            tipsText.SetText(Core.Instance.tipsAndFactsManager.GetTips(TipsLocation.SummaryJIGSAW));
            // The decor dot lights only when the tip equals the translated afford_buy_decor text.
            if (tipsText.text.Equals(LeanLocalization.GetTranslationText("afford_buy_decor")))
            {
                decorDot.SetActive(true);
            }

            // Saves after the reward has been added.
            SaveManager.SaveGame(true, false);
            // Badge with the limit at index 3 minus the player's counter at index 3. For example,
            // a limit of 5 with 2 used shows 3.
            GameObject notifPrefab = Instantiate(Resources.Load("AllScene/Notif Count"), bonusButton.transform, false) as GameObject;
            notifPrefab.transform.localPosition = new Vector3(72, 17, 0 );
            notifPrefab.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = string.Empty + 
            (WrapperClass.ADS_BONUS_LIMIT[3] - SaveManager.playerData.limitAdsBonusCounter[3]);

            // The bonus button needs a non-Event mode, level 5 or later, a ready rewarded ad and
            // no helper call.
            bonusButton.SetActive(LevelingManager.levelMode != LevelingManager.LevelMode.Event &&
                SaveManager.playerData.currentLevelPlayed >= 5 &&
                WrapperClass.IsAdReady(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess) && 
                !data.helperCalled);
                // Story puzzles without the helper show an interstitial on even level numbers.
                if(!data.helperCalled && SaveManager.playerData.currentLevelPlayed % 2 == 0 &&
                    LevelingManager.levelMode == LevelingManager.LevelMode.Story)
                    WrapperClass.ShowAd(AdsID.Interstitial, AdsTarget.None);
            }
        #endregion

        #region UNITY_CONTROLS
        void Start()
        {
            // The next button is hidden while a bonus package is READY.
            if (WBonusPackage.CheckState() == BonusPackageState.READY)
            {
                NextLevelButton.SetActive(false);
            }
        }
        #endregion
        #region PRIVATE_METHOD
        #region OnBonus_Function

        /// <summary>
        /// Runs when WrapperClass.OnRewardGranted fires while enabled. It credits offerBonus,
        /// restores the captured colour and final text, and appends the special-offer amount.
        /// </summary>
        private void OnBonusGranted()
        {
            bonusButton.SetActive(false);
            Core.Instance.coinsManager.Add(this.offerBonus);

            summaryText.color = endTextColor;
            summaryText.text = endTextString;
            summaryText.text += "\n<align=left>" + LeanLocalization.GetTranslationText("special_offer_withvalue").Replace("{0}",
                     "<line-height=1>\n<align=right>" + Utilities.GetIcon("money") +
                     Utilities.AddCommas(offerBonus) + "<line-height=1em>");
        }
        #endregion
        #endregion

        #region UI_CONTROLS
        public void OnWindowOpened()
        {
            StartCoroutine("AnimationCor");
        }

        public IEnumerator AnimationCor()
        {
            // Waits one frame before looking up the puzzle's timer.
            yield return null;
            // Needs an object tagged GameController carrying CustomJigsawPuzzle; its timer slider
            // goes to the animation.
            Slider slider = GameObject.FindGameObjectWithTag("GameController").
                GetComponent<CustomJigsawPuzzle>().timerController.transform.GetComponent<Slider>();
            // Segments 5 and 11 are listed for the animation alongside all lines and their amount
            // pairs.
            levelCompleteTexAnim.StartAnimation(
                dataString,
                new List<int>() { 5, 11 },
                fromToValue, slider);

        }

        public void OnButtonClick (string btnName)
        {
            // Each click first stops the particles and plays the click sound.
            levelCompleteTexAnim.StopParticle();
            SoundManager.PlaySFX("button_click");
        switch (btnName)
            {
                case ("decor"):
                    //Check if the BonusPackage still ready then send it to popup next
                    if (WBonusPackage.CheckState() == BonusPackageState.READY)
                    {
                        //Jump to Decorscene then open the BonusPackage
                        Core.Instance.LoadScene(SceneID.DecorScene, OpenBonusPackageWindow);
                    }
                    else
                    {
                        Core.Instance.LoadScene(SceneID.DecorScene);
                    }
                    break;
                case ("next"):
                    if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
                    {
                        // One energy is spent before the next event puzzle starts.
                        WEvent.ReduceEnergy(1);
                        LevelingManager.PlayNextEvent();
                    }
                    else
                    {
                        // On levels 1, 5, 9, ... the first click opens the bonus package instead
                        // of advancing, unless it is LOCKED.
                        if(!bonusPackageShowed && (SaveManager.playerData.currentLevelPlayed) % 4 == 1)
                        {
                            bonusPackageShowed = true;
                            if(WBonusPackage.CheckState() != BonusPackageState.LOCKED)
                            {
                                Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage");
                                //Hack to make next level button always on top 
                                Core.Instance.windowManager.currentActiveWindow.
                                    transform.localPosition = new Vector3(0,0,-30);
                                //Hack to set windowManeger blackbackground z axix 
                                Core.Instance.windowManager.blackBG.transform.position = 
                                    new Vector3(0,0,-0.3f);
                                // Returning leaves the next level unstarted. A later click, with
                                // bonusPackageShowed set, advances.
                                return;
                            }
                        }
                        LevelingManager.PlayNextLevel();
                    }
                    break;
                case ("bonus"):
                    //Start adcolony videos
                    bonusButton.SetActive(false);
                    // Stops the animation and shows the final text at full alpha, since the zeroed
                    // copy was hidden. It then plays the rewarded ad, and the coins arrive through
                    // OnBonusGranted.
                    levelCompleteTexAnim.ForceStopAnim();
                    summaryText.text = endTextString;
                    summaryText.color = new Color(summaryText.color.r,
                        summaryText.color.g, summaryText.color.b, 1);
                    #region AdColony Ads
                    WrapperClass.LogEvent("Watch BonusMoney Ads");
                    WrapperClass.ShowAd(AdsID.SuccessLevelComplete, AdsTarget.LevelCompleteSuccess);
                    #endregion
                    break;
            }
        }
        private void OpenBonusPackageWindow (object obj)
        {
            Core.Instance.windowManager.ShowWindow("Decor/WBonusPackage");
        }
        void OnWindowClosed()
        {

        }
        #endregion
    }
}
