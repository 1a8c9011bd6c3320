/*
 * Runs a countdown on a required Slider, which shows timeLeft, while actualTimeLeft decides when
 * time is up. Update does nothing until Init sets the totals. The countdown holds while it is
 * paused or disabled, while a dialogue, a window or an unfinished loading tween is active, or
 * while hints show in Express mode. After time runs out, timesUpAction fires once, and ResetTimer
 * allows it to fire again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Slider))]
public class TimerManager : MonoBehaviour
{
    public delegate void OnTimeUpdated();
    public OnTimeUpdated TimeUpdated;

    public Slider slider;

    public HOSystem hoSystem;
    public bool paused;

    public bool disabled; //physical disabled

    public float timeLeft, actualTimeLeft;
    public float totalTime;

    public UnityAction timesUpAction = null;
    public bool timesUp = false;
    public bool calledTimesUp = false;
    /// <summary>
    /// Multiplies deltaTime, so 2 runs the countdown twice as fast.
    /// </summary>
    public float timeScale;

    public float timerWidth;

    bool initialized = false;

    public void Init(float totalTime, UnityAction timesUpAction, float timeScale = 1f)
    {
        if (Debug.isDebugBuild)
            Debug.Log("Total Time: " + totalTime);

        // Runs before the new totals are set, so it works with the previous values. The slider is
        // then set directly below.
        UpdateTimerEffect();

        this.totalTime = timeLeft = actualTimeLeft = totalTime;
        this.timesUpAction = timesUpAction;
        this.timeScale = timeScale;

        slider.maxValue = totalTime;
        slider.value = totalTime;

        initialized = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!initialized) return;

        bool stopCount = false;

        // The countdown continues while the value is zero or more. The times-up branch runs on the
        // first frame after it goes negative.
        if (actualTimeLeft >= 0f)
        {
            if (paused || disabled || ((hoSystem.totalHintShowing > 0 && HOGameplayManager.HOGameMode == HOGameMode.Express) || Core.Instance.dialogueManager.currentDialogueId >= 0 || Core.Instance.windowManager.currentActiveWindow != null || Core.Instance.loadingController.IsDoneTweenOut == false))
            {
                // Returning here also skips UpdateTimerEffect and TimeUpdated, so listeners get no
                // update while the countdown is held.
                return; //hold everything
            }
            else
            {
                if(!stopCount || HOGameplayManager.HOGameMode == HOGameMode.Express || HOGameplayManager.HOGameMode == HOGameMode.MultiExpress
                    || HOSystem.oneByOneMode || !HOGameplayManager.storyMode)
                    timeLeft -= Time.deltaTime * timeScale;

                actualTimeLeft -= Time.deltaTime * timeScale;

                UpdateTimerEffect();

                if (TimeUpdated != null)
                    TimeUpdated();
            }
        }
        else
        {
            UpdateTimerEffect();

            if (TimeUpdated != null)
                TimeUpdated();

            // calledTimesUp keeps timesUpAction from running again on later frames, while
            // TimeUpdated keeps firing every frame.
            if (!calledTimesUp)
            {               
                if(!stopCount || HOGameplayManager.HOGameMode == HOGameMode.Express || HOGameplayManager.HOGameMode == HOGameMode.MultiExpress
                    || HOSystem.oneByOneMode || !HOGameplayManager.storyMode)
                {
                    timesUpAction();
                    calledTimesUp = true;
                }
            }
        }
    }

    public void ResetTimer(float percent = 1f)
    {
        // Example: percent 0.5 with a totalTime of 60 sets both counters to 30.
        actualTimeLeft = timeLeft = percent * totalTime;

        timesUp = false;
        calledTimesUp = false;
    }

    public void UpdateTimerEffect()
    {
        // Guards against a slider update before Init, or with a total of zero.
        if (totalTime <= 0.01f) return; //Time still not initiated or total 0

        slider.value = (timeLeft);
    }

}
