/*
 * Runs one hidden-object round from setup to the result screen. Awake resets the shared game
 * condition and round counters, shows the saved hint counts and, in event drop mode, places
 * timer-bar markers for time milestones. Start spawns the customers and, unless a dialogue holds
 * them back, starts the timer through TweenInAllCustomers, whose timeout calls TimesUp. During
 * play, Update tracks idle time and keys, OnButtonClick spends hints or opens ad and purchase
 * windows, and OnTimeUpdated greys out markers as the remaining time drops below them. LevelEnded
 * either offers a single rescue that resets the timer, or records results, shows the completion
 * window and saves.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using Lean.Localization;
using TouchScript.Gestures;
using System;
using TMPro;
using DG.Tweening;
using Windows.HO;
using AlveZo.Assets.Scripts.Model;

public class HiddenObjectSceneController : MonoBehaviour
{
    public GameObject customersContainer;
    public GameObject uiCanvas;
    public TimerManager timerManager;
    public TextMeshProUGUI customersText;

    /// <summary>
    /// Taken from this same GameObject in Awake; its totalValue is reported as the money earned on
    /// the completion window.
    /// </summary>
    [HideInInspector] public CoinsManager coinsManager;

    public HOSystem hoSystem;
    public GameObject[] hintButtons;
    /// <summary>
    /// Filled in Awake, one text per hint button, at the same index as the button and the saved
    /// amulet count.
    /// </summary>
    [HideInInspector] public TextMeshProUGUI[] hintButtonTexts;

    /// <summary>
    /// Filled in Start in spawn order, so the list index equals each customer's custIdx.
    /// </summary>
    public List<HOCustomer> customers;
    /// <summary>
    /// Start appends the CharacterID values 1 to 12, and it does so on every Start without clearing
    /// the list first.
    /// </summary>
    public List<CharacterID> customersAvailable;

    /// <summary>
    /// Set once by LevelEnded when the round finishes; it stops a second finish and, while no
    /// window or dialogue is open, stops Update early.
    /// </summary>
    public bool gameOver;
    public int customersLeft;
    public int customersServed;
    public double moneyGotFromCoins;

    /// <summary>
    /// When true, Start does not bring customers in and leaves that to a dialogue action.
    /// </summary>
    public bool holdCustomers;
    public int pleasingService2Heart;
    public int pleasingService3Heart;

    public float swiftHandsTimer;
    public List<float> swiftHandsTimes;

    public int missClicks;
    public int correctClicks;
    public int itemsFound;
    public bool helperCalled;

    public float playerIdleTime;

    /// <summary>
    /// Timer-bar markers in milestone order; index 0 is the scene's own dropItemInTimeBar image,
    /// and the others are clones of it.
    /// </summary>
    List<Image> dropItemDurationList;
    public Image dropItemInTimeBar;
    /// <summary>
    /// Set when the rescue offer is shown; OnTimeUpdated then rebuilds the milestones once the
    /// timer is back to at least 30 percent.
    /// </summary>
    public bool helped;
    /// <summary>
    /// Index of the next marker to grey out; it advances once for each milestone that is lost.
    /// </summary>
    int ct = 0;
    /// <summary>
    /// One shared count for the cheat "minus" and "plus" buttons; for example minus, minus, plus
    /// ends the level on the third tap.
    /// </summary>
    int cheatTouchCount;
    /// <summary>
    /// Allows one helper offer per scene; the hint ad helper sets it only when accepted, and the
    /// rescue helper sets it as soon as it is shown.
    /// </summary>
    bool helperShowed;

    /// <summary>
    /// Distinct amounts of type-0 event conditions, read as percentages of the time left; only
    /// milestones at or below the current percentage stay in the list.
    /// </summary>
    List<float> milestone = new List<float>();

    private void Awake()
    {
        Core.Instance.Init();
        // Clears the results of any earlier round before this round's mode is recorded and its
        // results are set in LevelEnded.
        Core.Instance.GameCondition.Clear();
        Core.Instance.GameCondition.game = Game.HiddenObject;
        Core.Instance.GameCondition.gameMode = HOGameplayManager.HOGameMode;
        Core.Instance.GameCondition.searchMode = HOGameplayManager.HOSearchMode;

        if (Debug.isDebugBuild)
        {
            Debug.Log("HO PLAYED COUNT: " + HOUtilities.GetHOPlayedCount());
        }


        coinsManager = GetComponent<CoinsManager>();

        // tutorial 
        if (Settings.showTutorials)
        {
            if (SaveManager.playerData.currentLevelPlayed == 0)
            {
                HOSystem.customerCount = 1; // satu pelanggan saja sehingga lebih mudah untuk menjelaskan tutorial 
            }
            else if (SaveManager.playerData.currentLevelPlayed == 2)
                hoSystem.itemsPreset.AddRange(new List<int>() { 19, 12, 0, 3, 4, 9, 10 });
        }

        pleasingService2Heart = pleasingService3Heart = 0;
        playerIdleTime = 0;

        // Chained assignment: the int zero is assigned to the three counters and then, widened to
        // float, to swiftHandsTimer.
        swiftHandsTimer = missClicks = correctClicks = itemsFound = 0;
        moneyGotFromCoins = 0;
        holdCustomers = false;
        helperCalled = false;

        // VIP customers appear only after 25 recorded plays, and only in story mode on the Regular
        // game mode.
        if (HOUtilities.GetHOPlayedCount() >= 25 && HOGameplayManager.storyMode && HOGameplayManager.HOGameMode == HOGameMode.Regular)
            HOCustomer.vipAvailable = true;
        else
            HOCustomer.vipAvailable = false;

        // hint count
        hintButtonTexts = new TextMeshProUGUI[hintButtons.Length];
        for (int i = 0; i < hintButtons.Length; i++)
        {
            // Each button needs a "Count/Text" child with a TextMeshProUGUI; button i shows saved
            // amulet count i.
            hintButtonTexts[i]  = hintButtons[i].transform.Find("Count/Text").GetComponent<TextMeshProUGUI>();
            int count = SaveManager.playerData.currentAmulet[i];
            hintButtonTexts[i].text = count.ToString();
        }

        if (WEvent.isEventActive() && WEvent.IsDropEventItemMode() && LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            dropItemDurationList = new List<Image>();
            for (int t = 0; t < WEvent.gameEvent.global_task.Count; t++) {
                for (int k = 0; k < WEvent.gameEvent.global_task[t].condition.Count; k++) {
                    // Only condition type 0 adds a milestone, and the IndexOf check skips amounts
                    // that are already listed, so the same percentage gets one marker.
                    if((int)WEvent.gameEvent.global_task[t].condition[k].conditionType == 0 &&
                       milestone.IndexOf(WEvent.gameEvent.global_task[t].condition[k].amount) == -1)
                    {
                        milestone.Add(WEvent.gameEvent.global_task[t].condition[k].amount);
                    }
                }
               
            }

            for (int n = 0; n < milestone.Count; n++)
            {
                Image dropItemDurationManager;
                // The first marker reuses the scene image and gets the event sprite; clones are
                // made after that, so they copy the same sprite.
                if (n == 0)
                {
                    dropItemDurationManager = dropItemInTimeBar;
                    dropItemDurationManager.sprite = Core.Instance.windowAtlas[WEvent.gameEvent.itemDropSprite];
                }
                else
                {
                    dropItemDurationManager = Instantiate<Image>(dropItemInTimeBar, dropItemInTimeBar.transform.parent);
                }

                dropItemDurationManager.gameObject.SetActive(true);
                // Maps a percentage onto the timer bar, measured from its centre: with a bar 400
                // wide and a milestone of 30, x = -200 + 0.3 × 400 = -80.
                dropItemDurationManager.transform.localPosition = new Vector2(-timerManager.GetComponent<RectTransform>().rect.width / 2 + ((milestone[n] / 100) * timerManager.GetComponent<RectTransform>().rect.width), dropItemDurationManager.transform.localPosition.y);
                dropItemDurationList.Add(dropItemDurationManager);
            }

            // Only event drop rounds subscribe, so OnTimeUpdated runs only when the markers and
            // milestones above exist.
            timerManager.TimeUpdated += delegate { OnTimeUpdated(); };
        }
    }

    public void OnTimeUpdated()
    {
        // Whole percentage of time left, truncated: 45.9 s of 100 s gives 45.
        int timer = (int)((timerManager.timeLeft / timerManager.totalTime)*100);

        int i = 0;

        // After the rescue helper, once the timer has been reset back to at least 30 percent, the
        // lost milestones are rebuilt from the event tasks and the second marker (the only one,
        // when there is one) is restored.
        if (helped)
        {
            if (timer >= 30)
            {
                // Drops the first listed milestone before the rebuild; the loop below then adds
                // back only the amounts that are no longer in the list.
                if (milestone.Count > 0) milestone.RemoveAt(0);
                helped = false;

                for (int t = 0; t < WEvent.gameEvent.global_task.Count; t++)
                {
                    for (int k = 0; k < WEvent.gameEvent.global_task[t].condition.Count; k++)
                    {
                        if ((int)WEvent.gameEvent.global_task[t].condition[k].conditionType == 0 &&
                           milestone.IndexOf(WEvent.gameEvent.global_task[t].condition[k].amount) == -1)
                        {
                            milestone.Add(WEvent.gameEvent.global_task[t].condition[k].amount);
                        }
                    }
                }

                Utilities.RemoveGrayscaleEffect(dropItemDurationList[Math.Min(1, dropItemDurationList.Count - 1)].gameObject);
                // Greying starts again from the first marker after the rebuild.
                ct = 0;
            }
        }
        
        // Each pass either keeps a milestone by moving i forward or removes it, so the loop ends.
        // With milestones [70, 30] and a timer of 65, 70 is removed, marker ct greys and ct
        // becomes 1, while 30 stays.
        while (milestone.Count > i)
        {
            if (milestone[i] <= timer)
                i++;
            else if (milestone[i] > timer)
            {
                Utilities.AddGrayscaleEffect(dropItemDurationList[ct].gameObject);
                milestone.RemoveAt(i);
                ct++;
            }
                
        }
    }

    private void OnEnable()
    {
        // Paired with OnDisable so dialogue actions reach this scene only while it is enabled.
        Core.Instance.dialogueManager.DialogueActionEvent.AddListener(OnDialogueActionTriggered);
    }

    private void OnDisable()
    {
        // While the application quits, Core may already be torn down, so removing the listener is
        // skipped.
        if (Core.isQuitting) return;
        Core.Instance.dialogueManager.DialogueActionEvent.RemoveListener(OnDialogueActionTriggered);
    }

    void Start()
    {
        int maxCustomerCount = 12;

        for (int i = 1; i <= maxCustomerCount; i++)
        {
            customersAvailable.Add((CharacterID)i);
        }


        GameObject customerPrefab = Resources.Load<GameObject>("HiddenObjectScene/Customer");

        for (int i = 0; i < HOSystem.customerCount; i++)
        {
            // Customers are spaced 1.7 units apart from x = -4.25, so the sixth one (i = 5) sits
            // at x = 4.25.
            GameObject customer = Instantiate(customerPrefab, new Vector3(-4.25f + (i * 1.7f), 3f, 0f), Quaternion.identity, customersContainer.transform);
            customer.name = "Customer " + i;

            HOCustomer hoCustomer = customer.GetComponent<HOCustomer>();
            hoCustomer.custIdx = i;
            customers.Add(hoCustomer);

            CharacterID customerType = CharacterID.None;
            // On the very first hidden-object play, the first two customers are fixed characters;
            // every other customer gets CharacterID.None.
            if (HOUtilities.GetHOPlayedCount() == 0)
            {
                if (i == 0)
                {
                    customerType = CharacterID.BusinessMan;
                }
                else if (i == 1)
                {
                    customerType = CharacterID.BusinessWoman;
                }
            }
            hoCustomer.SetUpCustomer(false, customerType);
        }

        if (HOSystem.debugMode)
            timerManager.disabled = true;

        // The timer stays paused here; TweenInAllCustomers sets up its length and timeout
        // callback.
        timerManager.paused = true;
        UpdateCustomersLeftText();

        if (LevelingManager.levelMode != LevelingManager.LevelMode.Event)
        {
            Core.Instance.dialogueManager.CheckForAvailableTutorial();
        }
            

        // Customers come in at once when no dialogue is running or the current dialogue is 7 or 8;
        // otherwise a dialogue action brings them in later through OnDialogueActionTriggered.
        if (!holdCustomers && (Core.Instance.dialogueManager.currentDialogueId == -1 || Core.Instance.dialogueManager.currentDialogueId == 7 || Core.Instance.dialogueManager.currentDialogueId == 8))
            TweenInAllCustomers();
        else if(HOGameplayManager.HOGameMode == HOGameMode.MemoryFlash)
        {
            // In MemoryFlash mode only the first customer comes in, with its wanted-item text
            // hidden.
            customers[0].itemWantedText.gameObject.SetActive(false);
            customers[0].TweenIn(0f);
        }
            
    }

    public void ItemsReady()
    {
        // Memory mode shows the memorize window with the objects to search for.
        if (HOGameplayManager.HOGameMode == HOGameMode.Memory)
            Core.Instance.windowManager.ShowWindow("HO/WMemorize", hoSystem.memoryToSearchObjects);
    }

    public void TweenInAllCustomers()
    {
        // Starts at 100; story rounds take the level's time (-1 for item hunts: out at once, so
        // no new customer comes, and the round lasts until the one there is served).
        int levelTime = 100;
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            levelTime = LevelingManager.GetLevelTime();
        }
        else if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            levelTime = 100;
        }
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            EventGamePlay gameplayConfig = WEvent.GetEventGamePlay();
            levelTime = gameplayConfig.time;
        }

        if (HOGameplayManager.HOGameMode == HOGameMode.Express)
            levelTime = levelTime / hoSystem.listedCount;

        // TimesUp becomes the timer's timeout callback.
        timerManager.Init(levelTime, TimesUp);

        for (int i = 0; i < HOSystem.customerCount; i++)
        {
            // Customers come in 0.3 s apart from one another.
            customers[i].TweenIn(i * 0.3f);
        }
    }

    public void ResetIdleTime()
    {
        playerIdleTime = 0;
        // Every input handler calls this, so a tap also closes any idle tooltip shown by
        // ShowATooltip.
        Core.Instance.tooltipManager.HideTooltipImmediately();
    }

    void ShowATooltip()
    {
        GameObject tooltipTargetGO = null;
        string tooltipText = string.Empty;
        bool showingAdsTooltip = false;

        AmuletID[] amuletIDs = (AmuletID[])System.Enum.GetValues(typeof(AmuletID));
        // Checks the hint indices from 2 down to 0; each index matches an AmuletID value and a
        // hint button. The first pass looks for a hint that is used up but has an ad ready.
        for (int i = 2; i >= 0; i--)
        {
            // Each of the first three AmuletID names needs an AdsTarget member named "Hint" plus
            // that name; otherwise Enum.Parse throws.
            AdsTarget adsTarget = (AdsTarget)System.Enum.Parse(typeof(AdsTarget), "Hint" + amuletIDs[i].ToString()); // e.g. "HintMagnet

            if (SaveManager.playerData.currentAmulet[i] <= 0 && WrapperClass.IsAdReady(AdsID.Helper, adsTarget))
            {
                showingAdsTooltip = true;
                tooltipTargetGO = hintButtons[i];
                tooltipText = amuletIDs[i].ToString();
                break;
            }
        }

        // With no ad to offer, the tooltip points at the highest-index hint the player still owns;
        // if all counts are zero, nothing is shown.
        if (!showingAdsTooltip)
        {
            for (int i = 2; i >= 0; i--)
            {
                if (SaveManager.playerData.currentAmulet[i] > 0)
                {
                    tooltipTargetGO = hintButtons[i];
                    tooltipText = amuletIDs[i].ToString();
                    break;
                }
            }

            if (tooltipTargetGO != null)
            {
                Core.Instance.tooltipManager.ShowTooltip(string.Empty, LeanLocalization.GetTranslationText("idle_hint_info") + " " + tooltipText, tooltipTargetGO.transform.position, TooltipArrow.AUTO, 175f);
            }
        }
        else
        {
            if (tooltipTargetGO != null)
            {
                Core.Instance.tooltipManager.ShowTooltip(string.Empty, string.Format(LeanLocalization.GetTranslationText("ads_hint_info"), tooltipText), tooltipTargetGO.transform.position, TooltipArrow.AUTO, 175f);
            }
        }
    }

    void Update()
    {
        if (Core.Instance.isLoadingScene) return;

        if (!Core.Instance.windowManager.currentActiveWindow && !Core.Instance.dialogueManager.IsShowing) 
        {
            // While no window or dialogue is open, game over or a visible tooltip returns here, so
            // the key handling below is skipped too.
            if (gameOver)
                return;

            if (Core.Instance.tooltipManager.IsShowing)
                return;

            playerIdleTime += Time.deltaTime;
            // After more than 10 s idle the counter restarts, so the tooltip comes back every 10 s
            // while the player stays idle.
            if(playerIdleTime > 10)
            {
                playerIdleTime = 0;
                ShowATooltip();
            }
        }

        if (!Core.Instance.blockInput)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape pauses only during live play: not after game over, not over a window or
                // dialogue, and only after the loading screen has finished tweening out.
                if(!gameOver && Core.Instance.windowManager.currentActiveWindow == null && !Core.Instance.dialogueManager.IsShowing && Core.Instance.loadingController.IsDoneTweenOut)
                    PauseGame();
            }
            else if(Input.GetKeyDown(KeyCode.Tab))
            {
                if(Settings.cheatActivate && Core.Instance.windowManager.currentActiveWindow == null)
                    LevelEnded();
            }
            else if (Input.GetKeyDown(KeyCode.Space))
            {
                if (Settings.cheatActivate && Core.Instance.windowManager.currentActiveWindow == null)
                {
                    hoSystem.AutoClickCorrectItem();
                }
            }
        }

        // secret combo for cheating
        if (Settings.cheatActivate && !Core.Instance.blockInput && Input.GetKeyDown(KeyCode.A))
        {
            Core.Instance.amuletsManager.AddAmuletCount(AmuletID.Magnet);
            Core.Instance.amuletsManager.AddAmuletCount(AmuletID.Binoculars);
            Core.Instance.amuletsManager.AddAmuletCount(AmuletID.Magnifier);
        }
        
    }

    public void OnButtonClick(string btnName)
    {
        ResetIdleTime();
        SoundManager.PlaySFX("button_click");

        if (btnName.Contains("hint"))
        {
            // Button names must read "hint" plus a digit at index 4: "hint2" gives index 1, and so
            // AmuletID 1.
            int hintIdx = (int)Char.GetNumericValue(btnName[4]) - 1; // break down the string then convert the number to int, e.g. "hint2" -> '2' -> 2
            AmuletID id = (AmuletID)hintIdx;

            if (Core.Instance.amuletsManager.GetAmuletCount(id) > 0)
            {
                // Counters, quests and the saved count change only when the hint system reports
                // that the hint was applied.
                if (hoSystem.UseHint(id))
                {
                    HOSystem.useHintCount++;

                    switch (id)
                    {
                        case AmuletID.Magnifier:
                            Core.Instance.dialogueManager.DialogueEvent.Invoke("use_magnifier");
                            HOSystem.useMagnifierCount++;
                            break;
                        case AmuletID.Binoculars:
                            Core.Instance.dialogueManager.DialogueEvent.Invoke("use_binoculars");
                            HOSystem.useBinocularsCount++;
                            break;
                        case AmuletID.Magnet:
                            Core.Instance.dialogueManager.DialogueEvent.Invoke("use_magnet");
                            HOSystem.useMagnetCount++;
                            break;
                    }

                    HOSystem.usedHint = true;
                    Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.USE_HINT);

                    Core.Instance.amuletsManager.DecreaseAmuletCount(id);
                    OnHintCountChanged();

                    Dictionary<string, System.Object> eventParam = new Dictionary<string, System.Object>();
                    eventParam.Add("HintID", id.ToString());
                    WrapperClass.LogEvent("Use HO Hint", eventParam);
                }
            }
            else
            {
                AdsTarget adsTarget = (AdsTarget) Enum.Parse(typeof(AdsTarget), "Hint" + id.ToString()); // e.g. "HintMagnet

                // The ad helper is offered at most once per scene and is shared with the rescue
                // offer in LevelEnded; otherwise the purchase window opens.
                if (!helperShowed) {
                    if (Settings.testIapAndAds || WrapperClass.IsAdReady(AdsID.Helper, adsTarget)) {
                        // Indexed by hintIdx, so hint buttons 1, 2 and 3 give 2, 1 and 1 amulets.
                        int[] rewardAmount = new int[] { 2, 1, 1 };   //Magnifier, Binoculars, Magnet

                        Core.Instance.windowManager.ShowWindow("AllScene/WHelper", new WHelperData()
                        {
                            amuletID = id,
                            spriteName = Utilities.PascalCaseToSnakeCase(id.ToString().ToLower()),
                            description = string.Format(LeanLocalization.GetTranslationText("amulet_helper"), rewardAmount[hintIdx].ToString(), id.ToString()),
                            acceptedAction = () => {
                                helperShowed = true;
                                // Accepting marks the helper as used and adds the reward;
                                // OnHintCountChanged then refreshes the button counts.
                                Core.Instance.amuletsManager.AddAmuletCount(id, rewardAmount[hintIdx]);
                                OnHintCountChanged();
                            },
                            declinedAction = () => {
                                Core.Instance.windowManager.ShowWindow("AllScene/WBuyAmulet", id);
                            }
                        });
                    }
                    else {
                        Core.Instance.windowManager.ShowWindow("AllScene/WBuyAmulet", id);
                    }
                }
                else {
                    Core.Instance.windowManager.ShowWindow("AllScene/WBuyAmulet", id);
                }
            }
            return;
        }

        switch (btnName)
        {
            case "pause": PauseGame(); break;
            case "minus":
                {
                    if (Settings.cheatActivate)
                    {
                        cheatTouchCount++;
                        if (cheatTouchCount >= 3)
                        {
                            // Three cheat taps drop the timer by way of ResetTimer(0.15f), then
                            // the shared count starts over.
                            timerManager.ResetTimer(0.15f);
                            cheatTouchCount = 0;
                        }

                    }
                }
                break;
            case "plus":
                {
                    if(Settings.cheatActivate)
                    {
                        cheatTouchCount++;
                        if (cheatTouchCount >= 3)
                        {
                            LevelEnded();
                            cheatTouchCount = 0;
                        }
                    }                
                }
                break;
            default: break;
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }

    public void PauseGame()
    {
        ResetIdleTime();
        Core.Instance.windowManager.ShowWindow("AllScene/WPauseGame");
    }

    public void LevelEnded()
	{
        ResetIdleTime();
        if (gameOver) return;

        // Outside events, the Express and MultiExpress modes and oneByOne mode never get the
        // rescue offer.
        bool ignoreItemPenalty = (LevelingManager.levelMode != LevelingManager.LevelMode.Event && (HOGameplayManager.HOGameMode == HOGameMode.Express ||
                                  HOGameplayManager.HOGameMode == HOGameMode.MultiExpress || HOSystem.oneByOneMode));

        // The rescue is offered only when time ran out with customers still left, no helper has
        // been used in this scene and an ad is ready.
        if (timerManager.timesUp && customersLeft > 0 && !ignoreItemPenalty && !helperShowed && WrapperClass.IsAdReady(AdsID.Helper, AdsTarget.RescueHelper))
        {
            // Keeps a second call from stacking another helper window.
            if (Core.Instance.windowManager.IsWindowCurrentlyActive("WHelper")) return;

            helperShowed = true;
            // Makes OnTimeUpdated rebuild the lost milestones once the reset timer is back to at
            // least 30 percent.
            helped = true;
            Core.Instance.windowManager.ShowWindow("AllScene/WHelper", new WHelperData()
            {
                description = LeanLocalization.GetTranslationText("ho_rescue_info"),
                acceptedAction = () => 
                {
                    helperCalled = true;

                    timerManager.ResetTimer(0.5f);

                    for (int i = 0; i < customers.Count; i++)
                    {
                        // Sets up every customer again, passing true, for the extra time.
                        customers[i].SetUpCustomer(true);
                    }
                }, 
                declinedAction = () => 
                {
                    // Declining calls this method again; helperShowed is now set, so that call
                    // finishes the round.
                    LevelEnded();
                }
            });            
        }
        else
        {
            // Set first so that later calls return early at the gameOver check.
            gameOver = true;

            if (Debug.isDebugBuild)
            {
                Debug.Log("LEVEL ENDED");
            }

            timerManager.disabled = true;

            float averageSatisfaction = HOCustomer.totalSatisfaction / (customersServed);
            if (Debug.isDebugBuild)
            {
                Debug.Log("Average Satisfaction: " + averageSatisfaction);
            }

            // This stays false in the code shown, so the result block below always runs.
            bool decorOnly = false;




            if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
            {
                SaveManager.playerData.eventData.playCount++;
            }

            if (!decorOnly)
            {
                if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
                {
                    WBonusPackage.IncreaseRequirementCounter(1);      //Count Level played for showing IAP starter pack

                    LevelingManager.IncreaseLevelPlayed();
                    // achievements
                    if (hoSystem.elvevanLogoFound > 0)
                    {
                        Core.Instance.achievementsManager.IncreaseCounter(AchievementID.ElvevanFan, hoSystem.elvevanLogoFound);
                    }
                    if (hoSystem.coinScatteredFound > 0)
                    {
                        Core.Instance.achievementsManager.IncreaseCounter(AchievementID.CoinCollector, hoSystem.coinScatteredFound);
                    }

                    if (HOSystem.allItemsTo1Customer)
                        Core.Instance.achievementsManager.IncreaseCounter(AchievementID.MasterTrader, itemsFound);
                    else
                    {
                        Core.Instance.achievementsManager.IncreaseCounter(AchievementID.MasterTrader, customersServed);
                    }

                    //Update hoPLayedCount untuk memeriksa apakah player sudah HO mode untuk unlocked HO Item ID 7-9 (Shop)
                    HOUtilities.IncreaseHOPlayedCount();

                    // When the level count reads 1 after the increase above, the game loads the
                    // decor scene and returns, so no completion window opens and the save at the
                    // end does not run.
                    if (SaveManager.playerData.currentLevelPlayed == 1)
                    {
                        Core.Instance.LoadScene(SceneID.DecorScene, null);
                        return;
                    }
                    else
                    {
                        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.FIND_LOOSE_COIN, hoSystem.coinScatteredFound);
                        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.FIND_LOGO, hoSystem.elvevanLogoFound);
                        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.SELL_ITEMS, itemsFound);

                        if (!HOSystem.usedHint)
                        {
                            Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.COMPLETE_HO_NOHINT);
                        }
                    }
                }

                // Quest rounds save and return here, so they get no time bonus, no event counts
                // and no completion window.
                if (HOGameplayManager.hoIsQuest)
                {
                    SaveManager.SaveGame(true);
                    return;
                }

                // 40 percent of the seconds left, rounded down: 37.5 s gives 15.
                int timeBonus = Mathf.FloorToInt((timerManager.timeLeft * 0.4f) * 1f);
                if (HOGameplayManager.HOGameMode == HOGameMode.Express || HOGameplayManager.HOGameMode == HOGameMode.MultiExpress || HOSystem.oneByOneMode)
                {
                    timeBonus = 0;
                }

                if (timeBonus < 0) timeBonus = 0;

                // Stores the time left as a whole percentage, the same scale the milestones use.
                Core.Instance.GameCondition.Set(ConditionType.duration, (int)((timerManager.timeLeft / timerManager.totalTime) * 100));
                Core.Instance.GameCondition.Set(ConditionType.find_logo, hoSystem.elvevanLogoFound);
                Core.Instance.GameCondition.Set(ConditionType.find_loose_coin, hoSystem.coinScatteredFound);
                Core.Instance.GameCondition.Set(ConditionType.use_hint, HOSystem.useHintCount);
                Core.Instance.GameCondition.Set(ConditionType.use_magnifier, HOSystem.useMagnifierCount);
                Core.Instance.GameCondition.Set(ConditionType.use_binoculars, HOSystem.useBinocularsCount);
                Core.Instance.GameCondition.Set(ConditionType.use_magnet, HOSystem.useMagnetCount);
                // Total coins earned: completion bonus, plus time bonus, plus money from served
                // items, plus the logo reward times the logos found.
                Core.Instance.GameCondition.Set(ConditionType.earn_coin, (int)(MoneyWorth.COMPLETION_BONUS + timeBonus + moneyGotFromCoins + hoSystem.elvevanLogoFound * MoneyWorth.ELVEVAN_LOGO));
                Core.Instance.GameCondition.Set(ConditionType.play_ho, 1);
                Core.Instance.GameCondition.Set(ConditionType.ho_item, itemsFound);

                WEvent.AddCompleteCount();
                WEvent.AddDailyCompleteCount();

                // Event drop rounds report how many milestones are left, which is the number of
                // markers that were not greyed out.
                int dropItems = (WEvent.isEventActive() && WEvent.IsDropEventItemMode() && LevelingManager.levelMode == LevelingManager.LevelMode.Event) ? milestone.Count : 0;

                StartCoroutine(ShowLevelComplete(new WLevelCompleteData
                {
                    custServed = customersServed,
                    goalTarget = (HOSystem.allItemsTo1Customer) ? 1 : hoSystem.listedCount,
                    satisfaction = (int)averageSatisfaction,
                    timeBonus = timeBonus,
                    itemsFound = itemsFound,
                    totalCoinsScattered = HOSystem.numberOfCoinsShowed,
                    coinsFound = hoSystem.coinScatteredFound,
                    logoFound = hoSystem.elvevanLogoFound,
                    moneyGot = coinsManager.totalValue,
                    moneyFromItem = moneyGotFromCoins,
                    decorOnly = decorOnly,
                    zoomUsed = hoSystem.zoomUsed,
                    helperCalled = helperCalled,
                    eventItemDrop = dropItems
                }));
            }

            SaveManager.SaveGame(true);
        }
    }
	
    IEnumerator ShowLevelComplete(WLevelCompleteData completeData)
    {
        // Waits one frame at a time while a window with a non-empty name is open, so the result
        // window does not cover it.
        while (Core.Instance.windowManager.currentActiveWindow && Core.Instance.windowManager.currentActiveWindow.name != string.Empty)
        {
            yield return 0;
        }
        Core.Instance.windowManager.ShowWindow("HO/WLevelComplete", completeData);
    }

    // coin is special, it is collected at the same time when the timer ends, or when all customers have left.
    // thus it is special, which is why it has to be collected in Core (if we do it in HOGameplayManager, it will conflict when the window is shown over)
    public void CheckToCollectCoins()
    {
        if (HOCustomer.totalActiveCustomers == 0)
        {
            // Needs no active customers, and also either no customers left or time run out;
            // customers whose coin is already tweening are skipped.
            if (customersLeft <= 0 || timerManager.timesUp)
            {
                for (int i = 0; i < HOSystem.customerCount; i++)
                {
                    if (customers[i].tweeningCoin == false)
                    {
                        customers[i].OnCoinTouch();
                    }
                }
            }
        }
    }

    public void CheckForHintPurchaseTutorial()
    {
    }

    void OnCustomersTouched(object sender, EventArgs e)
    {
        ResetIdleTime();
        MetaGesture touchData = sender as MetaGesture;

        // Splits the screen width into fifths: x = 0.45 gives customer 2, and with three customers
        // x = 0.95 gives 4, which the clamp turns into 2.
        int customerIdx = (int)(touchData.NormalizedScreenPosition.x / 0.2f);
        customerIdx = Mathf.Clamp(customerIdx, 0, HOSystem.customerCount - 1);
        customers[customerIdx].OnCoinTouch();
    }

    public void TimesUp()
    {
        // In Express mode the timer covers one item, so time running out settles the single
        // customer's current item and sends that customer off instead of ending the round.
        if(HOGameplayManager.HOGameMode == HOGameMode.Express)
        {
            hoSystem.hoItems[customers[0].itemsWanted[0]].items[0].found = true;
            customers[0].itemsWanted.RemoveAt(customers[0].itemsWanted.Count - 1);
            customers[0].TweenOut(null, true);
        }
        else if(HOGameplayManager.HOGameMode == HOGameMode.MultiExpress)
        {
            // MultiExpress does the same for each customer that is still active.
            for (int i = 0; i < HOSystem.customerCount; i++)
            {
                if (customers[i].active)
                {
                    hoSystem.hoItems[customers[i].itemsWanted[0]].items[0].found = true;
                    customers[i].itemsWanted.RemoveAt(customers[i].itemsWanted.Count - 1);
                    customers[i].TweenOut(null, true);
                }
            }
		}
		else
		{
			// In the other modes the flag is what lets the coin check and the rescue check in
			// LevelEnded go ahead.
			timerManager.timesUp = true;
            CheckToCollectCoins();
		}
    }

    public void UpdateCustomersLeftText()
    {
        // When all items go to one customer, progress counts items found; otherwise it counts
        // customers served. Either one is shown against listedCount, for example "3 / 8".
        if(HOSystem.allItemsTo1Customer && HOGameplayManager.HOGameMode != HOGameMode.ItemHunt)
        {
            customersText.text = String.Empty + itemsFound.ToString() + " / " + hoSystem.listedCount.ToString();
        }
        else
        {
            customersText.text = String.Empty + customersServed.ToString() + " / " + hoSystem.listedCount.ToString();
        }
    }
    public void OnHintCountChanged()
    {
        for (int i = 0; i < hintButtons.Length; i++)
        {
            // Looks up each text component again and reads the saved counts, so the buttons match
            // the save data after any change.
            hintButtonTexts[i] = hintButtons[i].transform.Find("Count/Text").GetComponent<TextMeshProUGUI>();
            int count = SaveManager.playerData.currentAmulet[i];
            hintButtonTexts[i].text = count.ToString();
            Debug.Log(count.ToString());
        }
    }
    void OnDialogueEventTriggered(string evt)
    {
        if (evt.Equals("window_opened"))
        {
        }
    }

    void OnDialogueActionTriggered(string action)
    {
        ResetIdleTime();
        // This action brings in customers 0 and 1, so there must be at least two customers.
        if(action == "tween_in_first2_customer")
        {
            customers[0].TweenIn(0f);
            customers[1].TweenIn(0.3f);
        }
        else if(action == "tween_in_all_customer")
        {
            // Brings in all customers only when no memory-flash start text object exists.
            if (hoSystem.memoryFlashStartTextGO == null)
                TweenInAllCustomers();
        }
        else if(action == "give_gems_and_storage")
        {
        }
    }
}
