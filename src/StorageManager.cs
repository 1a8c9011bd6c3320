/*
 * Keeps the player's item storage inside the saved player data, where each entry is one stack of a
 * type and name, and every 99 units of a stack fill one slot of the capacity. AddItem checks
 * capacity with HaveEnoughSlotsFor, tops up an existing stack, and moves whatever does not fit
 * into pendingItemsToAdd. Each add restarts a single 0.5 second delayed call to
 * CheckForPendingItems. Changes to count or capacity save the game and raise
 * StorageItemCountChanged or StorageExpanded. Expansion prices come from the ExpandStoragePrice
 * table by capacity level. The total capacity is clamped at MAX_CAPACITY_CAP.
 */
using DG.Tweening;
using Google2u;
using Lean.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StorageManager : GlobalPanelBase
{              
    /// <summary>
    /// Raised by ExpandStorage after saving, with the capacity after the cap has been applied.
    /// </summary>
    public delegate void StorageExpandedHandler(object sender, int newCapacity);
    public event StorageExpandedHandler StorageExpanded;

    /// <summary>
    /// The count argument is the amount passed to AddItem or RemoveItem. The result argument is the
    /// stack total after the change, or the passed count when AddItem created a new entry.
    /// </summary>
    public delegate void StorageItemCountChangedHandler(object sender, StorageItemType type, string name, int count, int result);
    public event StorageItemCountChangedHandler StorageItemCountChanged;

    public delegate void StorageOpenedHandler(object sender);
    public event StorageOpenedHandler StorageOpened;

    /// <summary>
    /// ExpandStorage clamps storageCapacity to this value, and IsStorageMaxed compares against it.
    /// </summary>
    public const int MAX_CAPACITY_CAP = 400;
    /// <summary>
    /// Units per slot. Slot counts are rounded up, so a stack of 100 takes two slots.
    /// </summary>
    public const int MAX_STACK_COUNT = 99;

    /// <summary>
    /// Holds the parts of additions that did not fit. Each entry keeps the unplaced remainder, not
    /// the requested amount.
    /// </summary>
    public List<StorageItem> pendingItemsToAdd = null;
    /// <summary>
    /// Tween handle that lets AddItem kill the previous delayed check, so only one check is ever
    /// scheduled.
    /// </summary>
    private Tween checkPendingItemsDelayedCall = null;
    
    private void Awake()
    {
        // Sets the inherited panel type for this manager.
        type = GlobalPanelType.Storage;

        pendingItemsToAdd = new List<StorageItem>();
    }

    /// <summary>
    /// Normalizes the name, builds the entry, then either adds it in full or fills the free slots
    /// and queues the rest. It returns the resulting stack total, or count when no stack existed.
    /// </summary>
    public int AddItem(StorageItemType type, string name, int count = 1, int itemIdx = -1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        name = name.AddSpacesToSentence();

        StorageItem newItem = new StorageItem();
        newItem.type = type;
        newItem.name = name;
        newItem.count = count;

        // The index comes from the type and the normalized name through CalculateItemIdx.
        newItem.idx = CalculateItemIdx(type, name);
        
        // The tooltip is shown before the capacity check, so it shows the full count even when
        // part of it ends up pending.
        if (useAnimation && count > 0)
        {
            Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText($"+ {count} {Singleton<Core>.Instance.storageManager.GetStorageItemTextureName(newItem).GetIcon()}", 
                fromPosition, Color.green, 24, 2f);
        }

        StorageItem existingItem = null;
        int emptySlots = 0;
        bool haveEnoughSlots = true;

        //tambahin slot
        //kalo mau penambahan jumlah itemnya ada limit stack
        if (HaveEnoughSlotsFor(type, name, count, out existingItem, out emptySlots)) //inventory masih cukup
        {
            // When the addition fits, an existing stack simply grows. That may exceed 99, because
            // slots are derived from the total.
            if (existingItem != null)
            {
                if(Debug.isDebugBuild)
                    Debug.Log($"Item {name} Exists, count before add : {existingItem.count}");

                existingItem.count += count;
            }
            else
            {
                // A new entry with a zero or negative count is never stored.
                if(newItem.count > 0)
                    SaveManager.playerData.storageItems.Add(newItem);
            }
        }
        else //inventory ga cukup
        {
            // Example: existing 150, adding 250, with 1 empty slot. The loop moves 99, giving
            // existing 249 and new 151. The top-up then moves 99 - 249 % 99 = 48, giving existing
            // 297 and 103 left to queue.
            if (existingItem != null)
            {
                if(Debug.isDebugBuild)
                    Debug.Log($"Item {name} Exists, count before add: {existingItem.count}");

                //check remaining slot
                while (newItem.count > MAX_STACK_COUNT && emptySlots > 0)
                {
                    // Each pass uses up one free slot with a full stack of 99.
                    newItem.count -= MAX_STACK_COUNT;
                    emptySlots--;

                    existingItem.count += MAX_STACK_COUNT;
                }

                // Room left in the last partial slot. It comes out as 99 when the total is an
                // exact multiple of 99, which means no room.
                int count99 = MAX_STACK_COUNT - (existingItem.count % MAX_STACK_COUNT); //ngecek sisa ruang slotnya
                if (count99 >= MAX_STACK_COUNT) //kalo udah 0
                {
                    haveEnoughSlots = false; //sudah penuh
                }
                else
                {
                    //masukin jumlah count ke slot yang tersisa
                    newItem.count -= count99;
                    existingItem.count += count99;
                }
            }

            // The entry is queued even when no stack exists. In that case its full count waits
            // here.
            pendingItemsToAdd.Add(newItem);
        }

        //if there is pending item, kill the delayed call (so there is only one instance of the delayed call)
        if(checkPendingItemsDelayedCall != null)
        {
            // Kills the earlier delayed check so that quick repeated adds lead to a single check
            // 0.5 seconds after the last one.
            DG.Tweening.TweenExtensions.Kill(checkPendingItemsDelayedCall);
        }
        checkPendingItemsDelayedCall = DOVirtual.DelayedCall(0.5f, () => 
        {        
            CheckForPendingItems();
        });

        // This is the stack total when a stack exists. Otherwise it is the requested count, even
        // if that count was queued.
        int result = 0;
        if(existingItem != null)
            result = existingItem.count;
        else
            result = count;
        
        // haveEnoughSlots is false only in the overflow branch when the existing stack was an
        // exact multiple of 99. Then nothing is saved and no event is raised.
        if (haveEnoughSlots)
        {
            SaveManager.SaveGame(true);

            if (StorageItemCountChanged != null)
                StorageItemCountChanged(this, type, name, count, result);
        }

        return result;
    }

    /// <summary>
    /// Each enum overload passes the enum name through AddSpacesToSentence and fixes the storage
    /// type, so lookups match entries added by name.
    /// </summary>
    public int AddItem(ItemID id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        return AddItem(StorageItemType.WishlistItem, id.ToString().AddSpacesToSentence(), count, (int)id, useAnimation, fromPosition);
    }

    public int AddItem(ItemCollectionID id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        return AddItem(StorageItemType.ItemCollection, id.ToString().AddSpacesToSentence(), count, (int)id, useAnimation, fromPosition);
    }

    public int AddItem(EventItemID id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        return AddItem(StorageItemType.EventItem, id.ToString().AddSpacesToSentence(), count, (int)id, useAnimation, fromPosition);
    }

    public int AddItem(MaterialType id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        return AddItem(StorageItemType.Material, id.ToString().AddSpacesToSentence(), count, (int)id, useAnimation, fromPosition);
    }

    /// <summary>
    /// Parses the name, with spaces and apostrophes removed, as the enum that matches the type.
    /// Amulet and Hint share AmuletID. PetItem uses the first CatOutfit row whose name matches,
    /// ignoring case, and subtracts one from its _No. Other types give -1.
    /// </summary>
    private int CalculateItemIdx(StorageItemType type, string name)
    {
        //not validation, so developer can support adding all kind of item to storage
        int itemIdx = -1;
        if (type == StorageItemType.WishlistItem)
            itemIdx = (int)name.RemoveSpacesAndAposthropes().ParseEnum<ItemID>();
        else if (type == StorageItemType.ItemCollection)
            itemIdx = (int)name.RemoveSpacesAndAposthropes().ParseEnum<ItemCollectionID>();
        else if (type == StorageItemType.EventItem)
            itemIdx = (int)name.RemoveSpacesAndAposthropes().ParseEnum<EventItemID>();
        else if (type == StorageItemType.Amulet || type == StorageItemType.Hint)
            itemIdx = (int)name.RemoveSpacesAndAposthropes().ParseEnum<AmuletID>();
        else if (type == StorageItemType.Material)
            itemIdx = (int)name.RemoveSpacesAndAposthropes().ParseEnum<MaterialType>();
        else if (type == StorageItemType.PetItem)
            itemIdx = CatOutfit.Instance.Rows.FirstOrDefault(data => data._Name.Equals(name, StringComparison.OrdinalIgnoreCase))._No - 1;

        return itemIdx;
    }

    /// <summary>
    /// Takes from the stack, clamping at zero and removing the entry once it is empty, then saves
    /// and raises StorageItemCountChanged. A missing item only logs in debug builds.
    /// </summary>
    public void RemoveItem(StorageItemType type, string name, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        name = name.AddSpacesToSentence();

        StorageItem existingItem = GetExistingItem(type, name);

        if(existingItem != null)
        {
            if (useAnimation && count > 0)
                Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText($"- {count} {Singleton<Core>.Instance.storageManager.GetStorageItemTextureName(existingItem).GetIcon()}", 
                    fromPosition, Color.red, 24, 2f);

            // Example: a stack of 5 asked for 8 is not rejected. It is set to 0 and then removed.
            if (existingItem.count >= count)
            {
                existingItem.count -= count;
            }
            else
            {
                if (Debug.isDebugBuild)
                    Debug.LogWarning("Not enough item, name: " + name + ". count: " + existingItem.count + ", needed: " + count + ". Setting item count to 0.");

                existingItem.count = 0;
            }

            if (existingItem.count <= 0)
            {
                // The entry leaves the saved list, but the local reference still reports the count
                // of 0 to listeners.
                SaveManager.playerData.storageItems.Remove(existingItem);
            }

            SaveManager.SaveGame(true);

            int result = 0;
            if (existingItem != null)
                result = existingItem.count;
            else
                result = count;

            if (StorageItemCountChanged != null)
                StorageItemCountChanged(this, type, name, count, result);
        }
        else
        {
            if (Debug.isDebugBuild)
                Debug.LogWarning("Item not exists: " + name);
        }
    }

    public void RemoveItem(ItemID id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        RemoveItem(StorageItemType.WishlistItem, id.ToString().AddSpacesToSentence(), count, useAnimation, fromPosition);
    }

    public void RemoveItem(ItemCollectionID id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        RemoveItem(StorageItemType.ItemCollection, id.ToString().AddSpacesToSentence(), count, useAnimation, fromPosition);
    }

    public void RemoveItem(EventItemID id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        RemoveItem(StorageItemType.EventItem, id.ToString().AddSpacesToSentence(), count, useAnimation, fromPosition);
    }

    public void RemoveItem(MaterialType id, int count = 1, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        RemoveItem(StorageItemType.Material, id.ToString().AddSpacesToSentence(), count, useAnimation, fromPosition);
    }

    /// <summary>
    /// Returns 0 when no entry of that type and name exists.
    /// </summary>
    public int GetItemCount(StorageItemType type, string name)
    {
        name = name.AddSpacesToSentence();

        StorageItem existingItem = GetExistingItem(type, name);
        if(existingItem != null)
            return existingItem.count;
        else
            return 0;
    }

    public int GetItemCount(ItemID id)
    {
        return GetItemCount(StorageItemType.WishlistItem, id.ToString().AddSpacesToSentence());
    }

    public int GetItemCount(ItemCollectionID id)
    {
        return GetItemCount(StorageItemType.ItemCollection, id.ToString().AddSpacesToSentence());
    }

    public int GetItemCount(EventItemID id)
    {
        return GetItemCount(StorageItemType.EventItem, id.ToString().AddSpacesToSentence());
    }

    public int GetItemCount(MaterialType id)
    {
        return GetItemCount(StorageItemType.Material, id.ToString().AddSpacesToSentence());
    }

    public int GetCapacity()
    {
        return SaveManager.playerData.storageCapacity;
    }

    /// <summary>
    /// Matches on type and on name ignoring case, returning the first match. The name is not
    /// normalized here, so callers normalize it first.
    /// </summary>
    public StorageItem GetExistingItem(StorageItemType type, string name)
    {
        return SaveManager.playerData.storageItems.FirstOrDefault(item => item.name.Equals(name, StringComparison.OrdinalIgnoreCase) && item.type == type);
    }

    /// <summary>
    /// Example: 0 gives 0 slots, 99 gives 1, and 100 gives 2.
    /// </summary>
    public int SlotsUsedForThisAmount(int amount)
    {
        return Mathf.CeilToInt(amount / (MAX_STACK_COUNT * 1f)); //each slot can contain many same item
    }

    /// <summary>
    /// Rounds each entry up on its own, so two entries of 50 use two slots, not one.
    /// </summary>
    public int SlotsUsed()
    {
        int slotsUsed = 0;
        foreach(StorageItem item in SaveManager.playerData.storageItems)
        {
            slotsUsed += SlotsUsedForThisAmount(item.count);
        }

        return slotsUsed;
    }

    /// <summary>
    /// Clamped to zero so that a storage over capacity reports no room instead of a negative value.
    /// </summary>
    public int EmptySlots()
    {
        return Mathf.Max(0, SaveManager.playerData.storageCapacity - SlotsUsed());
    }

    public bool IsStorageMaxed(bool showWindowIfMaxed = false)
    {
        // Maxed means the capacity has reached the cap, not that the slots are full.
        bool isMaxed = (SaveManager.playerData.storageCapacity >= MAX_CAPACITY_CAP);

        if (isMaxed && showWindowIfMaxed)
            Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WInfo", LeanLocalization.GetTranslationText("storage_maxed") + "|" + LeanLocalization.GetTranslationText("storage_maxed_desc"));

        return isMaxed;
    }

    /// <summary>
    /// With the default count of 0, this is true even for items that are absent.
    /// </summary>
    public bool HaveEnoughItemFor(StorageItemType type, string name, int count = 0)
    {
        name = name.AddSpacesToSentence();        

        return GetItemCount(type, name) >= count;
    }

    /**
     * Mengecek apakah storage muat untuk tambah barang
    */
    public bool HaveEnoughSlotsFor(StorageItemType type, string name, int count, out StorageItem existingItem, out int emptySlots)
    {
        // Only the empty-slot count of new slots matters. Room in the last partial slot of an
        // existing stack is used first.
        name = name.AddSpacesToSentence();

        existingItem = GetExistingItem(type, name);

        if (existingItem != null)
        {
            // Free units in the last partial slot. A full or exact-multiple stack gives 0.
            int count99 = MAX_STACK_COUNT - (existingItem.count % MAX_STACK_COUNT);
            if (count99 >= MAX_STACK_COUNT)
                count99 = 0;
            
            int slotsUsed = 0;
            // Example: a stack of 150 has 48 free. Adding 30 fits with no new slot, while adding
            // 100 needs ceil(52/99) = 1 new slot.
            if (count > count99) //nambah lebih
            {
                //ada yg bisa di slot lama
                emptySlots = EmptySlots();

                slotsUsed = SlotsUsedForThisAmount(count - count99);
                return slotsUsed <= emptySlots;
            }
            else
            {
                //gaperlu nambah karena di slot lama udah cukup
                emptySlots = 0;
                // emptySlots is reported as 0 here because no new slots are needed.
                return true;
            }
        }
        else
        {
            // A new entry needs whole slots for the full count.
            emptySlots = EmptySlots();

            int slotsNeeded = SlotsUsedForThisAmount(count);
            return slotsNeeded <= emptySlots;
        }
    }

    /// <summary>
    /// Convenience form that returns only the yes or no answer.
    /// </summary>
    public bool HaveEnoughSlotsFor(StorageItemType type, string name, int count, bool showWindowIfFull = false)
    {
        StorageItem existingItem = null;
        int emptySlots = 0;
                       
        if (HaveEnoughSlotsFor(type, name, count, out existingItem, out emptySlots))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    
    /// <summary>
    /// The base price comes from the table row for the current capacity level. Beyond 10 slots,
    /// each extra slot adds a fixed amount per slot.
    /// </summary>
    public void GetExpandPrice(int slotsNeeded, out int price, out CurrencyID type)
    {
        int index;
        string typeStr;
        if (SaveManager.playerData.storageCapacityLevel < 30)
        {
            // Levels 0 to 29 read their own row, with a price and a currency string where "money"
            // means Money and anything else means Gem.
            index = ExpandStoragePrice.Instance.Rows[SaveManager.playerData.storageCapacityLevel]._Price;
            typeStr = ExpandStoragePrice.Instance.Rows[SaveManager.playerData.storageCapacityLevel]._Type;
        }
        else
        {
            typeStr = "gem";
            index = ExpandStoragePrice.Instance.Rows[29]._Price;
            // From level 30 on, the price is always in gems: row 29's price plus 100 per level
            // above 29. Level 32, for example, gives row 29 + 300.
            index += 100 * (SaveManager.playerData.storageCapacityLevel - 29);
        }
        type = typeStr == "money" ? CurrencyID.Money : CurrencyID.Gem;

        if (slotsNeeded > 10)
        {
            //jika mau lebih dari 10
            //slot yg awal diharga sesuai level
            //setiap slot tambahan pake harga pasti 
            //money 500 dan gem 5
            int addition = CurrencyID.Money == type ? 500 : 5; 
            // Example: 15 slots priced in Money add 500 × 5 = 2500, while the same in Gem adds 5 ×
            // 5 = 25.
            index += addition * (slotsNeeded - 10);
        }

        price = index;
    }

    /// <summary>
    /// The level goes up only when asked. The capacity is clamped before saving, so both the
    /// tooltip and StorageExpanded come after the save.
    /// </summary>
    public void ExpandStorage(int slotsExpanded, bool increaseCapacityLevel = true, bool useAnim = true)
    {
        if(increaseCapacityLevel)
            SaveManager.playerData.storageCapacityLevel++;

        SaveManager.playerData.storageCapacity += slotsExpanded;

        // Any overshoot past the cap is dropped, and the maxed window is shown whether or not the
        // storage was full before.
        if (SaveManager.playerData.storageCapacity > MAX_CAPACITY_CAP)
        {
            SaveManager.playerData.storageCapacity = MAX_CAPACITY_CAP;

            Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WInfo", LeanLocalization.GetTranslationText("storage_maxed") + "|" + LeanLocalization.GetTranslationText("storage_maxed_desc"));
        }

        SaveManager.SaveGame(true);

        if(useAnim && slotsExpanded > 0)
            Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText($"+ {slotsExpanded} {"storage".GetIcon()}", Vector2.zero, Color.green, 24, 2f);

        if (StorageExpanded != null)
            StorageExpanded(this, SaveManager.playerData.storageCapacity);
    }

    /// <summary>
    /// Clears the handle first, so the next AddItem does not try to kill a call that has already
    /// run.
    /// </summary>
    public void CheckForPendingItems()
    {
        checkPendingItemsDelayedCall = null;

        if(pendingItemsToAdd.Count > 0)
        {
            //check empty slots
            int emptySlot = 0;
            foreach(StorageItem item in pendingItemsToAdd)
            {
                emptySlot += SlotsUsedForThisAmount(item.count);
            }
        }
    }

    /// <summary>
    /// Discards queued remainders without adding them anywhere.
    /// </summary>
    public void ClearPendingItems()
    {
        pendingItemsToAdd.Clear();
    }

    /// <summary>
    /// Material sprites use the lowercased name, and other types convert the title-case name to
    /// snake case. AddItem and RemoveItem use it for the tooltip icon.
    /// </summary>
    public string GetStorageItemTextureName(StorageItem item)
    {
        string spriteName;

        if (item.type == StorageItemType.Material)
            spriteName = item.name.ToLower();
        else
            spriteName = item.name.TitleCaseToSnakeCase();

        return spriteName;
    }

    /// <summary>
    /// Shows the storage window, then raises StorageOpened through the Core's storage manager.
    /// </summary>
    public void OpenWindow()
    {
        Singleton<Core>.Instance.windowManager.ShowWindow("LevelSelect/WStorage", null);

        Singleton<Core>.Instance.storageManager.TriggerStorageOpened();
    }

    public void TriggerStorageOpened()
    {
        if (StorageOpened != null)
            StorageOpened(this);
    }
}
