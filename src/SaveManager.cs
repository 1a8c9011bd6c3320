/*
 * Holds the live PlayerData and a deep-copied snapshot, playerDataNotReversible, which is the
 * state last committed: saves write the snapshot, and RevertSaveGame rebuilds the live data from
 * it. Init takes a loaded PlayerData (or creates one), fills unset fields with defaults, pads
 * every list to the sizes of the current data tables and enums, and then takes the first snapshot.
 * SaveGame debounces writes through a DOTween delayed call. WriteSaveGameToDisk turns the snapshot
 * into JSON, LZ4-wraps it, Base64-encodes it and stores it through ES2 with encryption. LoadGame
 * reverses that chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using Google2u;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

using Random = UnityEngine.Random;
using DG.Tweening;

using LZ4;

public static class SaveManager {
    static PlayerData _playerData;
    /// <summary>
    /// Asking Core to initialise is meant to fill _playerData when it is empty, for example after
    /// DeleteSaveGame clears it; the getter returns whatever _playerData holds after that call.
    /// </summary>
    public static PlayerData playerData { get {
            if (_playerData == null) Singleton<Core>.Instance.Init();
            return _playerData;
        } }
    /// <summary>
    /// Edits to playerData reach this copy only through Init or WriteSaveGameToDisk with
    /// copyFromPlayerData true.
    /// </summary>
    public static PlayerData playerDataNotReversible;

    /// <summary>
    /// The pending debounced write, set back to null once a write runs.
    /// </summary>
    static Tween saveDelayedCall;
    public delegate void SavePerformedHandler(PlayerData playerData);
    /// <summary>
    /// Handlers receive the snapshot that was just written, not the live object.
    /// </summary>
    public static event SavePerformedHandler SavePerformed;
    public const string LOCAL_SAVE_TIME_KEY = "local_save_time";

    public static void Init(PlayerData playerData = null) {
        // With no data passed in, the game starts fresh and PlayerPrefs are wiped, including
        // LOCAL_SAVE_TIME_KEY.
        if (playerData == null) {
            playerData = new PlayerData();
            // Clean saved game player prefs
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
        // Defaults must come first: ModifyLoadedVariables reads Count and indexes lists such as
        // blueprintOwned and dialogueShowed, and would throw on a null field.
        SetDefaultPlayerDataValue(playerData);
        ModifyLoadedVariables(playerData);
        _playerData = playerData;
        // Taking the snapshot here gives RevertSaveGame a baseline before any save happens.
        playerDataNotReversible = _playerData.DeepCopy();
    }

    public static void SaveGame(bool copyFromPlayerData = true, bool forceSaveToCloud = false, bool writeImmediately = false) {
        // When saving is disallowed, any write already pending is left scheduled.
        if (!Singleton<Core>.Instance.isSaveDataAllowed)
            return;

        // Killing the previous call folds a burst of calls into one write, and the last call's
        // flags win. Example: SaveGame() followed by SaveGame(false, true) 0.2s later gives one
        // write at 0.7s with copyFromPlayerData false.
        if (saveDelayedCall != null)
            saveDelayedCall.Kill();

        if (writeImmediately)
            WriteSaveGameToDisk(copyFromPlayerData, forceSaveToCloud);
        else
            saveDelayedCall = DOVirtual.DelayedCall(0.5f, () => {
                WriteSaveGameToDisk(copyFromPlayerData, forceSaveToCloud);
            }).SetId("global");
    }

    public static void WriteSaveGameToDisk(bool copyFromPlayerData = true, bool forceSaveToCloud = false) {
        if (Debug.isDebugBuild)
            Debug.Log("SAVE GAME!!");

        // The version is stamped on the live object, so the written snapshot carries the new value
        // only when copyFromPlayerData is true.
        playerData.gameVersion = UnityEngine.Application.version;
        saveDelayedCall = null;

        // When this is false, the previous snapshot is written unchanged and live edits made since
        // then are not persisted.
        if (copyFromPlayerData)
            playerDataNotReversible = playerData.DeepCopy();

        string path = GetSavePath("playerData");

        // The pipeline is JSON, then UTF-8 bytes, then an LZ4 block, then Base64;
        // DecodeAndUncompressString undoes it in reverse.
        string serialized = JsonConvert.SerializeObject(playerDataNotReversible);
        string serializedCompressed = CompressAndEncodeString(serialized);

        // If ES2 rejects the existing data, the file is deleted and written once more; a second
        // failure propagates to the caller.
        try {
            ES2.Save<string>(serializedCompressed, path + "?encrypt=true");
        } catch (ES2InvalidDataException) {
            ES2.Delete(path);
            ES2.Save<string>(serializedCompressed, path + "?encrypt=true");
        }

        // Written only after the file write succeeds; GetLocalSaveTime reads it back.
        PlayerPrefs.SetString(LOCAL_SAVE_TIME_KEY, DateTime.Now.ToString());
        PlayerPrefs.Save();

        if (SavePerformed != null)
            SavePerformed(playerDataNotReversible);
    }

    public static string CompressAndEncodeString(string text) {
        byte[] source = Encoding.UTF8.GetBytes(text);
        // Wrap produces a self-contained block that Unwrap can expand without being given the
        // original length separately.
        byte[] targetArray = LZ4Codec.Wrap(source, 0, int.MaxValue);
        string str = Convert.ToBase64String(targetArray);
        return str;
    }

    public static string DecodeAndUncompressString(string text) {
        // Text that is not valid Base64 throws a FormatException here, which propagates out of
        // LoadGame.
        byte[] source = Convert.FromBase64String(text);
        byte[] targetArray = LZ4Codec.Unwrap(source, 0);
        string str = Encoding.UTF8.GetString(targetArray);
        return str;
    }

    /// <summary>
    /// Returns DateTime.MinValue when no save has been recorded on this device, or when its time no
    /// longer reads in the current culture.
    /// </summary>
    public static DateTime GetLocalSaveTime() {
        if (PlayerPrefs.HasKey(LOCAL_SAVE_TIME_KEY)) {
            var time = PlayerPrefs.GetString(LOCAL_SAVE_TIME_KEY);
            DateTime parsed;
            if (DateTime.TryParse(time, out parsed))
                return parsed;
        }

        return DateTime.MinValue;
    }

    public static PlayerData LoadGame() {
        // Existence is checked directly on the file system, not through ES2.
        if (!DoesSaveGameExist("playerData")) {
            if (Debug.isDebugBuild)
                Debug.Log("Save Game Not Exist");

            return null;
        }

        string path = GetSavePath("playerData");
        string loadedFile;

        try {
            // If ES2 refuses the data, the raw file text is read instead; that text must still be
            // Base64 LZ4 data for the decode below.
            loadedFile = ES2.Load<string>(path + "?encrypt=true");
        } catch (ES2InvalidDataException) {
            loadedFile = File.ReadAllText(path);
        }

        string jsonLoaded = DecodeAndUncompressString(loadedFile);
        PlayerData loadedPlayerData = JsonConvert.DeserializeObject<PlayerData>(jsonLoaded);

        // JSON holding only null deserializes to null, which leaves the recorded version unchanged
        // and makes LoadGame return null.
        if (loadedPlayerData != null)
            VersionManager.OnAppOpenedSavedGameVersion = loadedPlayerData.gameVersion;
        return loadedPlayerData;
    }

    /// <summary>
    /// Tries an ES2 delete first and falls back to File.Delete only on ES2InvalidDataException;
    /// other ES2 exceptions propagate. It returns false only when the fallback throws. On success
    /// the live data is cleared but the snapshot is kept.
    /// </summary>
    public static bool DeleteSaveGame(string name) {
        try {
            ES2.Delete(GetSavePath(name));
        } catch (ES2InvalidDataException) {
            try {
                File.Delete(GetSavePath(name));
            } catch (Exception e) {
                Debug.Log(e.StackTrace);
                return false;
            }
        }

        _playerData = null;
        return true;
    }

    public static bool DoesSaveGameExist(string name) {
        return File.Exists(GetSavePath(name));
    }

    private static string GetSavePath(string name) {
        // For example, name "playerData" maps to playerData.sav inside Core.internalAndroidPath.
        return Path.Combine(Core.internalAndroidPath, name + ".sav");
    }

    /// <summary>
    /// Fills only fields that are null, or zero or negative where noted; anything already set is
    /// kept. Zero counts as unset, so a save holding 0 coins loads with 50.
    /// </summary>
    public static void SetDefaultPlayerDataValue(PlayerData playerData) {
        if (playerData.totalCoins == 0)
            playerData.totalCoins = 50;

        if (playerData.playerName == null)
            playerData.playerName = "Guest";

        if (playerData.sceneLastListedIndex == null)
            playerData.sceneLastListedIndex = new List<int>(new int[SceneInfo.Instance.Rows.Count]);

        // Every slot starts at default(DateTime), which is DateTime.MinValue.
        if (playerData.cooldowns == null)
            playerData.cooldowns = new List<DateTime>(new DateTime[CooldownManager.TOTAL_COOLDOWN_IDS]);

        if (playerData.currentAmulet == null)
            playerData.currentAmulet = new List<int> { 10, 5, 3 };

        if (playerData.storageCapacity == 0)
            playerData.storageCapacity = 30;

        if (playerData.storageItems == null)
            playerData.storageItems = new List<StorageItem>();
        // ACHIEVEMENTS

        if (playerData.achievementCounter == null)
            playerData.achievementCounter = new List<int>(new int[Achievements.Instance.Rows.Count]);

        if (playerData.achievementState == null)
            playerData.achievementState = new List<int>(new int[Achievements.Instance.Rows.Count]);

        if (playerData.dialogueShowed == null)
            playerData.dialogueShowed = new List<bool>(new bool[DialogueEventData.Instance.Rows.Count]);

        // add daily quest data
        if (playerData.dailyQuestData == null)
            DailyQuestManager.AddPlayerDataDefaultValue(ref playerData.dailyQuestData);
        
        if (playerData.availableDailyQuest == null)
            playerData.availableDailyQuest = new List<int>();

        // The constructor argument here and on itemCollection is a capacity, not a count, so both
        // lists start empty; ModifyLoadedVariables pads them.
        if (playerData.gameTipsShowed == null)
            playerData.gameTipsShowed = new List<bool>(1);

        if (playerData.itemCollection == null)
            playerData.itemCollection = new List<int>(ItemCollection.Instance.Rows.Count);

        // A negative room index is treated as unset.
        if (playerData.currentRoom < 0)
            playerData.currentRoom = (int)RoomID.LivingRoom;

        if (playerData.decorItemLevel == null)
            playerData.decorItemLevel = new List<List<int>>();

        if (playerData.decorItemBought == null)
            playerData.decorItemBought = new List<List<int>>();

        if (playerData.decorItemBlueprintBought == null)
            playerData.decorItemBlueprintBought = new List<List<int>>();

        if (playerData.decorItemUnlocked == null)
            playerData.decorItemUnlocked = new List<List<int>>();

        if (playerData.decorCategoryUnlocked == null)
            playerData.decorCategoryUnlocked = new List<List<bool>>();

        if (playerData.experience == null)
            playerData.experience = new List<int>();

        if (playerData.playerLevel == null)
            playerData.playerLevel = new List<int>();

        if (playerData.limitAdsBonusCounter == null)
            playerData.limitAdsBonusCounter = new List<int>();

        if (playerData.packageOpenCount == null)
            playerData.packageOpenCount = new List<int>();

        if (playerData.IAPPurchased == null)
            playerData.IAPPurchased = new List<string>();

        if (playerData.specialOffers == null) {
            playerData.specialOffers = new List<SpecialOfferSaveData>();
        }

        if (playerData.eventData == null) {
            playerData.eventData = new EventData();
        }

        if (playerData.roomUnlocked == null) {
            // Only index 0 starts unlocked; ModifyLoadedVariables pads the remaining rooms with
            // false.
            playerData.roomUnlocked = new List<bool>() { true };
        }

        if (playerData.blueprintOwned == null)
            playerData.blueprintOwned = new List<int>();

        if (playerData.minigameBoosters == null)
            playerData.minigameBoosters = new List<MinigameBooster>();

        if (playerData.claimedDecorCollection == null)
            playerData.claimedDecorCollection = new List<bool>();

        if (playerData.questPrizeClaimed == null)
            playerData.questPrizeClaimed = new List<bool>();
    }

    /// <summary>
    /// Lists only ever grow to the current table or enum sizes, and existing entries are kept.
    /// After that come several adjustments keyed on dialogue flags, which are applied on every
    /// Init.
    /// </summary>
    public static void ModifyLoadedVariables(PlayerData playerData)
    {
        playerData.version = Application.version;

        // Padded to the number of members in the enum.
        while (playerData.blueprintOwned.Count < Enum.GetValues(typeof(BluePrintId)).Length) {
            playerData.blueprintOwned.Add(0);
        }

        while (playerData.limitAdsBonusCounter.Count < Enum.GetValues(typeof(AdsTarget)).Length) {
            playerData.limitAdsBonusCounter.Add(0);
        }

        while (playerData.roomUnlocked.Count < Enum.GetValues(typeof(RoomID)).Length) {
            playerData.roomUnlocked.Add(false);
        }

        // A row can add at most one room entry per list, so rows must reach room indices in steps
        // of one. A row with _RoomIdx 2 arriving while the lists hold one room would index past
        // the end at the category check.
        for (int i = 0; i < DecorData.Instance.Rows.Count; i++) {
            if (playerData.playerLevel.Count < DecorData.Instance.Rows[i]._RoomIdx + 1)
                playerData.playerLevel.Add(1);

            if (playerData.experience.Count < DecorData.Instance.Rows[i]._RoomIdx + 1)
                playerData.experience.Add(0);

            if (playerData.decorItemLevel.Count < DecorData.Instance.Rows[i]._RoomIdx + 1)
                playerData.decorItemLevel.Add(new List<int>());

            if (playerData.decorItemBought.Count < DecorData.Instance.Rows[i]._RoomIdx + 1)
                playerData.decorItemBought.Add(new List<int>());

            if (playerData.decorItemBlueprintBought.Count < DecorData.Instance.Rows[i]._RoomIdx + 1)
                playerData.decorItemBlueprintBought.Add(new List<int>());

            if (playerData.decorItemUnlocked.Count < DecorData.Instance.Rows[i]._RoomIdx + 1) 
                playerData.decorItemUnlocked.Add(new List<int>());

            if (playerData.decorCategoryUnlocked.Count < DecorData.Instance.Rows[i]._RoomIdx + 1)
                playerData.decorCategoryUnlocked.Add(new List<bool>());

            // Only decorItemBought is measured, and one slot is added to all five per-room lists
            // so they stay the same length. Example: room 0 stores 3 categories and a row with
            // _CategoryIdx 3 arrives, so each list gets a fourth entry.
            if (playerData.decorItemBought[DecorData.Instance.Rows[i]._RoomIdx].Count < DecorData.Instance.Rows[i]._CategoryIdx + 1) 
            {
                playerData.decorItemBought[DecorData.Instance.Rows[i]._RoomIdx].Add(0);
                playerData.decorItemBlueprintBought[DecorData.Instance.Rows[i]._RoomIdx].Add(0);
                playerData.decorItemLevel[DecorData.Instance.Rows[i]._RoomIdx].Add(0);
                playerData.decorItemUnlocked[DecorData.Instance.Rows[i]._RoomIdx].Add(0);
                // A category starts unlocked only when its row has no requirements.
                if (DecorData.Instance.Rows[i]._Requirements.Count > 0) {
                    playerData.decorCategoryUnlocked[DecorData.Instance.Rows[i]._RoomIdx].Add(false); 
                }
                else
                {
                    playerData.decorCategoryUnlocked[DecorData.Instance.Rows[i]._RoomIdx].Add(true);
                }
            }
        }

        while (playerData.cooldowns.Count < CooldownManager.TOTAL_COOLDOWN_IDS)
            playerData.cooldowns.Add(DateTime.MinValue);

        while (playerData.currentAmulet.Count < BoosterData.Instance.Rows.Count)
            playerData.currentAmulet.Add(0);

        while (playerData.sceneLastListedIndex.Count < SceneInfo.Instance.Rows.Count)
            playerData.sceneLastListedIndex.Add(0);
        
        while (playerData.dialogueShowed.Count < DialogueEventData.Instance.Rows.Count)
            playerData.dialogueShowed.Add(false);

        while (playerData.gameTipsShowed.Count < 1)
            playerData.gameTipsShowed.Add(false);

        // Sized to the larger of the Craft and ItemCollection row counts.
        while (playerData.itemCollection.Count < Math.Max(Craft.Instance.Rows.Count, ItemCollection.Instance.Rows.Count))
            playerData.itemCollection.Add(0);

        // Until this dialogue has been shown, the item counts for the first Craft row's materials
        // are reset on every load. Each material is "name:amount". Entries 0 and 2 get the amount,
        // and the others get amount minus 2, so "X:5" at index 1 gives 3. A malformed amount makes
        // int.Parse throw.
        if (!playerData.dialogueShowed[(int)DialogueEvent.TIMELINE_UPDATE]) {
            for (int i = 0; i < Craft.Instance.Rows[0]._Material.Count; i++) {
                string[] data = Craft.Instance.Rows[0]._Material[i].Split(':');
                int amount = int.Parse(data[1]);
                string name = data[0];
                var itemData = Utilities.GetItemCollectionByName(name);
                playerData.itemCollection[itemData._Id] = i == 0 || i == 2 ? amount : amount - 2;
            }
        }

        if (playerData.firstDayPlayed == DateTime.MinValue)
            playerData.firstDayPlayed = DateTime.UtcNow;

        // When CONTINUE is shown but DETECTIVE is not, the three minigame flags and the level
        // counter are reset, which then triggers the two blocks below.
        if (playerData.dialogueShowed[(int)DialogueEvent.MINIGAME_CONTINUE] && !playerData.dialogueShowed[(int)DialogueEvent.MINIGAME_DETECTIVE]) {
            playerData.dialogueShowed[(int)DialogueEvent.MINIGAME_CONTINUE] = false;
            playerData.dialogueShowed[(int)DialogueEvent.MINIGAME_DETECTIVE] = false;
            playerData.dialogueShowed[(int)DialogueEvent.MINIGAME_BUBBLE] = false;
            playerData.currentMinigameLevelPlayed = 0;
        }

        // Applied on every load for as long as the CONTINUE dialogue stays unshown.
        if (!playerData.dialogueShowed[(int)DialogueEvent.MINIGAME_CONTINUE])
            playerData.blueprintOwned[(int)BluePrintId.Lovely_Lights_Blueprint] = 65;

        if (playerData.currentMinigameLevelPlayed == 0) {
            playerData.currentM3CollectPlayed = 0;
            playerData.currentM3DropPlayed = 0;
        }

        // A negative ticket balance is clamped to zero, and the ticket timer restarts from now.
        if (playerData.totalTickets < 0) {
            playerData.totalTickets = 0;
            playerData.lastTicketsTimeUpdated = DateTime.UtcNow;
        }

        while (playerData.questPrizeClaimed.Count < QuestData.Instance.Rows.Count) {
            playerData.questPrizeClaimed.Add(false);
        }

        while (playerData.claimedDecorCollection.Count < DecorCollection.Instance.Rows.Count) {
            playerData.claimedDecorCollection.Add(false);
        }
    }

    public static void RevertSaveGame() {
        // Throws away unsaved changes. The copy keeps the snapshot separate from the restored live
        // data.
        _playerData = playerDataNotReversible.DeepCopy();
    }
}
