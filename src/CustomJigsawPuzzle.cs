/*
 * Runs one timed jigsaw round on top of the JigsawPuzzle base class by filling in its callbacks.
 * PuzzleStart and PiecePlaced keep a "placed/total" counter text up to date. PuzzleSolved stores
 * the result and schedules endGame, which stops the timer, reports quests and game conditions, and
 * opens the completion window. OnEnable subscribes to the timer's empty event, which can reveal a
 * helper button; accepting the helper window refills the timer. The Escape key and pauseGame both
 * open the pause window with the same placement.
 */
using UnityEngine;
using Elvevan.UI;
using Elvevan.Puzzles;
using DG.Tweening;
using TMPro;

public class CustomJigsawPuzzle : JigsawPuzzle {

    /// <summary>
    /// Read-only views of results that are written only in PuzzleSolved, apart from _solved, which
    /// PuzzleStart resets.
    /// </summary>
    public bool solved { get { return _solved; } }
    public int moves { get { return _moves; } }
    public float time { get { return _time; } }

    private float _LightUp = 0f;
    private float _Color = 0f;
    public GameTimerController timerController;
    public GameObject quadBg;
    public TextMeshProUGUI targetText;

    private bool _solved;
    private int _moves;
    private float _time;

    public UnityEngine.UI.Button helperButton;
    /// <summary>
    /// Once OnHelperSuccess sets this, TimerEmptyAction no longer shows the helper button, and
    /// endGame passes it on to the completion window.
    /// </summary>
    public bool helperCalled = false;

    void Start(){
        // Clearing first stops condition values from an earlier game leaking into the Set calls
        // made in endGame.
        Singleton<Core>.Instance.GameCondition.Clear();
        Singleton<Core>.Instance.GameCondition.game = Game.Jigsaw;
    }

    void Update()
    {
        base.Update();

        // Pause opens only if input is not blocked, the puzzle is unsolved, no window or dialogue
        // is showing and the loading tween-out has finished. The solved check also covers the 1.5
        // second delay before endGame.
        if(!Singleton<Core>.Instance.blockInput && 
            Input.GetKeyDown(KeyCode.Escape) && 
            !solved && 
            Singleton<Core>.Instance.windowManager.currentActiveWindow == null && 
            !Singleton<Core>.Instance.dialogueManager.IsShowing && 
            Singleton<Core>.Instance.loadingController.IsDoneTweenOut
        ){
                Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WPauseGame");
                // These are the same z offsets used in pauseGame and HelperGame (window at -30,
                // black background at -0.3), so keep all three in step.
                Singleton<Core>.Instance.windowManager.currentActiveWindow.transform.localPosition = new Vector3(0, 0, -30);
                Singleton<Core>.Instance.windowManager.blackBG.transform.position = new Vector3(0, 0, -0.3f);
        }
    }

    protected override void PuzzleStart()
    {
        this._solved = false;
        // For a 5x4 board this shows "0/20" at the start.
        targetText.text = piecesPlaced.ToString() + "/" + pieceCount.ToString();
    }

    protected override void ActivatePiece(GameObject piece)
    {
    }

    protected override void DeactivatePiece(GameObject piece)
    {
    }

    protected override void PiecePlaced(GameObject piece)
    {
        targetText.text = piecesPlaced.ToString() + "/" + pieceCount.ToString();
    }

    protected override void PuzzleSolved(int moves, float time)
    {
        this._solved = true;
        this._moves = moves;
        this._time = time;

        // DOTween runs endGame 1.5 seconds later, not within this callback.
        DOVirtual.DelayedCall(1.5f, ()=>endGame());

    }

    void OnEnable() {
        // OnDisable removes this listener, so enabling the component again does not register it
        // twice.
        timerController.TimerEmptyEvent.AddListener(TimerEmptyAction);
    }

    void OnDisable() {
        // While Core reports that the app is quitting, the listener is left in place and no
        // removal is attempted.
        if(Core.isQuitting)
            return;
        timerController.TimerEmptyEvent.RemoveListener(TimerEmptyAction);
    }

    void TimerEmptyAction() {
        // The helper is offered only if it has not been used yet and the helper ad is ready.
        // Otherwise an empty timer shows nothing here.
        if (!helperCalled && WrapperClass.IsAdReady(AdsID.Helper, AdsTarget.RescueHelper))
        {
            helperButton.gameObject.SetActive(true);
        }
    }

    private void OnHelperSuccess()
    {
        helperCalled = true;
        // Sets the timer back to full, not just by a fixed amount.
        timerController.setValue(timerController.getMaxValue());
        helperButton.gameObject.SetActive(false);
    }

    public void endGame()
    {
        // Event mode raises the event play count, and Story mode raises levels played and the
        // bonus-package counter. Any other mode does neither.
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            SaveManager.playerData.eventData.playCount += 1;
        }
        else if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            LevelingManager.IncreaseLevelPlayed();
            WBonusPackage.IncreaseRequirementCounter(1);
        }

        timerController.StopTimer();
        quadBg.SetActive(true);
        Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_JIGSAW);
		Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_MINIGAME);
        // The normalized timer value becomes a whole percent, for example 0.427 becomes 42.
        Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.FINISH_JIGSAW_WITH_TIMEREMAIN, (int)(timerController.getNormalizedValue()*100));
        // Time bonus worked from the slider value: 47 gives floor(9.4) = 9, and 9 * 2 = 18.
        double b = System.Math.Floor(timerController.slider.value / 5) * 2;    //Time Bonus
        // The percentage of time used: with a max of 120 and 30 left, (90 / 120) * 100 = 75.
        Singleton<Core>.Instance.GameCondition.Set(ConditionType.duration, (int)((timerController.getMaxValue() - timerController.getValue()) / timerController.getMaxValue() * 100));
        // Coins are the completion bonus plus the time bonus plus pieces placed, truncated to an
        // int.
        Singleton<Core>.Instance.GameCondition.Set(ConditionType.earn_coin, (int)(MoneyWorth.COMPLETION_BONUS + b + piecesPlaced));
        Singleton<Core>.Instance.GameCondition.Set(ConditionType.play_minigame, 1);

        //Event
        WEvent.AddCompleteCount();
        WEvent.AddDailyCompleteCount();

        Singleton<Core>.Instance.windowManager.ShowWindow("JigSaw/WLevelComplete",new Windows.JigSaw.JigSawCompleteData(){
            pieces = piecesPlaced,
            completeReward = MoneyWorth.COMPLETION_BONUS,
            timeBonus = b,
            helperCalled = helperCalled
		});
        // Hides the black background after the completion window is shown.
        Singleton<Core>.Instance.windowManager.blackBG.SetActive(false);
    }

    public void pauseGame()
    {
        Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WPauseGame");
        Singleton<Core>.Instance.windowManager.currentActiveWindow.transform.localPosition = new Vector3(0, 0, -30);
        Singleton<Core>.Instance.windowManager.blackBG.transform.position = new Vector3(0, 0, -0.3f);
    }

    public void HelperGame()
    {
        Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WHelper", new WHelperData()
        {
            description = Lean.Localization.LeanLocalization.GetTranslationText("ho_rescue_info"),
            acceptedAction = OnHelperSuccess,
            declinedAction = null
        });
        Singleton<Core>.Instance.windowManager.currentActiveWindow.transform.localPosition = new Vector3(0, 0, -30);
        Singleton<Core>.Instance.windowManager.blackBG.transform.position = new Vector3(0, 0, -0.3f);
    }

    /// <summary>
    /// Both cheat buttons share this one counter, so minus, minus, plus counts as three touches and
    /// the third one ends the game.
    /// </summary>
    private int cheatTouchCount = 0;
    public void CheatTouch(string name){
        switch(name){
            case "minus" : {
                    if(Settings.cheatActivate){
                        cheatTouchCount++;
                        if(cheatTouchCount >= 3){
                            // Drops the timer to 15% of its maximum.
                            timerController.setValue(0.15f * timerController.getMaxValue());
                            cheatTouchCount = 0;
                        }
                    }
                    break;
                }
            case "plus" : {
                    if(Settings.cheatActivate){
                        cheatTouchCount++;
                        if(cheatTouchCount >= 3){
                            endGame();
                            cheatTouchCount = 0;
                        }
                    }
                    break;
                }
        }
    }

    protected override GameObject ScatterPiece(GameObject piece)
    {
        return null;
    }
}
