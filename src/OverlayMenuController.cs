using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The title menu laid over the decor scene (prefab "DecorScene/Loading Title"); while it exists the
/// decor scene holds back its pop-ups. "play" closes it, except that a player without a profile
/// name is first asked for one (WChangeName, then WConnectInfo, which closes the menu itself);
/// "credits" shows the credits (WCredits).
/// </summary>
public class OverlayMenuController : MonoBehaviour
{
    public GameObject loadingContainer;
    public Image bgQuad;

    private bool closing;

    /// <summary>
    /// Brings the menu back over a running decor scene, the reverse of how it leaves: the background
    /// fades in while the container slides in from the right.
    /// </summary>
    public void GotoMainMenu()
    {
        Color color = bgQuad.color;
        bgQuad.color = new Color(color.r, color.g, color.b, 0);
        bgQuad.DOFade(color.a, 0.5f);

        Vector3 position = loadingContainer.transform.localPosition;
        loadingContainer.transform.localPosition = new Vector3(1024, position.y, position.z);
        loadingContainer.transform.DOLocalMoveX(position.x, 0.5f).SetEase(Ease.OutExpo);
    }

    public void OnButtonClicked(string btnName)
    {
        switch (btnName)
        {
            case "play":
                if (!SaveManager.playerData.nameChangeOffered)
                    // WChangeName calls its handler once closed; the WConnectInfo it opens then goes
                    // on, so the handler has nothing left to do.
                    Core.Instance.windowManager.ShowWindow("AllScene/WChangeName").GetComponent<WChangeName>().OnChangeNameHandler = delegate { };
                else
                    CloseMenu();
                break;
            case "credits":
                Core.Instance.windowManager.ShowWindow("Decor/WCredits");
                break;
        }
    }

    /// <summary>
    /// Leaves the menu as WConnectInfo does: a player who has not played a level goes straight into
    /// the next one; otherwise the menu slides away and the decor scene is told it has closed.
    /// </summary>
    void CloseMenu()
    {
        if (closing) return;
        closing = true;

        if (SaveManager.playerData.currentLevelPlayed == 0)
        {
            LevelingManager.PlayNextLevel();
            DOVirtual.DelayedCall(0.35f, () => Destroy(gameObject));
            return;
        }

        loadingContainer.transform.DOLocalMoveX(1024, 0.5f).SetEase(Ease.InExpo);
        bgQuad.DOFade(0, 1).SetDelay(0.2f).OnComplete(() =>
        {
            Destroy(gameObject);
            GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().OnMenuClosed();
        });
    }
}
