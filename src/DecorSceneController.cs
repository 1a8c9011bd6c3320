/*
 * Runs the room-decorating home screen: it builds sprite lookups for the current room, lays out
 * the decor items and background, and slides the HUD panels in or out according to tutorial
 * progress. Button clicks all pass through OnButtonClicked, which opens windows, starts a level or
 * switches between the normal, shopping and observing layouts. Each time the menu settles,
 * OnMenuClosed starts the CheckForPopUp coroutine, which shows a fixed chain of one-off notices
 * and rewards, one at a time, waiting for each window to close before checking the next. Static
 * flags keep some notices to once per app run, and flags in SaveManager.playerData keep others to
 * once per save.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using DG.Tweening;
using Facebook.Unity;
using TouchScript.Gestures;
using AlveZo.Assets.Scripts.Utils;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using PlayFab;
using Windows.Decor;

public class DecorSceneController : MonoBehaviour
{
	/// <summary>
	/// Decor item positions for the current room, filled in Start from the room's decor_pos JSON
	/// resource.
	/// </summary>
	public List<DecorItemsController.DecorItem> decorItemPos;
	/// <summary>
	/// Sprite lookups keyed by sprite name: one for the current room's scene art, one for IAP art
	/// that Awake fills from asset bundles and then Resources.
	/// </summary>
	public Dictionary<string, Sprite> decorSceneAtlas, iapAtlas;

	/// <summary>
	/// Static, so it lasts across scene loads; when true, Start shows the loading title and the
	/// version check instead of running OnMenuClosed, then clears the flag.
	/// </summary>
	public static bool showMainMenu = false;
	/// <summary>
	/// Counts down once per Start; with the initial 3, the experience bar slides in on the first
	/// three loads of this scene and then no more.
	/// </summary>
	public static int expBarSlideInCount = 3;
	/// <summary>
	/// Set when the event button is clicked; until then the event notification badge shows even if
	/// nothing can be claimed.
	/// </summary>
	public static bool alreadyShowEventNotif = false;

	/// <summary>
	/// Static once-per-run guards for the ads-free info box and the version check.
	/// </summary>
	private static bool alreadyShowAdsNotif = false;
	private static bool alreadyCheckedNewVersion = false;
	/// <summary>
	/// Players whose first play day is earlier than this moment are offered the beta reward window
	/// in CheckForPopUp.
	/// </summary>
	public static DateTime betaTestEnded = new DateTime(2018, 2, 18, 0, 0, 0);

	public GameObject uiCanvas;
	[HideInInspector]
	public GameObject loadingTitle;
	public GameObject oldPhoto;
	public SpriteRenderer background;
	public SliderMaskController selectDecorPanel;
	public PanelController topPanel, playPanel, craftPanel, backPanel, shopPanel, menuPanel, screenShotPanel, extraPanel;
	public ChristmasIAPButtonController christmasIAPButtonController;
	public BlackFridayButtonController blackFridayButtonController;
	public GemsPanelController gemPanel;
	public CoinsPanelController coinsPanel;
	public PanelController experiencePanel;
	public RectTransform screenshotOverlay;
	public Image gameModeIcon, moneyIcon, gemIcon;
	public GameObject decorNotif, packageNotif, dailyQuestNotif, eventNotif, iapNotif;
	public DecorShopManager decorShopManager;
	public DecorItemsController decorItemsController;
	public Button achievementBtn;
	public GameObject vipIcon;
	public Image profileImage;

	/// <summary>
	/// True while the HUD is hidden so the room can be viewed or photographed; a tap on the
	/// background ends it through EndObserving.
	/// </summary>
	private bool observing;
	[HideInInspector]
	public bool campaignActive = false;

	// check if player is shopping
	private bool _isShopping = false;
	/// <summary>
	/// Whether the craft panel may slide in with the shop; set in OnMenuClosed from dialogue 13
	/// progress.
	/// </summary>
	private bool canShowCraftButton = false;
	/// <summary>
	/// Entering the shop detaches the experience panel from the experience manager, and leaving the
	/// shop reattaches it, so every change of shop state goes through this setter.
	/// </summary>
	private bool isShopping {
		get {
			return _isShopping;
		}
		set {
			_isShopping = value;
			if (value) {
				Singleton<Core>.Instance.expManager.SetPanelToNull ();
			} else {
				Singleton<Core>.Instance.expManager.SetPanel (experiencePanel.gameObject);
			}
		}
	}

	public SpecialOfferButtonController specialOfferButtonController;
	public Button buildDecorButton, backDecorButton, achievementButton, observeButton, settingButton, screenshotButton, iapButton, packageButton, craftButton, playButton, feedbackButton, blackFridayButton, christmasIAPButton, questButton, eventButton, roomButton, minigameButton;

	/// <summary>
	/// Caches the overlay's own logo sprite the first time a screenshot is taken, so it can be
	/// restored when no Facebook picture is used.
	/// </summary>
	private Sprite elvevanLogo;

	private void Awake()
	{
		// Core must be initialised first, because everything below reads its managers and the save
		// data.
		Singleton<Core>.Instance.Init();

		// A tutorial dialogue can force a specific room; the forced id is saved before the room's
		// atlas is loaded, so the assets below match it.
		int forcetoRoomid = Singleton<Core>.Instance.dialogueManager.CheckForForceDecorRoom(DialogueID.Blueprint_Tutorial_1);
		if(forcetoRoomid > -1)
		{
			SaveManager.playerData.currentRoom = forcetoRoomid;
			SaveManager.SaveGame();
		}
		decorSceneAtlas = new Dictionary<string, Sprite>();
		Sprite[] tempSprite = Resources.LoadAll<Sprite>("DecorScene/DecorScene_" + SaveManager.playerData.currentRoom);

		for (int i = 0; i < tempSprite.Length; i++) 
		{
			// Dictionary.Add throws on a duplicate key, so two sprites with the same name in one
			// room folder would stop Awake here.
			decorSceneAtlas.Add(tempSprite[i].name, tempSprite[i]);
		}

		iapAtlas = new Dictionary<string, Sprite>();
		Sprite[] tempIap = null;

		// prioritize iap atlas from asset bundle
		if (LoadAssetBundle.sceneAssetBundles.ContainsKey (SceneID.DecorScene)) {
			List<mAssetBundle> temp = LoadAssetBundle.sceneAssetBundles [SceneID.DecorScene];
			for (int i = 0; i < temp.Count; i++) {
				// Sprites from every bundle named "iap" are loaded; removing an existing key
				// before adding lets a later bundle replace an earlier one with the same sprite
				// name.
				if (temp [i].assetBundle.name == "iap") {
					tempIap = temp [i].assetBundle.LoadAllAssets<Sprite> ();
					for (int j = 0; j < tempIap.Length; j++) {
						if (iapAtlas.ContainsKey (tempIap [j].name)) {
							iapAtlas.Remove (tempIap [j].name);
						}
						iapAtlas.Add (tempIap [j].name, tempIap [j]);
					}
				}
			}
		}

		// Built-in IAP sprites only fill names the bundles did not supply, so bundle art always
		// takes priority.
		tempIap = Resources.LoadAll<Sprite>("DecorScene/IAP");
		for (int i = 0; i < tempIap.Length; i++) {
			if (!iapAtlas.ContainsKey (tempIap [i].name)) {			
				iapAtlas.Add (tempIap [i].name, tempIap [i]);	
			}
		}

		// Clears the entries of the temporary load arrays; the sprites stay reachable through the
		// two dictionaries.
		Array.Clear (tempIap, 0, tempIap.Length);
		Array.Clear (tempSprite, 0, tempSprite.Length);

		// On the first arrival from the title, a Facebook-logged-in player is logged into PlayFab
		// with cloud checking, and any PlayFab failure logs them out of Facebook.
		if (showMainMenu && Singleton<Core>.Instance.facebookManager.IsLoggedIn) {
			Singleton<Core>.Instance.playfabManager.LoginWithCloudChecking (null, null, null, null, failAction: (PlayFabError error) => {
				Singleton<Core>.Instance.facebookManager.Logout ();
			} );
		}

		// Each button passes the panel it sits on, so OnButtonClicked can ignore clicks while that
		// panel is still tweening.
		buildDecorButton.onClick.AddListener (() => {
			OnButtonClicked ("decor", shopPanel);
		});

		backDecorButton.onClick.AddListener (() => {
			OnButtonClicked ("close_shop", backPanel);
		});

		achievementButton.onClick.AddListener (() => {
			OnButtonClicked ("achievement", topPanel);
		});

		observeButton.onClick.AddListener (() => {
			OnButtonClicked ("observe", topPanel);
		});

		settingButton.onClick.AddListener (() => {
			OnButtonClicked ("setting", topPanel);
		});

		screenshotButton.onClick.AddListener (() => {
			OnButtonClicked ("screenshot", screenShotPanel);
		});

		iapButton.onClick.AddListener (() => {
			OnButtonClicked ("iap", menuPanel);
		});

		packageButton.onClick.AddListener (() => {
			OnButtonClicked ("package", menuPanel);
		});

		craftButton.onClick.AddListener (() => {
			OnButtonClicked ("craft", craftPanel);
		});

		playButton.onClick.AddListener (() => {
			OnButtonClicked ("play", playPanel);
		});

		feedbackButton.onClick.AddListener (() => {
			OnButtonClicked ("feedback_button", extraPanel);
		});

		questButton.onClick.AddListener (() => {
			OnButtonClicked ("daily_quest", menuPanel);
		});

		eventButton.onClick.AddListener (() => {
			OnButtonClicked ("event", menuPanel);
		});

		roomButton.onClick.AddListener (() => {
			OnButtonClicked ("room", menuPanel);
		});

		minigameButton.onClick.AddListener (() => {
			OnButtonClicked ("minigame", menuPanel);
		});
	}

	/// <summary>
	/// Compares the running app version with the newest published one; it is also subscribed to
	/// OnNewestVersionUpdated, so it runs again once the newest version arrives.
	/// </summary>
	public void CheckForNewVersion() {
		// Does nothing until the newest version is known, and the static flag limits the check to
		// once per app run.
		if (alreadyCheckedNewVersion || string.IsNullOrEmpty (Singleton<Core>.Instance.versionManager.newestVersion))
			return;

		// Returns before setting the flag, so a check blocked by an active dialogue can still run
		// later.
		if(Singleton<Core>.Instance.dialogueManager.IsShowing)
			return;

		alreadyCheckedNewVersion = true;

		// System.Version throws on strings that are not dotted numbers, so both version strings
		// must be in that form.
		System.Version currentVersion = new System.Version (Application.version);
		System.Version newestVersion = new System.Version (Singleton<Core>.Instance.versionManager.newestVersion);

		// Example: running 1.2.0 with 1.3.0 published shows WUpdate; running 1.3.0 or later falls
		// through to the update-reward check.
		if (currentVersion < newestVersion) {
			if (Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log ("Show new version available");
			}
			Singleton<Core>.Instance.windowManager.ShowWindow ("AllScene/WUpdate");
		} else {
			if (Debug.isDebugBuild)
			{
				UnityEngine.Debug.Log ("This game is currently the newest version");
			}

			if (!string.IsNullOrEmpty (VersionManager.OnAppOpenedSavedGameVersion)) {
				System.Version onAppOpenedSavedGameVersion = new System.Version (VersionManager.OnAppOpenedSavedGameVersion);

				// A save last opened by an older build marks the update reward as due; the saved
				// version is cleared so the reward is granted only once.
				if (onAppOpenedSavedGameVersion < currentVersion) {
					if (Debug.isDebugBuild)
					{
						UnityEngine.Debug.Log (string.Format ("Give reward for updating the game! Save data version: {0} current version: {1}", VersionManager.OnAppOpenedSavedGameVersion, Application.version));
					}
					VersionManager.OnAppOpenedSavedGameVersion = null;
					VersionManager.giveUpdateReward = true;
				}
			}
		}
	}

	// Use this for initialization
	private void Start()
	{
		// Event data is prepared before the panels and notification badges below read it.
		if (WEvent.isEventActive ()) {
			WEvent.SetEventData ();
		}

        // HACK: kalo ga set position gk tweenout
        selectDecorPanel.Close (withAnim:false);
        backPanel.TweenOut();
        craftPanel.TweenOut ();

		if (expBarSlideInCount > 0)
		{
			// Shows the experience bar and hides it again after one second.
			experiencePanel.gameObject.GetComponent<ExperiencePanelController>().tweenBar(show: true);

			DOVirtual.DelayedCall(1f, delegate ()
			{
				experiencePanel.gameObject.GetComponent<ExperiencePanelController>().tweenBar(show: false);
			});

			--expBarSlideInCount;
		}

		// Initialize decor item position according to room
		TextAsset json = Resources.Load<TextAsset>("DecorScene/decor_pos_" + SaveManager.playerData.currentRoom);
		decorItemPos = JsonConvert.DeserializeObject<List<DecorItemsController.DecorItem>>(json.text);

		// Until the opening dialogue has been seen, the room shows the base background; after that
		// it shows the room's own background.
		if (!Singleton<Core>.Instance.dialogueManager.IsDialogueShown(DialogueID.Game_Opening)) {
			background.sprite = Resources.Load<Sprite>("DecorScene/decor_bg_base");
		} else {
			background.sprite = Resources.Load<Sprite>("DecorScene/decor_bg_" + SaveManager.playerData.currentRoom);
		}
		// Item positions must be loaded for the room before the items are rendered with the
		// player's chosen variants.
		decorItemsController.LoadDecorItemsPosition(SaveManager.playerData.currentRoom);
		// Show decor item according to player data
		decorItemsController.RenderDecorItemsWithData(variants: Singleton<Core>.Instance.decorManager.GetVariants());
		// Initialize top panels
		Singleton<Core>.Instance.expManager.SetPanel(experiencePanel.gameObject);
		Singleton<Core>.Instance.coinsManager.SetPanel(coinsPanel.gameObject);
		Singleton<Core>.Instance.gemsManager.SetPanel(gemPanel.gameObject);

		if (Singleton<Core>.Instance.facebookManager.displayPicSprite != null)
		{
			profileImage.gameObject.SetActive (true);
			profileImage.sprite = Singleton<Core>.Instance.facebookManager.displayPicSprite;
		}
		else
		{
			profileImage.gameObject.SetActive (false);
		}

		screenShotPanel.TweenOut (); // set panel position

		// While dialogue 1 is current, all HUD panels start hidden; otherwise they all slide in.
		if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 1) {
			experiencePanel.TweenOut();
			topPanel.TweenOut();
			playPanel.TweenOut();
			extraPanel.TweenOut();
			shopPanel.TweenOut();
			menuPanel.TweenOut();
		} else {
			experiencePanel.TweenIn();
			playPanel.TweenIn();
			extraPanel.TweenIn();
			shopPanel.TweenIn();
			topPanel.TweenIn();
			menuPanel.TweenIn();
		}

        UpdateUIView();

        if (showMainMenu)
		{
			showMainMenu = false;
			// The loading title is parented to Core's overlay canvas; while it exists, Escape asks
			// to confirm exit and CheckForFreeGift does nothing.
			loadingTitle = Instantiate(Resources.Load("DecorScene/Loading Title"), Singleton<Core>.Instance.overlayCanvas.transform, false) as GameObject;
			CheckForNewVersion ();
		}
		else
		{
			// On a normal return the menu is treated as closed after 0.8 seconds, which starts the
			// popup chain.
			DOVirtual.DelayedCall(0.8f, () =>
			{
				OnMenuClosed();
			});
		}

		// The HUD is refreshed a second time once the subscription status is known, so the VIP
		// icon can change after a store lookup.
		GetSubscriptionStatus(() => {
			UpdateUIView();
		});

		gameModeIcon.sprite = Singleton<Core>.Instance.windowAtlas [LevelingManager.GetGameModeIcon ()];
		gameModeIcon.SetNativeSize ();

		// Sets the decor badge and refreshes the shop buttons before the achievement button is
		// shown or hidden by the settings flag.
		checkCanBuyDecor();
		achievementBtn.gameObject.SetActive (Settings.enableAchievements);
	}

	/// <summary>
	/// Runs each time the menu settles: it refreshes the buttons, checks for tutorials and then
	/// starts the popup chain.
	/// </summary>
	public void OnMenuClosed()
	{
		UpdateAllButtons ();
		Singleton<Core>.Instance.dialogueManager.CheckForAvailableTutorial(false);

		// While dialogue 14 is current, the decor manager is initialised again.
		if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 14) {
			decorShopManager.decorManager.Init ();
		}

		//cooldown tutorial setelah pause setelah shuffle room selagi masih berada di dialogueId 13.
		canShowCraftButton = SaveManager.playerData.dialogueShowed [13] || Singleton<Core>.Instance.dialogueManager.currentDialogueId == 13;

		// Keeps the coroutine handle so that RemovePopUpCor can stop the chain before a level
		// loads.
		popUp = StartCoroutine(CheckForPopUp());
	}

	public void UpdateAllButtons() {
		playPanel.UpdateButtons ();
		extraPanel.UpdateButtons ();
		shopPanel.UpdateButtons ();
		topPanel.UpdateButtons ();
		menuPanel.UpdateButtons ();
	}

	#region POPUP_MANAGEMENT

	private Coroutine popUp;

	/// <summary>
	/// Each popup step runs only after the previous one has closed; a wait loop treats any active
	/// window whose name is not empty as open. Yielding false simply waits one frame. The steps run
	/// in order: beta notices, Facebook gift, update reward, free gift, daily login, subscription
	/// gems, ads-free info, review, three-day gift, announcement, offers, campaign, experience
	/// top-up, room unlock and package tooltip.
	/// </summary>
	public IEnumerator CheckForPopUp()
	{
		// == WAIT UNTIL TUTORIAL FINISH ==

		while (Singleton<Core>.Instance.dialogueManager.IsShowing)
		{
			yield return false;
		}

		// The beta notice is flagged as shown before it opens, and this flag is not saved here.
		if(!SaveManager.playerData.dailyBetaNoticeShowed && Settings.betaVersion){
			SaveManager.playerData.dailyBetaNoticeShowed = true;
			Singleton<Core>.Instance.windowManager.ShowWindow ("Decor/WBetaNotice");
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow 
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		// The beta reward is offered only in non-beta builds, to players who have not claimed it
		// and whose first day played is earlier than betaTestEnded.
		if (!SaveManager.playerData.betaRewardReceived && !Settings.betaVersion &&
			SaveManager.playerData.firstDayPlayed.TotalSeconds () < betaTestEnded.TotalSeconds()) {
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WBetaReward");
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		// A player with a stored Facebook id who has not received the connect gift gets the gift
		// window with a fixed 30 gem reward.
		if (!SaveManager.playerData.alreadyReceivedConnectFBGift && !string.IsNullOrEmpty(SaveManager.playerData.facebookID))
		{
			FreeGiftData freeGiftData = new FreeGiftData();
			freeGiftData.freeGiftType = FreeGift.LoginFaceBook1stTime;
			freeGiftData.descriptionString = LeanLocalization.GetTranslationText("facebook_reward_text");
			freeGiftData.rewardString = new string[] {
				"30 gem"
			};
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WFreeGift", freeGiftData);
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		Singleton<Core>.Instance.versionManager.CheckForUpdateReward();

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		CheckForFreeGift();

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		CheckDailyLogin();

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		checkDailySubscribeGem();

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		checkAdsFree();

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		// The review prompt appears once, after more than 30 levels have been played, and the flag
		// is saved at once so a crash cannot repeat it.
		if (!SaveManager.playerData.alreadyShowReviewAppWindow && SaveManager.playerData.currentLevelPlayed > 30)
		{
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WReviewApp");
			SaveManager.playerData.alreadyShowReviewAppWindow = true;
			SaveManager.SaveGame ();
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		// Three or more active days unlock a one-time gift of one large package and 30 gems.
		if (SaveManager.playerData.totalActiveDaysPlayed >= 3 && !SaveManager.playerData.freeGift3DaysPlayed) {
			FreeGiftData freeGiftData = new FreeGiftData();
			freeGiftData.freeGiftType = FreeGift.LoggedInFor3Days;
			freeGiftData.descriptionString = LeanLocalization.GetTranslationText("3_days_reward");
			freeGiftData.rewardString = new string[] {
				"1 large_package", "30 gem"
			};
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WFreeGift", freeGiftData);
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		CheckForAnnouncement ();

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		// Special offer, Black Friday and Christmas windows each appear once per save, and only
		// when their own checks say they are available.
		if (!SaveManager.playerData.specialOfferShowed && Singleton<Core>.Instance.specialOfferManager.currentActiveOffers.Count > 0)
		{
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WSpecialOffer");
			SaveManager.playerData.specialOfferShowed = true;
			SaveManager.SaveGame ();
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}
		if (!SaveManager.playerData.blackFridayShowed && blackFridayButtonController.BlackFridayCheck())
		{
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WBlackFriday");
			SaveManager.playerData.blackFridayShowed = true;
			SaveManager.SaveGame ();
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}
		if (!SaveManager.playerData.christmasIAPShowed && christmasIAPButtonController.ChristmasIAPCheck())
		{
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WChristmasIAP");
			SaveManager.playerData.christmasIAPShowed = true;
			SaveManager.SaveGame ();
		}

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
		    && Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		// The ads-free campaign starts only for players without no-ads whose campaign has not
		// started; a player who already answered yes gets the capture step instead.
		campaignActive = false;
		if(!PlayerStatus.Instance.IsNoAdsActive() && SaveManager.playerData.adsFreeCampaign == (int) ADS_FREE_STATUS.NOT_STARTED) {
			if(WrapperClass.WillShowAdsFreeCampaign()){
				campaignActive = true;
				WrapperClass.beginAdsFreeCampaign((int) AdsFreeTag.ADS_FREE_CLICK_WINDOW);
			}
		}else if(SaveManager.playerData.adsFreeCampaign == (int) ADS_FREE_STATUS.CLICK_YES && !PlayerStatus.Instance.IsNoAdsActive()){
			WrapperClass.beginAdsFreeCampaign((int) AdsFreeTag.ADS_FREE_CLICK_CAPTURE);
		}
		// Blocks the rest of the chain for as long as campaignActive stays true.
		while (campaignActive)
		{
			yield return false;
		}

		#region Enhancement exp overflow from data corruption
		// Old save data may hold less experience than the prestige of the bought decor items
		if (!Singleton<Core>.Instance.expManager.IsMaxLevel()) // only for non last level
		{
			// Skipped at the maximum level, where adding experience has no further level to reach.
			AddExceededExperience();
		}
		#endregion

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		CheckForNewRoomUnlocked ();

		while (Singleton<Core>.Instance.windowManager.currentActiveWindow
			&& Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
		{
			yield return false;
		}

		// The free package tooltip appears only when no dialogue is showing and both the package
		// button and its badge are active.
		if(!Singleton<Core>.Instance.dialogueManager.IsShowing && packageButton.gameObject.activeSelf && packageNotif.activeSelf){
			Singleton<Core>.Instance.tooltipManager.ShowTooltip (string.Empty, LeanLocalization.GetTranslationText ("free_package_available"), new Vector2 (packageButton.transform.position.x + 0.1f, packageButton.transform.position.y), TooltipArrow.BOTTOM, 250);
		}
	}

	/// <summary>
	/// The announcement window comes from the "announcement" asset bundle, so that bundle must be
	/// loaded whenever an announcement is available.
	/// </summary>
	public void CheckForAnnouncement(){
		if (Singleton<Core>.Instance.announcementManager.AnnouncementAvailableToShow ()) {
			GameObject wAnnouncement = Instantiate ((GameObject)LoadAssetBundle.assetBundleDict ["announcement"].assetBundle.LoadAsset ("WAnnouncement"));
			Singleton<Core>.Instance.windowManager.ShowWindow (wAnnouncement.GetComponent<WindowController>());
		}
	}

	/// <summary>
	/// roomUnlocked is indexed by the position of each value in the RoomID enum; the first newly
	/// unlocked room is logged, saved and announced, and the loop stops so only one unlock window
	/// opens per pass.
	/// </summary>
	public void CheckForNewRoomUnlocked() {
		Array roomIds = Enum.GetValues(typeof(RoomID));
		for(int i = 0; i < roomIds.Length; i++) {
			if(!SaveManager.playerData.roomUnlocked[i] && Utilities.IsRoomUnlocked(i)) {
				WrapperClass.LogEvent("Unlock Room", new Dictionary<string, object> {
						{"Room", roomIds.GetValue(i).ToString()}
					});
				
				SaveManager.playerData.roomUnlocked[i] = true;
                SaveManager.SaveGame();
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WUnlockNewRoom", new NewRoomData {
					roomID = ((RoomID)roomIds.GetValue(i))
				});
					
				break;
			}
		}
	}

	/// <summary>
	/// Tops up experience when the prestige of the decor bought in the current room is higher than
	/// the experience the player's level and current progress account for.
	/// </summary>
	private void AddExceededExperience()
	{
		// Input is blocked before the comparison; in this method it is cleared again only when no
		// experience is added.
		Singleton<Core>.Instance.blockInput = true;

		float decorPrestige = 0;
		// Check decor prestige for current room
		for (int i = 0; i < SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom].Count; i++)
		{
			// For each category i, every option value in the room's options table is tested
			// against the bought value for that category.
			for (int j = 0; j < Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i].Count; j++)
			{
				// Unlocked decor item
				if (Utilities.TestBinaryIntValue(SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom][i], Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i][j]))
				{
					// Get prestige
					var decorData = Google2u.DecorData.Instance.Rows.FirstOrDefault(
						data => data._CategoryIdx == i && data._OptionsIdx == Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i][j]);
					decorPrestige += decorData._Prestige;
				}
			}
		}

		// Check prestige for player level
		var playerLevels = Google2u.PlayerLevel.Instance.Rows.FindAll(x => x._RoomIdx == (SaveManager.playerData.currentRoom));
		float playerPrestige = 0;
		// Sums the goal prestige of every completed level. Example: at level 3 with goals 100 and
		// 200 and 50 current experience, the player total is 350; bought decor worth 400 adds 50.
		for (int i = 0; i < SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom] - 1; i++) {
			playerPrestige += playerLevels [i]._GoalPrestige;
		}

		// Add current exp
		playerPrestige += SaveManager.playerData.experience[SaveManager.playerData.currentRoom];

		if (decorPrestige > playerPrestige)
		{
			Singleton<Core>.Instance.expManager.Add(decorPrestige - playerPrestige);
		}
		else
		{
			Singleton<Core>.Instance.blockInput = false;
		}


	}

	/// <summary>
	/// Shows the ads-free end date once per app run while no-ads is active; force shows it again
	/// whatever the flag says.
	/// </summary>
	public void checkAdsFree(bool force = false){
		if((PlayerStatus.Instance.IsNoAdsActive() && !alreadyShowAdsNotif) || force) {	
			Singleton<Core>.Instance.windowManager.ShowInfo(string.Format (LeanLocalization.GetTranslationText ("ads_free_info"), PlayerStatus.Instance.playfabStatus.noAdsEndDate.ToString ("yyyy/MM/dd HH:mm")), LeanLocalization.GetTranslationText ("ads_free"));
			alreadyShowAdsNotif = true;
		}
	}

	public void checkDailySubscribeGem(){
		if(PlayerStatus.Instance.IsVipActive()){
			// Give daily gem reward
			TimeSpan difference = Singleton<Core>.Instance.timeManager.serverTime.Date.Subtract(SaveManager.playerData.subscribeClaimDateTime.Date);	
			Debug.Log ("diff day daily gem "+difference.Days);

			if (difference.Days >= 1) {
				// Stops when the subscribed product is not in the IAP table.
				IAPDataRow iapData = WIAP.iapData.Rows.Find (x => x._ProductID == PlayerStatus.Instance.subscribedProductId);
				if (iapData == null)
					return;
				// Keeps only items containing "daily" and turns them into "amount name" strings;
				// an entry such as "daily gem:5" becomes "gem:5" and then "5 gem".
				List<string> list = iapData._Item.FindAll (x => x.IndexOf ("daily") >= 0);
				for (int i = 0; i < list.Count; i++) {

					list [i] = list [i].Replace ("daily", string.Empty).Trim ();

					string[] words = list [i].Split (':');

					list [i] = words [1]+" "+words [0];
				}

				Debug.Log ("items count " + list.Count);
				if (list.Count > 0) {
					WSubscriptionReward.SubscriptionRewardData subscriptionRewardData = new WSubscriptionReward.SubscriptionRewardData ();
					subscriptionRewardData.rewardString = list;

					Singleton<Core>.Instance.windowManager.ShowWindow ("Decor/WSubscriptionReward", subscriptionRewardData);
						
				}

			}
		}
	}

	#region FREE EVERY 7 DAYS

	/// <summary>
	/// Rewards a player who has been away: more than 29 days gives a large package, and more than 6
	/// days gives magnets. Example: 10 days away gives "3 Magnet".
	/// </summary>
	private void CheckForFreeGift()
	{
		// Skipped while the loading title is up, when server time is missing, when no close time
		// has been recorded, or when the gift has already been claimed.
		if (loadingTitle != null)
			return;
		if (!Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
			return;
		if (SaveManager.playerData.lastClosedApp == DateTime.MinValue)
			return;
		if (SaveManager.playerData.freeGiftClaimed)
			return;

		DateTime today = Singleton<Core>.Instance.timeManager.serverTime;
		TimeSpan difference = today.Subtract(SaveManager.playerData.lastClosedApp);

		FreeGiftData data = new FreeGiftData();
		data.freeGiftType = FreeGift.NotLoggedInForDays;

		if (difference.TotalDays > 29)
		{
			data.rewardString = new string[]
			{
				"1 Large Package"
			};

			// Moving the last close time to now stops the same absence from being rewarded again.
			SaveManager.playerData.lastClosedApp = today;
		}
		else if (difference.TotalDays > 6)
		{
			data.rewardString = new string[]
			{
				"3 Magnet"
			};

			SaveManager.playerData.lastClosedApp = today;
		}
		else
			return;

		Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WFreeGift", data);
	}

	#endregion
	#region DAILY_LOGIN
	/// <summary>
	/// Daily login starts only after level 5 and needs server time; the window opens when the
	/// cooldown has run out or when no last play time is recorded.
	/// </summary>
	public void CheckDailyLogin()
	{
		if (SaveManager.playerData.currentLevelPlayed < 5)
			return;
		if (!Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
			return;

		if (!Singleton<Core>.Instance.cooldownManager.IsOnCooldown(CooldownID.DailyLogin) || SaveManager.playerData.lastTimePlayed == DateTime.MinValue)
		{
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WDailyLogin");
		}
	}

	#endregion

	/// <summary>
	/// Calls complete exactly once on every path: after the store lookup returns on Android with a
	/// subscription token, and at once in every other case.
	/// </summary>
	public static void GetSubscriptionStatus(Action complete = null) {
		if (PlayerStatus.Instance.subscribeDetails == null) {
			if (Application.platform == RuntimePlatform.Android) {
				if (!string.IsNullOrEmpty(PlayerStatus.Instance.subscribeToken)) {
					Debug.Log ("On Decorscenecontroller call checkSubscription");
					// A failed lookup leaves subscribeDetails null, so the next call tries again.
					Singleton<Core>.Instance.playfabManager.GetPlayerSubscriptionExpiration(PlayerStatus.Instance, (PurchasesSubscription res, PlayfabManager.ErrorStatus err) => {
						if (res != null) {
							PlayerStatus.Instance.subscribeDetails = res;
						}

						if (complete != null)
							complete();
					});
				} else {
					if (complete != null)
						complete ();
				}
			} else {
				if (complete != null)
					complete ();
			}
		} else {
			if (complete != null)
				complete ();
		}
	}

	#endregion

	// Called once per frame
	private void Update()
	{
		// While input is blocked, Escape, Enter and the cheat keys are all ignored.
		if (Singleton<Core>.Instance.blockInput) // HACK: inputManager seems to lack the "action" to be blocked (since we need to allow ESC key..)
			return;

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is ignored while the ads-free campaign is capturing, and also while any
			// window is open.
			if (WAdsFreeCampaign.isCapturing)
				return;
			if (Singleton<Core>.Instance.windowManager.currentActiveWindow == null)
			{
				Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately ();

				// With the loading title shown, Escape asks to confirm exit; otherwise it opens
				// settings.
				if (loadingTitle == null)
				{
					Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WSetting");
				}
				else
					Singleton<Core>.Instance.windowManager.ShowWindow("Title/WConfirmExit");
			}
		}
		else if(Input.GetKeyDown(KeyCode.Return) && Singleton<Core>.Instance.windowManager.currentActiveWindow != null && Singleton<Core>.Instance.windowManager.currentActiveWindow.name == "WChangeName") 
		{
			Singleton<Core>.Instance.windowManager.currentActiveWindow.BroadcastMessage ("CompleteEnterName");
		}

		// Debug keys A, S and D add coins, experience and gems, but only when
		// Settings.cheatActivate is on.
		if (Input.GetKeyDown(KeyCode.A))
		{
			if (Settings.cheatActivate) 
			{
				Singleton<Core>.Instance.coinsManager.Add(10000.5d);
			}
		}
		else if(Input.GetKeyDown(KeyCode.S))
		{
			if (Settings.cheatActivate) 
			{
				Singleton<Core>.Instance.expManager.Add(100);
			}
		}
		else if(Input.GetKeyDown(KeyCode.D))
		{
			if (Settings.cheatActivate) 
			{			
				Singleton<Core>.Instance.gemsManager.Add(100);
			}
		}
		else if (Input.GetKeyDown(KeyCode.Z))
		{
		}
	}

	/// <summary>
	/// The completion callback follows the experience panel's tween only, and the other panels are
	/// assumed to finish at about the same time.
	/// </summary>
	public void TweenOutUi(Action onComplete = null)
	{
		backPanel.TweenOut();
		craftPanel.TweenOut ();
		playPanel.TweenOut ();
		extraPanel.TweenOut ();
		shopPanel.TweenOut ();
		topPanel.TweenOut ();
		menuPanel.TweenOut ();

		experiencePanel.TweenOut (onComplete: () => {
			if (onComplete != null)
				onComplete ();
		});
	}

	/// <summary>
	/// Here the callback follows the menu panel's tween instead.
	/// </summary>
	public void TweenInUi(Action onComplete = null)
	{
		topPanel.TweenIn (onComplete: null);
		experiencePanel.TweenIn (onComplete: null);
		playPanel.TweenIn (onComplete: null);
		extraPanel.TweenIn (onComplete: null);
		shopPanel.TweenIn (onComplete: null);
		menuPanel.TweenIn (onComplete: () => {
			if (onComplete != null)
				onComplete ();
		});
	}

	public void RemovePopUpCor(){
		if (popUp != null)
			StopCoroutine (popUp);
	}

	/// <summary>
	/// The tooltip is hidden and the click sound plays before the tween check, so a click ignored
	/// because its panel is tweening still gives feedback.
	/// </summary>
	public void OnButtonClicked(string name, PanelController panelController)
	{
		Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately ();

		SoundManager.PlaySFX("button_click");

		if (panelController != null && panelController.isTweening)
		{
			return;
		}

		// Every click is reported to the dialogue system first, so tutorial steps can react before
		// the action runs.
		Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("button_clicked");

		switch (name)
		{
		case "play":
			Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("click_play");
			// While the bonus package is locked, the popup chain is stopped and the game saved
			// before the next level loads; otherwise the bonus package window opens instead.
			if (WBonusPackage.CheckState() == BonusPackageState.LOCKED)
			{
				#region LOAD_SCENE_CHECK_SERVER_TIME
				RemovePopUpCor();
				SaveManager.SaveGame ();
				LevelingManager.PlayNextLevel ();
				#endregion
			}
			else
			{
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WBonusPackage");
			}
			break;
		case "achievement" :
		    Singleton<Core>.Instance.windowManager.ShowWindow ("Decor/WAchievement");
		    break;
		case "observe":                        
			// Observing hides every HUD panel and the decor options, leaving only the screenshot
			// panel.
			observing = true;
			backPanel.TweenOut ();
			craftPanel.TweenOut ();
			playPanel.TweenOut ();
			extraPanel.TweenOut ();
			shopPanel.TweenOut ();
			topPanel.TweenOut ();
			menuPanel.TweenOut ();
			experiencePanel.TweenOut ();
			screenShotPanel.TweenIn ();
			decorShopManager.decorateOptionsPanel.SetActive(false);
			break;

		case "setting":
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WSetting");
			break;
		case "decor":
			ShowDecorShop();
			break;
		case "close_shop":
			CloseShop();
			break;
		case "screenshot":
			TakeScreenshot();
			break;
		case "facebook":
			if (!FB.IsLoggedIn)
			{
				Singleton<Core>.Instance.facebookManager.Login();
			}
			break;

		case "iap":
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WIAP", new WIAPData {
				currentTab = null
			});
			break;
		case "package":
			// Packages need server time, except while a dialogue is showing, so a tutorial can
			// still open them.
			if (Singleton<Core>.Instance.timeManager.isServerTimeAvailable || Singleton<Core>.Instance.dialogueManager.IsShowing)
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WPackages");
			else
				Singleton<Core>.Instance.windowManager.ShowInfo (LeanLocalization.GetTranslationText ("internet_connection_needed"), LeanLocalization.GetTranslationText ("info"));
			break;
		case "craft":
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WCraft");
			break;
		case "daily_quest":
			if (Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WDailyQuest");
			else
				Singleton<Core>.Instance.windowManager.ShowInfo (LeanLocalization.GetTranslationText ("internet_connection_needed"), LeanLocalization.GetTranslationText ("info"));
			break;
		case "feedback_button":
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WFeedback");
			break;
		case "blackfriday_button":
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WBlackFriday");
			break;
		case "christmasIAP_button":
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WChristmasIAP");
			break;

		case "event":
			// Opening the event clears the badge for the rest of the run and refreshes energy
			// before the view update.
			alreadyShowEventNotif = true;
			WEvent.UpdateCurrentSecondsToRefill ();
			WEvent.UpdateCurrentMaxEnergy ();
			UpdateUIView ();

			// An online event loads its drop sprite and window prefab from the "event" bundle; an
			// offline event loads them from Resources. The drop sprite is added to the window
			// atlas only if its key is missing, because Add would throw on a duplicate.
			if (WEvent.currentGameEventIsOnline) {
				if (WEvent.gameEvent.itemDropSprite != null) {
					if (!Singleton<Core>.Instance.windowAtlas.ContainsKey (WEvent.gameEvent.itemDropSprite)) {
						Sprite tmp = LoadAssetBundle.assetBundleDict ["event"].assetBundle.LoadAsset<Sprite> (WEvent.gameEvent.itemDropSprite);
						Singleton<Core>.Instance.windowAtlas.Add (WEvent.gameEvent.itemDropSprite, tmp);
					}
				}

				GameObject wEvent = Instantiate (
					((GameObject)LoadAssetBundle.assetBundleDict ["event"].assetBundle.LoadAsset (WEvent.gameEvent.requiredPrefab)
				));
				Singleton<Core>.Instance.windowManager.ShowWindow (wEvent.GetComponent<WindowController>());
				
			} else {
				if (WEvent.gameEvent.itemDropSprite != null && !Singleton<Core>.Instance.windowAtlas.ContainsKey (WEvent.gameEvent.itemDropSprite)) {
					Singleton<Core>.Instance.windowAtlas.Add (WEvent.gameEvent.itemDropSprite, Resources.Load<Sprite> ("DecorScene/Event/"+WEvent.gameEvent.itemDropSprite));
				}

				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/"+WEvent.gameEvent.requiredPrefab);
			}

			break;

		case "room":	
				Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WDecorRooms");
			break;
		//open mini game
		case "minigame":
				// While dialogue 14 is current, fixed ticket and blueprint values are written and
				// saved before the minigame opens.
				if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 14) {
					SaveManager.playerData.totalTickets = 5;
					SaveManager.playerData.blueprintOwned [2] = 65;
					SaveManager.SaveGame ();
				}

				// Booster data and effects are refreshed before the minigame window reads them.
				Utilities.UpdateMiniGameBoosterPlayerData ();
				Utilities.UpdateBoosterEffect ();
				Singleton<Core>.Instance.windowManager.ShowWindow ("Decor/WMiniGame");
			break;


		case "iap_special":
			WIAPData data = new WIAPData ();
			data.currentTab = "special";
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WIAP", data);
			break;
		case "iap_hint":
			data = new WIAPData ();
			data.currentTab = "hint";
			Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WIAP", data);
			break;
		}
	}

	/// <summary>
	/// Enters shop mode: the exp panel is detached through the setter, the decor panel opens and
	/// the shop-only panels replace the main ones.
	/// </summary>
	public void ShowDecorShop()
	{
		isShopping = true;
		decorShopManager.UpdateDecorateButtonSprites ();
		selectDecorPanel.Open(withAnim:true);
		playPanel.TweenOut ();
		extraPanel.TweenOut ();
		shopPanel.TweenOut ();
		experiencePanel.TweenOut ();
		menuPanel.TweenOut ();
		backPanel.TweenIn (null);
		if (canShowCraftButton) {
			craftPanel.TweenIn ();
		}
		screenShotPanel.TweenOut ();

		// The shop list cannot be scrolled horizontally during dialogue 4.
		if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 4)
		{
			decorShopManager.decorShopScrollRect.horizontal = false;
		}
		else
		{
			decorShopManager.decorShopScrollRect.horizontal = true;
		}
	}

	/// <summary>
	/// Reverses ShowDecorShop and closes any open options panel and locked-item info as well.
	/// </summary>
	private void CloseShop()
	{
		isShopping = false;
		selectDecorPanel.Close(withAnim:true);
		decorShopManager.CloseOptionsPanel();
		decorShopManager.ResetLockedInfo();
		playPanel.TweenIn ();
		extraPanel.TweenIn ();
		shopPanel.TweenIn ();
		menuPanel.TweenIn ();
		experiencePanel.TweenIn ();
		backPanel.TweenOut ();
		craftPanel.TweenOut ();
		screenShotPanel.TweenOut ();

		UpdateUIView();
	}

	/// <summary>
	/// Returns false when not observing, so taps on the background do nothing. Otherwise it
	/// restores the layout the player left: the shop panels if shopping was under way, else the
	/// main HUD.
	/// </summary>
	public bool EndObserving()
	{
		if (!observing)
			return false;
		
		topPanel.TweenIn ();
		screenShotPanel.TweenOut ();
		if (!isShopping)
		{
			experiencePanel.TweenIn ();
			playPanel.TweenIn ();
			extraPanel.TweenIn ();
			shopPanel.TweenIn ();
			menuPanel.TweenIn ();
		}
		else
		{
			backPanel.TweenIn ();
			if (canShowCraftButton) {
				craftPanel.TweenIn ();
			}
			// The options panel hidden by "observe" comes back only if an option was being chosen.
			if(decorShopManager.isChoosingOption)
				decorShopManager.decorateOptionsPanel.SetActive(true);
		}
		
		observing = false;

		return true;
	}
	#region DREAMWORLD_CONTEST
	/// <summary>
	/// Captures the given screen rectangle through Core's screenshot helper and passes the texture
	/// to onComplete.
	/// </summary>
	public void TakeEventSnapShot(float x, float y, float width, float height, Action<Texture2D> onComplete){
		StartCoroutine (Singleton<Core>.Instance.screenshot.TakeSnapshot (x,y,width,height, (Texture2D texture) =>{
			onComplete(texture);
		}));
	}
	#endregion

	#region SCREENSHOT_MANAGEMENT

	public void TakeScreenshot()
	{
		// On Android, saving needs storage write permission; when it is missing the request is
		// made, and only a grant goes on to take the picture.
		if (Application.platform == RuntimePlatform.Android) {
			if(UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE)) {
				BeginScreenshot();
			}
			else {
				UniAndroidPermission.RequestPermission(AndroidPermission.WRITE_EXTERNAL_STORAGE, OnGranted, OnDeny, OnDenyAndNeverAskAgain);
			}
		} else {
			BeginScreenshot();
		}
	}

	void OnGranted() {
		// WRITE_EXTERNAL_STORAGE permission to SDCard granted 
		UnityEngine.Debug.Log("PERMISSION GRANTED");
		BeginScreenshot();
	}

	void OnDeny(){
		UnityEngine.Debug.Log("PERMISSION DENIED");
	}

	void OnDenyAndNeverAskAgain(){
		UnityEngine.Debug.Log("PERMISSION DENIED & DONT ASK AGAIN");
	}

	/// <summary>
	/// Observing is turned off during the capture so a tap cannot restore the HUD mid-shot.
	/// </summary>
	public void BeginScreenshot()
	{
		observing = false;

		var playerTag = screenshotOverlay.Find("Elvevan Logo Container/Picture").GetComponent<Image>();
		var playerName = screenshotOverlay.Find("Elvevan Logo Container/FB Name").GetComponent<TMPro.TextMeshProUGUI>();

		// Saves the overlay's original logo before it can be replaced by a Facebook picture.
		if(elvevanLogo == null) {
			elvevanLogo = playerTag.sprite;
		}

		// The Facebook picture and name are used only when the player is logged in and both are
		// available; the picture is scaled to fit 72 by 72.
		if (Singleton<Core>.Instance.facebookManager.IsLoggedIn && Singleton<Core>.Instance.facebookManager.displayPicSprite != null && !string.IsNullOrEmpty(Singleton<Core>.Instance.facebookManager.FbName)) {
			playerTag.sprite = Singleton<Core>.Instance.facebookManager.displayPicSprite;
			playerName.gameObject.SetActive (true);
			playerName.text = Singleton<Core>.Instance.facebookManager.FbName;
			playerTag.SetNativeSize();
			Utilities.FitImageIntoRect (playerTag, 72, 72);
		} else {
			playerName.gameObject.SetActive (false);
			playerTag.sprite = elvevanLogo;
			playerTag.SetNativeSize();
		}

		screenShotPanel.gameObject.SetActive(false);
		screenshotOverlay.gameObject.SetActive(true);
		// The overlay starts 100 units higher and slides down into place over one second; the
		// screenshot is taken only after the slide ends, so the overlay appears in the picture.
		screenshotOverlay.localPosition = new Vector2(screenshotOverlay.localPosition.x, screenshotOverlay.localPosition.y + 100.0f);
		screenshotOverlay.DOLocalMoveY(screenshotOverlay.localPosition.y - 100.0f, 1.0f)
			.OnComplete(() =>
			{
				Singleton<Core>.Instance.screenshot.TakeScreenshot(screenShotLocation =>
				{
					// After saving, the screenshot panel returns, the overlay hides, and the
					// saved-file window opens with the path.
					observing = true;
					screenShotPanel.gameObject.SetActive(true);
					screenshotOverlay.gameObject.SetActive(false);
					Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WScreenshotSaved", new ScreenshotData
					{
						filaPath = screenShotLocation
					});
				});
			});
	}

	#endregion

	#region Delegate Methods

	/// <summary>
	/// Every handler attached here is detached in OnDisable, so a reloaded scene does not leave
	/// stale delegates on the long-lived Core managers.
	/// </summary>
	private void OnEnable()
	{
		Singleton<Core>.Instance.versionManager.OnNewestVersionUpdated += CheckForNewVersion;
		Singleton<Core>.Instance.dialogueManager.DialogueActionEvent.AddListener(OnDialogueActionTriggered);

		background.gameObject.GetComponent<TapGesture>().Tapped += OnDecorItemTouch;

		if(moneyIcon != null)
			moneyIcon.GetComponent<TapGesture>().Tapped += CheatClicked;
		if(gemIcon != null)
			gemIcon.GetComponent<TapGesture>().Tapped += CheatClicked;
	}

	/// <summary>
	/// The sender is the tapped TapGesture; its object decides whether coins or gems are added.
	/// </summary>
	void CheatClicked(object sender, EventArgs e){
		if (Settings.cheatActivate) {
			if (((TapGesture)sender).gameObject == moneyIcon.gameObject) {
				Singleton<Core>.Instance.coinsManager.Add(10000d);
			} else if (((TapGesture)sender).gameObject == gemIcon.gameObject) {
				Singleton<Core>.Instance.gemsManager.Add(100);
			}
		}
	}

	private void OnDisable()
	{
		// While the app is quitting, unsubscribing is skipped.
		if(Core.isQuitting)
			return;
		
		Singleton<Core>.Instance.versionManager.OnNewestVersionUpdated -= CheckForNewVersion;
		Singleton<Core>.Instance.dialogueManager.DialogueActionEvent.RemoveListener(OnDialogueActionTriggered);

		// The background check guards against an object already destroyed during scene teardown.
		if(background && background.gameObject) {
			background.gameObject.GetComponent<TapGesture>().Tapped -= OnDecorItemTouch;
		}

		if(moneyIcon != null)
			moneyIcon.GetComponent<TapGesture>().Tapped -= CheatClicked;
		if(gemIcon != null)
			gemIcon.GetComponent<TapGesture>().Tapped -= CheatClicked;
	}

	public void OnDecorItemTouch(object sender, EventArgs e)
	{
		if (EndObserving())
			return;
	}

	/// <summary>
	/// Each action is tested separately, so one string can only match its own branch; the photo
	/// tween sends "tween_photo_done" back to the dialogue only after it finishes.
	/// </summary>
	private void OnDialogueActionTriggered(string action)
	{
		if (action == "turn_on_light")
		{
			SoundManager.PlaySFX(SoundManager.Load("light_switch"));
			background.sprite = Resources.Load<Sprite>("DecorScene/decor_bg_0");
		}

		if (action == "tween_play_button") {
			Debug.Log ("tween_play_button");
			playPanel.TweenIn ();
			extraPanel.TweenIn ();
			shopPanel.TweenIn ();
			topPanel.TweenIn ();
		}

		if (action == "tween_in_photo") {
			oldPhoto.transform.DOMoveX (-2.68f, 0.5f).OnComplete (() => {
				Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("tween_photo_done");
			});
		}

		if (action == "tween_out_photo") {
			oldPhoto.transform.DOMoveX (-7.69f, 0.5f);
		}

		if (action == "close_window_and_shop") {
			Singleton<Core>.Instance.windowManager.CloseActiveWindow ();
			CloseShop ();
		}

		if (action == "close_window_and_open_craft") {
			Singleton<Core>.Instance.windowManager.CloseAllWindow ();
			Singleton<Core>.Instance.windowManager.ShowWindow ("Decor/WCraft");
		}

		if (action == "close_all_window") 
		{
			Singleton<Core>.Instance.windowManager.CloseAllWindow ();
			Singleton<Core>.Instance.ClearUnblockableObjects();
		}

		if (action == "init_daily_quests") 
		{
			Singleton<Core>.Instance.dailyQuestManager.Initialize ();
		}

		if (action == "close_craft_window") {
			Singleton<Core>.Instance.windowManager.GetWindowController<WCraft> ().gameObject.GetComponent<WindowController> ().CloseWindow ();
		}
		if (action == "give_gems") {
			Singleton<Core>.Instance.gemsManager.Add (30);
			Singleton<Core>.Instance.ClearUnblockableObjects ();
		}
		if (action == "give_money") {
			Singleton<Core>.Instance.coinsManager.Add (100);
			Singleton<Core>.Instance.ClearUnblockableObjects ();
		}
		if (action == "open_decor_collection_window") {
			ShowDecorShop ();
			// Opens a fresh craft window from Resources on top of the decor shop.
			WCraft createdWindow = Instantiate (Resources.Load<WCraft> ("Windows/Decor/WCraft"));
			Singleton<Core>.Instance.windowManager.ShowWindow (createdWindow.GetComponent<WindowController>());
		}
	}

	/// <summary>
	/// The badge is cleared first, then shown only when some decor is affordable.
	/// </summary>
	public void checkCanBuyDecor() {
		decorNotif.SetActive (false);
		if (decorShopManager.canAffordDecor ()) {
			decorNotif.SetActive (true);
		}
		decorShopManager.UpdateDecorateButtonSprites ();
	}
	public void UpdateUIView()
	{
		// The double-money sprite is set when double money is active; this method never changes it
		// back.
		if (Singleton<Core>.Instance.DoubleMoney)
			moneyIcon.sprite = Singleton<Core>.Instance.windowAtlas ["double_money"];

		vipIcon.SetActive (PlayerStatus.Instance.IsVipActive());

		packageNotif.SetActive(WPackages.CheckForPackageAvailableToClaim());

		checkCanBuyDecor ();

		dailyQuestNotif.SetActive (Singleton<Core>.Instance.dailyQuestManager.ShowDailyQuestNotif() || QuestController.ShowNotif());
		// The event badge shows when the event is active and a daily or normal claim is ready, or
		// the event has not been opened this run.
		eventNotif.SetActive (WEvent.isEventActive () && (WEvent.CheckIfCanClaimDaily () || WEvent.CheckIfCanClaim () || !alreadyShowEventNotif));

        // The IAP badge shows when any IAP row lists "EVENT_ACTIVE" among its requirements and all
        // of its requirements pass for the current room.
        bool notifEvent = (WIAP.iapData.Rows.Find(iap => {
            if (iap._Requirement.Contains("EVENT_ACTIVE"))
            {
                bool check = true;
                for (int i = 0; i < iap._Requirement.Count; i++)
                {
                    check &= Utilities.CheckRequirements(SaveManager.playerData.currentRoom, iap._Requirement[i]);
                }
                return check;
            }

            return false;
        }) != null);

        iapNotif.SetActive(notifEvent);
	}

	private void OnApplicationPause(bool pauseState)
	{
		// On resume after the player agreed to visit the ads-free campaign, the flag is cleared
		// and the campaign status is updated to CLICK_YES.
		if(!pauseState) {
			if(WAdsFreeCampaign.agreeToVisit) {
				WAdsFreeCampaign.agreeToVisit = false;
				WAdsFreeCampaign.UpdateStatus((int)ADS_FREE_STATUS.CLICK_YES, null);
			}
		}
	}

	#endregion
}
