using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Level-up window: shows the new level with the level's rewards and bonus gems. Everything is
/// granted when the window closes, however it is closed, and then okAction continues the level-up.
/// </summary>
public class WLevelUp : MonoBehaviour
{
    public TextMeshProUGUI levelText;
    /// <summary>
    /// First reward tile (children "Icon" and "Amount"); the other tiles are copies of it.
    /// </summary>
    public GameObject rewardTemplate;

    private WLevelUpData data;
    private List<RegularData> rewards = new List<RegularData>();

    void InitWithData(WLevelUpData data)
    {
        this.data = data;
        levelText.SetText(data.level.ToString());

        // Level rows are written "amount name", e.g. "100 money|2 magnifier".
        if (data.prizes != null)
            rewards = Utilities.ParseRegular(data.prizes, ParseRegularFormat.NormalWithAmount);
        if (data.bonusGem > 0)
            rewards.Add(new RegularData { type = RegularType.Gem, amount = data.bonusGem, name = "Gem", texture = "gem" });

        WRewardInfo.ShowRewards(rewardTemplate, rewards);
    }

    public void OnButtonClick(string btnName)
    {
        SoundManager.PlaySFX("button_click");

        switch (btnName)
        {
            case "ok":
            case "close":
                Core.Instance.windowManager.CloseActiveWindow();
                break;
        }
    }

    void OnWindowClosed()
    {
        Utilities.AddRegular(rewards);
        rewards = new List<RegularData>();
        SaveManager.SaveGame();

        if (data.okAction != null) data.okAction();
    }
}
