/// <summary>
/// Gem balance panel that reads the saved gem total and wraps the base panel's Add and Subtract so
/// each change is also logged as an analytics event. TrySubtract checks the balance first and, on a
/// shortfall, shows a not-enough-gems window only while the shop is still locked.
/// </summary>
public class GemsManager : GlobalPanelBase
{
    public GemsManager() {
    }
    private void Awake () {
        type = GlobalPanelType.Gem;
    }
    public int GetValue () {
        return SaveManager.playerData.totalGems;
    }
    public string GetValueText () {
        return Utilities.AddCommas(GetValue());
    }
    public bool HasAmount (int amount) {
        return GetValue() >= amount;
    }
    public override void Subtract (double amount, bool useAnimation = true) {
        WrapperClass.LogEvent("Spend Gem", new System.Collections.Generic.Dictionary<string, object> { { "Amount", amount } }, true);
        base.Subtract(amount, useAnimation);
    }
    /// <summary>
    /// With the shop unlocked, a shortfall just returns false and shows nothing, leaving the caller
    /// to react.
    /// </summary>
    public bool TrySubtract (int amount, bool useAnimation = true) {
        if (HasAmount(amount)) {
            Subtract(amount, useAnimation);
            return true;
        }
        if (!Singleton<Core>.Instance.featuresManager.IsUnlocked(FeaturesID.Shop)) {
            ShowNotEnoughInfo();
        }
        return false;
    }
    public override void Add (double amount, bool useAnimation = true, UnityEngine.Vector2 fromPosition = default(UnityEngine.Vector2)) {
        base.Add(amount, useAnimation, fromPosition);
        WrapperClass.LogEvent("Earn Gem", new System.Collections.Generic.Dictionary<string, object> { { "Amount", amount } }, true);
    }
    public void ShowNotEnoughInfo () {
        // Title and body are joined with a pipe into one message string for the info window.
        string message = Lean.Localization.LeanLocalization.GetTranslationText("not_enough_gem") + "|" + Lean.Localization.LeanLocalization.GetTranslationText("not_enough_gem_info");
        Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WInfo", message, true, null, null);
    }
    public void ShowBuyShop () {
    }
}
