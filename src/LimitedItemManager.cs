/*
 * Keeps per-item counters in the saved player data and checks them against fixed caps; each item
 * id indexes a reset period and a cap in two parallel arrays. A period's counters are erased once
 * that period's reset cooldown has run out, which is checked on Awake and on every day change from
 * the time manager. TryAddCounter is the only method here that raises a counter, and it saves the
 * game after each success.
 */
using System.Linq;
using UnityEngine;

public class LimitedItemManager : MonoBehaviour
{
	/// <summary>
	/// Parallel to limitTotal and indexed by (int)LimitedItemID: ids 0 and 1 reset daily with caps
	/// 1 and 5, and ids 2 to 4 reset monthly with a cap of 1 each. An id of 5 or more is out of
	/// range for both arrays.
	/// </summary>
	public static LimitedItemType[] limitedItemTypes = new LimitedItemType[]
	{
		LimitedItemType.Daily,
		LimitedItemType.Daily,
		LimitedItemType.Monthly,
        LimitedItemType.Monthly,
        LimitedItemType.Monthly
    };

    public static int[] limitTotal = new int[]
    {
        1,
        5,
        1,
        1,
        1,
    };

    /// <summary>
    /// Runs once at start so that lapsed periods are cleared before any count is read.
    /// </summary>
    void Awake()
	{
		CheckForReset();
	}
	void OnEnable()
	{
		Core.Instance.timeManager.OnDayChanged += CheckForReset;
	}
	/// <summary>
	/// While quitting, Core may already be gone, so unsubscribing is skipped then.
	/// </summary>
	void OnDisable()
	{
		if (Core.isQuitting)
			return;
		Core.Instance.timeManager.OnDayChanged -= CheckForReset;
	}

	/// <summary>
	/// For each period whose reset cooldown has run out, restarts that cooldown and deletes every
	/// saved counter of that period, so those items return to full stock.
	/// </summary>
	public void CheckForReset()
	{
        CooldownID[] resetCooldownIds = new CooldownID[] { CooldownID.DailyLimitedReset, CooldownID.MonthlyLimitedReset };
        LimitedItemType[] beingReset = new LimitedItemType[] { LimitedItemType.Daily, LimitedItemType.Monthly };

        for (int i = 0; i < resetCooldownIds.Length; i++)
        {
		    if (!Core.Instance.cooldownManager.IsOnCooldown(resetCooldownIds[i], true))
		    {
                Core.Instance.cooldownManager.StartCooldown(resetCooldownIds[i]);

                for (int k = 0; k < SaveManager.playerData.limitedItems.Count; k++)
                {
                    if (GetLimitedType(SaveManager.playerData.limitedItems[k].id) == beingReset[i])
                    {
                        SaveManager.playerData.limitedItems.RemoveAt(k);
                        // Steps back so that the item RemoveAt shifted into index k is checked
                        // too.
                        k--;
                    }
                }
            }
        }
    }

    public int GetLimitedTotalCount(LimitedItemID id)
    {
        return limitTotal[(int)id];
    }

    public int GetCurrentCount(LimitedItemID id)
    {
        for (int i = 0; i < SaveManager.playerData.limitedItems.Count; i++)
        {
            if (SaveManager.playerData.limitedItems[i].id == id)
            {
                return SaveManager.playerData.limitedItems[i].count;
            }
        }
        return 0;
    }

    public int GetAvailableCount(LimitedItemID id)
    {
        return GetLimitedTotalCount(id) - GetCurrentCount(id);
    } 

	public LimitedItemType GetLimitedType(LimitedItemID id)
	{
		int idInt = (int)id;
		return limitedItemTypes[idInt];
	}

	/// <summary>
	/// Reads the remaining time of the item's period reset cooldown; a type other than Daily or
	/// Monthly throws.
	/// </summary>
	public string GetCooldownString(LimitedItemID id)
	{
		int idInt = (int) id;
		if (limitedItemTypes[idInt] == LimitedItemType.Daily)
		{
			return Core.Instance.cooldownManager.GetCooldownString(CooldownID.DailyLimitedReset, true);
		}
		else if (limitedItemTypes[idInt] == LimitedItemType.Monthly)
		{
			return Core.Instance.cooldownManager.GetCooldownString(CooldownID.MonthlyLimitedReset, true);
		}
		else
		{
			throw new System.Exception("Limited Item Type not registered in GetCooldownString: " + limitedItemTypes[idInt]);
		}
	}

    /// <summary>
    /// Refuses when the item is already at its cap or when adding count would pass the cap: with a
    /// cap of 5 and 4 used, count 1 succeeds and count 2 fails. A first use creates the record. The
    /// game is saved only on success.
    /// </summary>
    public bool TryAddCounter(LimitedItemID id, int count = 1)
    {
        int c = 0;
        LimitedItem limitedItem = SaveManager.playerData.limitedItems.FirstOrDefault(data => data.id == id);

        if (limitedItem != null)
        {
            c = limitedItem.count;
        }

        if (c < limitTotal[(int)id])
        {
            if (limitedItem != null)
            {
                if (c + count > limitTotal[(int)id])
                    return false;

                limitedItem.count += count;
            }
            else
            {
                if (count > limitTotal[(int)id])
                    return false;

                SaveManager.playerData.limitedItems.Add(new LimitedItem()
                {
                    id = id,
                    count = count
                });
            }

            SaveManager.SaveGame(true, false, false);
            return true;
        }

        return false;
    }

    /// <summary>
    /// No record means nothing has been used this period, so stock is available.
    /// </summary>
    public bool IsStockAvailable(LimitedItemID id)
    {
        LimitedItem limitedItem = SaveManager.playerData.limitedItems.FirstOrDefault(data => data.id == id);
        if (limitedItem != null)
        {
            return limitedItem.count < limitTotal[(int)id];
        }

        return true;
    }
}
