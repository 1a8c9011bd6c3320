/*
 * Runs the startup sequence: it builds a persistent side-cover canvas once, logs into PlayFab by
 * device ID or through Facebook, and then shows a loading screen. It waits up to 10 seconds for
 * title data. Without that data it loads the title scene at once. Otherwise it downloads asset
 * bundles with a percentage label, feeds the localization text assets into loader components,
 * shows a consent popup if one is required, and loads the title scene half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using BayatGames.SaveGamePro;
using DG.Tweening;
using AlveZo.Assets.Scripts.Utils;
using PlayFab;
using PlayFab.ClientModels;
using SimpleJSON;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InitSceneController : MonoBehaviour
{
    /// <summary>
    /// This is a static gate checked in Awake; when it is false, Awake returns at once and nothing
    /// in the startup chain begins.
    /// </summary>
    public static bool LoadTitle = true;

    public Sprite sideCoverSpr;
    /// <summary>
    /// Static, so it outlives scene reloads: the side-cover canvas is built only once per run, and
    /// DontDestroyOnLoad keeps that canvas alive.
    /// </summary>
    public static bool alreadyInitSideCover = false;
    public Sprite[] brandingFile;
    public Image splashImage;
    public TextMeshProUGUI loadingText;
    public GameObject loadingContainer;
    public Canvas uiCanvas;

    private float sideCoverImgWidth = 150;
    private int imgCount = 1;

    void Awake()
    {
        if (!LoadTitle) return;
        Singleton<Core>.Instance.Init();
        Screen.fullScreen = true;
        Utilities.setFullScreen(true);
        SaveManager.playerData.isWindowed = false;

        InitSideCover();
    }

    private void InitSideCover()
    {
        if (!alreadyInitSideCover)
        {
            alreadyInitSideCover = true;
            GameObject SideCoverCanvas = Instantiate<GameObject>(Resources.Load<GameObject>("InitScene/Side Cover Canvas"));
            DontDestroyOnLoad(SideCoverCanvas);
            GameObject SideCover = new GameObject();
            Image img = SideCover.AddComponent<Image>();
            img.sprite = sideCoverSpr;
            img.SetNativeSize();
            SideCover.transform.SetParent(SideCoverCanvas.transform);
            SideCover.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
            SideCover.name = "Side Cover";

            GameObject SideCover2 = new GameObject();
            Image img2 = SideCover2.AddComponent<Image>();
            img2.sprite = sideCoverSpr;
            img2.SetNativeSize();
            SideCover2.transform.SetParent(SideCoverCanvas.transform);
            SideCover2.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
            SideCover2.name = "Side Cover 2";

            SideCoverController sidecovercontroller = SideCoverCanvas.GetComponent<SideCoverController>();
            sidecovercontroller.sideCover = SideCover;
            sidecovercontroller.sideCover2 = SideCover2;

            sidecovercontroller.UpdateSideCover();
        }
        PrepareForScene();
    }

    private void PrepareForScene()
    {
        WEvent.LoadLocalEvent();

        StartCoroutine(GetFBStatus());
    }

    /// <summary>
    /// Polls every 0.1 s until the Facebook status check is done. Without a Facebook session it
    /// logs into PlayFab by device ID. With a Facebook session but no PlayFab session, it logs in
    /// through Facebook and logs out of Facebook if that fails. After one more frame it starts the
    /// splash sequence.
    /// </summary>
    IEnumerator GetFBStatus()
    {
        while (!Singleton<Core>.Instance.facebookManager.getStatusDone) yield return new WaitForSeconds(0.1f);
        //if not logged in, perform device ID login
        if (!Singleton<Core>.Instance.facebookManager.IsLoggedIn)
        {
            Debug.Log("AutoLogin Playfab w/ Device ID");
            Singleton<Core>.Instance.playfabManager.CallLoginDeviceId();
        }
        else if (!PlayfabManager.IsLoggedIn)
        {
            Debug.Log("AutoLogin Playfab w/ FB");
            Singleton<Core>.Instance.playfabManager.Login((LoginResult res) => { Singleton<Core>.Instance.playfabManager.OnLoginSuccess(res); }, (PlayFabError error) => { Singleton<Core>.Instance.facebookManager.Logout(); });
        }
        yield return null;
        LoadBranding();
    }

    private void LoadHomeScene()
    {
        Singleton<Core>.Instance.LoadScene(SceneID.TitleScene, null, null, true, false);
    }

    private void LoadBranding()
    {
        StartCoroutine("ShowSplashImage");
    }

    IEnumerator ShowSplashImage()
    {
        splashImage.gameObject.SetActive(false);
        loadingContainer.gameObject.SetActive(true);
        // After 10 seconds this forces alreadyGetTitleData to 0, so the wait below ends even if
        // title data never arrives; a value of -1 means the data is still pending.
        var delayedCALL = DOVirtual.DelayedCall(10, () => { Singleton<Core>.Instance.playfabManager.alreadyGetTitleData = 0; });
        while (Singleton<Core>.Instance.playfabManager.alreadyGetTitleData == -1) yield return null;

		// A value of 0 (failed or timed out) goes straight to the title scene and skips the
		// download; a value of 1 runs the download and the localization setup.
		if (Singleton<Core>.Instance.playfabManager.alreadyGetTitleData == 0)
		{
            LoadHomeScene();
		}
		else if (Singleton<Core>.Instance.playfabManager.alreadyGetTitleData == 1)
		{
            loadingText.text = "Loading 0%";

            Singleton<Core>.Instance.loadAssets.OnProgress += this.OnDownloadProgress;
            yield return StartCoroutine(Singleton<Core>.Instance.loadAssets.BeginDownload(Singleton<Core>.Instance.loadAssets.mAssetBundles));
            Singleton<Core>.Instance.loadAssets.OnProgress -= this.OnDownloadProgress;
            Debug.Log("Download or LoadComplete");

            if (LoadAssetBundle.assetBundleDict.ContainsKey("localization"))
            {
                string[] assetNames = LoadAssetBundle.assetBundleDict["localization"].assetBundle.GetAllAssetNames();
                LeanLocalizationLoaderTweaked[] leanLocLoader = Singleton<Core>.Instance.leanLocalization.GetComponents<LeanLocalizationLoaderTweaked>();
                for (int i = 0; i < assetNames.Length; i++)
                {
                    LeanLocalizationLoaderTweaked locLoader;
                    // Existing loader components are reused by index, and new ones are added when
                    // there are more assets than components; for example, 3 loaders and 5 assets
                    // reuse 3 and add 2.
                    if (i < leanLocLoader.Length)
                    {
                        locLoader = leanLocLoader[i];
                    }
                    else
                    {
                        locLoader = Singleton<Core>.Instance.leanLocalization.gameObject.AddComponent<LeanLocalizationLoaderTweaked>();
                    }
                    TextAsset textAsset = LoadAssetBundle.assetBundleDict["localization"].assetBundle.LoadAsset<TextAsset>(assetNames[i]);
                    locLoader.Source = textAsset;
                    locLoader.SourceLanguage = textAsset.name;
                    locLoader.Separator = " = ";
                    locLoader.NewLine = "\\n";
                    locLoader.Comment = " // ";
                    locLoader.LoadFromSource();
                }
            }

            // The popup is created only if LoadGDPR is called back; the title-scene load is
            // scheduled 0.5 s later regardless.
            WrapperClass.IsGDPRRequired(LoadGDPR, () => { });
            Invoke("LoadHomeScene", .5f);
        }
    }

    private void LoadGDPR()
    {
        GameObject gdpr = Instantiate<GameObject>(Resources.Load<GameObject>("InitScene/Meldazo GDPR"), uiCanvas.transform, false);
        // Kept through the scene change, so the popup stays up once the title scene loads.
        DontDestroyOnLoad(gdpr);
    }

    void OnDownloadProgress(float progress)
    {
        Debug.Log("Progress " + progress);
        // The progress fraction is truncated to a whole percent, so 0.456 shows "Loading 45%".
        loadingText.text = "Loading " + (int)(progress* 100) + "%";
    }

    public void OnSplashTouch()
    {
        imgCount++;

        DOTween.Kill(splashImage);

        splashImage.color = new Color(1, 1, 1, 0);
        // Stopping by name works because LoadBranding started the coroutine by the same name; the
        // restart runs the whole sequence again, including a new 10-second timeout.
        StopCoroutine("ShowSplashImage");
        StartCoroutine("ShowSplashImage");
    }
}
