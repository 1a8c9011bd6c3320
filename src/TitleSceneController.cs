/*
 * Starts the title scene. Awake initializes Core. Start tries the Google Games login, initializes
 * Fabric and clears Core's loading flag. It then immediately loads the decor scene with
 * showMainMenu set.
 */
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using DG.Tweening;

public class TitleSceneController : MonoBehaviour
{
    public GameObject uiCanvas;
    private GameObject creditsPanel;
    private GameObject tmpWindow;

    void Awake()
    {
        Singleton<Core>.Instance.Init();
    }
    void Start()
    {
        Singleton<Core>.Instance.googleGamesController.TryLogin();
        Fabric.Runtime.Fabric.Initialize();
        Singleton<Core>.Instance.isLoadingScene = false;
        // Set before LoadScene so the flag is already in place when the decor scene loads.
        DecorSceneController.showMainMenu = true;
        Singleton<Core>.Instance.LoadScene(SceneID.DecorScene, null, null, false, false);
    }

    public void OnButtonClicked(string btnName)
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
