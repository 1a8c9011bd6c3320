/*
 * Tracks timed cooldowns per CooldownID, storing only a start time per id in save data and
 * deriving the remaining seconds on demand. Two parallel static arrays, indexed by the enum's
 * integer value, give each id its clock type and its length in minutes. ServerTime cooldowns count
 * from the stored moment, using server time when available. Daily ones end at the midnight after
 * the stored date, and Monthly ones end on the first day of the following month. Every change to a
 * start time is saved immediately.
 */
using System;
using UnityEngine;

public class CooldownManager : MonoBehaviour 
{
	public static CooldownType[] cooldownTypes = 
    {
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.Daily,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
        CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.ServerTime,
		CooldownType.Daily,
		CooldownType.Monthly,
		CooldownType.Daily
    };
    public static int TOTAL_COOLDOWN_IDS {
        get {
            return Utilities.GetEnumEntries<CooldownID>();
        }
    }

	/// <summary>
	/// Lengths in minutes, converted by GetTotalCooldown. For a ServerTime id, -1 becomes -60
	/// seconds, which GetCooldown clamps to 0, so that id never reads as on cooldown. Daily and
	/// Monthly ids ignore these values.
	/// </summary>
	public static float[] cooldownTotal = 
    {
		3f, // cooldown_AFK_reward,  3
		180f, // cooldown_AFK_reward, 180
		5f, // cooldown_start_level, 5
		-1f, // cooldown_timer_end_game, -1
		-1f, // cooldown_more_life, -1
		-1f, // cooldown_buff_coin, -1
		-1f, // cooldown_number_of_level, -1
		120f, // cooldown_time_color_gorilla,    120 minutes
		60f, // cooldown_time_color_gorilla,    60 minutes
		30f, // cooldown_time_color_gorilla,    30 minutes
		15f,
		30f,
		30f,
		30f,
		30f,
		30f,
		1f,
		1f,
		-1f,
		-1f,
        -1f,
	};

    /// <summary>
    /// Shows the two largest units without zero padding: 90061 seconds gives 1d:1h, 3725 gives
    /// 1h:2m, 125 gives 2m:5s and 45 gives 45s.
    /// </summary>
    public string GetCooldownTextFromTimeLeft(double timeLeft)
    {
        TimeSpan time = TimeSpan.FromSeconds(timeLeft);

        String str;
        if (time.Days > 0)
        {
            str = string.Format("{0:D1}d:{1:D1}h", time.Days, time.Hours);
        }
        else if (time.Hours > 0)
        {
            str = string.Format("{0:D1}h:{1:D1}m", time.Hours, time.Minutes);
        }
        else if (time.Minutes > 0)
        {
            str = string.Format("{0:D1}m:{1:D1}s", time.Minutes, time.Seconds);
        }
        else
        {
            str = string.Format("{0:D1}s", time.Seconds);                
        }
        return str;
    }

    public string GetCooldownString(CooldownID id, bool force = true)
	{
        return GetCooldownTextFromTimeLeft(GetCooldown(id, force));
	}

	public double GetCooldown(CooldownID id, bool force = true) 
    {
        double totalSecond;

		int idInt = (int)id;

		// Returns -1 only for ServerTime ids when server time is missing and force is false; with
		// force, the device UTC clock stands in.
		if (cooldownTypes[idInt] == CooldownType.ServerTime && !Core.Instance.timeManager.isServerTimeAvailable && !force)
		{ 
			return -1;
		}

		if (cooldownTypes [idInt] == CooldownType.Daily) {
            DateTime now = (Core.Instance.timeManager.isServerTimeAvailable ? Core.Instance.timeManager.serverTime : DateTime.UtcNow);
			// Counts to the midnight after the stored date: if now is 20 hours past that date's
			// midnight, 4 hours (14400 seconds) remain.
			totalSecond = SaveManager.playerData.cooldowns [idInt].Date.AddDays (1).Subtract (now).TotalSeconds;
			
        } else if (cooldownTypes [idInt] == CooldownType.Monthly) {
            DateTime now = (Core.Instance.timeManager.isServerTimeAvailable ? Core.Instance.timeManager.serverTime : DateTime.UtcNow);
            DateTime lastGiven = SaveManager.playerData.cooldowns [idInt];
            DateTime nextGiven = lastGiven.AddMonths(1);
            // Always lands on midnight of the first day of the month after the stored one,
            // whichever day of that month was stored.
            totalSecond = (new DateTime(nextGiven.Year, nextGiven.Month, 1).Subtract(now)).TotalSeconds;
			
        } else {
			DateTime now = (cooldownTypes[idInt] == CooldownType.LocalTime || !Core.Instance.timeManager.isServerTimeAvailable) ? DateTime.UtcNow : Core.Instance.timeManager.serverTime;

            totalSecond = now.Subtract(SaveManager.playerData.cooldowns [idInt]).TotalSeconds;
			// Elapsed seconds are subtracted from the full length: a 5 minute cooldown started 100
			// seconds ago leaves 200.
			totalSecond = GetTotalCooldown (id) - totalSecond;
		}
		
		// Rounded up so a fraction of a second still counts as one, then clamped so a finished
		// cooldown reports 0 rather than a negative number.
		return Math.Max (0, Math.Ceiling (totalSecond));
	}

	public bool IsOnCooldown(CooldownID id, bool force = true)
	{
		return GetCooldown(id, force) > 0;
	}

	public void StartCooldown(CooldownID id)
	{
		int idInt = (int)id;

        DateTime now;
        if (cooldownTypes[idInt] == CooldownType.Daily || cooldownTypes[idInt] == CooldownType.Monthly) {
            now = (Core.Instance.timeManager.isServerTimeAvailable ? Core.Instance.timeManager.serverTime : DateTime.UtcNow);

            SaveManager.playerData.cooldowns[idInt] = now.Date; // midnight, strip the time then store
            
        } else {
            now = (cooldownTypes[idInt] == CooldownType.LocalTime || !Core.Instance.timeManager.isServerTimeAvailable) ? DateTime.UtcNow : Core.Instance.timeManager.serverTime;

            SaveManager.playerData.cooldowns[idInt] = now;
        }

        SaveManager.SaveGame(true);
    }

    public float GetTotalCooldown(CooldownID id) {
        int idInt = (int)id;

        float durationValue = cooldownTotal[idInt];

		string idString = id.ToString();
        return durationValue * 60;
        
    }

	public void EndCooldown(CooldownID id) 
    {
		int idInt = (int)id;
		// MinValue puts the start far back, so every clock type computes a negative remainder,
		// which GetCooldown clamps to 0.
		SaveManager.playerData.cooldowns[idInt] = DateTime.MinValue;
        SaveManager.SaveGame(true);
	}

    public DateTime GetStartTime(CooldownID id)
    {
        int idInt = (int)id;

        return SaveManager.playerData.cooldowns[idInt];
    }

    public void SetCooldownStartTime(CooldownID id, DateTime time) {
        int idInt = (int)id;
	    SaveManager.playerData.cooldowns [idInt] = time;
        SaveManager.SaveGame(true);
    }
}
