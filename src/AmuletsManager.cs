using System;
using Google2u;
using Lean.Localization;
using UnityEngine;

/// <summary>
/// Amulets manager.
///
/// Amulets are some items that can be used to give certain benefit to player.
/// It can be give along behavior (something that player can give passively) or
/// some they can equip them manually.
/// 
/// A behavior amulet can give "unintelligent" behavior without player manually
/// pick them. For example behaviors can be related to their stage, winning, or
/// just playing the game.
/// 
/// A booster or equippable or activatable amulet is meant for player to toggle
/// to use it.
/// </summary>
public class AmuletsManager 
{
    /// <summary>
    /// Each lookup reads the booster table row keyed by the enum name, so the row names must match
    /// AmuletID names exactly.
    /// </summary>
    public bool HasCooldown(AmuletID id)
    {
        return BoosterData.Instance.GetRow(id.ToString())._HasCooldown;
    }

    public bool IsHelper(AmuletID id)
    {
        return BoosterData.Instance.GetRow(id.ToString())._Type.Equals("helper");
    }

    public string GetName(AmuletID id) 
    {
        return BoosterData.Instance.GetRow(id.ToString())._Name;
    }

    public string GetDescription(AmuletID id)
    {
        return BoosterData.Instance.GetRow(id.ToString())._Description;
    }

    public int GetPrice(AmuletID id)
    {
        return BoosterData.Instance.GetRow(id.ToString())._Price;
    }

    public string GetPriceType(AmuletID id)
    {
        return BoosterData.Instance.GetRow(id.ToString())._PriceType;
    }

    public AmuletType GetAmuletType(AmuletID id) 
    {
        // The table's type text must parse as an AmuletType; the helper check compares the same
        // field against the literal "helper".
        return BoosterData.Instance.GetRow(id.ToString())._Type.ParseEnum<AmuletType>();
    }

    public CooldownID GetCooldownID(AmuletID id)
    {
        // The cooldown is found by name, so each amulet with a cooldown needs a CooldownID of the
        // same name.
        return id.ToString().ParseEnum<CooldownID>();
    }

    /// <summary>
    /// A booster that is already on cooldown, or one that would go beyond three active amulets,
    /// only shows an info window. Every other case opens the use window.
    /// </summary>
    public void TryUse(AmuletID id)
    {
        if (GetAmuletType(id) == AmuletType.Booster)
        {
            if (IsAmuletActive(id)) {
                // The info window text is a title and a body joined by '|'.
                Core.Instance.windowManager.ShowWindow("AllScene/WInfo", LeanLocalization.GetTranslationText("booster") + "|" + LeanLocalization.GetTranslationText("amulet_in_use"));
                return;
            }
            else if (GetTotalActiveAmulets() >= 3) {
                Core.Instance.windowManager.ShowWindow("AllScene/WInfo", LeanLocalization.GetTranslationText("max_amulet") + "|" + LeanLocalization.GetTranslationText("max_amulet_desc"));
                return;
            }
        }

        Core.Instance.windowManager.ShowWindow("LevelSelect/WUseBooster", id);
    }

    /// <summary>
    /// Applies the effect, called from Windows when the use button pressed.
    /// 
    /// If the amulet need to do something at the moment of use (basically sending
    /// data to game scene), this is where the code should go.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void ApplyEffect(AmuletID id) 
    {
    }

    /// <summary>
    /// Gets the count of active amulets in gameplay.
    /// 
    /// The active amulets are the amulet that use cooldown mechanism.
    /// Basically, we want to limit amulets in the gameplay. So if player
    /// has more than 3 active amulets, they cannot use the amulet.
    /// </summary>
    /// <returns>The total active amulets.</returns>
    public int GetTotalActiveAmulets() 
    {
        // This always returns 0 as written, so the limit of three in TryUse never triggers.
        int totalAmulets = 0;

        return totalAmulets;
    }

    /// <summary>
    /// Determines whether this amulet is active or not (regarding its cooldown).
    /// </summary>
    /// <returns><c>true</c> if this instance is amulet active the specified id; otherwise, <c>false</c>.</returns>
    /// <param name="id">Identifier.</param>
    public bool IsAmuletActive(AmuletID id) 
    {
        // Passing force as true means the cooldown is still computed from device time when server
        // time is not available.
        if (GetAmuletType(id) == AmuletType.Booster && HasCooldown(id)
           && Core.Instance.cooldownManager.IsOnCooldown(GetCooldownID(id), true)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ends the amulet effect.
    /// This is the behavior when amulet's cooldown is finished.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void EndAmuletEffect(AmuletID id)
    {
        // EndCooldown only runs while the cooldown is still running, which keeps a finished
        // cooldown from being saved a second time.
        if (GetAmuletType(id) == AmuletType.Booster && HasCooldown(id)
            && Core.Instance.cooldownManager.IsOnCooldown(GetCooldownID(id), true))
        {
            Core.Instance.cooldownManager.EndCooldown(GetCooldownID(id));
        }
    }

	public int GetAmuletCount(AmuletID id) {
		// The saved array is indexed by the enum's integer value, so new AmuletID entries must be
		// appended at the end to keep old saves lining up.
		return SaveManager.playerData.currentAmulet[(int)id];
	}
	
	public void AddAmuletCount(AmuletID id, int amount = 1) {
		SaveManager.playerData.currentAmulet[(int)id] += amount;
	}

    public void DecreaseAmuletCount(AmuletID id, int amount = 1)
    {
        // The amount is capped at the stored count. For example, with 2 stored and 5 requested,
        // only 2 are taken and the count ends at 0.
        int amountUsed = Math.Min(amount, SaveManager.playerData.currentAmulet[(int)id]); // to prevent negative value
        SaveManager.playerData.currentAmulet[(int)id] -= amountUsed;
    }

}
