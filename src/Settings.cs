/*
 * Holds game-wide switches, numeric tuning values and service identifier constants as statics that
 * are read without an instance. The only member with behaviour, DyslexicMode, reads its state from
 * saved player data. When it is set, it swaps the font on loaded TextMeshPro UI texts, on the TMP
 * default font asset and on FontSwitchManager's current asset, then stores the flag.
 */
using TMPro;
using UnityEngine.UI;

public class Settings {
    public static bool unlockAllFeatures = false;

    public static bool cheatActivate = false;
    public static bool canActiveCheat = false;

    public static bool skipNormalLeveling = false;

    public static bool testIapAndAds = false;
    public static bool betaVersion = false;
    public static bool enableLeaderboardBtn = false; // Enabled on Homescreen

    public const string FB_APP_ID = "YOUR_FACEBOOK_APP_ID";
    public const string GOOGLE_APP_ID = "YOUR_GOOGLE_APP_ID";
    public const string HM4_FACEBOOK_PAGE_URL = "https://facebook-page.example/";
    public const string FB_SEND_ITEM_OBJECT_ID = "YOUR_FACEBOOK_OBJECT_ID";
    public const string GA_KEY_ID = "YOUR_GAMEANALYTICS_KEY";
    public const string GA_SECRET_ID = "YOUR_GAMEANALYTICS_SECRET";
    public const string BACKENDLESS_APP_ID = "YOUR_BACKENDLESS_APP_ID";
    public const string BACKENDLESS_SECRET_ID = "YOUR_BACKENDLESS_SECRET";
    public const string APPSFLYER_DEV_KEY_AND = "YOUR_APPSFLYER_DEV_KEY_ANDROID";
    public const string APPSFLYER_DEV_KEY_IOS = "YOUR_APPSFLYER_DEV_KEY_IOS";

    /// <summary>
    /// The getter only reflects the saved flag. The setter does not compare against the current
    /// value, so assigning the same value applies the font again.
    /// </summary>
    public static bool DyslexicMode {
        get {
            return SaveManager.playerData.isDyslexicFont;
        }
        set {
            var asset = value ? Singleton<Core>.Instance.dyslexicFont : Singleton<Core>.Instance.defaultFont;

            // FindObjectsOfTypeAll also returns inactive objects, so hidden UI text switches too.
            var loadedText = UnityEngine.Resources.FindObjectsOfTypeAll(typeof(TextMeshProUGUI)) as TextMeshProUGUI[];

            foreach (var text in loadedText) {
                text.font = asset;
                // The material is set together with the font so each text renders with the new
                // asset's material.
                text.material = asset.material;
            }

            // Changing the TMP default lets text created after this call start with the chosen
            // font.
            TMP_Settings.ChangeDefaultFontAsset(asset);

            FontSwitchManager.CurrentFontAsset = asset;

            // The flag is written last, after every font swap has run.
            SaveManager.playerData.isDyslexicFont = value;
        }
    }

    public static bool showDebugPanel = true;
    public static bool showTutorials = true;
    public static bool enablePurchaseCoins = true;
    public static bool enableCrossPromo = true;

    public static int totalAvailableScenes = 13;
    public static int gemToMoneyValue = 100;

    public static bool enableMoregamesBtn = true; // Enabled on Homescreen
    public static bool enableQuitBtn = true; // Enabled on Homescreen
    public static bool enableAchievements = true;
    public static bool enableDyslexicFontFeature = true;
}
