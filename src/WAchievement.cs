using UnityEngine;

/// <summary>
/// Achievements window: one row per Achievements table row. ClaimPS is the shared effect that a
/// row plays when its reward is claimed.
/// </summary>
public class WAchievement : MonoBehaviour
{
    public ParticleSystem ClaimPS;
    /// <summary>
    /// First row; the other rows are copies of it under the same parent.
    /// </summary>
    public AchievementItemController itemTemplate;

    void Start()
    {
        for (int i = 0; i < Google2u.Achievements.Instance.Rows.Count; i++)
        {
            AchievementItemController item = i == 0 ? itemTemplate : Instantiate(itemTemplate, itemTemplate.transform.parent);
            item.Init(i);
            item.CheckForAchievementMissingStep();
        }
    }

    public void OnButtonClick(string btnName)
    {
        SoundManager.PlaySFX("button_click");

        switch (btnName)
        {
            case "close":
                Core.Instance.windowManager.CloseActiveWindow();
                break;
        }
    }
}
