/*
 * Keeps the player's coin balance, read from save data, on a global money panel. It wraps the base
 * panel's add and subtract with analytics events, daily quest triggers and an achievement counter.
 * Spending goes through TrySubtract, which checks the balance first and shows a not-enough-coins
 * dialog when it falls short. Earning goes through Add, which also refreshes the decor scene's buy
 * state when that scene is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;

/// <summary>
/// Coins manager.
/// </summary>
public class CoinsManager : GlobalPanelBase 
{
    private void Awake()
	{
        // Marks this panel as the money panel for the GlobalPanelBase logic.
        type = GlobalPanelType.Money;
	}

	public double GetValue()
	{
		return SaveManager.playerData.totalCoins;
	}

	public string GetValueText()
	{
		return GetValue().AddCommas();
	}

    /// <summary>
    /// Checks whether the player has at least the given amount.
    /// </summary>
    /// <returns><c>true</c>, if the player has the amount, <c>false</c> otherwise.</returns>
    /// <param name="amount">Amount.</param>
    public bool HasAmount(double amount) 
    {
		// The comparison is inclusive, so a balance exactly equal to the price is enough.
		return GetValue() >= amount;
	}

	public override void Subtract(double amount, bool useAnimation = true)
	{
        WrapperClass.LogEvent("Spend Money", new Dictionary<string, object> { { "Amount", amount } }, true);
        base.Subtract(amount, useAnimation);
	}

    // handle all subtract money action for all scene, use this instead of Subtract
    public bool TrySubtract(double amount, bool useAnimation = true)
    {
        if (HasAmount(amount))
        {
            Subtract(amount, useAnimation);
            // The quest counter takes an int, so fractional amounts are truncated: spending 12.7
            // counts as 12.
            Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.SPEND_MONEY, (int)amount);
            return true;
        }
        else
        {
            // Passes true, so the dialog body uses enable_coins_info rather than
            // not_enough_coin_info.
            ShowNotEnoughInfo(true);
            return false;
        }
    }

    public void ShowNotEnoughInfo(bool noGems = false)
    {
        Action callback = null;

        // When the shortage arises while WBuyAmulet is the active window, the dialog gets a
        // callback that closes every open window; elsewhere it gets no callback.
        if (Core.Instance.windowManager.currentActiveWindow != null && Core.Instance.windowManager.currentActiveWindow.name == "WBuyAmulet") {
            callback = () => {
                Core.Instance.windowManager.CloseAllWindow();
            }; 
        }

        if (noGems)
            Core.Instance.windowManager.ShowInfo(LeanLocalization.GetTranslationText("not_enough_coins") + "|" + LeanLocalization.GetTranslationText("enable_coins_info"), null, true, callback, false);
        else
            Core.Instance.windowManager.ShowInfo(LeanLocalization.GetTranslationText("not_enough_coins") + "|" + LeanLocalization.GetTranslationText("not_enough_coin_info"), null, true, callback, false);
    }

    public void ShowBuyShop() 
    {
    }

    public override void Add(double amount, bool useAnimation = true, Vector2 fromPosition = default(Vector2))
    {
        base.Add(amount, useAnimation, fromPosition);
        // The scene is tested by build index 9. There the decor controller rechecks which decor is
        // affordable and refreshes its daily quest badge after the balance grows.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 9){
			DecorSceneController decorController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
            decorController.checkCanBuyDecor();
            decorController.dailyQuestNotif.SetActive(Core.Instance.dailyQuestManager.ShowDailyQuestNotif());
        }
        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.EARN_MONEY, (int)amount);
        // Only a global panel counts earnings toward the GoldDigger achievement; the quest trigger
        // and analytics event fire either way.
        if (this.isGlobal) {
            Core.Instance.achievementsManager.IncreaseCounter(AchievementID.GoldDigger, (int)amount);
        }
        WrapperClass.LogEvent("Earn Money", new Dictionary<string, object> { { "Amount", amount } }, true);
    }
}
