/*
 * Drives the online features (PlayFab login and cloud saves, announcements, Facebook, redeem
 * codes, the ads-free campaign and the mini-game ticket ads) through the game's own windows and
 * managers. There is no shared setup or teardown, so each test enters the decor scene itself and
 * puts back what it changed, at its end or in a finally block. UserData, PutCloudCopy and the
 * login helper call the PlayFab client directly and expect their callbacks to run before the call
 * returns. PutCloudCopy and ShowCloudCopy stage a newer cloud copy and open the comparison window
 * that the cloud-save tests then answer.
 */
using System;
using System.Collections.Generic;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using Newtonsoft.Json;
using PlayFab;
using PlayFab.ClientModels;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Windows.HO;
using Xunit;

// The online jobs as a player meets them, answered by the stand-ins: PlayFab (in memory, no cloud
// scripts), Facebook (its own user) and the ads (always ready).
public class OnlineTests
{
    static PlayerData Data { get { return SaveManager.playerData; } }
    /// <summary>
    /// A GameObject here, unlike DailyTests, which returns the window's name.
    /// </summary>
    static GameObject Window { get { return Core.Instance.windowManager.currentActiveWindow; } }

    static void Press(params string[] step) { Program.Press(step); PlayerHost.RunFrames(60); }

    /// <summary>
    /// Expected texts are looked up by key, so the assertions do not depend on the active language.
    /// </summary>
    static string Text(string key) { return LeanLocalization.GetTranslationText(key); }

    static Dictionary<string, UserDataRecord> UserData()
    {
        // Returned as soon as GetUserData returns, so this is null unless the callback has already
        // run; indexing a null result throws.
        Dictionary<string, UserDataRecord> data = null;
        PlayFabClientAPI.GetUserData(new GetUserDataRequest(), result => data = result.Data, null);
        return data;
    }

    // Logged in to PlayFab as the start logs in: a game reset drops the game's login until the next
    // start, while the SDK's session stays.
    static void LoggedIn()
    {
        // Passes the game's own OnLoginSuccess so the game records the login as it does at start;
        // there is no error callback, so a failed login goes unreported here.
        if (!PlayfabManager.IsLoggedIn)
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true },
                Core.Instance.playfabManager.OnLoginSuccess, null);
    }

    static void CloseWindows()
    {
        Core.Instance.windowManager.CloseAllWindow();
        PlayerHost.RunFrames(60);
    }

    [Fact]
    public void StartLogsInWithTheDeviceAndFindsNoAnnouncementOrEventInTheRefusedScripts()
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        Assert.True(PlayFabClientAPI.IsClientLoggedIn());
        Assert.False(string.IsNullOrEmpty(Core.Instance.playfabManager.PlayfabId));
        // Checked right after start-up, before any other test code calls PlayFab.
        Assert.Equal(1, Core.Instance.playfabManager.alreadyGetTitleData);

        GameObject shown = Window;
        Assert.False(Core.Instance.announcementManager.AnnouncementAvailableToShow());
        decor.CheckForAnnouncement();
        // The active window is unchanged, so CheckForAnnouncement opened nothing.
        Assert.Equal(shown, Window);
        Assert.Null(WEvent.gameEvent);
        Assert.False(WEvent.isEventActive());
    }

    [Fact]
    public void AnAnnouncementWithoutItsBundleIsNotShown()
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        AnnouncementData none = Core.Instance.announcementManager.Data;
        GameObject shown = Window;
        // An announcement with an id, a version and closeable set but no bundle. finally restores
        // the earlier data, whatever it was.
        Core.Instance.announcementManager.SetAnnouncementData(new AnnouncementData { id = 7, minVersion = "1.0.0", closeable = true });
        try
        {
            Assert.False(Core.Instance.announcementManager.AnnouncementAvailableToShow());
            decor.CheckForAnnouncement();
            Assert.Equal(shown, Window);
        }
        finally { Core.Instance.announcementManager.SetAnnouncementData(none); }
    }

    [Fact]
    public void FacebookConnectFromTheSettingsLinksThePlayFabAccountAndSavesTheUser()
    {
        GameRun.ToDecorScene();
        string playfabId = Core.Instance.playfabManager.PlayfabId;
        Program.Click("settingButton");
        PlayerHost.RunFrames(60);
        try
        {
            Press("WSetting", "OnButtonClick", "facebook");
            PlayerHost.RunFrames(120);
            Assert.True(Core.Instance.facebookManager.IsLoggedIn);
            Assert.Equal(Text("fb_logout"), Window.GetComponent<WSetting>().fbBtnText.text);
            // The Facebook id the manager holds is copied into the player data; finally clears it
            // again.
            Assert.Equal(Core.Instance.facebookManager.FbId, Data.facebookID);
            Assert.False(string.IsNullOrEmpty(Core.Instance.facebookManager.FbName));
            // The game's login with Facebook, which creates no account, found the linked one.
            Assert.True(PlayfabManager.IsLoggedIn);
            // The PlayFab id is unchanged, so the Facebook login reached the same account instead
            // of creating a new one.
            Assert.Equal(playfabId, Core.Instance.playfabManager.PlayfabId);

            // A second press logs out and the button text changes back to the login label.
            Press("WSetting", "OnButtonClick", "facebook");
            Assert.False(Core.Instance.facebookManager.IsLoggedIn);
            Assert.Equal(Text("fb_login"), Window.GetComponent<WSetting>().fbBtnText.text);
        }
        finally
        {
            Data.facebookID = null;
            CloseWindows();
        }
    }

    [Fact]
    public void RedeemCodeAsksForACodeAndShowsTheServersRefusal()
    {
        GameRun.ToDecorScene();
        Program.Click("settingButton");
        PlayerHost.RunFrames(60);
        Press("WSetting", "OnButtonClick", "input_code");
        // Kept from before the first redeem, because the WInputCode window stays open under the
        // WInfo window.
        WInputCode input = Window.GetComponent<WInputCode>();

        Press("WInputCode", "OnButtonClick", "redeem");
        Assert.Equal(Text("redeem_failed"), Window.GetComponent<WInfo>().txtTitle.text);
        Assert.Equal(Text("input_code_please_enter"), Window.GetComponent<WInfo>().txtMessage.text);
        Press("WInfo", "OnButtonClick", "close");

        // With a non-empty code the request reaches the server, whose refusal shows the
        // connection-failure message; the spinner must already have stopped.
        input.inputCode.text = " SPRING2024 ";
        Press("WInputCode", "OnButtonClick", "redeem");
        WInfo info = Window.GetComponent<WInfo>();
        Assert.Equal(Text("playfab_connecting_server_fail"), info.txtMessage.text);
        Assert.False(info.spinner.isLoading);
        CloseWindows();
    }

    // A cloud copy newer than this device's last cloud save, kept as the server's saveGame script
    // keeps it.
    static void PutCloudCopy(PlayerData cloud)
    {
        // Stores the copy as compressed JSON under the latest key and the time in round-trip "o"
        // format. Clearing the locally stored cloud time then makes the cloud copy count as newer.
        PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest { Data = new Dictionary<string, string> {
            { PlayfabManager.PLAYERDATA_LATEST_KEY, SaveManager.CompressAndEncodeString(JsonConvert.SerializeObject(cloud)) },
            { PlayfabManager.PLAYERDATA_LATESTDATE_KEY, DateTime.UtcNow.ToString("o") } } }, result => { }, null);
        PlayfabManager.StoreServerCloudSaveTimeLocally(string.Empty);
    }

    static PlayerData Copy(string name)
    {
        // A JSON round trip gives an independent copy, so changing the copy leaves Data untouched.
        PlayerData copy = JsonConvert.DeserializeObject<PlayerData>(JsonConvert.SerializeObject(Data));
        copy.playerName = name;
        return copy;
    }

    // The check that a login makes, with a cloud copy there.
    static WCloudSave ShowCloudCopy(PlayerData cloud, Action choosesLocal, Action choosesCloud)
    {
        PutCloudCopy(cloud);
        Core.Instance.playfabManager.CompareLocalToCloudAndActWithUI(null, choosesLocal, choosesCloud, null);
        // Unity appends "(Clone)" to instantiated objects' names. The 10 frames afterwards let
        // both views fill in.
        Assert.True(PlayerHost.RunUntil(() => Window != null && Window.name == "WCloudSave(Clone)", 300));
        PlayerHost.RunFrames(10);
        return Window.GetComponent<WCloudSave>();
    }

    [Fact]
    public void AutoSaveNeitherComparesNorSendsWithoutFacebook()
    {
        GameRun.ToDecorScene();
        LoggedIn();
        PutCloudCopy(Copy("Newer Cloud Copy"));
        GameObject shown = Window;
        // Recorded before saving, so the next assertion can show the cloud value was left
        // unchanged.
        string cloud = UserData()[PlayfabManager.PLAYERDATA_LATEST_KEY].Value;
        SaveManager.SaveGame();
        PlayerHost.RunFrames(60);
        Assert.Equal(shown, Window);
        Assert.Equal(cloud, UserData()[PlayfabManager.PLAYERDATA_LATEST_KEY].Value);
        // The auto-save flag stays on even though nothing was sent.
        Assert.True(Core.Instance.playfabManager.shouldAutoSaveToCloud);
    }

    [Fact]
    public void CloudSaveShowsTheCloudCopyAndChoosingItLoadsIt()
    {
        GameRun.ToDecorScene();
        LoggedIn();
        string name = Data.playerName;
        PlayerData cloud = Copy("Cloud Copy");
        // 321 more coins than the local copy, so loading the cloud copy can be told apart.
        cloud.totalCoins = Data.totalCoins + 321;
        bool chose = false;

        WCloudSave window = ShowCloudCopy(cloud, null, () => chose = true);
        Assert.Equal("Cloud Copy", window.cloudView.nameText.text);
        Assert.Equal(name, window.localView.nameText.text);
        window.cloudView.chooseButton.onClick.Invoke();
        // Choosing the cloud copy restarts the game in InitScene, so the test then goes back to
        // the decor scene.
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "InitScene", 300));
        GameRun.ToDecorScene();

        Assert.True(chose);
        Assert.Equal("Cloud Copy", Data.playerName);
        Assert.Equal(cloud.totalCoins, Data.totalCoins);
        // Only the name is put back and saved; the 321 coins from the cloud copy stay.
        Data.playerName = name;
        SaveManager.SaveGame();
    }

    [Fact]
    public void CloudSaveChoosingTheLocalCopyIsRefusedByTheServer()
    {
        GameRun.ToDecorScene();
        LoggedIn();
        bool chose = false;
        WCloudSave window = ShowCloudCopy(Copy("Older Cloud Copy"), () => chose = true, null);
        window.localView.chooseButton.onClick.Invoke();
        PlayerHost.RunFrames(60);

        Assert.True(chose);
        Assert.Null(Window);
        // The server still holds the older cloud copy, and the local name is unchanged.
        string kept = UserData()[PlayfabManager.PLAYERDATA_LATEST_KEY].Value;
        Assert.Equal("Older Cloud Copy", JsonConvert.DeserializeObject<PlayerData>(SaveManager.DecodeAndUncompressString(kept)).playerName);
        Assert.NotEqual("Older Cloud Copy", Data.playerName);
    }

    [Fact]
    public void AdsFreeCampaignAcceptedStoresTheNoAdsDateInThePlayersStatus()
    {
        GameRun.ToDecorScene();
        LoggedIn();
        int campaign = Data.adsFreeCampaign;
        // NOT_STARTED is what makes WillShowAdsFreeCampaign true; the original status is restored
        // at the end.
        Data.adsFreeCampaign = (int)ADS_FREE_STATUS.NOT_STARTED;
        Assert.True(WrapperClass.WillShowAdsFreeCampaign());
        WrapperClass.beginAdsFreeCampaign((int)AdsFreeTag.ADS_FREE_CLICK_WINDOW);
        PlayerHost.RunFrames(60);
        Press("WAdsFreeCampaign", "OnButtonClick", "ok");
        PlayerHost.RunFrames(60);

        Assert.Null(Window);
        PlayerPlayfabStatus stored = null;
        Core.Instance.playfabManager.GetPlayerStatusData((status, error) => stored = status);
        Assert.Equal(PlayerStatus.Instance.playfabStatus.noAdsEndDate, stored.noAdsEndDate);
        // The stored end date equals the local one and lies just under 24 hours after the server
        // time, one day of no ads.
        Assert.InRange((stored.noAdsEndDate - Core.Instance.timeManager.serverTime).TotalHours, 23.9, 24);
        PlayerStatus.Instance.playfabStatus = new PlayerPlayfabStatus();
        Data.adsFreeCampaign = campaign;
    }

    static string PlayLabel() { return Window.GetComponent<WMiniGame>().playBtn.GetComponentInChildren<TextMeshProUGUI>().text; }

    [Fact]
    public void WithNoTicketLeftAnAdGivesOneUntilTheDaysLimit()
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        int level = Data.currentLevelPlayed, tickets = Data.totalTickets;
        bool seen = Data.dialogueShowed[14];
        // The mini-game button needs flag 14; the original flag, level and tickets are restored in
        // finally.
        Data.dialogueShowed[14] = true;                                     // the tutorial that opens the mini-games
        decor.UpdateAllButtons();
        Data.currentLevelPlayed = WrapperClass.ADS_STARTING_LEVEL;
        Data.totalTickets = 0;
        // With zero tickets updated just now, no ticket refills while the test runs.
        Data.lastTicketsTimeUpdated = DateTime.UtcNow;
        try
        {
            // Each round the button reads "watch", one ad gives exactly one ticket, and the ad
            // count equals the round number. The ticket is then spent, so the next round starts
            // from zero again.
            for (int watched = 1; watched <= 3; watched++)
            {
                Program.Click("minigameButton");
                PlayerHost.RunFrames(60);
                Assert.Equal(Text("watch"), PlayLabel());
                Press("WMiniGame", "Play");
                Assert.Equal(1, Data.totalTickets);
                Assert.Equal(watched, WrapperClass.AdsShowedCount(AdsTarget.MinigameTicket));
                WMiniGame.ReduceTicket(1);                                  // spent on a game
                CloseWindows();
            }
            Program.Click("minigameButton");
            PlayerHost.RunFrames(60);
            // After the day's three ads, Play gives no ticket and the button reads "play".
            Press("WMiniGame", "Play");                                     // the day's three are watched
            Assert.Equal(0, Data.totalTickets);
            Assert.Equal(Text("play"), PlayLabel());
        }
        finally
        {
            Data.currentLevelPlayed = level;
            Data.totalTickets = tickets;
            // The day's ad counter for tickets is reset so that later tests can watch ads again.
            Data.limitAdsBonusCounter[(int)AdsTarget.MinigameTicket] = 0;
            Data.dialogueShowed[14] = seen;
            CloseWindows();
        }
    }
}
