using System.Collections.Generic;
using Google2u;
using UnityEngine;

/// <summary>
/// Room-quest tab of the quest window. A room's quests (QuestData rows of that room) are done in
/// table order: the current quest is the first one whose prize is not yet claimed, and it can be
/// claimed once all its requirements pass.
/// </summary>
public class QuestController : MonoBehaviour
{
    /// <summary>
    /// Index in QuestData of the current room's current quest, or -1 when all are claimed.
    /// </summary>
    static int GetCurrentQuestIndex()
    {
        List<QuestDataRow> rows = QuestData.Instance.Rows;
        for (int i = 0; i < rows.Count; i++)
        {
            if (rows[i]._RoomIdx == SaveManager.playerData.currentRoom && !SaveManager.playerData.questPrizeClaimed[i])
                return i;
        }
        return -1;
    }

    public bool IsQuestAvailable()
    {
        return GetCurrentQuestIndex() != -1;
    }

    /// <summary>
    /// True when the current quest can be claimed. Nothing is shown before the quest tutorial
    /// (dialogue 17) has been seen, as the quest window hides the tab until then.
    /// </summary>
    public static bool ShowNotif()
    {
        int idx = GetCurrentQuestIndex();
        if (idx == -1 || !SaveManager.playerData.dialogueShowed[17])
            return false;

        QuestDataRow row = QuestData.Instance.Rows[idx];
        return Utilities.CheckRequirements(row._RoomIdx, row._requirementToClaim);
    }
}
