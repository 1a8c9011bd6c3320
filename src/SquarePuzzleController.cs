/*
 * Runs the UI around the square rotation puzzle: it sizes the level timer and opens the pause and
 * helper windows. When the timer empties and a rescue ad is ready, the helper button appears.
 * Accepting the helper refills the timer and hides the button. Declining asks SquarePuzzleSystem
 * to check the board. Button clicks are ignored while SquarePuzzleSystem.main has clicking
 * disabled. helperCalled is passed on to the level-complete window.
 */
using UnityEngine;
using UnityEngine.UI;
using Elvevan.UI;
using TMPro;

public class SquarePuzzleController : MonoBehaviour
{
    public GameObject uiCanvas;
    public GameTimerController gameTimerController;
    public SpriteRenderer boardBase;
    public TextMeshProUGUI targetText;
    public Button helperButton;
    public bool helperCalled;
    /// <summary>
    /// Shared by the minus and plus cheat buttons. Any three presses between them fire the effect
    /// of the button pressed third.
    /// </summary>
    private int cheatTouchCount;

    void Awake()
    {
        // Core is initialized in Awake so that the Start code below can use its managers.
        Singleton<Core>.Instance.Init();
    }

    private void OnEnable()
    {
        // Paired with the removal in OnDisable. The removal is skipped while Core reports
        // quitting.
        gameTimerController.TimerEmptyEvent.AddListener(TimerEmptyAction);
    }
    private void OnDisable()
    {
        if (Core.isQuitting)
            return;
        gameTimerController.TimerEmptyEvent.RemoveListener(TimerEmptyAction);
    }
    private void TimerEmptyAction()
    {
        // The rescue is offered at most once per level, because helperCalled stays true after a
        // rescue.
        if(!helperCalled && WrapperClass.IsAdReady(AdsID.Helper, AdsTarget.RescueHelper))
        {
            helperButton.gameObject.SetActive(true);
        }
    }

    // Use this for initialization
    void Start()
    {
        helperCalled = false;
        int time = LevelingManager.GetLevelTime();
        // A level time of zero or less falls back to 100.
        if(time <= 0) time = 100;
        gameTimerController.setMaxValue(time);
        gameTimerController.setValue(time);

        Singleton<Core>.Instance.dialogueManager.CheckForAvailableTutorial(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape pauses only when input isn't blocked, no window or dialogue is open, and the
        // loading tween has finished. This keeps a pause window from stacking on another.
        if (!Singleton<Core>.Instance.blockInput && Input.GetKeyDown(KeyCode.Escape) && Singleton<Core>.Instance.windowManager.currentActiveWindow == null && !Singleton<Core>.Instance.dialogueManager.IsShowing
            && Singleton<Core>.Instance.loadingController.IsDoneTweenOut)
        {
            PauseGame();
        }
    }

    public void PauseGame()
    {
        Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WPauseGame");
    }

    public void TimesUp()
    {

    }

    public void OnButtonClick(string btnName)
    {
        // clickEnable is false until the board is built and again after completion. In those
        // periods every button, pause included, does nothing and plays no sound.
        if (!SquarePuzzleSystem.main.clickEnable)
            return;
        SoundManager.PlaySFX("button_click");
        switch (btnName)
        {
            case "pause":
                {
                    PauseGame();
                    break;
                }
            case "helper":
                {
                    // The window gets callbacks for both outcomes. Declining rechecks the board,
                    // since the release that normally triggers the check may not come.
                    Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WHelper", new WHelperData
                    {
                        description = Lean.Localization.LeanLocalization.GetTranslationText("ho_rescue_info"),
                        acceptedAction = OnHelperSuccess,
                        declinedAction = SquarePuzzleSystem.main.CheckPuzzle
                    });
                    break;
                }
            case "minus":
                {
                    if (Settings.cheatActivate)
                    {
                        cheatTouchCount++;
                        if (cheatTouchCount >= 3)
                        {
                            // Drops the timer to 15% of its maximum, for example 15 of 100.
                            gameTimerController.setValue(0.15f * gameTimerController.getMaxValue());
                            cheatTouchCount = 0;
                        }
                    }
                    break;
                }
            case "plus":
                {
                    if (Settings.cheatActivate)
                    {
                        cheatTouchCount++;
                        if (cheatTouchCount >= 3)
                        {
                            // Completes the level straight away, whatever the tiles show.
                            SquarePuzzleSystem.main.CompleteLevel();
                            cheatTouchCount = 0;
                        }
                    }
                    break;
                }
        }
    }

    private void OnHelperSuccess()
    {
        helperCalled = true;
        // Refills the timer to its maximum, so the level continues with a full clock.
        gameTimerController.setValue(gameTimerController.getMaxValue());
        helperButton.gameObject.SetActive(false);
    }

    public void UpdateText()
    {

    }
}
