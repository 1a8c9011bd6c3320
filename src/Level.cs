/*
 * Registers hand-placed level layouts in static lookups and picks the layout to play. Each Level
 * object numbers its profile by its sibling position, stores it by that number in both
 * dictionaries and adds it to one of four lists chosen by level type and field target. LoadLevel
 * asks GetLayout for a profile, makes it the current one and starts the field, so these objects
 * must have run Awake before any level loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level : MonoBehaviour
{
    public static Dictionary<int, LevelProfile> all = new Dictionary<int, LevelProfile>();
    public static Dictionary<int, LevelProfile> testLevel = new Dictionary<int, LevelProfile>();
    public static List<LevelProfile> dropLevel = new List<LevelProfile>();
    public static List<LevelProfile> collectLevel = new List<LevelProfile>();
    public static List<LevelProfile> eventDropLevel = new List<LevelProfile>();
    public static List<LevelProfile> eventCollectLevel = new List<LevelProfile>();

    public LevelProfile profile;

    void Awake()
    {
        // Level numbers start at 1, so the first child gets level 1; the number is set before the
        // dictionary checks, which key on it.
        profile.level = transform.GetSiblingIndex() + 1;
        if (!all.ContainsKey(profile.level))
            all.Add(profile.level, profile);
        if (!testLevel.ContainsKey(profile.level))
            testLevel.Add(profile.level, profile);
        
        // A profile whose target is neither SugarDrop nor Color is kept only in the dictionaries.
        if (profile.levelType == LevelType.Event)
        {
            if (profile.target == FieldTarget.SugarDrop)
            {
                if (!eventDropLevel.Contains(profile))
                    eventDropLevel.Add(profile);
            }
            else if (profile.target == FieldTarget.Color)
            {
                if (!eventCollectLevel.Contains(profile))
                    eventCollectLevel.Add(profile);
            }
        }
        else
        {
            if (profile.target == FieldTarget.SugarDrop)
            {
                if (!dropLevel.Contains(profile))
                    dropLevel.Add(profile);
            }
            else if (profile.target == FieldTarget.Color)
            {
                if (!collectLevel.Contains(profile))
                    collectLevel.Add(profile);
            }
        }

        // Outside the editor the scene object is removed once its profile is stored.
        if (!Application.isEditor)
            Destroy(gameObject);
    }
    
    public static void LoadLevel(int key)
    {
        // While a UI animation is running the call is ignored.
        if (CPanel.uiAnimation > 0)
            return;

        LevelProfile.main = GetLayout();
        FieldAssistant.main.StartLevel();
    }

    public static LevelProfile GetLayout()
    {
        // In event mode the first registered event level of the matching kind is always used.
        if (WEvent.isEventActive() && LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            if (WEvent.GetEventGamePlay().mode == "Collect")
            {
                return eventCollectLevel[0];
            }
            else
            {
                return eventDropLevel[0];
            }
        }

        if (LevelingManager.GetMiniGameMode() == "Collect")
        {
            int lvl = SaveManager.playerData.currentM3CollectPlayed;
            // The played counter wraps around the list, e.g. 12 plays over 5 collect levels gives
            // 12 % 5 = 2, the third entry.
            if (collectLevel.Count > 0 && lvl >= collectLevel.Count)
                lvl = lvl % collectLevel.Count;

            return collectLevel[lvl];
        }
        else
        {
            int lvl = SaveManager.playerData.currentM3DropPlayed;
            if (dropLevel.Count > 0 && lvl >= dropLevel.Count)
                lvl = lvl % dropLevel.Count;

            return dropLevel[lvl];
        }
    }

}
