/*
 * Connects the Onet board controller to the scene's timer, text, dialogs and game-wide services.
 * Start begins a game on a board size chosen from the saved Onet level, and OnEnable and OnDisable
 * add and remove the same set of event handlers. The timer runs only while the board is ready and
 * not paused, and the ready and paused handlers start and stop it. When the board reports that the
 * game has ended, GameEndedHandler records progress, quests and game conditions, then opens the
 * level-complete window with the coin breakdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Elvevan.Onet;
using Lean.Localization;
using TMPro;

public class OnetGameDataController : MonoBehaviour
{
    const int CASUAL_MODE = 0;
    const int HARD_MODE = 1;

    int gameMode;
    private int GameMode {
        get{ return this.gameMode; }
    }

    bool useTimer = false;

    float chronoValue;

    public OnetGameController onetGameController;

    public Elvevan.UI.DialogController dialogInfoDialogController;
    public Elvevan.UI.DialogController dialogCompleteDialogController;

    public Elvevan.UI.GameTimerController gameTimerController;
    
    public TextMeshProUGUI targetText;
    public TextMeshProUGUI txtFunFact;

    void Start()
    {
        // The game starts before GameCondition is cleared and tagged as Onet, so the end-of-game
        // values set later go into a fresh Onet entry.
        InitGame (CASUAL_MODE);
        
        Core.Instance.GameCondition.Clear();
        Core.Instance.GameCondition.game = Game.Onet;
    }

    #region Events

    #region Booster

    /// <summary>
    /// A count of zero or less shows "+", and any other count shows the number; for example 0 gives
    /// "+" and 3 gives "3".
    /// </summary>
    void SetBoosterText(TextMeshProUGUI text, int count)
    {
        if(count <= 0) {
            text.GetComponent<TextMeshProUGUI>().SetText("+");
        } else {
            text.GetComponent<TextMeshProUGUI>().SetText("" + count);
        }
    }

    #endregion Booster

    void OnEnable() 
    {
        onetGameController.GameReadyEvent += GameReadyEventHandler;
        onetGameController.GamePausedEvent += GamePausedEventHandler;

        onetGameController.CardsBombed += CardsBombedHandler;

        onetGameController.GameEnded += GameEndedHandler;

        onetGameController.CardsMatched += CardsMatchedHandler;

        onetGameController.BombStateChanged += BombStateChangedHandler;

        Core.Instance.storageManager.StorageItemCountChanged += OnStorageItemCountChanged;

        Core.Instance.dialogueManager.DialogueActionEvent.AddListener(OnDialogueActionTriggered);

        // The info dialog is optional, and when it is present, opening it pauses the board and
        // closing it unpauses the board.
        if(dialogInfoDialogController != null) {
            dialogInfoDialogController.openEvent.AddListener(PauseGame);
            dialogInfoDialogController.closedEvent.AddListener(UnpauseGame);
        }
    }

    void OnDisable()
    {
        // While Core.isQuitting is set, nothing is unsubscribed.
        if (Core.isQuitting)
            return;

        onetGameController.GameReadyEvent -= GameReadyEventHandler;
        onetGameController.GamePausedEvent -= GamePausedEventHandler;

        onetGameController.CardsBombed -= CardsBombedHandler;

        onetGameController.GameEnded -= GameEndedHandler;

        onetGameController.CardsMatched -= CardsMatchedHandler;

        onetGameController.BombStateChanged -= BombStateChangedHandler;

        Core.Instance.storageManager.StorageItemCountChanged -= OnStorageItemCountChanged;

        Core.Instance.dialogueManager.DialogueActionEvent.RemoveListener(OnDialogueActionTriggered);

        if (dialogInfoDialogController != null)
        {
            dialogInfoDialogController.openEvent.RemoveListener(PauseGame);
            dialogInfoDialogController.closedEvent.RemoveListener(UnpauseGame);
        }
    }

    private void PauseGame()
    {
        onetGameController.PauseGame();
    }

    private void UnpauseGame()
    {
        onetGameController.UnpauseGame();
    }
    #endregion Events

    private void SetGameMode(int gameMode) 
    {
        this.gameMode = gameMode;
        // Set to true for every mode, so the timer checks in the handlers below pass once
        // SetGameMode has run.
        useTimer = true;
        float defaultSeedValue = 150;
        // 150 / 3 gives 50.
        chronoValue = defaultSeedValue / 3;
        // Max and current value both start at the level time. GameEndedHandler reads the value as
        // time left, which matches a timer that starts full.
        gameTimerController.setMaxValue(LevelingManager.GetLevelTime());
        gameTimerController.setValue(LevelingManager.GetLevelTime());

        gameTimerController.SetTimeScale(-1);
    }

    private void InitGame(int gameMode = CASUAL_MODE) 
    {
        this.SetGameMode(gameMode);
        this.onetGameController.StartGame(this.GetBoard());
        Core.Instance.dialogueManager.CheckForAvailableTutorial();
    }

    /// <summary>
    /// A saved Onet level of 13 or higher gives "8x10" and anything lower gives "6x8"; for example,
    /// level 12 gets "6x8". The game mode is only logged.
    /// </summary>
    public string GetBoard() 
    {
        int onetLvl = SaveManager.playerData.onetLevel;

        Debug.Log("OnetGameDataController : Getting Board with current settings : gamemode = " + this.gameMode + ", onetLevel = " + onetLvl);

        if (onetLvl >= 13)
        {
            return "8x10";
        }
        else
        {
            return "6x8";
        }
    }	

    public void UpdateText()
    {
        // Integer division turns the card count into a pair count; for example, 48 playing cards
        // with 5 matched shows "5 / 24".
        targetText.SetText("" + onetGameController.TotalMactchedCount + " / " + onetGameController.TotalPlayingCards / 2);
    }

    #region Button Handler

    public void ButtonHintClicked() 
    {
        // Clicks are ignored until the board reports it is ready.
        if (!onetGameController.IsGameReady) {
            return;
        }

        // If IsHintShowing returns true, ShowHint is called; if it returns false, the magnifier
        // purchase window opens.
        if(onetGameController.IsHintShowing())
        {
            onetGameController.ShowHint();
        }
        else
        {
            AskToPurchaseMagnifier();
        }
    }

    public void ButtonPlayAgainClicked() {
        InitGame(CASUAL_MODE);
    }

    #endregion

    #region Handler Events

    private void GameReadyEventHandler(bool state) 
    {
        // A ready event that arrives during a pause does not start the timer. The unpause branch
        // in GamePausedEventHandler starts it later.
        if (state && useTimer && !onetGameController.IsPaused) {
            gameTimerController.StartTimer();
        }
    }

    private void GamePausedEventHandler(bool state) 
    {
        Debug.Log("OnetGame paused : " + true);

        if (state) 
        {
            if (useTimer) {
                gameTimerController.StopTimer();
            }
        } 
        else 
        {
            // On unpause, the timer restarts only if the board is already ready; otherwise
            // GameReadyEventHandler starts it.
            if (useTimer && onetGameController.IsGameReady) {
                gameTimerController.StartTimer();
            }
        }
    }

    #endregion Handler Events

    #region Hint

    public void AskToPurchaseMagnifier()
    {
        // Opens the shared purchase window with the magnifier item as its argument.
        Core.Instance.windowManager.ShowWindow("AllScene/WBuyAmulet", AmuletID.Magnifier);
    }

    #endregion Hint

    #region Bomb

    public void ButtonBombClicked() 
    {
        if (!onetGameController.IsGameReady) {
            return;
        }
    }

    public void AskToPurchaseBomb()
    {
        
    }

    #endregion Bomb

    #region Events

    private void CardsMatchedHandler(int originId, int targetId, int content, Direction[] directions) 
    {
        // The "card_matched" event lets tutorial dialogue react to the match. Removing the hint
        // afterwards means a hint is never left on screen after any match.
        Core.Instance.dialogueManager.DialogueEvent.Invoke("card_matched");

        onetGameController.RemoveHint();
    }
    
    private void CardsBombedHandler(List<int> ids, int content) 
    {
    }

    private void NoCardLeftEventHandler() 
    {
        dialogCompleteDialogController.Show();
    }

    private void BombStateChangedHandler(bool state)
    {
    }

    #endregion

    #region ChronoBooster

    public void ButtonChronoClicked() 
    {
        if (!onetGameController.IsGameReady) {
            return;
        }

        // With useTimer false, a localized message window opens instead of the purchase prompt.
        if(!useTimer)
        {
            Core.Instance.windowManager.ShowWindow("AllScene/WInfo", LeanLocalization.GetTranslationText("cannot_use_in_casual"), true);
            return;
        }

        AskToPurchaseChrono();
    }

    public void AskToPurchaseChrono()
    {

    }
    #endregion ChronoBooster

    public void GoToMap() {
        Core.Instance.LoadScene(SceneID.DecorScene);
    }

    public void playNextLevel()
    {
        LevelingManager.PlayNextLevel();
    }

    #region GUIController

    public void ButtonPauseClicked() 
    {
        var popupDialog = (GameObject)Instantiate(Resources.Load("Windows/AllScene/WPauseGame"));
        popupDialog.AddComponent<FontSwitchText>();
        popupDialog.GetComponent<WindowController>().ShowWindow();
    }

    public void ButtonInfoClicked() 
    {
        dialogInfoDialogController.Show();
    }

    #endregion
    private void TimerEmptyAction() 
    {
        onetGameController.EndGame();
    }

    private void GameEndedHandler()
    {
        gameTimerController.StopTimer();

        // The bonus is 40% of the time left, rounded down; for example, 37 seconds left gives
        // floor(14.8) = 14.
        double timeCoinBonus = Mathf.Floor(gameTimerController.getValue() * 0.4f);

        // Event mode counts one more event play. Story mode advances the levels played and the
        // bonus package counter. Other modes do neither.
        if(LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            SaveManager.playerData.eventData.playCount++;
        }
        else if(LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            LevelingManager.IncreaseLevelPlayed();
            WBonusPackage.IncreaseRequirementCounter();
        }

        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_ONET);
        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_MINIGAME);
        // Passes the time left as a whole percent; for example, a normalized value of 0.25 gives
        // 25.
        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.FINISH_ONET_WITH_TIMEREMAIN, (int)(gameTimerController.getNormalizedValue() * 100));

        // Duration is the share of time used; for example, max 120 with 30 left gives 90 / 120 *
        // 100 = 75.
        Core.Instance.GameCondition.Set(ConditionType.duration, 
            (int)((gameTimerController.getMaxValue() - gameTimerController.getValue()) 
            / gameTimerController.getMaxValue() * 100));
        // Coins are the completion bonus plus the time bonus plus one per matched pair, truncated
        // to int.
        Core.Instance.GameCondition.Set(ConditionType.earn_coin, 
            (int)(MoneyWorth.COMPLETION_BONUS + timeCoinBonus + onetGameController.TotalMactchedCount));

        Core.Instance.GameCondition.Set(ConditionType.play_minigame, 1);

        WEvent.AddCompleteCount();
        WEvent.AddDailyCompleteCount();

        // The window gets the same coin parts separately, so it can show each one.
        Core.Instance.windowManager.ShowWindow("Onet/WLevelComplete", new Windows.Onet.OnetCompleteData(){
            paired = onetGameController.TotalMactchedCount,
            completeReward = MoneyWorth.COMPLETION_BONUS,
            timeBonus = timeCoinBonus,
            helperCalled = onetGameController.HelperCalled});
    }

    /// <summary>
    /// One counter is shared by both cheat buttons, and it only counts while Settings.cheatActivate
    /// is on. Whichever button makes the third press fires its own action; for example, minus,
    /// minus, plus ends the game.
    /// </summary>
    int cheatTouchCount = 0;
    public void CheatTouch(string name) 
    {
        switch (name) 
        {
            case "minus":
                if (Settings.cheatActivate) 
                {
                    cheatTouchCount++;
                    if (cheatTouchCount >= 3) 
                    {
                        // Drops the timer to 15% of its max; for example, max 120 becomes 18.
                        gameTimerController.setValue(0.15f * gameTimerController.getMaxValue());
                        cheatTouchCount = 0;
                    }
                }
                break;
            case "plus":
                if (Settings.cheatActivate) 
                {
                    cheatTouchCount++;
                    if (cheatTouchCount >= 3) 
                    {
                        this.GameEndedHandler();
                        cheatTouchCount= 0;
                    }
                }
                break;
        }
    }

    public void ShowCompletedDialog()
    {
        
    }

    public void OnCompleteDialogShowed()
    {
    }

    void OnStorageItemCountChanged(object sender, StorageItemType type, string name, int count, int result)
    {
    }

    void OnDialogueActionTriggered(string action)
    {
        // This dialogue action lets a tutorial step show a possible move.
        if (action == "show_posible_move")
        {
            onetGameController.ShowHint();
        }
    }
}
