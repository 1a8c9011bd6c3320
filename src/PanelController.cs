/*
 * Slides a UI panel with DOTween between the anchored position it had at Awake and an offset of
 * hideDistance along hideDirection. TweenIn always starts from that offset, while TweenOut heads
 * back to it. With startInside, the shown position shifts one distance the other way and TweenOut
 * returns to the original position. During a tween the optional CanvasGroup blocks raycasts.
 * isTweening and tweenedIn track the state, and global panels keep their RectTransform in
 * Core.globalTweens until the tween finishes. UpdateButtons, called at the start of TweenIn, shows
 * or hides named child buttons according to dialogue progress.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(RectTransform))]
public class PanelController : MonoBehaviour {
    public PanelDirection hideDirection;
    public int hideDistance = 200;
    public bool startInside = false;
    public bool isGlobal = false;
    public bool disableOnTweenIn = true;
    public bool isTweening = false;
    public bool tweenedIn = false;
    public bool timeScaleDependent = false;

    CanvasGroup canvasGroup;
    Vector2 v2Dir;
    Vector2 initialPosition;
    RectTransform rectTransform;

    void Awake()
    {
        v2Dir = GetDirectionFromPanelDirection(hideDirection);
        canvasGroup = GetComponent<CanvasGroup>();
        rectTransform = GetComponent<RectTransform>();

        // This position is captured once, so every later tween is measured from where the panel
        // was placed in the scene.
        initialPosition = rectTransform.anchoredPosition;
    }

    public void TweenIn(System.Action onComplete = null)
    {
        UpdateButtons();
        isTweening = true;
        // DOKill stops any running tween on this transform before it jumps, so that tween's
        // OnComplete never runs. For example, a TweenIn started during a TweenOut cancels the
        // pending deactivation.
        rectTransform.DOKill();
        gameObject.SetActive(true);
        // For example, with LEFT, hideDistance 200 and an initial position of (0,0), the panel
        // jumps to (-200,0) and slides back to (0,0).
        rectTransform.anchoredPosition = initialPosition + v2Dir * hideDistance;
        
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = false;
        }
        Vector2 offSetIn = Vector2.zero;
        if (startInside)
        {
            // With startInside and RIGHT at 200, the panel travels from (200,0) to (-200,0), a
            // distance of 400.
            offSetIn = -v2Dir * hideDistance;
        }
        rectTransform.DOAnchorPos(initialPosition + offSetIn, 0.5f).OnComplete(() =>
        {
                if (canvasGroup != null)
                {
                    canvasGroup.blocksRaycasts = true;
                }
                if (isGlobal)
                {
                    Singleton<Core>.Instance.globalTweens.Remove(rectTransform);
                }
            if (this.name == "Play Button Panel" || this.name=="Menu Button Panel")
            {
                // Only the panels named "Play Button Panel" or "Menu Button Panel" broadcast
                // "panel_in" through the dialogue manager.
                Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("panel_in"); // broadcasting event
            }
            if (onComplete != null)
            {
                onComplete();
            }

            tweenedIn = true;
            isTweening = false;
        }).SetEase(Ease.OutSine)
        .SetId(rectTransform).SetUpdate(!timeScaleDependent);

        if (isGlobal)
        {
            // The transform is registered after the tween starts, and the tween's OnComplete
            // removes it again.
            Singleton<Core>.Instance.globalTweens.Add(rectTransform);
        }
    }

    public void UpdateButtons()
    {
        if (this.name == "Menu Button Panel") {

            // dialogueShowed is indexed by dialogue id. A button appears once its dialogue has
            // been shown or is the current one.
            if (SaveManager.playerData.dialogueShowed[13] || Singleton<Core>.Instance.dialogueManager.currentDialogueId==13)
            {
                // transform.Find looks the button up by child name; if no child has that name it
                // returns null, and this line throws.
                transform.Find("Chest Button").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Chest Button").gameObject.SetActive(false);

            }

            // unlocked di 12
            if (SaveManager.playerData.dialogueShowed[12] || Singleton<Core>.Instance.dialogueManager.currentDialogueId == 12)
            {
                transform.Find("IAP Button").gameObject.SetActive(true);
                transform.Find("Daily Quest Button").gameObject.SetActive(true);
                transform.Find("Rooms Button").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("IAP Button").gameObject.SetActive(false);
                transform.Find("Daily Quest Button").gameObject.SetActive(false);
                transform.Find("Rooms Button").gameObject.SetActive(false);
            }
            // event
            if (WEvent.isEventActive())
            {
                transform.Find("Event Button").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Event Button").gameObject.SetActive(false);
            }
            // minigame
            if (SaveManager.playerData.dialogueShowed[14]|| Singleton<Core>.Instance.dialogueManager.currentDialogueId == 14)
            {
                transform.Find("Minigame Button").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Minigame Button").gameObject.SetActive(false);
            }

        }else if (this.name == "Shop Button Panel")
        {
            transform.Find("Shop Button").gameObject.SetActive(SaveManager.playerData.dialogueShowed[4] || Singleton<Core>.Instance.dialogueManager.currentDialogueId == 4);
        }else if(this.name == "Extra Panel")
        {
            // The feedback container appears only when Settings.betaVersion is set and
            // currentLevelPlayed is above 25.
            transform.Find("Feedback Container").gameObject.SetActive(Settings.betaVersion && SaveManager.playerData.currentLevelPlayed>25);
        }
    }

    public void TweenOut(System.Action onComplete = null)
    {
        isTweening = true;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        rectTransform.DOKill();
        if (canvasGroup != null)
        {
            canvasGroup.blocksRaycasts = false;
        }
        Vector2 offsetIn = Vector2.zero;
        if (!startInside)
        {
            // Without startInside the panel moves to the hidden offset; with it, the panel moves
            // back to initialPosition.
            offsetIn = v2Dir * hideDistance;
        }
        rectTransform.DOAnchorPos(initialPosition + offsetIn, 0.5f).OnComplete(() =>
        {
            // When disableOnTweenIn is set, the panel is deactivated once the out tween has
            // finished.
            if (disableOnTweenIn)
            {
                this.gameObject.SetActive(false);
            }

            if (canvasGroup != null)
            {
                canvasGroup.blocksRaycasts = true;
            }

            if (isGlobal)
            {
                Singleton<Core>.Instance.globalTweens.Remove(rectTransform);
            }
            if (this.name == "Shop Button Panel")
            {
                Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("panel_out"); // broadcasting event
            }
            tweenedIn = false;
            isTweening = false;

            if (onComplete != null)
            {
                onComplete();
            }
        }).SetEase(Ease.InSine)
        .SetId(rectTransform).SetUpdate(!timeScaleDependent);

        if (isGlobal)
        {
            Singleton<Core>.Instance.globalTweens.Add(rectTransform);
        }
    }

    Vector2 GetDirectionFromPanelDirection(PanelDirection dir)
    {
        // The switch reads the hideDirection field, not dir, and Awake passes that same field. Any
        // other value yields a zero vector, so the panel doesn't move.
        switch (hideDirection)
        {
            case PanelDirection.UP:
                return Vector2.up;
            case PanelDirection.DOWN:
                return Vector2.down;
            case PanelDirection.LEFT:
                return Vector2.left;
            case PanelDirection.RIGHT:
                return Vector2.right;
            default:
                return Vector2.zero;
        }
    }

    void OnDestroy()
    {
        // During quit the Core singleton is not touched, so OnDestroy returns early.
        if (Core.isQuitting)
        {
            return;
        }
        if (Singleton<Core>.Instance.globalTweens.Contains(rectTransform))
        {
            Singleton<Core>.Instance.globalTweens.Remove(rectTransform);
        }

        rectTransform.DOKill();
    }
}
