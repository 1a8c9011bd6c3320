/// <summary>
/// Maps each FeaturesID to a display name and a locked-state description through LeanLocalization
/// keys, and decides whether a feature is available. IsUnlocked gates the shop, daily quests and
/// chests on tutorial dialogues, reading the saved dialogueShowed flags and the dialogue manager's
/// current dialogue id; every other id is open, and a settings flag opens everything.
/// </summary>
public class FeaturesManager
{
    public FeaturesManager() {
    }
    /// <summary>
    /// Most ids resolve to a translation key, but SendMagnifier returns a fixed literal, and any id
    /// without a case throws, so a new FeaturesID needs a case here before its name can be shown.
    /// </summary>
    public string GetFeatureName (FeaturesID id) {
        switch (id) {
        case FeaturesID.ItemCollection:
            return Lean.Localization.LeanLocalization.GetTranslationText("item_collection");
        case FeaturesID.Storage:
            return Lean.Localization.LeanLocalization.GetTranslationText("storage");
        case FeaturesID.ObserveMode:
            return Lean.Localization.LeanLocalization.GetTranslationText("observe_mode");
        case FeaturesID.DailyQuest:
            return Lean.Localization.LeanLocalization.GetTranslationText("daily_quest");
        case FeaturesID.Achievement:
            return Lean.Localization.LeanLocalization.GetTranslationText("achievements");
        case FeaturesID.DailyBonus:
            return Lean.Localization.LeanLocalization.GetTranslationText("daily_bonus");
        case FeaturesID.Chest:
            return Lean.Localization.LeanLocalization.GetTranslationText("treasure_chest");
        case FeaturesID.Cat:
            return Lean.Localization.LeanLocalization.GetTranslationText("pet_menu");
        case FeaturesID.Shop:
            return Lean.Localization.LeanLocalization.GetTranslationText("shop");
        case FeaturesID.SendMagnifier:
            return "Give Magnifier";
        default:
            throw new System.Exception("Feature name not found! Feature: " + id.ToString());
        }
    }
    public string GetLockedDescription (FeaturesID id) {
        // The key is built from the enum's integer value plus one, so an id whose value is 2 reads
        // feature_desc_3; reordering FeaturesID changes which text each feature gets.
        return Lean.Localization.LeanLocalization.GetTranslationText("feature_desc_" + ((int)id + 1));
    }
    /// <summary>
    /// The shop and daily quests open with the quest and shop tutorial, chests with the crafting
    /// tutorial (the dialogues PanelController shows their buttons after); the rest are open.
    /// </summary>
    public bool IsUnlocked (FeaturesID id) {
        if (Settings.unlockAllFeatures) {
            return true;
        }
        switch (id) {
        case FeaturesID.Shop:
        case FeaturesID.DailyQuest:
            return IsDialogueShownOrShowing(DialogueID.Quest_and_Shop_Tutorial);
        case FeaturesID.Chest:
            return IsDialogueShownOrShowing(DialogueID.Box_and_Crafting_Tutorial);
        default:
            return true;
        }
    }
    /// <summary>
    /// True once the dialogue is saved as shown, and also while it is the dialogue currently
    /// running, so the feature opens during the tutorial itself.
    /// </summary>
    bool IsDialogueShownOrShowing (DialogueID id) {
        return SaveManager.playerData.dialogueShowed[(int)id] || Singleton<Core>.Instance.dialogueManager.currentDialogueId == (int)id;
    }
}
