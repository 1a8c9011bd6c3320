/*
 * Lets the player start offline or connect through Facebook. The character image fades from clear
 * to opaque over half a second on start and fades out when either button is used. Offline closes
 * the window and then starts the game; connect closes it and starts the login at once. While
 * enabled, a LoggedIn event closes the active window.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WConnectInfo : MonoBehaviour
{
    public Image characterImg;

    /// <summary>
    /// Subscribed only while the window is enabled, and unsubscribed in OnDisable.
    /// </summary>
    private void OnEnable()
    {
        Core.Instance.facebookManager.LoggedIn += OnLoggedIn;
    }

    private void OnDisable()
    {
        // Returns early while Core.isQuitting is set, so Core.Instance is not touched during
        // shutdown.
        if (Core.isQuitting) return;
        Core.Instance.facebookManager.LoggedIn -= OnLoggedIn;
    }

    void Awake()
    {
        // Set transparent here so the fade in Start runs from alpha 0 to 1.
        characterImg.color = new Color(1, 1, 1, 0);
    }

    // Use this for initialization
    void Start()
    {
        characterImg.DOColor(new Color(1, 1, 1, 1), 0.5f);
    }

    public void OnButtonClicked(string btnName)
    {
        switch (btnName)
        {
            case "offline":
                characterImg.DOColor(new Color(1, 1, 1, 0), 0.5f);
                
                GetComponent<WindowController>().CloseWindow(true, true, () => {
                    StartGame();
                });
                
                break;
            case "connect":
                characterImg.DOColor(new Color(1, 1, 1, 0), 0.5f);
                // The login starts right after the close is requested, not after the window has
                // closed.
                GetComponent<WindowController>().CloseWindow(true, true, null);
                Core.Instance.facebookManager.Login();
                break;
        }
    }

    void StartGame()
    {		
		OverlayMenuController overlayMenuController = Core.Instance.overlayCanvas.GetComponentInChildren<OverlayMenuController>();
		
		// A player whose currentLevelPlayed is 0 goes straight into the next level, and the
		// overlay menu is destroyed 0.35 s later.
		if(SaveManager.playerData.currentLevelPlayed == 0)
		{
			LevelingManager.PlayNextLevel();
			DOVirtual.DelayedCall(0.35f,delegate {
				Destroy(overlayMenuController.transform.gameObject);
			});        
			return;
		}
		
        // Otherwise the loading container slides to x 1024 over 0.5 s while the background fades
        // out over 1 s after a 0.2 s delay; only then is the overlay destroyed and the decor scene
        // told.
        overlayMenuController.loadingContainer.transform.DOLocalMoveX(1024, 0.5f).SetEase(Ease.InExpo);

        overlayMenuController.bgQuad.DOFade(0, 1).SetDelay(0.2f).OnComplete(() =>
        {
            Destroy(overlayMenuController.transform.gameObject);
            // Needs an object tagged GameController that has a DecorSceneController.
            GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().OnMenuClosed();
        });
    }

    /// <summary>
    /// Closes whatever window is active, not necessarily this one.
    /// </summary>
    public void OnLoggedIn(string facebookID)
    {
        Core.Instance.windowManager.CloseActiveWindow ();
    }
}
