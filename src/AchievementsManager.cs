/*
 * Tracks achievement progress in SaveManager.playerData, where achievementCounter holds each
 * running count and achievementState selects the current entry of that row's _Target list in
 * Google2u.Achievements. Every increase goes through IncreaseCounter(int), which logs completion,
 * shows a teaser when a percentage milestone is crossed, and then saves the game.
 */
using System;
using System.Collections.Generic;

public class AchievementsManager
{
    /// <summary>
    /// Milestones in ascending order; the loop below stops at the first one crossed, so a single
    /// large jump shows only the lowest milestone it passes.
    /// </summary>
    public int[] PROGRESS_TOSHOW = new int[] { 5, 10, 25, 50, 75, 100 };

    public void IncreaseCounter(AchievementID id, int amount = 1)
    {
        if (SaveManager.playerData.currentLevelPlayed <= 1) return;
        IncreaseCounter((int)id, amount);
    }

    public void IncreaseCounterUsingCheat(AchievementID id, float progressToAchieve = 0.9f)
    {
        if (SaveManager.playerData.currentLevelPlayed <= 1) return;
        // This adds a fraction of the current target rather than setting the counter: with target
        // 50 and the default 0.9, it adds 45 to whatever is already counted.
        int target = GetCurrentAchievementTarget((int)id);
        IncreaseCounter((int)id, (int)(progressToAchieve * target));
    }

    public void IncreaseCounter(int idx, int amount = 1)
    {
        // The event fires only on the increase that lifts counter 2 from below 1000 to 1000 or
        // more, for example 990 plus 15.
        if (idx == 2 && SaveManager.playerData.achievementCounter[idx] < 1000 && SaveManager.playerData.achievementCounter[idx] + amount >= 1000) 
        {
            AppsFlyer.trackRichEvent("Earn 1000 Coins", new Dictionary<string, string>());
        }

        SaveManager.playerData.achievementCounter[idx] += amount;
        // Once the state reaches the number of targets there is no current target, so logging and
        // milestones are skipped, but the counter still grows and the game is still saved.
        if (SaveManager.playerData.achievementState[idx] < Google2u.Achievements.Instance.Rows[idx]._Target.Count)
        {
            if (IsAchievementCompleted(idx))
            {
                WrapperClass.LogEvent("Achievement Complete", new Dictionary<string, object>() { { "Level", SaveManager.playerData.currentLevelPlayed }, { "Achievement ID", idx } }, true);
            }
            bool showProgress = false;
            int idxNeeded = 0;
            // These are integer percentages of the current target, truncated: with target 20, a
            // counter going from 3 to 5 gives 15 and 25, and milestone 25 is shown.
            int oldProgress = 100 * (SaveManager.playerData.achievementCounter[idx] - amount) / Google2u.Achievements.Instance.Rows[idx]._Target[SaveManager.playerData.achievementState[idx]];
            int newProgress = 100 * (SaveManager.playerData.achievementCounter[idx]) / Google2u.Achievements.Instance.Rows[idx]._Target[SaveManager.playerData.achievementState[idx]];

            for (; idxNeeded < PROGRESS_TOSHOW.Length; idxNeeded++)
            {
                if (oldProgress < PROGRESS_TOSHOW[idxNeeded] && newProgress >= PROGRESS_TOSHOW[idxNeeded])
                {
                    showProgress = true;
                    break;
                }
            }
            if (showProgress)
            {
                Singleton<Core>.Instance.achievementTeaserController.showAchievement(idx, PROGRESS_TOSHOW[idxNeeded]);
            }
        }

        SaveManager.SaveGame(true);
    }

    public bool IsAchievementCompleted(int idx)
    {
        int target = GetCurrentAchievementTarget(idx);
        return SaveManager.playerData.achievementCounter[idx] >= target;
    }

    public int GetAchievementProgress(int idx)
    {
        return SaveManager.playerData.achievementCounter[idx];
    }

    public int GetCurrentAchievementTarget(int idx)
    {
        return Google2u.Achievements.Instance.Rows[idx]._Target[SaveManager.playerData.achievementState[idx]];
    }

    public string GetAchievementTexture(int idx)
    {
        // Lower-cases the name and turns spaces into underscores, so "Gold Coin" becomes
        // "gold_coin".
        return Google2u.Achievements.Instance.Rows[idx]._TextureName.ToLower().Replace(" ", "_");
    }
}
