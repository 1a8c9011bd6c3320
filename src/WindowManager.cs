/*
 * Manages a stack of modal windows on the overlay canvas behind a shared dimming background.
 * controllersList holds the open windows in order, with the last one on top, and activeController
 * is the window currently shown. Showing a window moves it to the end of the list. Closing the
 * active window reshows the one below it without animation, or hides the background when none
 * remain. Windows are loaded from Resources by name and get lifecycle notices through SendMessage,
 * mostly with receivers optional. Awake must run first because it builds the background and the
 * level-complete intro object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WindowManager : MonoBehaviour {
    public delegate void OnWindowOpenedHandler(GameObject sender);
    /// <summary>
    /// Raised once a window finishes opening, or right away when it is shown without animation.
    /// </summary>
    public event WindowManager.OnWindowOpenedHandler OnWindowOpened;

    public GameObject blackBG;
    public GameObject preAnimateWindowObject;
    public Animator preAnimateObjectController;
    /// <summary>
    /// Open windows in stacking order; the last entry is the topmost.
    /// </summary>
    private List<WindowController> controllersList;
    private WindowController activeController;

    void Awake()
    {
        controllersList = new List<WindowController>();

        // The background is 80% black at 1024x600 and carries a BoxCollider2D of the same size.
        blackBG = new GameObject("Black BG");
        Image blackBGImage = blackBG.AddComponent<Image>();
        blackBGImage.color = new Color(0, 0, 0, 0.8f);
        blackBG.GetComponent<RectTransform>().sizeDelta = new Vector2(1024, 600);
        blackBG.transform.SetParent(Singleton<Core>.Instance.overlayCanvas.transform, false);

        BoxCollider2D blackBGCollider = blackBG.AddComponent<BoxCollider2D>();
        blackBGCollider.size = new Vector2(1024, 600);

        blackBG.SetActive(false);

        preAnimateWindowObject = (GameObject)Instantiate(Resources.Load<GameObject>("AllScene/PreLevelCompleteAnim"), 
                                                    Singleton<Core>.Instance.overlayCanvas.transform, false);
        preAnimateObjectController = preAnimateWindowObject.GetComponent<Animator>();
    }

    void Update()
    {
        if (!Singleton<Core>.Instance.blockInput)
        {
            // Back closes the top window only when input is not blocked, a window is active, it is
            // not mid-tween and it allows closing by back.
            if (Input.GetKeyDown(KeyCode.Escape) && activeController != null && !activeController.isTweening && activeController.closableByPressingBack)
            {
                CloseActiveWindow();
            }
        }
    }

    public GameObject currentActiveWindow
    {
        get
        {
            if (activeController != null)
            {
                return activeController.gameObject;
            }

            return null;
        }
    }

    /// <summary>
    /// Shows the window.
    /// </summary>
    /// <param name="controller">Controller of the window.</param>
    /// <param name="position">Position the window animates from.</param>
    /// <param name="useAnim">If set to <c>true</c> use animation.</param>
    public void ShowWindow(WindowController controller, Vector2 position = default, bool useAnim = true,
        Action onComplete = null)
    {
        controller.gameObject.AddComponent<FontSwitchText>();
        // Reparenting happens before the early return, so even the already-active window is moved
        // under the overlay canvas.
        controller.transform.SetParent(Singleton<Core>.Instance.overlayCanvas.transform, false);

        if (activeController == controller) return;

        // Re-showing a window already in the list moves it to the end so it becomes topmost; for
        // example, [A, B] becomes [B, A] when A is shown.
        if (!controllersList.Contains(controller))
        {
            controllersList.Add(controller);
        }
        else
        {
            controllersList.Remove(controller);
            controllersList.Add(controller);
        }

        if (activeController != null)
        {
            activeController.SendMessage("OnWindowDeactivated", SendMessageOptions.DontRequireReceiver);
        }

        activeController = controller;

        // These SetAsLastSibling calls set the draw order: background, then the intro object, then
        // the window on top.
        blackBG.SetActive(true);
        blackBG.transform.SetAsLastSibling();
        preAnimateWindowObject.transform.SetAsLastSibling();
        controller.transform.SetAsLastSibling();
        controller.gameObject.SetActive(true);

        controller.SendMessage("OnWindowActivated", SendMessageOptions.DontRequireReceiver);

        if (useAnim)
        {
            // Level-complete and level-up windows are hidden while the intro animation plays, and
            // animateLevelComplete reveals them afterward.
            if (controller.gameObject.name == "WLevelComplete" || controller.gameObject.name == "WLevelUp")
            {
                controller.gameObject.SetActive(false);
                preAnimateWindowObject.SetActive(true);
                if (controller.gameObject.name == "WLevelComplete")
                    preAnimateWindowObject.transform.Find("Text").GetComponent<TextMeshProUGUI>()
                        .SetText("Level Complete");
                else
                    preAnimateWindowObject.transform.Find("Text").GetComponent<TextMeshProUGUI>().SetText("Level Up");
                preAnimateObjectController.enabled = true;
                preAnimateObjectController.Play("PreLevelCompleteAnim");
                StartCoroutine(animateLevelComplete(controller, position));
            }
            else
            {
                SoundManager.PlaySFX("window_appears");
                preAnimateWindowObject.SetActive(false);

                controller.AnimateShowWindow(position, () =>
                {
                    OnWindowShowAnimationCompleted(controller);
                    if (OnWindowOpened != null)
                    {
                        OnWindowOpened(controller.gameObject);
                    }

                    Core.Instance.dialogueManager.RefreshDialogHierarchy();
                });
            }
        }
        else
        {
            // The non-animated path, also used to reshow the window below a closed one, skips the
            // OnWindowOpened message but still raises the event and sends OnWindowReactivated.
            OnWindowShowAnimationCompleted(controller, false);
            if (OnWindowOpened != null)
            {
                OnWindowOpened(controller.gameObject);
            }
            controller.SendMessage("OnWindowReactivated", SendMessageOptions.DontRequireReceiver);
        }
    }

    public GameObject ShowWindow(string windowName, object data = null, bool useAnim = true, Action activatedAction = null, Action showedAction = null)
    {
        blackBG.transform.position = Vector3.zero;

        GameObject windowObject = Instantiate(Resources.Load("Windows/" + windowName)) as GameObject;
       
        // The object is named after the last path segment, so "AllScene/WInfo" becomes "WInfo";
        // IsWindowCurrentlyActive and the level-complete checks compare against this name.
        windowObject.name = windowName.Substring(windowName.LastIndexOf("/") + 1);

        windowObject.SetActive(true);

        if (data != null)
        {
            // This SendMessage requires a receiver, so Unity reports an error if the window has no
            // InitWithData handler.
            windowObject.SendMessage("InitWithData", data);
        }

        if (windowObject.name == "WLevelComplete")
        {
            SoundManager.PlaySFX(SoundManager.Load("levelcomplete_show"));
            windowObject.SetActive(false);
        }

        WindowController controller = windowObject.GetComponent<WindowController>();
        // Without a WindowController, an error is logged but the created object is still returned.
        if (controller != null)
        {
            ShowWindow(controller);
        }
        else
        {
            Debug.LogError("WindowManager.ShowWindow() : no window controller found");
        }

        return windowObject;
    }

    private void OnWindowShowAnimationCompleted(WindowController controller, bool sendOpenedMessage = true)
    {
        if(sendOpenedMessage)
            controller.SendMessage("OnWindowOpened", SendMessageOptions.DontRequireReceiver);
    }

    private IEnumerator animateLevelComplete(WindowController controller, Vector2 position = default)
    {
        // Polls once per frame until the animator leaves the intro state, so that state must
        // transition out for the window to appear.
        while (preAnimateObjectController.GetCurrentAnimatorStateInfo(0).IsName("PreLevelCompleteAnim"))
        {
            yield return 0;
        }

        preAnimateWindowObject.SetActive(false);
        preAnimateObjectController.enabled = false;
        controller.gameObject.SetActive(true);
        controller.initiateOpenState();
        OnWindowShowAnimationCompleted(controller);
        // Waits one frame after setting the open state before the show animation starts.
        yield return 0;
        controller.AnimateShowWindow(position, () =>
        {
            Core.Instance.dialogueManager.RefreshDialogHierarchy();
                    
            if (OnWindowOpened != null)
            {
                OnWindowOpened(controller.gameObject);
            }

            Core.Instance.dialogueManager.RefreshDialogHierarchy();
        });
    }

    /// <summary>
    /// Closes the window.
    /// </summary>
    /// <param name="controller">Controller.</param>
    /// <param name="useAnim">If set to <c>true</c> use anim.</param>
    /// <param name="destroyOnClose">If set to <c>true</c> destroy on close.</param>
    /// <param name="deactivateAction">Callback function when window deactivated</param>
    public void CloseWindow(WindowController controller, bool useAnim = true, bool destroyOnClose = true, Action deactivateAction = null)
    {
        // A controller that is not in the list only triggers a warning; the close still goes
        // ahead.
        if (!controllersList.Contains(controller))
        {
            Debug.LogWarning("WindowManager.RemoveFromManager(controller) : Manager does not have this controler of " + controller.gameObject.name + " by pass any WindowManager closing codes");
        }

        controllersList.Remove(controller);

        if (useAnim)
        {
            // The first callback runs when the close animation finishes and restores the window
            // below. The second runs on deactivation, calls deactivateAction and then destroys the
            // window if asked.
            controller.AnimateCloseWindow(
                delegate ()
                {
                    OnWindowCloseAnimationCompleted(controller);
                },
                delegate ()
                {
                    if (deactivateAction != null)
                    {
                        deactivateAction();
                    }

                    OnWindowDeactivated(controller, destroyOnClose);
                }
            );
        }
        else
        {
            // Without animation, the window below is restored first, then this one is hidden and
            // optionally destroyed.
            OnWindowCloseAnimationCompleted(controller);
            controller.gameObject.SetActive(false);
            if (deactivateAction != null)
            {
                deactivateAction();
            }
            OnWindowDeactivated(controller, destroyOnClose);
        }
    }

    private void OnWindowCloseAnimationCompleted(WindowController controller)
    {
        // Only closing the active window changes what is shown; closing a lower window just drops
        // it from the list. After removal, the list's last entry is reshown without animation from
        // the closed window's position.
        if (controller == activeController)
        {
            if (controllersList.Count > 0)
            {
                WindowController windowController = controllersList[controllersList.Count - 1];
                ShowWindow(windowController, controller.transform.position, false);
            }
            else
            {
                activeController = null;
                blackBG.SetActive(false);
            }
        }

        controller.SendMessage("OnWindowClosed", SendMessageOptions.DontRequireReceiver);
    }

    private void OnWindowDeactivated(WindowController controller, bool destroyOnClose = true)
    {
        if (destroyOnClose)
        {
            Destroy(controller.gameObject);
        }
    }

    public void CloseActiveWindow(bool useAnim = true, Action deactivatedAction = null)
    {
        CloseWindow(activeController, useAnim, true, deactivatedAction);
    }

    public void CloseAllWindow()
    {
        // Walks backward because each CloseWindow removes its entry. Each remaining window becomes
        // active briefly before it is closed in turn, and the last close hides the background.
        for (int i = controllersList.Count - 1; i >= 0; i--)
        {
            CloseWindow(controllersList[i], false);
        }
    }

    public T GetWindowController<T>()
    {
        // Includes inactive children and returns the first T found under the overlay canvas, or
        // null if there is none.
        return Core.Instance.overlayCanvas.transform.GetComponentInChildren<T>(true);
    }

    /// <summary>
    /// Determines whether a certain window is currently active
    /// </summary>
    /// <param name="windowName">the name of the gameObject. i.e. WMainMenu</param>
    public bool IsWindowCurrentlyActive(string windowName)
    {
        return currentActiveWindow != null && currentActiveWindow.name == windowName;
    }

    public WInfo CreateAndShowMessageDialog(string message, bool closeable = true, bool isLoading = false)
    {
        // The dialog is configured before it is shown, and showing goes through the window's own
        // controller rather than this manager's ShowWindow.
        WInfo window = Instantiate(Resources.Load<WInfo>("Windows/AllScene/WInfo"));
        window.SetTitle(string.Empty);
        window.SetMessage(message);
        window.SetCloseable(closeable);
        window.SetIsLoading(isLoading);

        var newController = window.gameObject.GetComponent<WindowController>();
        newController.ShowWindow();
        return window;
    }
    
    public WInfo ShowInfo(string message, string title = null, bool useAnim = true, Action closedAction = null, bool showCloseBtn=true)
    {
        string messageInfo;
        if (string.IsNullOrEmpty(title))
        {
            messageInfo = message;
        }
        else
        {
            // Title and message are joined with "|" into the InitWithData payload, for example
            // "Oops|No network".
            messageInfo = title + "|" + message;
        }
        WInfo objectInfo = ShowWindow("AllScene/WInfo", messageInfo,useAnim).GetComponent<WInfo>();
        objectInfo.closedAction = closedAction;
        objectInfo.btnClose.gameObject.SetActive(showCloseBtn);
        return objectInfo;
    }
}
