// The game's own enums. Where a value is cast to int, indexes a list or is parsed from data, the
// comment says which caller fixes the order.

// Build index of each scene (Core.LoadScene loads (int)scene); names are the scene names.
// CoinsManager and FacebookManager test buildIndex == 9 for the decor scene.
public enum SceneID {
	InitScene,
	TitleScene,
	HiddenObjectScene,
	Match3Scene,
	JigsawScene,
	OnetScene,
	PairsScene,
	SquarePuzzleScene,
	WordSearchScene,
	DecorScene
}

// Room index of RoomsList and DecorData (_RoomIdx); "LIVING_ROOM" parses through SnakeCaseToPascalCase.
public enum RoomID {
	LivingRoom,
	Bedroom,
	StudyRoom
}

// BoosterData row order and names; button "hintN" is (AmuletID)(N - 1).
public enum AmuletID {
	Magnifier,
	Binoculars,
	Magnet
}

// BoosterData._Type, parsed ignoring case ("helper").
public enum AmuletType {
	Booster,
	Helper
}

public enum AdsID {
	Neutral,
	Helper,
	Interstitial,
	SuccessLevelComplete
}

// Indexes WrapperClass.ADS_BONUS_LIMIT (15 caps) and playerData.limitAdsBonusCounter; callers
// hard-code FreeGemNeutral 1, LevelCompleteSuccess 3 and MinigameTicket 14. "Hint" + amulet name
// is parsed.
public enum AdsTarget {
	None,
	FreeGemNeutral,
	FreeCardNeutral,
	LevelCompleteSuccess,
	CraftFreeGem,
	EventEnergy,
	RescueHelper,
	DailyQuestBonusReward,
	DailyQuestBonusGem,
	DailyLoginBonusNeutral,
	HintMagnifier,
	HintBinoculars,
	HintMagnet,
	Reserved13,
	MinigameTicket
}

public enum ParseRegularFormat {
	Normal,
	NormalWithAmount,
	NormalWithAmountPlus,
	Chest
}

public enum RegularType {
	Money,
	Gem,
	Experience,
	Energy,
	MaxEnergy,
	SocialEnergy,
	Ticket,
	Influence,
	Storage,
	Material,
	Decor,
	Chest,
	Blueprint,
	Item,
	Package,
	Amulet,
	PetItem,
	EventItem
}

// GlobalPanelBase's name arrays are indexed by (int)type. CoinsManager names its panel Money while
// GlobalPanelBase and GlobalPanelController test Coin: both are one value.
public enum GlobalPanelType {
	Coin,
	Experience,
	Gem,
	Storage,
	Energy,
	Money = Coin
}

// Indexes CooldownManager.cooldownTypes/cooldownTotal (21 entries) and playerData.cooldowns:
// Daily slots 6, 18 and 20, Monthly slot 19. AmuletsManager parses amulet names.
public enum CooldownID {
	Magnifier,
	Binoculars,
	Magnet,
	Reserved3,
	Reserved4,
	Reserved5,
	DailyLogin,
	Reserved7,
	Reserved8,
	Reserved9,
	Reserved10,
	Reserved11,
	Reserved12,
	Reserved13,
	Reserved14,
	Reserved15,
	Reserved16,
	Reserved17,
	DailyLimitedReset,
	MonthlyLimitedReset,
	Reserved20
}

public enum CooldownType {
	ServerTime,
	LocalTime,
	Daily,
	Monthly
}

public enum ServerTimeStatus {
	NotFetch,
	Fetching,
	Available,
	NotAvailable
}

// Row index of Google2u.Achievements; AchievementsManager treats 2 as "Earn 1000 Coins".
public enum AchievementID {
	TrustedSeller,
	DecorCollector,
	GoldDigger,
	ElvevanFan,
	CoinCollector,
	MasterTrader
}

// The locked description is "feature_desc_" + ((int)id + 1).
public enum FeaturesID {
	ItemCollection,
	Storage,
	ObserveMode,
	DailyQuest,
	Achievement,
	DailyBonus,
	Chest,
	Cat,
	Shop,
	SendMagnifier
}

// Row index of DialogueEventData (_Events) and of playerData.dialogueShowed.
public enum DialogueID {
	Cobweb_Cleaning,
	Game_Opening,
	Puzzle_Tutorial_1,
	HOG_Tutorial_1,
	Decor_Tutorial_1,
	M3_Tutorial_1,
	WireFlow_Tutorial_1,
	HOG_Tutorial_2,
	HOG_Tutorial_3,
	Onet_Tutorial,
	Decor_Have_Single,
	All_Decor_Bought,
	Quest_and_Shop_Tutorial,
	Box_and_Crafting_Tutorial,
	Blueprint_Tutorial_1,
	M3_Blueprint_Tutorial_1,
	Blueprint_Tutorial_2,
	Quest_Tutorial,
	DecorCollection_Tutorial
}

// Indexes playerData.dialogueShowed: daily quests start with the quest and shop tutorial, whose
// last line fires "action:init_daily_quests".
public enum DialogId {
	WIN_DAILY_QUEST = (int)DialogueID.Quest_and_Shop_Tutorial
}

// Indexes playerData.dialogueShowed. The crafting tutorial needs the first Craft recipe's
// materials; the blueprint tutorial runs 14 (to the minigame), 15 (match-3), 16 (build).
public enum DialogueEvent {
	TIMELINE_UPDATE = (int)DialogueID.Box_and_Crafting_Tutorial,
	MINIGAME_DETECTIVE = (int)DialogueID.Blueprint_Tutorial_1,
	MINIGAME_CONTINUE = (int)DialogueID.M3_Blueprint_Tutorial_1,
	MINIGAME_BUBBLE = (int)DialogueID.Blueprint_Tutorial_2
}

public enum HOGameMode {
	None,
	Classic,
	Express,
	MultiExpress,
	Memory,
	MemoryFlash,
	ItemHunt,
	Difference,
	Night,
	Monochrome,
	MagicLens,
	ClueSearch,
	UpsideDown,
	PuzzleFill,
	OneByOne,
	Mirror,
	Survival,
	Regular,
	Normal
}

public enum HOSearchMode {
	None,
	Word,
	Mystery,
	Anagram,
	HalfBaked,
	Tint,
	Silhouette,
	Picture,
	NegativeFilm
}

public enum HOObjectType {
	Normal,
	Shadow,
	Background,
	BackgroundNotTouchable,
	Animation,
	Coin,
	Logo,
	Cookies,
	Freeze,
	Event
}

// CharacterData._ID: customers are 1 to 12 (HiddenObjectSceneController), VIPs 20 to 24
// (HOCustomer). The portrait is "AllScene/CharacterIcons/dpbig_" + (int)id.
public enum CharacterID {
	None,
	BusinessMan,
	BusinessWoman,
	Grandma,
	Scientist,
	LittleBoy,
	LittleGirl,
	Sportsman,
	Korean,
	AfricanAmerican,
	Novelist,
	Attorney,
	Actor,
	Hazel,
	Mary,
	Emma,
	Willy,
	Benji,
	Ryan,
	Gyl,
	RichMan,
	RichWoman,
	RichPrince,
	FamousModel,
	FoodCritic,
	Mayor,
	Rory,
	Cut_Scene
}

// Parsed from event JSON; GameCondition keeps one entry per value.
public enum ConditionType {
	duration,
	earn_coin,
	play_minigame,
	play_ho,
	ho_item,
	use_hint,
	use_magnifier,
	use_magnet,
	use_binoculars,
	find_loose_coin,
	find_logo
}

public enum Game {
	None,
	HiddenObject,
	Jigsaw,
	Onet,
	Pairs,
	SquarePuzzle
}

public enum GameEventType {
	normal_event,
	collect_trading_event
}

// Google Play's subscription paymentState, which comes as a number or a name.
public enum PaymentState {
	FREE_TRIAL = 2
}

// ItemCollectionRow._Rarity; names are parsed from package data and make "<rarity>_ribbon".
public enum ItemRarityID {
	Common,
	Uncommon,
	Rare,
	Epic
}

// DailyQuest and FirstDailyQuest _Task names.
public enum QuestTaskLabel {
	PLAY_HO,
	PLAY_HO_SINGLE_SESSION,
	PLAY_HO_MEMORY,
	PLAY_HO_MEMORYFLASH,
	PLAY_HO_CLUESEARCH,
	PLAY_HO_ANAGRAM,
	COMPLETE_HO_NOHINT,
	EARN_MONEY,
	SPEND_MONEY,
	SELL_ITEMS,
	FIND_LOGO,
	FIND_LOOSE_COIN,
	USE_HINT,
	USE_MAGNET,
	USE_MAGNIFIER,
	USE_BINOCULARS,
	PLAY_MINIGAME,
	PLAY_JIGSAW,
	PLAY_ONET,
	PLAY_PAIRS,
	PLAY_SQUAREPUZZLE,
	PLAY_M3,
	PLAY_WORDSEARCH,
	M3_COLLECT,
	M3_DROP,
	M3_MATCH,
	FINISH_JIGSAW_WITH_TIMEREMAIN,
	FINISH_M3_WITH_TIMEREMAIN,
	FINISH_ONET_WITH_TIMEREMAIN,
	FINISH_PAIRS_WITH_TIMEREMAIN,
	FINISH_SQUAREPUZZLE_WITH_TIMEREMAIN,
	FINISH_WORDSEARCH_WITH_TIMEREMAIN
}

public enum StorageItemType {
	Material,
	ItemCollection,
	WishlistItem,
	EventItem,
	Amulet,
	Hint,
	PetItem
}

// Order of the "materials" reward (lumber, nails, brick, paint, iron), granted as (MaterialType)j.
public enum MaterialType {
	Lumber,
	Nails,
	Brick,
	Paint,
	Iron
}

public enum CurrencyID {
	Money,
	Gem
}

// No wishlist item is named by the data here.
public enum ItemID {
}

// ItemCollection row names without spaces; the value is the row's _Id.
public enum ItemCollectionID {
	Glass,
	Glue,
	NutAndBolt,
	PolyurethaneFoam,
	BalsaFoam,
	Stone,
	GlueFoam,
	Cotton,
	FauxMetal,
	Plywood,
	Maplewood,
	Clay,
	Aluminum,
	Iron,
	Bronze,
	ClassicEdisonBulb,
	Oakwood,
	FauxLeather,
	Leather,
	Granite,
	Crystal,
	MelaminePaint,
	Steel,
	SuperGlue,
	VarnishPaint,
	GoldPaint,
	BrillianceGlass,
	LedBulb,
	OilPaper,
	Ceramic,
	Fabric,
	Ink,
	Beads,
	Blackwood,
	MarbleStone,
	Silk,
	Titanium,
	GoldMetal,
	PolycarbonateResin,
	Poliester,
	FauxHide,
	Rubber,
	Wool,
	BasaltStone,
	FauxFur,
	Amber,
	Paper,
	Soil,
	Flowers,
	Stick,
	Spandex,
	Thread,
	Canvas,
	MelamineResin
}

// The drop items of the offline test events (the file that the credits' five taps load),
// named as their item_drop_sprite in PascalCase.
public enum EventItemID {
	AnniversaryCake,
	PartyBalloon
}

// Indexes LimitedItemManager.limitedItemTypes and limitTotal: 0-1 daily, 2-4 monthly.
public enum LimitedItemID {
	Daily1,
	Daily2,
	Monthly1,
	Monthly2,
	Monthly3
}

public enum LimitedItemType {
	Daily,
	Monthly
}

public enum BoosterID {
	increase_max_ticket,
	ticket_accelerator
}

public enum BoosterType {
	OffWhenTimeEnd,
	OffWhenCountEmpty,
	OffWhenTimeEndOrCountEmpty
}

// Index of playerData.blueprintOwned and DecorData._BluePrintIdx; the name lower-cased is the icon.
public enum BluePrintId {
	Amazing_Art_Blueprint,
	Supersoft_Sitters_Blueprint,
	Lovely_Lights_Blueprint,
	Terrific_Tables_Blueprint,
	Fantastic_Fabric_Blueprint
}

public enum TooltipArrow {
	AUTO,
	TOP,
	TOP_LEFT,
	TOP_RIGHT,
	BOTTOM,
	BOTTOM_LEFT,
	BOTTOM_RIGHT,
	LEFT,
	LEFT_TOP,
	LEFT_BOTTOM,
	RIGHT,
	RIGHT_TOP,
	RIGHT_BOTTOM
}

public enum TooltipTheme {
	White,
	Black
}

public enum PanelDirection {
	UP,
	DOWN,
	LEFT,
	RIGHT
}

public enum HideDirection {
}

// TipsAndFacts._Location.
public enum TipsLocation {
	SummaryALL,
	SummaryM3,
	SummaryHO,
	SummaryJIGSAW,
	SummaryMAHJONG
}

// Onet's level-complete window tests != default where the others test != LOCKED.
public enum BonusPackageState {
	LOCKED,
	OFFLINE,
	IN_COOLDOWN,
	IN_REQUIREMENT,
	READY,
	NOT_READY
}

public enum FreeGift {
	LoggedInFor1stTime,
	LoggedInFor3Days,
	LoginFaceBook1stTime,
	NotLoggedInForDays
}

// playerData.adsFreeCampaign holds the campaign shown last (AdsFreeTag), 0 before any.
public enum ADS_FREE_STATUS {
	NOT_STARTED,
	CLICK_YES
}

// WAdsFreeCampaignData.idx: 1 the window campaign (one day free), 2 the capture campaign.
public enum AdsFreeTag {
	ADS_FREE_CLICK_WINDOW = 1,
	ADS_FREE_CLICK_CAPTURE
}

// SpecialOfferData._ButtonID.
public enum SpecialOfferButtonID {
	Special
}

// Special offer names without spaces; the value is the notification id, clear of the fixed ids
// 0 to 4, 8, 10 and 11 of LocalNotificationManager.
public enum LocalNotificationID {
	NewbieBundle = 12,
	NewbieHints,
	ExpertHints,
	PremiumPack,
	ExclusivePack,
	StarterBundle
}

public enum CraftTabIndex {
	CRAFT_TAB_INDEX,
	DECOR_COLLECTION_TAB_INDEX
}

// The first two entries of WCraft's category dropdown.
public enum DecorCollectionDropdownIndex {
	ALL,
	COMPLETED
}

public static class CraftEnumExtensions {
	public static int toInt(this CraftTabIndex index) {
		return (int)index;
	}

	public static int toInt(this DecorCollectionDropdownIndex index) {
		return (int)index;
	}
}

public enum Match3Mode {
}

public enum ChestID {
}

public enum GameDifficulty {
}
