/*
 * Tracks per-room prestige experience and player level held in the save data and indexed by the
 * current room, with level caps and goals taken from the PlayerLevel table. Added experience goes
 * through the GlobalPanelBase panel and is logged.
 */
using System.Collections.Generic;
using Google2u;

public class ExperienceManager : GlobalPanelBase
{

    public delegate void LevelReachedHandler(object sender, int level);

    public event LevelReachedHandler LevelReached = null;
    
    void Awake()
    {
        type = GlobalPanelType.Experience;
    }

    /// <summary>
    /// Passes the amount to the base panel and logs it as earned prestige experience.
    /// </summary>
    public override void Add(double amount, bool useAnimation = true, UnityEngine.Vector2 fromPosition = new UnityEngine.Vector2())
    {
        double rebateSum = 0;
        base.Add(amount+rebateSum, useAnimation, fromPosition);
       WrapperClass.LogEvent("Earn Prestige Exp", new Dictionary<string, object>{{"Amount", amount}}, true);
    }

    /// <summary>
    /// The cap is the level of the last PlayerLevel row for the room.
    /// </summary>
    public int MaxLevelCap(int roomIdx)
    {
        PlayerLevelRow row = PlayerLevel.Instance.Rows.FindLast(x => x._RoomIdx == roomIdx);
        return row._Level;
    }
    
    public bool IsMaxLevel()
    {
        return SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom] >= MaxLevelCap(SaveManager.playerData.currentRoom);
    }
    
    public int GetLevel()
    {
        return SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom];
    }

    /// <summary>
    /// Notifies LevelReached listeners and logs the level; the saved level is not changed here.
    /// </summary>
    public void TriggerLevelUp(int newLevel)
    {
        if (LevelReached != null)
        {
            LevelReached(this, newLevel);
        }
        WrapperClass.LogEvent("Player Level Up", new Dictionary<string, object>{{"Level", newLevel}}, true);
    }

    /// <summary>
    /// Returns the prestige goal of the current level in the current room, or 0 when no row
    /// matches.
    /// </summary>
    public int GetExpNeeded()
    {
        PlayerLevelRow row = PlayerLevel.Instance.Rows.Find(x => x._RoomIdx == SaveManager.playerData.currentRoom && GetLevel() == x._Level);
        if (row == null)
        {
            return 0;
        }

        return row._GoalPrestige;
    }

    public int GetValue()
    {
        return SaveManager.playerData.experience[SaveManager.playerData.currentRoom];
    }
}
