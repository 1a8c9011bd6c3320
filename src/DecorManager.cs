/*
 * Builds per-room decor catalogues from the DecorData table and answers ownership, unlock, price
 * and count questions against the saved player data. Init must run first: it fills the shared
 * DECOR_NAMES and the instance's DECOR_OPTIONS_COUNT, which the count and name methods index by
 * room and then category. Ownership, unlock and blueprint state live in SaveManager.playerData as
 * one int per room and category, read with Utilities.TestBinaryIntValue and written with
 * SetBinaryIntValue. Buy records a blueprint and either builds at once or raises
 * DecorBlueprintChanged. Build records ownership, saves, bumps the collector achievement and
 * raises DecorItemOwned and then DecorBlueprintChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google2u;
using UnityEngine;

public class DecorManager
{
	public delegate void AchievementViewHandler(object sender);
    public delegate void DailyBonusClaimedHandler(object sender);
    public delegate void ObserverUsedHandler(object sender);
    public delegate void DecorItemOwnedHandler(object sender, int category, int variant, bool ownOrGiveUp);

    public event AchievementViewHandler AchievementViewed;
    public event DailyBonusClaimedHandler DailyBonusClaimed;
    public event ObserverUsedHandler ObserverUsed;
    public event DecorItemOwnedHandler DecorItemOwned;


    public Action DecorBlueprintChanged;

    /// <summary>
    /// Room index to category index to the _OptionsIdx values of that category's rows, in table
    /// order; a row that repeats an option adds it again.
    /// </summary>
    public Dictionary<int, Dictionary<int, List<int>>> DECOR_OPTIONS_COUNT = new Dictionary<int, Dictionary<int, List<int>>>();
    /// <summary>
    /// Room index to lowercased, underscore-joined category names, in the order each category first
    /// appears in the table. The list position is what GetDecorCategoryIdxFromName returns.
    /// </summary>
    public static Dictionary<int, List<string>> DECOR_NAMES = new Dictionary<int, List<string>>();


    public static int GetTotalDecorCount(int room)
	{
		// Throws if Init has not yet added this room.
		return DECOR_NAMES[room].Count;
	}


	public void Init()
    {
        // Both maps are replaced, so anything filled by an earlier Init is dropped. DECOR_NAMES is
        // static, so every instance sees the rebuilt names.
        DECOR_NAMES = new Dictionary<int, List<string>>();
        DECOR_OPTIONS_COUNT = new Dictionary<int, Dictionary<int, List<int>>>();

        // Category indices already named per room, so a category with several option rows gets one
        // name entry.
        Dictionary<int, HashSet<int>> tmp = new Dictionary<int, HashSet<int>>();

        for (int i = 0; i < Google2u.DecorData.Instance.Rows.Count; i++)
        {            
            // Rows with no currency never enter either map.
            if(string.IsNullOrEmpty(Google2u.DecorData.Instance.Rows[i]._Currency))
            {
                continue;
            }
            else if(Google2u.DecorData.Instance.Rows[i]._Currency == "blueprint")
            {
                // Blueprint rows count only if they list a blueprint and dialogue 14 is current or
                // already shown; otherwise they are left out until Init runs again.
                if (Google2u.DecorData.Instance.Rows[i]._Blueprint.Count <= 0)
                {
                    continue;
                }

                if (Core.Instance.dialogueManager.currentDialogueId != 14 && !SaveManager.playerData.dialogueShowed[14])
                {
                    continue;
                }
            }   

            if (!DECOR_NAMES.ContainsKey(Google2u.DecorData.Instance.Rows[i]._RoomIdx))
			{				
                DECOR_NAMES.Add(Google2u.DecorData.Instance.Rows[i]._RoomIdx, new List<string>());                
            }

            if (!DECOR_OPTIONS_COUNT.ContainsKey(Google2u.DecorData.Instance.Rows[i]._RoomIdx))
            {
                DECOR_OPTIONS_COUNT.Add(Google2u.DecorData.Instance.Rows[i]._RoomIdx, new Dictionary<int, List<int>>());
            }

            if (!tmp.ContainsKey(Google2u.DecorData.Instance.Rows[i]._RoomIdx))
            {
                tmp.Add(Google2u.DecorData.Instance.Rows[i]._RoomIdx, new HashSet<int>());
            }

            // For example "Wall Paint" becomes "wall_paint".
            var name = Google2u.DecorData.Instance.Rows[i]._Category.ToLower().Replace(' ', '_');
            if (!tmp[Google2u.DecorData.Instance.Rows[i]._RoomIdx].Contains(Google2u.DecorData.Instance.Rows[i]._CategoryIdx))
            {
                DECOR_NAMES[Google2u.DecorData.Instance.Rows[i]._RoomIdx].Add(name);
                tmp[Google2u.DecorData.Instance.Rows[i]._RoomIdx].Add(Google2u.DecorData.Instance.Rows[i]._CategoryIdx);
            }
                        

            if (!DECOR_OPTIONS_COUNT[Google2u.DecorData.Instance.Rows[i]._RoomIdx].ContainsKey(Google2u.DecorData.Instance.Rows[i]._CategoryIdx))
            {
                DECOR_OPTIONS_COUNT[Google2u.DecorData.Instance.Rows[i]._RoomIdx].Add(Google2u.DecorData.Instance.Rows[i]._CategoryIdx , new List<int>());
            }
            // Example: room 0, category 0 rows with options 0, 1 and 2 give
            // DECOR_OPTIONS_COUNT[0][0] = [0, 1, 2] and DECOR_NAMES[0] = ["wall_paint"].
            DECOR_OPTIONS_COUNT[Google2u.DecorData.Instance.Rows[i]._RoomIdx][Google2u.DecorData.Instance.Rows[i]._CategoryIdx].Add(Google2u.DecorData.Instance.Rows[i]._OptionsIdx);
        }
    }

    public int GetTotalDecorCount()
    {
        int total = 0;        
        // The loop index is used as the category key, so this relies on the room's categories
        // being numbered 0 to n-1. Two named categories with 3 and 2 options give 5.
        for (int i = 0; i < DECOR_NAMES[SaveManager.playerData.currentRoom].Count; i++)
        {
            total += DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][i].Count;
        }

        return total;
    }

	public int GetTotalCategoryCount()
    {
		// Number of distinct category indices in the current room.
		return DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom].Count;
    }

	public int GetTotalDecorCount(RoomID roomID)
	{
		int total = 0;
		for (int i = 0; i < DECOR_NAMES[(int)roomID].Count; i++)
		{
			total += DECOR_OPTIONS_COUNT[(int)roomID][i].Count;
		}

		return total;
	}

	public int GetTotalCraftDecor(RoomID roomID)
	{
		// Counts table rows, not Init's maps, so rows skipped by Init still count here.
		List<DecorDataRow> tmp = Google2u.DecorData.Instance.Rows.FindAll(x => x._RoomIdx == (int)roomID && x._Currency == "craft");

		return tmp.Count;
	}

	public int GetTotalCraftDecorCompleted(RoomID roomID)
    {
		int total = 0;
		List<DecorDataRow> tmp = Google2u.DecorData.Instance.Rows.FindAll(x => x._RoomIdx == (int)roomID && x._Currency == "craft");
		for (int i = 0; i < tmp.Count; i++)
		{
			// A craft row counts as completed once its category and option are owned in that room.
			if(IsOwned(tmp[i]._CategoryIdx, tmp[i]._OptionsIdx, roomID))
			{
				total++;
			}
		}

		return total;
    }

	public static bool IsDecorHasDefault(int decorIDint)
    {
		return false;
    }

    public static int GetDecorCategoryIdxFromName(string name)
	{
		// Upper-casing and then lower-casing leaves the name lowercase; "Sofa Set" becomes
		// "sofa_set". IndexOf gives -1 when the name is not in the current room.
		name = name.ToUpper().Replace(" ", "_").ToLower();
        return DECOR_NAMES[SaveManager.playerData.currentRoom].IndexOf(name);
	}

    public bool IsOwned(int category, int variant)
    {
		// Reads the current room's ownership int for the category and tests the variant in it.
		return Utilities.TestBinaryIntValue(SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom][category], variant);
    }

	public bool IsOwned(int category, int variant, RoomID roomID)
	{
		return Utilities.TestBinaryIntValue(SaveManager.playerData.decorItemBought[(int)roomID][category], variant);
	}

	public bool HasMetRequirement(int category, int variant)
	{
		// Finds the current room's row for this category and option and checks its requirement
		// string.
		DecorDataRow tmp = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == category && data._OptionsIdx == variant && data._RoomIdx == SaveManager.playerData.currentRoom);

		return Utilities.CheckRequirements(SaveManager.playerData.currentRoom, tmp._Requirements);
	}

	public bool IsUnlocked(int roomIdx, int category, int variant)
    {
		// The settings switch reports everything unlocked without touching saved data.
		if (Settings.unlockAllFeatures)
        {
			return true;
        }

		DecorDataRow tmp = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == category && data._OptionsIdx == variant && data._RoomIdx == SaveManager.playerData.currentRoom);

        // An unlock already stored in the save wins without rechecking requirements.
        if (Utilities.TestBinaryIntValue(SaveManager.playerData.decorItemUnlocked[SaveManager.playerData.currentRoom][category], variant))
        {
            return true;
        }
        else if(Utilities.CheckRequirements(SaveManager.playerData.currentRoom, tmp._Requirements))
        {
			if(Debug.isDebugBuild)
            {
				Debug.Log("Decor Item Unlocked! category, variant: " + category + ", " + variant);
            }

			// A query with a side effect: meeting the requirements writes the unlock flag into
			// playerData, but nothing here saves the game.
			UnlockDecor(roomIdx, category, variant);
            return true;
        }

		return false;
    }

    public void UnlockDecor(int roomIdx, int category, int variant)
    {
		SaveManager.playerData.decorItemUnlocked[roomIdx][category] = Utilities.SetBinaryIntValue(SaveManager.playerData.decorItemUnlocked[roomIdx][category], variant);
    }

	public int GetBoughtDecorCount(int category)
	{
		if (IsDecorHasDefault(category))
		{
			// Subtracts one when the category has a default variant, so that variant is not
			// counted as bought.
			return Utilities.BitCount(SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom][category]) - 1;
		}
		else
		{
			return Utilities.BitCount(SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom][category]);
		}
	}

	public int GetBoughtDecorCount(int category, RoomID roomID)
	{
		int roomIdx = (int)roomID;

		if (IsDecorHasDefault(category))
		{
			return Utilities.BitCount(SaveManager.playerData.decorItemBought[roomIdx][category]) - 1;
		}
		else
		{
			return Utilities.BitCount(SaveManager.playerData.decorItemBought[roomIdx][category]);
		}
    
	}

	public int GetBoughtDecorCount()
    {
        int total = 0;
        // Sums only categories that have a name for the current room, by loop index.
        for (int i = 0; i < DECOR_NAMES[SaveManager.playerData.currentRoom].Count; i++)
        {
			total += GetBoughtDecorCount(i);
        }
        return total;
    }

	public int GetBoughtDecorCount(RoomID roomID)
	{
		int roomIdx = (int)roomID;

		int total = 0;
		for (int i = 0; i < DECOR_NAMES[roomIdx].Count; i++)
		{
			total += GetBoughtDecorCount(i, roomID);
		}
		return total;
	}

	public int GetOwnedDecorCount(int category)
    {
		return Utilities.BitCount(SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom][category]);
    }

	public int GetOwnedDecorCount()
	{
        int total = 0;
		// Counts all saved categories of the room, with no default adjustment, so this can differ
		// from GetBoughtDecorCount.
		var countDecor = SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom].Count;
		for (int i = 0; i < countDecor; i++)
		{
			total += Utilities.BitCount(SaveManager.playerData.decorItemBought[SaveManager.playerData.currentRoom][i]);
		}

		return total;
	}

    public void Use(int category, int variant)
    {
        // Stores the chosen variant and saves it straight away.
        SaveManager.playerData.decorItemLevel[SaveManager.playerData.currentRoom][category] = variant;
        SaveManager.SaveGame(true, false, false);
    }

    public int GetVariantInUse(int category)
    {
        return SaveManager.playerData.decorItemLevel[SaveManager.playerData.currentRoom][category];
    }

	public void Buy(int roomIdx, int category, int variant)
    {
        // Marks the blueprint as bought and saves before deciding whether it can be built now.
        int bp = SaveManager.playerData.decorItemBlueprintBought[roomIdx][category];
        int newBp = Utilities.SetBinaryIntValue(bp, variant);
        SaveManager.playerData.decorItemBlueprintBought[roomIdx][category] = newBp;
        SaveManager.SaveGame(true, false, false);

        if (!IsRequireMaterial(category, variant))
        {
            Build(roomIdx, category, variant);
        }
        else if (DecorBlueprintChanged != null)
        {
            DecorBlueprintChanged();
        }
    }

    public bool Build(int roomIdx, int category, int variant)
    {
        // Sets the variant's flag in the given room's ownership int and saves.
        int owned = SaveManager.playerData.decorItemBought[roomIdx][category];
        int newOwned = Utilities.SetBinaryIntValue(owned, variant);        
        
        SaveManager.playerData.decorItemBought[roomIdx][category] = newOwned;
        SaveManager.SaveGame(true, false, false);

        Core.Instance.achievementsManager.IncreaseCounter(AchievementID.DecorCollector, 1);

        // Counts the current room, not roomIdx, and fires the tracking event only when exactly one
        // variant is owned there.
        if (GetOwnedDecorCount() == (int)1)
        {
            AppsFlyer.trackRichEvent("Bought First Decor", new Dictionary<string, string>());
        }

        if (DecorItemOwned != null)
        {
            // The true flag marks a gain of the item; listeners run after the save.
            DecorItemOwned(this, category, variant, true);
        }

        if (DecorBlueprintChanged != null)
        {
            DecorBlueprintChanged();
        }

        // There is no failure path; the result is always true.
        return true;
	}

    public List<string> GetMaterialNeeded(int category, int variant)
    {
        // Crafting recipes are looked up in the Craft table for the current room; null means no
        // recipe row.
        var tmp = Google2u.Craft.Instance.Rows.Find(x => x._CategoryIdx == category && x._OptionIdx == variant && x._RoomIdx == SaveManager.playerData.currentRoom);
        if(tmp != null)
        {
            return tmp._Material;
        }

		return null;
    }

    public static int GetTotalDecorCollection(int roomIdx)
	{
		int count = 0;
		// Counts DecorCollection rows for the room by a linear scan.
		for (int i = 0; i < Google2u.DecorCollection.Instance.Rows.Count; i++)
		{
			if (Google2u.DecorCollection.Instance.Rows[i]._RoomIdx == roomIdx)
			{
				count++;
			}
		}
		return count;
	}

    public bool HasEnoughMaterialsFor(int category, int variant)
    {
		List<string> mats = GetMaterialNeeded(category, variant);

        if(mats != null)
        {
			for (int i = 0; i < mats.Count; i++)
            {
				// Each entry is "name:quantity", for example "wood:3" needs 3 of the item named
				// wood. The first shortage returns false.
				string[] matTuple = mats[i].Split(':');
				string material = matTuple[0];
				int qty = int.Parse(matTuple[1]);

	            // Maps the material name to its ItemCollection id, which indexes the player's item
	            // counts.
	            var collectionID = Google2u.ItemCollection.Instance.Rows.Find(x => material == x._Name)._Id;

				if (SaveManager.playerData.itemCollection[collectionID] < qty)
				{
					return false;
				}
            }

            return true;
        }

        // With no recipe there is nothing to gather, so the answer is true.
        return true;
    }

    public void DecreaseMaterialsFor(int category, int variant)
    {
        DecorDataRow tmp = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == category && data._OptionsIdx == variant && data._RoomIdx == SaveManager.playerData.currentRoom);
    }

    public bool IsRequireMaterial(int category, int variant)
    {
        return false;
    }

    public List<PairInt> GetRequiredMaterials(int category, int variant)
    {
		List<PairInt> tmp = new List<PairInt>();

        return tmp;
    }

    public List<PairInt> GetMissingRequiredMaterials(int category, int variant)
    {
		List<PairInt> tmp = new List<PairInt>();

		DecorDataRow data = Google2u.DecorData.Instance.Rows.FirstOrDefault(row => (row._OptionsIdx == variant && row._CategoryIdx == category && row._RoomIdx == SaveManager.playerData.currentRoom));

		return tmp;

    }

	public float GetPrice(int category, int variant)
    {
		DecorDataRow tmp = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == category && data._OptionsIdx == variant && data._RoomIdx == SaveManager.playerData.currentRoom);
		// Price of the current room's row for this category and option.
		return tmp._Price;
    }

	public string GetDecorName(int category, int variant)
	{
		DecorDataRow tmp = Google2u.DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == category && data._OptionsIdx == variant && data._RoomIdx == SaveManager.playerData.currentRoom);
		// Option label, a space, and the title-cased category name with underscores turned back
		// into spaces, for example "Red" and "wall_paint" give "Red Wall Paint".
		return tmp._Options + " " + Utilities.ToTitleCase(DECOR_NAMES[SaveManager.playerData.currentRoom][category].Replace('_', ' '));
	}

    public void ShowBuyItemCongratulatory(int category, int variant)
    {
        List<string> icons = new List<string>();

        for (int i = 0; i < DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][category].Count; i++)
        {
			if (i != variant && IsOwned(category, i))
			{
				icons.Add(DECOR_NAMES[SaveManager.playerData.currentRoom][category] + "_" + i +"_icon");
			}
		}        
    }

    public void TriggerAchievementViewed()
    {
		// Null checks let these be called with no subscribers.
		if (AchievementViewed != null)
		{
			AchievementViewed(this);
		}
    }

    public void TriggerObserverUsed()
    {
		if (ObserverUsed != null)
		{
			ObserverUsed(this);
		}
    }

    public List<int> GetVariants ()
    {
        var variants = new List<int>();
        for(int category = 0; category < SaveManager.playerData.decorItemLevel[SaveManager.playerData.currentRoom].Count; category++ )
        {
            int variant = SaveManager.playerData.decorItemLevel[SaveManager.playerData.currentRoom][category];
            // A level of 0 with variant 0 not owned means nothing is placed, reported as -1.
            // Levels [0, 2] with variant 0 of category 0 unowned give [-1, 2].
            if(variant == 0 && !IsOwned(category, variant))
            {
                variant = -1;
            }
            variants.Add(variant);

        }
		return variants;
    }
}
