/*
 * Runs two daily quests held in save data slots, rolling new ones every 12-hour window and
 * tracking each slot's counter and status. Status is -1 for an empty slot, 0 when assigned, 1 when
 * the counter reaches the sheet target, 2 when claimed and 3 when the bonus is claimed. Gameplay
 * calls TriggerQuest with a task label; the matching slot's counter is either set or accumulated,
 * and AssignCounter freezes it once complete. Rows come from the FirstDailyQuest sheet until that
 * pool is used up, then from the DailyQuest sheet, and each assignment removes its row index from
 * the pool.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Google2u;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DailyQuestManager
{
    public static int QUEST_TO_SHOW = 2;
    /// <summary>
    /// Tasks whose reported value replaces the counter instead of adding to it, and whose displayed
    /// target is always 1.
    /// </summary>
    public static List<QuestTaskLabel> QUEST_ASSIGN_TYPE = new List<QuestTaskLabel>(){
        QuestTaskLabel.FINISH_JIGSAW_WITH_TIMEREMAIN,
        QuestTaskLabel.FINISH_M3_WITH_TIMEREMAIN,
        QuestTaskLabel.FINISH_ONET_WITH_TIMEREMAIN,
        QuestTaskLabel.FINISH_PAIRS_WITH_TIMEREMAIN,
        QuestTaskLabel.FINISH_SQUAREPUZZLE_WITH_TIMEREMAIN,
        QuestTaskLabel.FINISH_WORDSEARCH_WITH_TIMEREMAIN
    };
    /// <summary>
    /// Tasks whose counter is zeroed each time Initialize runs without rolling new quests.
    /// </summary>
    public static List<QuestTaskLabel> QUEST_SINGLE_SESSION_TYPE = new List<QuestTaskLabel>() {
        QuestTaskLabel.PLAY_HO_SINGLE_SESSION
    };

    public float CurrentMainPrizeProgress
    {
        get
        {
            float ret = 0f;
            for (int n = 0; n < QUEST_TO_SHOW; n++)
            {
                // Claimed quests (status 2 or 3) count toward the main prize: one of two claimed
                // gives 0.5.
                if (GetQuestNumberStatus(n) >= 2)
                {
                    ret++;
                }
            }
            return ret / QUEST_TO_SHOW;
        }
    }

    //Main function
    public void Initialize()
    {
        // NOTE :: daily prize win on level 3 is a temporary impl
        if (!SaveManager.playerData.dialogueShowed[(int)DialogId.WIN_DAILY_QUEST]) {
            return;
        }
        
        // The preset pool is built once, when absent; the regular pool is refilled with every
        // DailyQuest row index whenever it runs empty.
        if (SaveManager.playerData.availableFirstDailyQuest == null)
        {
            SaveManager.playerData.availableFirstDailyQuest = new List<int>();
            for (int n = 0; n < FirstDailyQuest.Instance.Rows.Count; n++)
            {
                SaveManager.playerData.availableFirstDailyQuest.Add(n);
            }
        }
        if (SaveManager.playerData.availableDailyQuest.Count <= 0)
        {
            for (int n = 0; n < DailyQuest.Instance.Rows.Count; n++)
            {
                SaveManager.playerData.availableDailyQuest.Add(n);
            }
        }

        DateTime now = Core.Instance.timeManager.serverTime;
        DateTime old = SaveManager.playerData.currentDailyQuestTime;
        // New quests are rolled once at least 12 hours have passed since the stored window start.
        if (now.Subtract(old).TotalHours >= 12) //Generate new quest
        {
            ResetAllProgress();
            int idx = SaveManager.playerData.availableDailyQuest.Count;
            // One regular pick comes from the first half of the pool and one from the second half.
            // With a pool of 10, the slots draw positions 0 to 4 and 5 to 9.
            int rnd1 = UnityEngine.Random.Range(0, idx/2);
            int rnd2 = UnityEngine.Random.Range(idx / 2, idx);
            int value1 = SaveManager.playerData.availableDailyQuest[rnd1];
            int value2 = SaveManager.playerData.availableDailyQuest[rnd2];

            // Preset rows take priority and are taken in order, two per roll; the regular picks
            // above then stay in their pool unused.
            if (SaveManager.playerData.availableFirstDailyQuest.Count > 0)
            {
                value1 = SaveManager.playerData.availableFirstDailyQuest[0];
                value2 = SaveManager.playerData.availableFirstDailyQuest[1];
                SaveManager.playerData.availableFirstDailyQuest.Remove(value1);
                SaveManager.playerData.availableFirstDailyQuest.Remove(value2);

                AssignNewQuest(0, value1, true);
                AssignNewQuest(1, value2, true);
            }
            else
            {
                // Removal is by value, which is a row index, so each used row leaves the pool
                // until it is refilled.
                SaveManager.playerData.availableDailyQuest.Remove(value1);
                SaveManager.playerData.availableDailyQuest.Remove(value2);

                AssignNewQuest(0, value1);
                AssignNewQuest(1, value2);
            }
            // Steps back to hour 0 or 12 so windows align to half days: 17:45 walks back to 12:45,
            // and the stored start becomes 12:00.
            while (now.Hour % 12 != 0)
            {
                now = now.AddHours(-1);
            }


            SaveManager.playerData.currentDailyQuestTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
        }
        else 
        {
            
            // Within the same window, single-session tasks start over from zero each time
            // Initialize runs.
            for (int i = 0; i < QUEST_SINGLE_SESSION_TYPE.Count; i++) {
                ResetCounter(QUEST_SINGLE_SESSION_TYPE[i]);
            }
        }

        SaveManager.SaveGame(true);
    }

    public void ForceGenerateNewQuests()
    {
        // A start this far in the past passes the 12-hour check, so Initialize rolls new quests at
        // once.
        SaveManager.playerData.currentDailyQuestTime = new DateTime(2014, 1, 1, 0, 0, 0);
        Initialize();
    }

    private void AssignNewQuest(int number, int index, bool isPreset = false)
    {
        DailyQuestData q = new DailyQuestData { id = index, taskID = GetQuestIdxTask(index, isPreset), status = 0, count = 0, isPresetQuest = isPreset };
        SaveManager.playerData.dailyQuestData[number] = q;
    }

    private void AssignCounter(int number, int value)
    {
        // Once a slot is completed or claimed, its counter no longer changes.
        if (GetQuestNumberStatus(number) >= 1)
            return;
        SaveManager.playerData.dailyQuestData[number].count = value;
        // Reaching or passing the sheet target marks the slot completed.
        if (value >= GetQuestNumberTarget(number))
        {
            SaveManager.playerData.dailyQuestData[number].status = 1;
        }
    }

    private void ResetCounter(QuestTaskLabel task) //Use only for single session
    {
        // Does nothing when no current slot holds this task.
        int number = GetQuestNumberByTask(task);
        if (number > -1)
            SaveManager.playerData.dailyQuestData[number].count = 0;
    }

    private void ChangeCounter(QuestTaskLabel task, int number, int value)
    {
        // Change to assign for some task
        if (QUEST_ASSIGN_TYPE.IndexOf(task) > -1)
            AssignCounter(number, value);
        else
            AssignCounter(number, SaveManager.playerData.dailyQuestData[number].count + value);
    }

    public void TriggerQuest(QuestTaskLabel task)
    {
        // NOTE :: daily prize win on level 3 is a temporary impl
        if (!SaveManager.playerData.dialogueShowed[(int)DialogId.WIN_DAILY_QUEST]) {
            return;
        }
            
        int number = GetQuestNumberByTask(task);
        if (number > -1)
            ChangeCounter(task, number, 1);
    }

    public void TriggerQuest(QuestTaskLabel task, int value)
    {
        // NOTE :: daily prize win on level 3 is a temporary impl
        if (!SaveManager.playerData.dialogueShowed[(int)DialogId.WIN_DAILY_QUEST]) {
            return;
        }
        
        int number = GetQuestNumberByTask(task);
        if (number > -1)
            ChangeCounter(task, number, value);
    }

    /// <summary>
    /// Skips the dialogue gate: assign-type tasks jump straight to their target, and other tasks
    /// gain one.
    /// </summary>
    public void TriggerQuestCheat(QuestTaskLabel task)
    {
        int number = GetQuestNumberByTask(task);
        if (number > -1)
        {
            if (QUEST_ASSIGN_TYPE.IndexOf(task) > -1)
                AssignCounter(number, GetQuestNumberTarget(number));
            else
                AssignCounter(number, SaveManager.playerData.dailyQuestData[number].count + 1);
        }
    }

    public void ClaimQuestNumber(int number)
    {
        SaveManager.playerData.dailyQuestData[number].status = 2;
    }

    public void ClaimBonusQuestNumber(int number)
    {
        SaveManager.playerData.dailyQuestData[number].status = 3;
    }

    /// <summary>
    /// Returns the first slot holding the task, or -1; if both slots share a task, only the first
    /// one advances.
    /// </summary>
    private int GetQuestNumberByTask(QuestTaskLabel task)
    {
        for (int n = 0; n < QUEST_TO_SHOW; n++)
        {
            if (GetQuestNumberTask(n) == task)
                return n;
        }
        return -1;
    }

    public bool IsQuestNumberCompleted(int number)
    {
        return (SaveManager.playerData.dailyQuestData[number].status >= 1);
    }

    public double GetNewQuestsTimeRemaining()
    {
        DateTime now = Core.Instance.timeManager.serverTime;
        // Seconds until the current window's 12 hours end; the value turns negative after that
        // time until Initialize rolls a new window.
        return SaveManager.playerData.currentDailyQuestTime.AddHours(12).Subtract(now).TotalSeconds;
    }

    public int GetQuestNumberTarget(int number)
    {
        return GetQuestIdxTarget(SaveManager.playerData.dailyQuestData[number].id, SaveManager.playerData.dailyQuestData[number].isPresetQuest);       
    }

    public int GetQuestNumberDisplayTarget(int number)
    {
        // Assign-type tasks show a target of 1, since one reported value at or above the sheet
        // target completes them.
        if (QUEST_ASSIGN_TYPE.IndexOf(GetQuestNumberTask(number)) > -1)
            return 1;
        return GetQuestIdxTarget(SaveManager.playerData.dailyQuestData[number].id, SaveManager.playerData.dailyQuestData[number].isPresetQuest);
    }

    public int GetQuestNumberCount(int number)
    {
        return SaveManager.playerData.dailyQuestData[number].count;
    }

    public int GetQuestNumberStatus(int number)
    {
        return SaveManager.playerData.dailyQuestData[number].status;
    }

    public string GetQuestNumberRewardString(int number)
    {        
        // Preset and regular quests read the prize amount and type from their own sheets, joined
        // by a space.
        if (SaveManager.playerData.dailyQuestData[number].isPresetQuest)
            return FirstDailyQuest.Instance.Rows[SaveManager.playerData.dailyQuestData[number].id]._PrizeAmount + " " + FirstDailyQuest.Instance.Rows[SaveManager.playerData.dailyQuestData[number].id]._PrizeType;
        else
            return DailyQuest.Instance.Rows[SaveManager.playerData.dailyQuestData[number].id]._PrizeAmount + " " + DailyQuest.Instance.Rows[SaveManager.playerData.dailyQuestData[number].id]._PrizeType;
    }

    public int GetQuestNumberID(int number) 
    {
        return SaveManager.playerData.dailyQuestData[number].id;
    }

    public QuestTaskLabel GetQuestNumberTask(int number) 
    {
        return SaveManager.playerData.dailyQuestData[number].taskID;
    }

    private int GetQuestIdxTarget(int idx, bool isPreset) {
        if (isPreset)
            return FirstDailyQuest.Instance.Rows[idx]._TaskTarget;
        return DailyQuest.Instance.Rows[idx]._TaskTarget;
    }

    private QuestTaskLabel GetQuestIdxTask(int idx, bool isPreset)
    {
        // Enum.Parse throws when the sheet's task text names no QuestTaskLabel member.
        QuestTaskLabel res = (QuestTaskLabel)System.Enum.Parse(typeof(QuestTaskLabel), isPreset ? FirstDailyQuest.Instance.Rows[idx]._Task : DailyQuest.Instance.Rows[idx]._Task);
        return res;
    }

    public bool ShowDailyQuestNotif()
    {
        // No badge is shown while server time is unavailable.
        if (!Core.Instance.timeManager.isServerTimeAvailable)
            return false;

        
        int uncollectCount = 0;
        for (int i = 0; i < QUEST_TO_SHOW; i++) {
            // A slot raises the badge when it is completed but unclaimed, or when it is claimed
            // and a bonus reward ad is ready.
            if (SaveManager.playerData.dailyQuestData [i].status == 1 || (SaveManager.playerData.dailyQuestData [i].status == 2 && WrapperClass.IsAdReady (AdsID.Neutral, AdsTarget.DailyQuestBonusReward))) {
                return true;
            }

            if(SaveManager.playerData.dailyQuestData[i].status == 2){
                uncollectCount++;
            }
        }

        // Only when every slot is exactly at status 2 can the main prize or its ad bonus raise the
        // badge; a slot at status 3 keeps this check from passing.
        if (uncollectCount == QUEST_TO_SHOW) {
            // gem button showed
            if (!SaveManager.playerData.dailyQuestPrizeClaimed || (!SaveManager.playerData.dailyQuestBonusClaimed && WrapperClass.IsAdReady (AdsID.Neutral, AdsTarget.DailyQuestBonusGem))) {
                return true;
            }
        }

        return false;
    }

    public void ResetAllProgress()
    {
        SaveManager.playerData.dailyQuestPrizeClaimed = false;
        SaveManager.playerData.dailyQuestBonusClaimed = false;
        // Replaces the slot list itself, so both slots go back to -1 placeholders before new
        // quests are assigned.
        AddPlayerDataDefaultValue(ref SaveManager.playerData.dailyQuestData);
    }

    public static void AddPlayerDataDefaultValue(ref List<DailyQuestData> data)
    {
        data = new List<DailyQuestData>();
        for (int n = 0; n < QUEST_TO_SHOW; n++)
        {
            data.Add(new DailyQuestData { id = -1, count = 0, status = -1 });
        }
    }
}
