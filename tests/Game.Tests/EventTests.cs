using System;
using System.Collections.Generic;
using System.Linq;
using AlveZo.Assets.Scripts.Model;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The offline test event as a player named OfflInEEvEnt reaches it: five taps on the credits' logo,
// the time server answering, the decor menu's event button, the event's hidden-object level and its
// window's prizes; then the rules the event rests on.
public class EventTests : IDisposable
{
    static PlayerData Data { get { return SaveManager.playerData; } }
    static string Window { get { return Core.Instance.windowManager.currentActiveWindow?.name; } }
    static readonly DateTime Nine = DateTime.UtcNow.Date.AddHours(9);

    // What a test sets to reach the event (a name, a level, the tutorials seen, the cheat the taps
    // turn on, online time, the event's progress) is put back after it.
    readonly string name;
    readonly bool named;
    readonly int level;
    readonly List<bool> shown;
    readonly EventData played;
    readonly DateTime christmas = ChristmasIAPButtonController.startDate;

    public EventTests()
    {
        GameRun.ToDecorScene();
        name = Data.playerName;
        named = Data.nameChangeOffered;
        level = Data.currentLevelPlayed;
        shown = Data.dialogueShowed.ToList();
        played = Data.eventData;
        Data.playerName = "OfflInEEvEnt";                             // renamed: the menu's play closes it
        Data.nameChangeOffered = true;
        Data.currentLevelPlayed = Math.Max(level, 7);
        for (int i = 0; i < shown.Count; i++) Data.dialogueShowed[i] = true;   // dialogue 13 among them
        Program.ServerTime(Nine);
    }

    public void Dispose()
    {
        Settings.cheatActivate = false;
        ChristmasIAPButtonController.startDate = christmas;
        WEvent.LoadLocalEvent();
        LevelingManager.levelMode = LevelingManager.LevelMode.Debug;
        Core.Instance.GameCondition.Clear();
        Core.Instance.timeManager.serverStatus = ServerTimeStatus.NotAvailable;
        Core.Instance.timeManager.serverTime = DateTime.UtcNow;
        // The decor scene entered again gives the counters back the panels that a reward shown
        // over a window lent out.
        Core.Instance.windowManager.CloseAllWindow();
        Core.Instance.LoadScene(SceneID.DecorScene, null, null, true, false);
        Assert.True(PlayerHost.RunUntil(() => !Core.Instance.isLoadingScene, 3000));
        Settle();
        Data.playerName = name;
        Data.nameChangeOffered = named;
        Data.currentLevelPlayed = level;
        Data.dialogueShowed = shown;
        Data.eventData = played;
    }

    static void Press(params string[] step) { Program.Press(step); PlayerHost.RunFrames(60); }
    static void Click(string name) { Program.Click(name); PlayerHost.RunFrames(60); }

    // The start-up windows close (the free-trial offer declined) until none is left.
    static void Settle()
    {
        for (int i = 0; i < 20 && PlayerHost.RunUntil(() => Window != null, 120); i++)
        {
            if (Window != "WAdsFreeCampaign") Core.Instance.windowManager.CloseActiveWindow(false);
            else
            {
                Press("WAdsFreeCampaign", "OnButtonClick", "close");
                Press("WConfirmation", "OnButtonClick", "yes");
            }
            PlayerHost.RunFrames(30);
        }
    }

    static WEvent OpenEvent()
    {
        GameRun.ToDecorScene().eventButton.onClick.Invoke();
        PlayerHost.RunFrames(60);
        Assert.Equal("WEvent", Window);
        return Core.Instance.windowManager.currentActiveWindow.GetComponent<WEvent>();
    }

    // The event's row of the data file, running today as the credits' taps set it.
    static GameEvent Load(int row)
    {
        string events = Resources.Load<TextAsset>("DecorScene/Event/OrigamingAnniversaryEventTest").text;
        WEvent.gameEvent = JsonConvert.DeserializeObject<GameEvent[]>(events)[row];
        WEvent.gameEvent.startDate = DateTime.UtcNow.Date;
        WEvent.gameEvent.endDate = WEvent.gameEvent.startDate.AddDays(1);
        Data.eventData = new EventData();
        WEvent.SetEventData();
        return WEvent.gameEvent;
    }

    [Fact]
    public void FiveTapsOnTheCreditsLogoBringTheEventWhoseLevelPaysItsFirstPrize()
    {
        foreach (var menu in Core.Instance.overlayCanvas.GetComponentsInChildren<OverlayMenuController>(true))
            UnityEngine.Object.Destroy(menu.gameObject);              // a title menu left open goes
        GameRun.ToDecorScene().settingButton.onClick.Invoke();
        PlayerHost.RunFrames(60);
        Press("WSetting", "OnButtonClick", "main_menu");
        Press("Loading Title(Clone)", "OnButtonClicked", "credits");
        for (int i = 0; i < 5; i++) Press("WCredits", "OnLogoCheatTouch");
        Press("WCredits", "OnButtonClick", "close");
        Press("Loading Title(Clone)", "OnButtonClicked", "play");
        Settle();
        Assert.Equal("anniversary_test_1", WEvent.gameEvent.id);
        Assert.True(GameRun.ToDecorScene().menuPanel.transform.Find("Event Button").gameObject.activeSelf);

        OpenEvent().Play();                                           // energy 3 -> 2
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "HiddenObjectScene", 600));
        PlayerHost.RunFrames(60);
        Program.Tap("Loading Screen");
        var ho = GameObject.FindGameObjectWithTag("GameController").GetComponent<HiddenObjectSceneController>();
        Assert.True(PlayerHost.RunUntil(() => Core.Instance.loadingController.IsDoneTweenOut && ho.customers.Count > 0 && ho.customers.All(c => c.active), 600));
        Assert.Equal("Backyard", ho.hoSystem.currentSceneName);   // the event's first room
        foreach (string item in ho.customers.SelectMany(c => c.itemsWanted).ToList()) { Program.Tap(item); PlayerHost.RunFrames(60); }
        Assert.True(PlayerHost.RunUntil(() => Window == "WLevelComplete", 600));
        Press("WLevelComplete", "OnButtonClick", "decor");
        Program.Tap("Loading Screen");
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "DecorScene" && Core.Instance.loadingController.IsDoneTweenOut, 600));
        Settle();

        OpenEvent();                                                  // its reached prize shows on opening
        double coins = Data.totalCoins;
        Click("tooltipGO");
        PlayerData saved = GameRun.Saved();
        Assert.Equal(coins + 500, saved.totalCoins);                  // the first task: 500 money
        Assert.Equal(new[] { true, false, false }, saved.eventData.claimedPrize);
        Assert.Equal(2, saved.eventData.completedTarget);             // two cakes: time left over 50%
        Assert.Equal(2, saved.eventData.totalEventEnergy);
    }

    [Fact]
    public void TheRescueHelperGivesBackTheDropThatTheTimeLost()
    {
        GameEvent game = Load(0);
        game.global_task.RemoveAt(1);                                 // one drop, for time left over 25%
        foreach (EventGamePlay play in game.gamePlay) { play.time = 20; play.customer = 12; }   // customers still to come
        Data.currentLevelPlayed = Math.Max(level, WrapperClass.ADS_STARTING_LEVEL);
        OpenEvent().Play();
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "HiddenObjectScene", 600));
        PlayerHost.RunFrames(60);
        Program.Tap("Loading Screen");
        var ho = GameObject.FindGameObjectWithTag("GameController").GetComponent<HiddenObjectSceneController>();
        Assert.True(PlayerHost.RunUntil(() => ho.timerManager.timesUp, 40 * 60));
        Assert.NotEmpty(ho.dropItemInTimeBar.GetComponents<_2dxFX_GrayScale>());   // the drop's marker greyed
        foreach (string item in ho.customers.Where(c => c.active).SelectMany(c => c.itemsWanted).ToList()) { Program.Tap(item); PlayerHost.RunFrames(60); }
        Assert.True(PlayerHost.RunUntil(() => Window == "WHelper", 600));
        Press("WHelper", "OnButtonClick", "yes");                     // half the time back: over 25% again
        Assert.Empty(ho.dropItemInTimeBar.GetComponents<_2dxFX_GrayScale>());
    }

    [Fact]
    public void EnergyIsSpentFromFullAndRefillsByWholePeriodsUpToTheMaximum()
    {
        Load(0);
        WEvent window = OpenEvent();
        Assert.Equal("3/3", window.energyText.text);
        Core.Instance.timeManager.serverTime = Nine;
        for (int i = 0; i < 4; i++) WEvent.ReduceEnergy(1);          // the fourth finds none left
        Assert.Equal(0, Data.eventData.totalEventEnergy);
        Assert.Equal(Nine, Data.eventData.lastEnergyTimeUpdated);     // the clock starts when it leaves full

        Core.Instance.timeManager.serverTime = Nine.AddMinutes(25);    // two periods of ten minutes and a half
        window.RefreshTime();
        Assert.Equal("2/3", window.energyText.text);
        Assert.Equal(Nine.AddMinutes(20), Data.eventData.lastEnergyTimeUpdated);
        Assert.Equal("05:00", window.coolDownText.text);

        Core.Instance.timeManager.serverTime = Nine.AddHours(2);
        window.RefreshTime();
        Assert.Equal("3/3", window.energyText.text);                // no more than the maximum
    }

    [Fact]
    public void ATaskConditionHoldsOnlyForItsGameAndModesAndWhenEveryValueDoes()
    {
        TaskCondition played = Load(0).daily[0].condition[0];         // a hidden-object level played
        var result = new GameCondition { game = Game.HiddenObject };
        Assert.False(played.IsConditionMet(result));                  // nothing set yet (-1)
        result.Set(ConditionType.play_ho, 1);
        Assert.True(played.IsConditionMet(result));
        result.game = Game.Pairs;
        Assert.False(played.IsConditionMet(result));

        result.game = Game.HiddenObject;
        played.searchMode.Add(HOSearchMode.Word);                      // a word search only
        Assert.False(played.IsConditionMet(result));
        played.searchMode.Clear();
        played.condition.Add(new Condition(ConditionType.duration, 50, ">="));
        result.Set(ConditionType.duration, 49);
        Assert.False(played.IsConditionMet(result));
        played.condition[1].conditionOperator = "=>";                 // no such operator
        result.Set(ConditionType.duration, 80);
        Assert.False(played.IsConditionMet(result));
    }

    [Fact]
    public void ProgressWaitsAtAnUnclaimedPrizeWhileTradedItemsAreCollectedAndSpent()
    {
        LevelingManager.levelMode = LevelingManager.LevelMode.Event;
        Core.Instance.GameCondition.Clear();
        Core.Instance.GameCondition.Set(ConditionType.duration, 80);  // both drops of a level: 2 items
        Load(0);
        WEvent.AddCompleteCount();
        WEvent.AddCompleteCount();
        Assert.Equal(2, Data.eventData.completedTarget);              // the first prize (2) waits for its claim

        Load(1);                                                      // trading: no prize to wait for
        WEvent.AddCompleteCount();
        WEvent.AddCompleteCount();
        Assert.Equal(4, Data.eventData.completedTarget);
        OpenEvent();
        int gems = Data.totalGems;
        Click("Overlay Canvas/WEvent/Prize 1/Button");                // 10 gems for 3, once
        Click("Overlay Canvas/WEvent/Prize 1/Button");
        Click("Overlay Canvas/WEvent/Prize 0/Button");                // 300 money for 2: one is left
        Assert.Equal(gems + 10, GameRun.Saved().totalGems);
        Assert.Equal(1, Data.eventData.completedTarget);
        Assert.Equal(new[] { false, true }, Data.eventData.claimedPrize);
    }
}
