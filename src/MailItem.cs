/*
 * Defines the serializable save-data shapes. The AS3-prefixed classes keep timestamps as strings
 * and several values as single ints, while PlayerData and its helper classes use DateTime values
 * and lists. Other code reaches PlayerData through SaveManager.playerData, for example its
 * achievement lists and currentLevelPlayed. The solitaire classes at the end describe card layouts
 * tagged with a level number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attribute lets serializers that require it write the public fields. The field names and
/// types make up the stored format, so renaming or retyping a field changes how existing saves map
/// onto the class.
/// </summary>
[System.Serializable]
public class AS3MailItem
{
	public string sender;
	public string objectId;
	/// <summary>
	/// Kept as a raw string, unlike MailItem.date, which is a DateTime.
	/// </summary>
	public string date;
	public bool status;
	public string desc;
	public string title;
	public string type;
}

[System.Serializable]
public class AS3CostumePieceStatus
{
	/// <summary>
	/// Each entry of AS3PlayerData.catCostumePieceStatus wraps one of these flag lists, which gives
	/// a list of lists.
	/// </summary>
	public List<bool> status;
}

[System.Serializable]
public class AS3StorageItem
{
	public int decorCategory;
	public int idx;
	public int price;
	public int decorIndex;
	public int count;
	public string texture;
	public string name;
	public string type;
}

[System.Serializable]
public class AS3SocialHelpItem
{
	public string type;
	public string senderId;
	public string senderName;
	public string date;
}

[System.Serializable]
public class AS3PlayerData
{
	/// <summary>
	/// Many fields here share a name with a PlayerData field but not its shape; for example,
	/// cooldowns holds doubles here and DateTime values there, and facebookID is an object here and
	/// a string there.
	/// </summary>
	public List<int> costumePiece;
	public List<int> questState;
	public int honeyLevel;
	public int storageCapacity;
	public List<int> newQuest;
	public bool showHOInfo;
	public double totalCoins;
	public int totalGems;
	public List<int> inUsedAmulet;
	/// <summary>
	/// Timestamps such as lastSaved and the lastPlayed fields are plain strings, and nothing in
	/// this class parses them.
	/// </summary>
	public string lastSaved;
	public int totalLumber;
	public int BackTodecorTimes;
	public int PlayedLevelArcadeTimes;
	public List<double> chestCooldown;
	public int totalNail;
	public int totalPaint;
	public int totalBrick;
	public int totalIron;
	public List<bool> monthlyIAP;
	public int totalHoneyCollected;
	public List<int> sceneCurrentScore;
	public List<int> currentChest;
	public List<int> workingChestLevel;
	public int TotalDaysPlayed;
	public List<int> dailyQuestStatus;
	public bool betterFlashlight;
	public List<string> chestPreset;
	public int playerLevel;
	public string lastPlayedCleanAisle;
	public int currentLevelArcade;
	public List<int> chestWorkerStatus;
	public string playerName;
	public int lastPhoenixRefill;
	public string lastPlayedGetMaterial;
	public string lastPlayedDailyBonus;
	public string lastPlayedDailyQuest;
	public string lastCompletedSpecialQuest;
	public string lastPlayedCupcake;
	public string lastEnergyRefill;
	public int counterToGetItemCollection;
	public int totalStarGained;
	public int lastPlayedScene;
	public bool dailyQuestCompleted;
	public int solitaireHelper;
	public int accumulatedEnergy;
	public List<int> lastPlayedMode;
	public AS3VipEffect vipEffect;
	public int currentTicket;
	public int accumulatedExp;
	public bool relaxMode;
	public int vipLevel;
	public int stampCardLevel;
	public int currentCardLogoCollected;
	public bool catOwned;
	public int maxSocialEnergy;
	public List<int> questCount;
	public bool openingShowed;
	public List<string> socialHelpSkill;
	public bool dailyBonusAvailable;
	public int consecutiveDailyLogin;
	public int socialmaxExp;
	public List<int> decorItemBought;
	public List<int> decorItemBlueprintBought;
	public string lastTicketPurchased;
	public List<int> decorItemLevel;
	public List<int> decorItemUnlocked;
	public string lastTimePlayed;
	public List<int> dailyQuestID;
	public int socialExp;
	public List<int> dailyQuestTask;
	public int socialEnergy;
	public int maxEnergy;
	public string FirstDaysPlayed;
	public List<string> currentGameMode;
	public List<int> freeGemStatus;
	public List<bool> tutorialShowed;
	public List<int> dailyQuestCount;
	public List<bool> sceneUnlocked;
	public List<AS3SocialHelpItem> socialHelpItem;
	public List<int> sceneCurrentStars;
	public int energy;
	public List<int> itemsMaterial;
	public int vipExp;
	public int expNeeded4LvlUpPrev;
	public List<AS3MailItem> mailItem;
	public List<int> currentAmulet;
	public int currentFreeGemDay;
	public int sellItemAt;
	public List<string> wishList;
	public List<int> itemsCollection;
	public int experience;
	public string startFreeGemDate;
	public int playerRank;
	public string lastClaimedFreeGem;
	public List<AS3CostumePieceStatus> catCostumePieceStatus;
	public int dialogueCheckPoint;
	public List<double> cooldowns;
	public int princeChallengeIdx;
	public int usersInvited;
	public string lastSavedToPlayfab;
	public int lastTutorialID;
	public List<int> lastSavedDecorToParse;
	public List<string> hasVisitedFriend;
	public int currentEventID;
	public string lastSocialEnergyRefill;
	public object facebookID;
    public int lastSpecialQuestSceneID;
    public string facebookName;
	public string petName;
	public List<AS3StorageItem> storageItems;
	public int lastSpecialQuestEvent;
	public int match3LevelClean;
	public int bonusInspire;
	public int match3LevelDrop;
	public List<int> lastNPCEvent;
	public List<string> lastSetUsed;
	public List<int> achievementCounter;
	public string lastTicketRefill;
	public int socialLevel;
	public List<int> achievementState;
	public int playHOCount;
	public int achievementStarsEarned;
	/// <summary>
	/// storageCapcityLevel is spelled as it stands and is separate from storageCapacity above; a
	/// serializer that matches by name needs this exact spelling.
	/// </summary>
	public int storageCapcityLevel;
	public int decorItemBoughtTotal;
	public int costumeItemBoughtTotal;
	public List<int> costumeItemBought;
	public int onetLevel;
	public int lastTortoiseRefill;
	public List<int> costumeItemLevel;
	public List<int> onceIAP;
	public double totalScore;
	public string questSet;
	public bool minigameRelaxMode;
	public int maxTicket;
	public List<int> emmaOutfit;
	public int emmaCurrentOutfit;
}

[System.Serializable]
public class AS3VipEffect
{
	public int energyCooldown;
	public int max_energy;
	public int drop_item;
	public int exp;
}

[System.Serializable]
public class AS3SaveData
{
	/// <summary>
	/// muteSound, muteMusic and nameChangeOffered also appear in PlayerData with the same types.
	/// </summary>
	public bool muteSound;
	public bool muteMusic;
	public bool nameChangeOffered;
	public int rescueAdQuota;
	public int rewardAdQuota;
}

[System.Serializable]
public class MailItem
{
	public string sender;
	public string objectId;
	public DateTime date;
	public bool status;
	public string desc;
	public string title;
	public string type;
}

[System.Serializable]
public class StorageItem
{
	/// <summary>
	/// Typed with the StorageItemType enum, where AS3StorageItem.type is a string; this class keeps
	/// only the type, name, index and count.
	/// </summary>
	public StorageItemType type;
	public string name;
	public int idx;
	public int count;
}

[System.Serializable]
public class SocialHelpItem
{
	public string type;
	public string senderId;
	public string senderName;
	public DateTime date;
}

[System.Serializable]
public class ChestData
{
	public ChestID id;
	public int level;
	public string tag;
}

[System.Serializable]
public class WorkingChestData
{
	/// <summary>
	/// Wraps a ChestData and adds whether that chest has been opened.
	/// </summary>
	public ChestData chest;
	public bool isOpened;
}

[System.Serializable]
public class LimitedItem
{
	public LimitedItemID id;
	public int count;
}

[System.Serializable]
public class CheckInRewardData
{
	public DateTime startDate;
	public int totalDays;
	public List<string> rewards;
	public int totalDaysClaimed;
}

[System.Serializable]
public class DailyQuestData
{
	public int id;
	public QuestTaskLabel taskID;
	public int status;
	public int count;
	public bool isPresetQuest;
}

[System.Serializable]
public class EventData
{
	public string id;
	public int completedTarget;
	public bool maxEnergyBooster;
	public bool energyAcceleratorBooster;
	public List<bool> claimedPrize;

	public int totalEventEnergy;
	public DateTime lastEnergyTimeUpdated;

	public DateTime lastResetDailyTarget;
	public int dailyTarget;
	public int dailyProgressIdx;
	public List<int> claimedDailyPrize;
	public int playCount;

	/// <summary>
	/// A newly constructed EventData starts with empty claimedPrize and claimedDailyPrize lists
	/// instead of null, so callers can add to them at once; the other fields keep defaults such as
	/// 0 and DateTime.MinValue.
	/// </summary>
	public EventData()
	{
		claimedPrize = new List<bool>();
		claimedDailyPrize = new List<int>();
	}
}

[System.Serializable]
public class SpecialOfferSaveData
{
	public int offerID;
	/// <summary>
	/// Together with boughtCount, these DateTime fields record when the offer identified by offerID
	/// was last shown and bought.
	/// </summary>
	public DateTime lastShown;
	public DateTime boughtDate;
	public int boughtCount;
}

[System.Serializable]
public class MinigameBooster
{
    public DateTime endDate;
    public float amount;
    public BoosterID boosterID;
    public BoosterType boosterType;
    /// <summary>
    /// Declaring this constructor removes C#'s implicit parameterless one, so code must supply the
    /// ID, type, amount and end date together.
    /// </summary>
    public MinigameBooster(BoosterID boosterID, BoosterType boosterType, float amount, DateTime endDate)
    {
        this.boosterID = boosterID;
        this.boosterType = boosterType;
        this.amount = amount;
        this.endDate = endDate;
    }
}

[System.Serializable]
public class PlayerData
{
    /// <summary>
    /// This is the object held in SaveManager.playerData: AchievementsManager indexes its
    /// achievement lists by achievement id, and InitSceneController writes isWindowed at startup.
    /// </summary>
    public string version;
    public bool alreadyReceivedConnectFBGift;
    public List<int> itemCollection;
    public List<MinigameBooster> minigameBoosters;
    public bool alreadyShowReviewAppWindow;
    public int currentDailyLoginIdx;
    public int claimedDailyLogin;
    public EventData eventData;
    public DateTime subscribeClaimDateTime;
    public DateTime subscribeExpiryDate;
    public List<string> IAPPurchased;
    public float moneySpent;
    public int adsViewed;
    public int adsFreeCampaign;

    // room/decoration data
    public List<bool> claimedDecorCollection;
    public int totalTickets;
    public DateTime lastTicketsTimeUpdated;
    public List<int> limitAdsBonusCounter;

    //needed for migration
    public string gameVersion;
    public int storageCapacity;
    //accumulated
    public int storageCapacityLevel;
    public double totalCoins;
    public int totalGems;
    public int HOPlayedCount;
    public string playerName;
    public int vipLevel;
    public int totalLogoCollected;
    /// <summary>
    /// These are nested lists, so code indexes both levels; writing to an inner index needs that
    /// inner list to exist and be long enough.
    /// </summary>
    public List<List<int>> decorItemLevel;
    public List<List<int>> decorItemBought;
    public List<List<int>> decorItemBlueprintBought;
    public List<int> blueprintOwned;
    public List<List<int>> decorItemUnlocked;

    public List<List<bool>> decorCategoryUnlocked;

    /// <summary>
    /// experience and playerLevel are lists here, while AS3PlayerData keeps each as a single int.
    /// </summary>
    public List<int> experience;

    public List<int> playerLevel;

    public int currentRoom;
    public List<bool> roomUnlocked;
    public DateTime currentDailyQuestTime;

    public DateTime freePackageCheckPointTime;
    public int freePackageAvailableCount;
    public DateTime lastClosedApp;
    public bool freeGiftClaimed;

    public List<int> availableFirstDailyQuest;
    public List<int> availableDailyQuest;
    public List<DailyQuestData> dailyQuestData;
    public bool dailyQuestPrizeClaimed;
    public bool dailyQuestBonusClaimed;
    public List<bool> questPrizeClaimed;

    //non accumulated
    public DateTime firstDayPlayed;
    public int totalActiveDaysPlayed;
    public bool freeGift3DaysPlayed;

    public List<bool> dialogueShowed;

    public List<int> sceneLastListedIndex;

    public int energy;
    public float totalSpending;
    public List<int> currentAmulet;
    /// <summary>
    /// Holds DateTime values, where the AS3 counterpart holds doubles.
    /// </summary>
    public List<DateTime> cooldowns;
    public string facebookID;                 // Facebook ID
    public string facebookName;
    public List<StorageItem> storageItems;
    /// <summary>
    /// This list runs parallel to achievementState, and both are indexed by achievement id.
    /// AchievementsManager adds to this counter and reads the current target through the state, so
    /// an id past the end of either list throws there.
    /// </summary>
    public List<int> achievementCounter;
    public List<int> achievementState;
    public int onetLevel;
    public DateTime lastTimePlayed;
    public List<LimitedItem> limitedItems;
    public int skipMinigameCount;

    public bool muteSound;                    // Sound On and Off
    public bool muteMusic;                    // Music On and Off
    /// <summary>
    /// InitSceneController.Awake sets this to false whenever the startup scene runs with LoadTitle
    /// true.
    /// </summary>
    public bool isWindowed;
    public bool disableCustomCursor;
    public bool isDyslexicFont;
    public bool nameChangeOffered;

    public bool isFullVersion;
    public bool isDoubleMoney;

    /// <summary>
    /// AchievementsManager.IncreaseCounter(AchievementID) skips counting while this value is 1 or
    /// less.
    /// </summary>
    public int currentLevelPlayed;
    public int currentMinigameLevelPlayed;
    public int currentM3DropPlayed;
    public int currentM3CollectPlayed;
    public int currentSquarePuzzlePlayed;

    public int difficultyLevel;

    public List<bool> gameTipsShowed;
    public bool dailyBetaNoticeShowed;
    public bool betaRewardReceived;

    public List<SpecialOfferSaveData> specialOffers;
    public bool specialOfferShowed;
    public bool blackFridayShowed;
    public bool christmasIAPShowed;
    public List<int> packageOpenCount;
    public DateTime bonusPackageLastCooldown;
    public int bonusPackageCounter;
    public int lastAnnouncementShowed;
    public bool dailyAnnouncementShowed;
    public bool dailyCountdownShowed;
}

[System.Serializable]
public class CardPosition
{
    public int no;
    public float x;
    public float y;
    public float rot;
    public string type;
    public int value;
}

[System.Serializable]
public class SolitaireLayout
{
    /// <summary>
    /// Each layout carries its own level number next to its card list, and SolitaireLayouts gathers
    /// every layout into one list.
    /// </summary>
    public int level;
    public List<CardPosition> cards;
}

[System.Serializable]
public class SolitaireLayouts
{
    public List<SolitaireLayout> layouts;
}
