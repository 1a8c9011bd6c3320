/*
 * Plays the open and close animations of a UI window with DOTween, moving two slates and scaling
 * the background and optional buttons. Opening first forces a collapsed pose, activates the
 * object, then tweens to full size; closing tweens back and deactivates the object when the
 * background tween ends. All tweens use unscaled time, so windows animate while the game is
 * paused. ShowWindow and CloseWindow pass the request on to Core's window manager rather than
 * animating directly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WindowController : MonoBehaviour
{
    public Image background;
    public RectTransform upperSlate;
    public RectTransform lowerSlate;

    /// <summary>
    /// True from the start of each animation until the background tween completes; slate and button
    /// tweens are not tracked by it.
    /// </summary>
    [HideInInspector] bool _isTweening;
    public bool isTweening
    {
        get
        {
            return _isTweening;
        }
    }

    public bool closableByPressingBack = true;

    public void AnimateShowWindow(Vector2 windowPosition = new Vector2(), System.Action onComplete = null)
    {

        // The default zero vector means keep the current position, so a window cannot be placed at
        // exactly zero through this parameter.
        if (windowPosition != Vector2.zero)
            transform.position = windowPosition;

        // The rect's full height sets where the slates end: each moves to half of it above or
        // below centre.
        float initialHeight = gameObject.GetComponent<RectTransform>().rect.height;

        // Children are found by exact name; a window without them simply skips those parts.
        Transform closeButton = transform.Find("Close Button");
        Transform actionButtonHolder = transform.Find("ActionButtons");

        if (closeButton)
            closeButton.localScale = new Vector3(1, 0, 1);
        
        if (actionButtonHolder)
            actionButtonHolder.localScale = new Vector3(1, 0, 1);


        // Collapsed starting pose, the same one initiateOpenState sets.
        background.transform.localScale = new Vector3(1, 0, 1);

        upperSlate.transform.localPosition = new Vector3(upperSlate.transform.localPosition.x, 30, upperSlate.transform.localPosition.z);
        lowerSlate.transform.localPosition = new Vector3(lowerSlate.transform.localPosition.x, -10, lowerSlate.transform.localPosition.z);


        // Activated before tweening so the animation is visible.
        gameObject.SetActive(true);

        _isTweening = true;
        // SetUpdate(true) runs the tween on unscaled time, so it plays even when Time.timeScale is
        // 0.
        background.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(
            () =>
            {
                _isTweening = false;
                if (onComplete != null)
                    onComplete();

                Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("window_opened");
            }

        );

        // With a 200-unit-high window, the upper slate ends at y 100 and the lower at y -100.
        upperSlate.transform.DOLocalMoveY(initialHeight / 2.0f, 0.2f).SetUpdate(true);
        lowerSlate.transform.DOLocalMoveY(-initialHeight / 2.0f, 0.2f).SetUpdate(true);
        // Buttons start after 0.15 s and end at 0.35 s, after the background finishes at 0.2 s, so
        // onComplete and isTweening = false come before the buttons are fully shown.
        if (closeButton)
            closeButton.DOScaleY(1, 0.2f).SetDelay(0.15f).SetUpdate(true);
        
        if (actionButtonHolder)
        {
            actionButtonHolder.DOScaleY(1, 0.2f).SetDelay(0.15f).SetUpdate(true);

        }

    }

    /// <summary>
    /// Puts the window in the same collapsed pose as AnimateShowWindow without activating it or
    /// starting any tween.
    /// </summary>
    public void initiateOpenState()
    {
        float initialHeight = gameObject.GetComponent<RectTransform>().rect.height;

        Transform closeButton = transform.Find("Close Button");
        Transform actionButtonHolder = transform.Find("ActionButtons");

        if (closeButton)
            closeButton.localScale = new Vector3(1, 0, 1);
        
        if (actionButtonHolder)
            actionButtonHolder.localScale = new Vector3(1, 0, 1);


        background.transform.localScale = new Vector3(1, 0, 1);

        upperSlate.transform.localPosition = new Vector3(upperSlate.transform.localPosition.x, 30, upperSlate.transform.localPosition.z);
        lowerSlate.transform.localPosition = new Vector3(lowerSlate.transform.localPosition.x, -10, lowerSlate.transform.localPosition.z);
      
    }

    public void AnimateCloseWindow(System.Action onComplete = null, System.Action onDeactivate = null)
    {
        _isTweening = true;

        float initialHeight = gameObject.GetComponent<RectTransform>().rect.height;

        // In the completion callback, onComplete runs while the object is still active, and
        // onDeactivate runs after it has been deactivated.
        background.transform.DOScaleY(0, 0.2f).SetEase(Ease.InQuad).SetUpdate(true).OnComplete(
            () =>
            {
                _isTweening = false;

                if (onComplete != null)
                    onComplete();


                gameObject.SetActive(false);

                if (onDeactivate != null)
                    onDeactivate();

                Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("window_closed");
            }
            );

        // Slates close to y 20 and -10.5, not the 30 and -10 that opening starts from.
        upperSlate.transform.DOLocalMoveY(20, 0.2f).SetEase(Ease.InQuad).SetUpdate(true);
        lowerSlate.transform.DOLocalMoveY(-10.5f, 0.2f).SetEase(Ease.InQuad).SetUpdate(true);

        Transform closeButton = transform.Find("Close Button");
        Transform actionButtonHolder = transform.Find("ActionButtons");

        // Buttons collapse in 0.1 s, twice as fast as the background.
        if (closeButton)
            closeButton.DOScaleY(0, 0.1f).SetUpdate(true);
        
        if (actionButtonHolder)
            actionButtonHolder.DOScaleY(0, 0.1f).SetUpdate(true);

    }

    public void ShowWindow(
        Vector2 position = new Vector2(),
        bool useAnim = true,
        System.Action activatedAction = null
    )
    {
        // The window manager decides how to use position, useAnim and the callback.
        Singleton<Core>.Instance.windowManager.ShowWindow(this, position, useAnim, activatedAction);
    }

    public void CloseWindow(
        bool useAnim = true,
        bool destroyOnClose = true,
        System.Action closedAction = null
    )
    {
        Singleton<Core>.Instance.windowManager.CloseWindow(this, useAnim, destroyOnClose, closedAction);
    }

    /// <summary>
    /// Parameterless overload: closes with animation, destroyOnClose true, and no callback.
    /// </summary>
    public void CloseWindow()
    {
        CloseWindow(true, true);
    }
}
