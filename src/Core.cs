/*
 * Core is a persistent singleton that builds and owns the game's shared managers, canvases and
 * sprite lookups, and it offers a single loading path for scene changes. On creation it resolves a
 * writable data folder, loads the save and runs Init. Init creates the overlay canvases, the touch
 * blocker, the manager components and the atlases, and on later runs it skips the parts that must
 * exist only once. LoadScene closes windows, kills tweens that are not marked global and loads the
 * scene asynchronously, optionally behind a loading screen that waits for a tap, then calls a
 * stored callback. ResetGame and ReInit rebuild state by reloading the init scene from inside such
 * a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TouchScript.Layers;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UTNotifications;
using AlveZo.Assets.Scripts.Model;
using AlveZo.Assets.Scripts.Utils;

public class Core : Singleton<Core> {	
	//publicClasses
	public PlayfabManager playfabManager;
	public FacebookManager facebookManager;
	public TooltipManager tooltipManager;
	public WindowManager windowManager;
	public CoinsManager coinsManager;
	public GemsManager gemsManager;
	public ExperienceManager expManager;
	public CooldownManager cooldownManager;
	public TimeManager timeManager;
	public StorageManager storageManager;
	public TipsAndFactsManager tipsAndFactsManager;
	public Screenshot screenshot;
	public HOGameplayManager hoGameplayManager;
	public DecorManager decorManager;
	public DialogueManager dialogueManager;
	public AchievementsManager achievementsManager;
	public AmuletsManager amuletsManager;
	public FeaturesManager featuresManager;
	public AchievementTeaserController achievementTeaserController;
	public SpecialOfferManager specialOfferManager;
	public IAPManager iapManager;
	public AnnouncementManager announcementManager;
	public DailyQuestManager dailyQuestManager;
	public LoadAssetBundle loadAssets;
	public LocalNotificationManager localNotifManager;
	public VersionManager versionManager;
	public GoogleGamesController googleGamesController;
	/// <summary>
	/// Set to true in OnApplicationQuit.
	/// </summary>
	public static bool isQuitting;
	/// <summary>
	/// Guard that makes a second Init call return at once; ReInit clears it just before it calls
	/// Init again.
	/// </summary>
	public static bool alreadyInit;
	/// <summary>
	/// False only during the first Init of a run. Init sets it to true at its end and nothing in
	/// this class clears it, so later Init calls from ReInit skip the once-only setup such as
	/// localization, the IAP manager and the sound manager.
	/// </summary>
	public static bool isReInit;
	/// <summary>
	/// True from the moment ReInit is called until its callback begins rebuilding.
	/// </summary>
	public static bool reInitializing;
	public static Match3Mode M3GameMode;
	//must assign
	public GlobalLogHandler globalLogHandler;
	public DebugPanelController debugPanelController;
	public FontSwitchManager fontSwitchManager;

	//gameobjects
	public GameObject overlayCanvas;
	public GameObject topLayerCanvas;
	public Transform templatesContainer;
	public GameObject touchBlocker;
	/// <summary>
	/// UI objects that were given their own GraphicRaycaster so they stay clickable while input is
	/// narrowed; SetUnblockableObjectCor and the removal methods keep these three lists in step.
	/// </summary>
	public List<GameObject> unblockableObjectsUI;
	/// <summary>
	/// Scene objects moved to the Unblockable layer, kept apart from the HO list by their previous
	/// layer so that removal can restore the right one.
	/// </summary>
	public List<GameObject> unblockableObjectsNormal;
	public List<GameObject> unblockableObjectsHO;
	/// <summary>
	/// Keyed by sprite name; character sprites are stored under a "char_" prefix, so "x" in the
	/// Character folder becomes "char_x".
	/// </summary>
	public Dictionary<string, Sprite> windowAtlas;
	public Dictionary<string, Sprite> iconsAtlas;
	public XML_Settings xmlSettings;
	GameObject loadingScreen;
	//gameobjects
	public GameObject leanLocalization;
	public LoadingController loadingController;
	public GameObject sideCover;
	public GameObject sideCover2;
	public Action onResolutionChanged;
	public TMP_FontAsset dyslexicFont;
	public TMP_FontAsset defaultFont;

	//init values
	public bool desktopMode;
	public bool isSaveDataAllowed;
	public static string internalAndroidPath;
	/// <summary>
	/// Ids passed to DOTween.KillAll as exclusions in LoadScene; Init adds "global", so tweens with
	/// that id survive scene changes.
	/// </summary>
	public List<object> globalTweens;

	//loading
	public bool isLoadingScene;
	/// <summary>
	/// Set by LoadScene and invoked with onLoadCompleteActionParam by AsynchronousLoad once the new
	/// scene is active and any tap has been received.
	/// </summary>
	Action<object> onLoadCompleteAction;
	object onLoadCompleteActionParam;
    public GameCondition GameCondition = new GameCondition();
    
	/// <summary>
	/// Protected, so code outside the class hierarchy cannot create a Core with new.
	/// </summary>
	protected Core() {}
	
	/// <summary>
	/// On Android it asks the activity's application context for its files directory through JNI;
	/// on other platforms it uses persistentDataPath. It then runs Init with the loaded save.
	/// </summary>
	void OnSingletonCreated() {
		if (Application.platform == RuntimePlatform.Android) {
			// Each Java reference sits in a using block, so it is disposed as soon as the path
			// string has been read.
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
					using (AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext")) {
						using (AndroidJavaObject androidPath = context.Call<AndroidJavaObject>("getFilesDir")) {
							internalAndroidPath = androidPath.Call<string>("getAbsolutePath");
							Debug.Log("ANDROID PATH "+internalAndroidPath);
						}
					}
				}
			}
		} else {
			internalAndroidPath = Application.persistentDataPath;
		}
		Init(SaveManager.LoadGame());
	}

    void LoadDefaultData()
    {
        PackageList.InitDefault();
    }

    void LoadLocalData()
    {
        PackageList.InitLocal();
    }
	
	/// <summary>
	/// Builds all shared state. The first call creates everything, and calls made after ReInit has
	/// cleared alreadyInit rebuild only the per-session parts. The order matters: the overlay and
	/// top-layer canvases must exist before the teaser, the loading screen, the debug panel and the
	/// dialogue manager are parented to them.
	/// </summary>
	public void Init(PlayerData playerData = null) {
		
		if (alreadyInit) {
			return;
		}
		isSaveDataAllowed = true;
		Application.targetFrameRate = 60;
		
		// The platform check is then overwritten with false on the next line, so every desktopMode
		// branch below, and UpdateCursor, takes its non-desktop path.
		desktopMode = !(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer);
		desktopMode = false;
		
		//xml
		xmlSettings = XML_Settings.Load("Settings");
		
		SaveManager.Init(playerData);
        LoadDefaultData();
        LoadLocalData();

		dyslexicFont = Resources.Load("AllScene/Fonts/Dyslexic SDF") as TMP_FontAsset;
		defaultFont = Resources.Load("AllScene/Fonts/Poetsen SDF") as TMP_FontAsset;
        fontSwitchManager = new GameObject("FontSwitchManager").AddComponent<FontSwitchManager>();
        DontDestroyOnLoad(fontSwitchManager);

		//overlays
		overlayCanvas = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/Overlay Canvas")) as GameObject;
		DontDestroyOnLoad(overlayCanvas);
		overlayCanvas.name = "Overlay Canvas";

		//top layer fix
		topLayerCanvas = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/Overlay Canvas")) as GameObject;
		DontDestroyOnLoad(topLayerCanvas);
		topLayerCanvas.name = "Top Layer Canvas";
		topLayerCanvas.GetComponent<Canvas>().sortingLayerName = "Top Layer Canvas";
		topLayerCanvas.GetComponent<GraphicRaycaster>().blockingObjects = GraphicRaycaster.BlockingObjects.None;
		// The beta label is shown only when Settings.betaVersion is set.
		topLayerCanvas.transform.FindChild("Beta Version Text").gameObject.SetActive(Settings.betaVersion);
		topLayerCanvas.transform.FindChild("Beta Version Text").gameObject.GetComponent<TextMeshProUGUI>().text = Application.productName + " - Beta Version v"+Application.version;
		
		//templates
		templatesContainer = new GameObject("Templates Container").transform;
		DontDestroyOnLoad(templatesContainer);
		GameObject shimmerTemplate = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/Shimmer Effect Template")) as GameObject;
		shimmerTemplate.transform.SetParent(templatesContainer);

		
		//touch blocker
		touchBlocker = new GameObject("Touch Blocker");
		DontDestroyOnLoad(touchBlocker);
		touchBlocker.transform.Translate(0f, 0f, -9f);
		BoxCollider2D touchBlockerCollider = touchBlocker.AddComponent<BoxCollider2D>();
		touchBlockerCollider.size = new Vector2(10.24f, 6f);
		touchBlocker.layer = LayerMask.NameToLayer("TouchBlocker");
		touchBlocker.SetActive(false);

		//unblockable
		unblockableObjectsNormal = new List<GameObject>();
		unblockableObjectsUI = new List<GameObject>();
		unblockableObjectsHO = new List<GameObject>();

		//loading
		if (!isReInit) {
			// With desktopMode set, the "_PC" variant of the localization prefab is loaded.
			leanLocalization = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/LeanLocalization" + (desktopMode ? "_PC" : string.Empty))) as GameObject;
			DontDestroyOnLoad(leanLocalization);
			leanLocalization.name = "LeanLocalization";
		}

		//achievement teaser
		GameObject achievementTeaserGO = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/AchievementTeaser"), topLayerCanvas.transform, false) as GameObject;
		DontDestroyOnLoad(achievementTeaserGO);
		achievementTeaserController = achievementTeaserGO.GetComponent<AchievementTeaserController>();
		
		//loading exit
		loadingScreen = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/Loading Screen"), topLayerCanvas.transform, false) as GameObject;
		loadingScreen.name = "Loading Screen";
		loadingController = loadingScreen.GetComponent<LoadingController>();
		loadingScreen.SetActive(false);
		
		//globalLog
		globalLogHandler = gameObject.AddComponent<GlobalLogHandler>();
		
		// Debug builds always turn on tutorials and test purchases; the debug panel also needs
		// Settings.showDebugPanel.
		if (Debug.isDebugBuild) {
			Settings.showTutorials = true;
			Settings.testIapAndAds = true;
			if (Settings.showDebugPanel) {
				GameObject debugPanelGO = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/Debug Panel"), topLayerCanvas.transform, false) as GameObject;
				debugPanelGO.name = "Debug Panel";
				debugPanelController = debugPanelGO.GetComponent<DebugPanelController>();
			}
		}
		
		//assetBundle
		loadAssets = gameObject.AddComponent<LoadAssetBundle>();
		
		//other classes
		if (!Core.Instance.desktopMode && !isReInit) {
			//only init in android
			facebookManager = gameObject.AddComponent<FacebookManager>();
		}
		
		// Like the Facebook manager above, the PlayfabManager component is added only on the first
		// Init. The managers added unconditionally below get a new component on every Init.
		if (!isReInit) {
			playfabManager = gameObject.AddComponent<PlayfabManager>();
		}
		tooltipManager = gameObject.AddComponent<TooltipManager>();
		windowManager = gameObject.AddComponent<WindowManager>();
		coinsManager = gameObject.AddComponent<CoinsManager>();
		gemsManager = gameObject.AddComponent<GemsManager>();
		expManager = gameObject.AddComponent<ExperienceManager>();
		cooldownManager = gameObject.AddComponent<CooldownManager>();
		timeManager = gameObject.AddComponent<TimeManager>();
		storageManager = gameObject.AddComponent<StorageManager>();
		tipsAndFactsManager = gameObject.AddComponent<TipsAndFactsManager>();
		screenshot = gameObject.AddComponent<Screenshot>();
		specialOfferManager = gameObject.AddComponent<SpecialOfferManager>();
		if (!isReInit) {
			iapManager = gameObject.AddComponent<IAPManager>();
		}
		announcementManager = gameObject.AddComponent<AnnouncementManager>();
		localNotifManager = gameObject.AddComponent<LocalNotificationManager>();
		versionManager = gameObject.AddComponent<VersionManager>();
		googleGamesController = gameObject.AddComponent<GoogleGamesController>();
		
		// These managers are plain objects, not components, so each Init replaces them with fresh
		// instances.
		achievementsManager = new AchievementsManager();
		amuletsManager = new AmuletsManager();
		hoGameplayManager = new HOGameplayManager();
		
		featuresManager = new FeaturesManager();

		dailyQuestManager = new DailyQuestManager();
		// ResetGame also calls Initialize on this same instance after a save reset.
		dailyQuestManager.Initialize();
		
		//dialogue
		GameObject dm = GameObject.Instantiate(Resources.Load<GameObject>("AllScene/DialogueManager"), overlayCanvas.transform, false) as GameObject;
		dm.name = "DialogueManager";
		dialogueManager = dm.GetComponent<DialogueManager>();
		
		decorManager = new DecorManager();
		decorManager.Init();
		
		//load atlases
		windowAtlas = new Dictionary<string, Sprite>();
		// Dictionary.Add throws on a duplicate key, so two sprites with the same name in one
		// folder abort Init. The "char_" prefix keeps character names from colliding with names
		// from AllScene.
		var _Sprites =
			   Resources
				.LoadAll <Sprite> ("AllScene/AllScene");
		foreach (var _Sprite in _Sprites) {
			windowAtlas.Add(_Sprite.name, _Sprite);
		}
		// Clearing only nulls the slots of the local array; the dictionaries keep their own
		// references to the sprites.
		Array.Clear(_Sprites, 0, _Sprites.Length);
		_Sprites = Resources.LoadAll<Sprite>("AllScene/Character");
		foreach (var _Sprite in _Sprites) {
			windowAtlas.Add("char_"+_Sprite.name, _Sprite);
		}
		Array.Clear(_Sprites, 0, _Sprites.Length);
		
		iconsAtlas = new Dictionary<string, Sprite>();
		_Sprites = Resources.LoadAll<Sprite>("AllScene/icons");
		foreach (var _Sprite in _Sprites) {
			iconsAtlas.Add(_Sprite.name, _Sprite);
		}
		Array.Clear(_Sprites, 0, _Sprites.Length);
		
		//leveling
		if (!isReInit) {
			LevelingManager.LoadM3Level();
		}
		
		//currencies
		coinsManager.Init();
		expManager.Init();
		gemsManager.Init();
		
		//tweens
		globalTweens = new List<object>();
		// This id is the one that LoadScene excludes when it kills tweens.
		globalTweens.Add("global");
		
		//sfx
		if (!isReInit) {
			Instantiate(Resources.Load("AllScene/SoundManager"));
		}
		
		if (!isReInit) {
			// Runs once per launch, so the per-session flags are not reset again when ReInit
			// rebuilds Init.
			ResetSessionPlayerData();
		}
		
		// Mute settings are read from the save on every Init, including after ReInit swaps the
		// player data.
		SoundManager.MuteMusic(SaveManager.playerData.muteMusic);
		SoundManager.MuteSFX(SaveManager.playerData.muteSound);
		
		//notification
		UTNotifications.Manager.Instance.Initialize(false);
		
		//appsflyer
		if (!isReInit) {
			// The analytics key and app id are set, and the SDK started, only on the first Init.
			string appsFlyerDevKey = "YOUR_APPSFLYER_DEV_KEY";
			AppsFlyer.setAppsFlyerKey(appsFlyerDevKey);
			AppsFlyer.setAppID("YOUR_APPSFLYER_APP_ID");
			AppsFlyer.init(appsFlyerDevKey);
		}
		
		// alreadyInit blocks further calls, and isReInit makes any rebuild after ReInit skip the
		// once-only setup.
		alreadyInit = true;
		isReInit = true;
	}
	
	/// <summary>
	/// Clears the flags that limit gifts and offers to once per session, then saves at once.
	/// </summary>
	void ResetSessionPlayerData() {
		SaveManager.playerData.freeGiftClaimed = false;
		SaveManager.playerData.specialOfferShowed = false;
		SaveManager.playerData.blackFridayShowed = false;
		SaveManager.playerData.christmasIAPShowed = false;
		SaveManager.SaveGame();
	}
	
	/// <summary>
	/// The canvas resize is deferred by 0.1 s through DOTween instead of running in the same call
	/// as the fullscreen switch.
	/// </summary>
	public void UpdateScreenForPC() {
		Utilities.setFullScreen(true);
		UpdateCursor();
		DOVirtual.DelayedCall(.1f, () => { sideCover.transform.parent.GetComponent<CanvasMatchScreen>().UpdateSize(); });
	}
	
	/// <summary>
	/// Does nothing unless desktopMode is set. A null texture restores the system cursor; otherwise
	/// the cursor texture is loaded from Resources with its hotspot at the top-left.
	/// </summary>
	public void UpdateCursor() {
		if (!desktopMode) {
			return;
		}
		
		CursorMode cursorMode = CursorMode.Auto;
		if (SaveManager.playerData.disableCustomCursor) {
			Cursor.SetCursor(null, Vector2.zero, cursorMode);
		} else {
			Cursor.SetCursor(Resources.Load<Texture2D>("AllScene/cursor"), Vector2.zero, cursorMode);
		}
	}
	
	void Update() {
	}
	
	/// <summary>
	/// Drops the call without effect while another load is in progress. With the loading screen on,
	/// the load starts only when the screen's in-animation reports it is done; without it, the load
	/// starts at once.
	/// </summary>
	public void LoadScene(SceneID scene, Action<object> onLoadCompleteAction = null, object onLoadCompleteParam = null, bool usingLoadScreen = true, bool needClickToContinue = true) {
		if (isLoadingScene) {
			return;
		}
		this.onLoadCompleteAction = onLoadCompleteAction;
		this.onLoadCompleteActionParam = onLoadCompleteParam;
		
		// Kills every tween except those whose id or target is in globalTweens; each is stopped
		// where it is rather than completed.
		DOTween.KillAll(false, globalTweens.ToArray());
		windowManager.CloseAllWindow();
		tooltipManager.HideTooltipImmediately();
		isLoadingScene = true;
		if (usingLoadScreen) {
			loadingScreen.SetActive(true);
			loadingController.playAnimIn();
			//async load on animation In done
			loadingController.loadingAnimationDone = () => {
				StartCoroutine(AsynchronousLoad((int)scene, usingLoadScreen, needClickToContinue));
			};
		} else {
			StartCoroutine(AsynchronousLoad((int)scene, usingLoadScreen, needClickToContinue));
		}

	}
	
	/// <summary>
	/// Waits one frame, loads the scene, waits for a tap if one is asked for, then runs the stored
	/// callback, refreshes server time and fires "scene_loaded". isLoadingScene is cleared only on
	/// the last line.
	/// </summary>
	IEnumerator AsynchronousLoad(int scene, bool usingLoadScreen, bool needClickToContinue) {
		yield return null;
		
		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		while (!ao.isDone) {
			// [0, 0.9] > [0, 1]
			float progress = Mathf.Clamp01(ao.progress / 0.9f);

			// The bar is only offered once loading stalls at 0.9 (activation pending). The
			// hidden-object scene is skipped here: it offers the prompt below, once active.
			if (ao.progress == 0.9f && needClickToContinue && scene != (int)SceneID.HiddenObjectScene) {
				loadingController.setClickAnyWhereToContinue();
			}

			yield return null;
		}
		
		if (scene == (int)SceneID.HiddenObjectScene) {
			// The hidden-object scene offers the continue prompt once it is active.
			loadingController.setClickAnyWhereToContinue();
		}
		
		// mouseClicked is reset after the wait, so a tap from this load does not skip the prompt
		// on the next one.
		if (needClickToContinue) {
			while (!loadingController.mouseClicked) {
				yield return null;
			}
			loadingController.mouseClicked = false;
		}
		
		// Reassigns the current value, so whatever the property's setter does runs again now that
		// the new scene is loaded.
		Settings.DyslexicMode = Settings.DyslexicMode;
		
		// The callback runs while isLoadingScene is still true, so a LoadScene call made inside it
		// is dropped unless the callback clears the flag first, as ResetGame does.
		if (onLoadCompleteAction != null) {
			onLoadCompleteAction(onLoadCompleteActionParam);
		}
		
		//get server time
		timeManager.TryGetServerTime();
		
		dialogueManager.DialogueEvent.Invoke("scene_loaded");
		if (usingLoadScreen) {
			loadingController.playAnimOut();
		}
		isLoadingScene = false;
	}
	
	/// <summary>
	/// Backing field for blockInput; the setter also turns the touch blocker collider on or off.
	/// </summary>
	bool _blockInput;
	public bool blockInput {
		get { return _blockInput; }
		set { _blockInput = value; touchBlocker.SetActive(value); }
	}
	
	public bool FullVersion {
		get { return SaveManager.playerData.isFullVersion; }
	}
	
	public bool DoubleMoney {
		get { return SaveManager.playerData.isDoubleMoney; }
	}
	
	/// <summary>
	/// The work is deferred by one frame in a coroutine, so an object created in the same frame can
	/// be registered.
	/// </summary>
	public void SetUnblockableObject(GameObject go) {
		StartCoroutine(SetUnblockableObjectCor(go));
	}
	
	IEnumerator SetUnblockableObjectCor(GameObject go) {
		yield return null;
		
		// Objects without a RectTransform are treated as scene objects and moved to the
		// Unblockable layer; UI objects get a raycaster instead.
		RectTransform rectTr = go.GetComponent<RectTransform>();
		if (rectTr == null) {
			int previousLayer = go.layer;
			SetLayerRecursively(go, LayerMask.NameToLayer("Unblockable"));
			// Objects coming from layer 8 go to the HO list and are put back on
			// HiddenObjectContainer when removed; all others are put back on Default.
			if (previousLayer == 8) {
				unblockableObjectsHO.Add(go);
			} else {
				unblockableObjectsNormal.Add(go);
			}
			//add normal camera
			CameraLayer2D gameCameraLayer = Camera.main.transform.GetComponent<CameraLayer2D>();
			// go.layer is now Unblockable, so the main camera's touch layer mask is narrowed to
			// that single layer. The mask is restored to -1, meaning every layer, when the normal
			// and HO lists are empty again.
			gameCameraLayer.LayerMask = 1 << go.layer;
		} else {
			go.AddComponent<GraphicRaycaster>();
			unblockableObjectsUI.Add(go);
		}
	}
	
	/// <summary>
	/// With includeChildren, GetComponentsInChildren(true) returns the parent itself and inactive
	/// children too, so the whole hierarchy gets the layer.
	/// </summary>
	public void SetLayerRecursively(GameObject parent, int layer, bool includeChildren = true) {
		parent.layer = layer;
		if (includeChildren) {
			Transform[] childTransform = parent.transform.GetComponentsInChildren<Transform>(true);
			foreach( Transform trans in childTransform ) {
				trans.gameObject.layer = layer;
			}
		}
	}
	
	/// <summary>
	/// Looks for the object in the normal list, then HO, then UI, and handles only the first match.
	/// Removing a UI object returns early and leaves the camera mask unchanged; an object in no
	/// list goes straight to the camera check.
	/// </summary>
	public void RemoveUnblockableObject(GameObject go) {
		if (unblockableObjectsNormal.Contains(go)) {
			SetLayerRecursively(go, LayerMask.NameToLayer("Default"));
			unblockableObjectsNormal.Remove(go);
		} else if (unblockableObjectsHO.Contains(go)) {
			SetLayerRecursively(go, LayerMask.NameToLayer("HiddenObjectContainer"));
			unblockableObjectsHO.Remove(go);
		} else if (unblockableObjectsUI.Contains(go)) {
			// The null check also covers destroyed Unity objects that are still held in the list.
			// A root Canvas is kept; only a nested Canvas is destroyed.
			if (go != null) {
				GraphicRaycaster removedComponent = go.GetComponent<GraphicRaycaster>();
				if (removedComponent != null) {
					Destroy(removedComponent);
				}
				Canvas c = go.GetComponent<Canvas>();
				if (c != null) {
					if (!c.isRootCanvas) {
						Destroy(c);
					}
				}
			}
			unblockableObjectsUI.Remove(go);
			return;
		}
		// Once no scene object is left touchable alone, the main camera sees every layer again.
		CameraLayer2D cameraLayer = Camera.main.transform.GetComponent<CameraLayer2D>();
		// Both scene lists must be empty before the camera sees all layers again.
		if (cameraLayer && unblockableObjectsNormal.Count + unblockableObjectsHO.Count == 0) {
			cameraLayer.LayerMask = -1;
		}
	}
	
	/// <summary>
	/// Wipes the save and starts a fresh one, either empty or from the playerData given. It keeps
	/// the mute, window, cursor and font preferences, then reloads the init scene and, from its
	/// callback, the decor scene.
	/// </summary>
	public static void ResetGame(PlayerData playerData = null, Action afterResetAction = null) {
		Core.Instance.specialOfferManager.ResetData();
		// These preferences are copied before the save is deleted and written back after
		// SaveManager.Init, so they survive the reset.
		bool muteMusic = SaveManager.playerData.muteMusic;
		bool muteSound = SaveManager.playerData.muteSound;
		bool isWindowed = SaveManager.playerData.isWindowed;
		bool disableCustomCursor = SaveManager.playerData.disableCustomCursor;
		bool isDyslexicFont = SaveManager.playerData.isDyslexicFont;
		SaveManager.DeleteSaveGame("playerData");
		if (playerData != null) {
			SaveManager.Init(playerData);
		} else {
			SaveManager.Init();
		}
		PackageList.UpdatePlayerData();
		
		Core.Instance.iapManager.CheckPurchasedNonConsumableProduct();
		Core.Instance.dailyQuestManager.Initialize();
		
		SaveManager.playerData.muteMusic = muteMusic;
		SaveManager.playerData.muteSound = muteSound;
		SaveManager.playerData.isWindowed = isWindowed;
		SaveManager.playerData.disableCustomCursor = disableCustomCursor;
		SaveManager.playerData.isDyslexicFont = isDyslexicFont;
		
		WEvent.SetEventData();
		
		SaveManager.SaveGame();
		
		InitSceneController.LoadTitle = false;
		// Expects an object tagged GameController with a DecorSceneController in the current
		// scene; FindGameObjectWithTag returns null if there is none.
		Destroy(GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().loadingTitle);
		// The init scene is loaded with the loading screen but no tap. The callback clears
		// isLoadingScene itself, because otherwise the guard in LoadScene would drop the nested
		// DecorScene load.
		Core.Instance.LoadScene(SceneID.InitScene, (x) => {
			Core.Instance.isLoadingScene = false;
			DecorSceneController.showMainMenu = true;
			Core.Instance.LoadScene(SceneID.DecorScene, null, null, false, false);
			if (afterResetAction != null) {
				afterResetAction();
			}
		}, null, true, false);
	}
	
	/// <summary>
	/// Restores every tracked object at once, using the same per-list rules as
	/// RemoveUnblockableObject, empties all three lists and resets the camera mask to every layer.
	/// </summary>
	public void ClearUnblockableObjects() {
		foreach (GameObject obj in unblockableObjectsNormal) {
			SetLayerRecursively(obj, LayerMask.NameToLayer("Default"));
		}
		foreach (GameObject obj in unblockableObjectsHO) {
			SetLayerRecursively(obj, LayerMask.NameToLayer("HiddenObjectContainer"));
		}
		foreach (GameObject obj in unblockableObjectsUI) {
			if (obj != null) {
				GraphicRaycaster removedComponent = obj.GetComponent<GraphicRaycaster>();
				if (removedComponent != null) {
					Destroy(removedComponent);
				}
				Canvas c = obj.GetComponent<Canvas>();
				if (c != null) {
					if (!c.isRootCanvas) {
						Destroy(c);
					}
				}
			}
		}
		unblockableObjectsNormal.Clear();
		unblockableObjectsUI.Clear();
		unblockableObjectsHO.Clear();
		//normal camera
		CameraLayer2D cameraLayer = Camera.main.transform.GetComponent<CameraLayer2D>();
		if (cameraLayer) {
			cameraLayer.LayerMask = -1;
		}
	}
	
	//Resize sidecover
	public void reSetSideCover(int width, int height) {
		// Scales and places the two side covers to fill the bars left when the screen ratio
		// differs from 1024 by 600. For example, at 1280x600 the cover scale is (1280 - 1024) / 2
		// / 150 ≈ 0.853 and x = ±1280 / 2 / 1.25 = ±512. At 1024x768 the bars go top and bottom,
		// with scale (768 - 600) / 2 / 192 = 0.4375 and y = ±300.
		if (sideCover == null || sideCover2 == null) {
			return;
		}
		// Reference height at 600 px; fixedHeight_ scales it to the real height, so the cover
		// scale is measured in units of that height.
		float fixedHeight = 150;
		float fixedHeight_ = fixedHeight * height / 600;
		float heiTb = height / 600f;
		float widTb = width / 1024f;
		
		sideCover.transform.rotation = Quaternion.identity;
		sideCover2.transform.rotation = Quaternion.identity;
		
		// 1.7066667 is 1024 / 600, so a wider screen gets covers on the left and right, and any
		// other screen gets them on the top and bottom.
		if ((width * 1f) / (height * 1f) > 1.7066667f) {//Resize from the left and right, the case of display device (width and a long period) ratio than the original imaging ratio
			float widthSide	= (width - 1024 * (height / 600f)) / 2 / fixedHeight_;
			
			sideCover.transform.localScale = new Vector2(1, widthSide);
			// The second cover gets a negative y scale, which mirrors it onto the opposite side.
			sideCover2.transform.localScale = new Vector2(1, -widthSide);
			//90 degrees and rotate.
			sideCover.transform.Rotate(0, 0, 90);
			sideCover2.transform.Rotate(0, 0, 90);
			
			sideCover.GetComponent<RectTransform>().localPosition = new Vector2(-width / 2f / widTb, 0);
			sideCover2.GetComponent<RectTransform>().localPosition = new Vector2(width / 2f / widTb, 0);
		}
		else {//Resize from the top and bottom, the case of display device (height and is longer ratio than the original imaging ratio)
			float heightSide = (height - 600 * (width / 1024f)) / 2 / fixedHeight_;
			sideCover.transform.localScale = new Vector2(1, heightSide);
			sideCover2.transform.localScale = new Vector2(1, -heightSide);
			
			sideCover.GetComponent<RectTransform>().localPosition = new Vector2(0, height / 2f / heiTb);
			sideCover2.GetComponent<RectTransform>().localPosition = new Vector2(0, -height / 2f / heiTb);
		}
	}
	
	/// <summary>
	/// Builds a support email body from device, app and save details, then hands a mailto link to
	/// the platform mail handler.
	/// </summary>
	public void ReportProblem() {
		
		string roomLvlData = string.Empty;
		// Each list index is cast to RoomID, so entries follow the enum order; an index past the
		// last enum value prints as a number.
		for(int i = 0; i < SaveManager.playerData.playerLevel.Count; i++) {
			roomLvlData += ((RoomID)i).ToString() + " - " + SaveManager.playerData.playerLevel[i] + ", ";
		}
		string msgBody = "Information we need regarding your issue:\n" +
		"Device Name and Model: " + SystemInfo.deviceModel + " " + SystemInfo.deviceName +
		"\n" + Application.platform.ToString() + " version: " + SystemInfo.operatingSystem +
		"\nApp version: " + Application.version +
		"\nPlayer Facebook ID: " + SaveManager.playerData.facebookID + 
		"\nRoom Level: " + roomLvlData + 
		"\nGame Level: " + SaveManager.playerData.currentLevelPlayed;
		
		// Hidden-object details are added only while that scene is active.
		if (SceneManager.GetActiveScene().name == SceneID.HiddenObjectScene.ToString()) {
			msgBody += "\nCurrent HO Level: " + HOUtilities.GetHOPlayedCount() +
			"\nCurrent HO Scene: " + HOUtilities.SCENE_NAME[HOGameplayManager.HOSceneIdx] +
			"\nCurrent HO Mode: " + HOGameplayManager.HOGameMode + " " + HOGameplayManager.HOSearchMode;
		}
		
		msgBody += "\n\nInformation we collect:\n" +
		"We need to collect information from you to track your issues faster and provide better experience. Information we collect will not be used for any other commercial purposes, nor will we transfer it to other companies.";
		
		msgBody += "\n*For further assistance, please describe your problem below*\n--------------------------------------------------------------\n\n";
		// The body is escaped with Uri.EscapeUriString, so line breaks and spaces survive the
		// mailto URL.
		Application.OpenURL("mailto:support@support.example?subject=Home%20Designer&body=" + Uri.EscapeUriString(msgBody));
	}
	
	void OnApplicationPause(bool pauseStatus) {
	}
	
	void OnApplicationQuit() {
		// Stores the display's full system resolution and fullscreen mode in PlayerPrefs before
		// quitting.
		PlayerPrefs.SetInt("Screenmanager Resolution Width", Display.main.systemWidth);
		PlayerPrefs.SetInt("Screenmanager Resolution Height", Display.main.systemHeight);
		PlayerPrefs.SetInt("Screenmanager Is Fullscreen mode", 1);
		
		if (!Application.isEditor) {
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
		
		isQuitting = true;
	}
	
	public static bool isNewSession = true;
	/// <summary>
	/// Reloads the init scene without a loading screen or tap. In the callback it destroys the
	/// persistent canvases and the template container, clears alreadyInit and runs Init again with
	/// the new player data. isReInit stays true, so the once-only setup is skipped.
	/// </summary>
	public static void ReInit(PlayerData playerData, Action afterReinitAction = null) {
		reInitializing = true;
		InitSceneController.LoadTitle = true;
		Core.Instance.LoadScene(SceneID.InitScene, x => {
			Destroy(Core.Instance.topLayerCanvas);
			Destroy(Core.Instance.overlayCanvas);
			Destroy(Core.Instance.templatesContainer.gameObject);
			alreadyInit = false;
			reInitializing = false;
			Core.Instance.Init(playerData);
			Core.Instance.timeManager.ApplicationActivated();
			if (afterReinitAction != null) {
				afterReinitAction();
			}
		}, null, false, false);
	}

}

/// <summary>
/// Default settings for parsing regular rewards: the booster price type is "money", the max price
/// is 0 and there are 5 material kinds.
/// </summary>
public class ParseRegularParams
{
    public string boosterMaxPriceType = "money";
    public int boosterMaxPrice = 0;
    public int materialKinds = 5;
    public ChestData chestData = null;
}
public struct RegularData
{
    public RegularType type;
    public int amount;
    public string name;
    public string texture;
    public int idx;
    public string additionalData;

    /// <summary>
    /// Returns an empty string for any RegularType not named in the switch.
    /// </summary>
    public string GetDescription()
    {
        string description = string.Empty;
        switch(type)
        {
            case RegularType.Material:
                description = "Material";
                break;

            case RegularType.EventItem:
                description = "Event Item";
                break;

            case RegularType.PetItem:
                description = "Pet Item Piece";
                break;

            case RegularType.Chest:
                description = "Chest";
                break;
        }
        return description;
    }
}

public struct MoneyWorth
{
    /// <summary>
    /// A get-only property that always returns 50, while the other three values are mutable static
    /// fields.
    /// </summary>
    public static float COMPLETION_BONUS { get { return 50; } }
    public static float LOOSE_COIN = 3;
    public static float ELVEVAN_LOGO = 10;
    public static float BOMB_BONUS = 2;
}

/// <summary>
/// A plain pair of ints; the default value has both fields set to 0.
/// </summary>
public struct PairInt
{
    public int first;
    public int second;
    public PairInt(int first, int second)
    {
        this.first = first;
        this.second = second;
    }
}
