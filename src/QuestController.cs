using System.Collections.Generic;
using System.Linq;
using Google2u;
using Lean.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Room-quest tab of the quest window. A room's quests (QuestData rows of that room) are done in
/// table order: the current quest is the first one whose prize is not yet claimed, and it can be
/// claimed once all its requirements pass.
/// </summary>
public class QuestController : MonoBehaviour
{
    public TextMeshProUGUI descText;
    public TextMeshProUGUI requestText;
    public Slider progressSlider;
    public Image rewardIcon;
    public TextMeshProUGUI rewardAmount;
    public Button claimButton;

    void OnEnable()
    {
        UpdateView();
    }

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

    static bool IsCompleted(QuestDataRow row)
    {
        return Utilities.CheckRequirements(row._RoomIdx, row._requirementToClaim);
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
        return idx != -1 && SaveManager.playerData.dialogueShowed[17] && IsCompleted(QuestData.Instance.Rows[idx]);
    }

    /// <summary>
    /// The {0} of "Own Decors : {0}/{1}". A quest of several requirements counts those passed; a
    /// single count requirement gives the count itself.
    /// </summary>
    static int GetProgress(QuestDataRow row)
    {
        if (IsCompleted(row))
            return row._target;

        List<string> requirements = row._requirementToClaim;
        if (requirements.Count > 1)
            return requirements.Count(requirement => Utilities.CheckRequirements(row._RoomIdx, requirement));

        string[] requirement = requirements[0].Split(':');
        RoomID room = (RoomID)row._RoomIdx;
        switch (requirement[0])
        {
            case "total_decor_bought":
                return Singleton<Core>.Instance.decorManager.GetBoughtDecorCount(room);
            case "total_decor_crafted":
                return Singleton<Core>.Instance.decorManager.GetTotalCraftDecorCompleted(room);
            case "decor_bought":
                // "ARMCHAIRS >= 1": the category comes first.
                int category = DecorManager.DECOR_NAMES[row._RoomIdx].IndexOf(requirement[1].Split(' ')[0].ToLower());
                return Singleton<Core>.Instance.decorManager.GetBoughtDecorCount(category, room);
        }
        return 0;
    }

    public void UpdateView()
    {
        int idx = GetCurrentQuestIndex();
        if (idx == -1)
            return;

        QuestDataRow row = QuestData.Instance.Rows[idx];
        bool completed = IsCompleted(row);
        int progress = GetProgress(row);

        descText.SetText(string.Format(row._description, progress, row._target));
        requestText.SetText(completed ? row._completeText : row._requestText);

        progressSlider.gameObject.SetActive(row._showProgress);
        progressSlider.normalizedValue = row._target > 0 ? (float)progress / row._target : 0f;

        // Only the first reward is drawn, the way the other reward windows do.
        RegularData reward = Utilities.ParseRegular(row._reward, ParseRegularFormat.NormalWithAmount)[0];
        rewardIcon.sprite = Singleton<Core>.Instance.windowAtlas[reward.texture];
        Utilities.FitImageIntoRect(rewardIcon, 100, 100);
        rewardAmount.SetText(Utilities.AddCommas(reward.amount));

        claimButton.image.sprite = Singleton<Core>.Instance.windowAtlas[completed ? "blue_button" : "red_button"];
        claimButton.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claim");
    }

    public void OnButtonClicked(string btnName)
    {
        switch (btnName)
        {
            case "claim":
                int idx = GetCurrentQuestIndex();
                if (idx == -1 || !IsCompleted(QuestData.Instance.Rows[idx]))
                    return;

                SoundManager.PlaySFX("button_click");
                Utilities.AddRegular(Utilities.ParseRegular(QuestData.Instance.Rows[idx]._reward, ParseRegularFormat.NormalWithAmount));
                SaveManager.playerData.questPrizeClaimed[idx] = true;
                SaveManager.SaveGame();

                UpdateView();
                GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
                break;
        }
    }
}
