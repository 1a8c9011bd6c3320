/*
 * Drives the daily features through the decor menu the way a player would, then checks the results
 * on what GameRun.Saved() returns. xUnit builds a new DailyTests for every test, so the
 * constructor runs before each one and Dispose after it. The constructor enters the decor scene,
 * records the level, the tutorial flags, the active-day count and the last play time, and marks
 * two tutorials as seen. Dispose writes those values back and resets the tutorial setting, the
 * paying store and the time server. Anything else a test changes, such as coins, gems, offers or
 * room items, is not restored by Dispose, so those tests clean up themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The daily jobs (login, quests, achievements, tickets, offers, shop, tutorials) as a player meets
// them from the decor menu: taps on the scene's buttons (click) and on controls that a prefab's
// wiring sends to a handler (press), as the host's steps do.
public class DailyTests : IDisposable
{
    /// <summary>
    /// Reads SaveManager.playerData on every use rather than keeping a reference, so it follows
    /// whatever object is current after a reload.
    /// </summary>
    static PlayerData Data { get { return SaveManager.playerData; } }
    /// <summary>
    /// Null when no window is open; Next and the quest-button test depend on that null.
    /// </summary>
    static string Window { get { return Core.Instance.windowManager.currentActiveWindow?.name; } }
    /// <summary>
    /// Call only while a WInfo window is on top; with no active window this throws.
    /// </summary>
    static string InfoTitle { get { return Core.Instance.windowManager.currentActiveWindow.GetComponent<WInfo>().txtTitle.text; } }

    // What a test sets to reach a job (a level, the tutorials seen, online time and the days it
    // counts, a paying store) is put back after it.
    readonly int level, days;
    /// <summary>
    /// ToArray copies the flags, so changes a test makes to Data.dialogueShowed do not alter this
    /// snapshot; Dispose turns the copy back into a new list.
    /// </summary>
    readonly bool[] shown;
    readonly DateTime played;

    /// <summary>
    /// Runs before every test, so each test starts in the decor scene with the quest, shop and
    /// mini-game buttons available.
    /// </summary>
    public DailyTests()
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        level = Data.currentLevelPlayed;
        shown = Data.dialogueShowed.ToArray();
        days = Data.totalActiveDaysPlayed;
        played = Data.lastTimePlayed;
        Data.dialogueShowed[12] = Data.dialogueShowed[14] = true;   // their tutorials opened the quests, shop and mini-games
        // Runs after flags 12 and 14 are set, so the button refresh sees them set.
        decor.UpdateAllButtons();
    }

    /// <summary>
    /// Only what the constructor recorded is restored, plus three switches that single tests turn
    /// on: showTutorials (the offers test), TestStorePays (the paying-store test) and the server
    /// status (the room-quest test).
    /// </summary>
    public void Dispose()
    {
        Data.currentLevelPlayed = level;
        Data.dialogueShowed = shown.ToList();
        Data.totalActiveDaysPlayed = days;
        Data.lastTimePlayed = played;
        Settings.showTutorials = true;
        StandardPurchasingModule.TestStorePays = false;
        Core.Instance.timeManager.serverStatus = ServerTimeStatus.NotAvailable;
        Core.Instance.timeManager.serverTime = DateTime.UtcNow;
    }

    /// <summary>
    /// Both helpers run 60 frames after the tap, so whatever the tap starts has happened before the
    /// next assertion.
    /// </summary>
    static void Click(string name) { Program.Click(name); PlayerHost.RunFrames(60); }
    static void Press(params string[] step) { Program.Press(step); PlayerHost.RunFrames(60); }

    // The decor scene loaded again as after a level, online (the time server answers) at the given
    // time; its start-up windows then come one by one.
    static void Reload(DateTime serverTime)
    {
        Core.Instance.LoadScene(SceneID.DecorScene, null, null, true, false);
        Program.ServerTime(serverTime);
        // Fails the test if the scene is still loading when RunUntil gives up after 3000; the next
        // 120 frames let the first start-up window appear.
        Assert.True(PlayerHost.RunUntil(() => !Core.Instance.isLoadingScene, 3000));
        PlayerHost.RunFrames(120);
    }

    // The start-up windows before the named one are closed (the free-trial offer declined); false
    // if it does not come. With no name all of them go.
    static bool Next(string window = null)
    {
        // Handles at most 20 windows and stops as soon as RunUntil finds no window within 300.
        // With no name given, Window == window never matches an open window, so every window is
        // closed and the method returns false. For example, Next("WBlackFriday") closes a
        // daily-login window in front of it and then returns when the sale window comes up.
        for (int i = 0; i < 20 && PlayerHost.RunUntil(() => Window != null, 300); i++)
        {
            if (Window == window) return PlayerHost.RunFrames(60);
            // The ads-free campaign is not closed directly: its close button asks for
            // confirmation, and the yes answer declines the trial.
            if (Window != "WAdsFreeCampaign") Core.Instance.windowManager.CloseActiveWindow(false);
            else
            {
                Press("WAdsFreeCampaign", "OnButtonClick", "close");
                Press("WConfirmation", "OnButtonClick", "yes");
            }
        }
        return false;
    }

    // The achievement teaser once the achievements that earlier play teased have slid out.
    static AchievementTeaserItem[] Teaser()
    {
        AchievementTeaserItem[] items = Core.Instance.achievementTeaserController.itemList;
        // Returns the same array it waited on, once no item reports isStarting; the test fails if
        // that takes longer than 600.
        Assert.True(PlayerHost.RunUntil(() => items.All(t => !t.isStarting), 600));
        return items;
    }

    [Fact]
    public void ShopSellsForCoinsAndGemsAndTheStoreDeclinesRealMoney()
    {
        // The 40 coins and 10 gems are added first, so both purchases are affordable whatever the
        // starting balance. The expected result is coins - 40 + 1000, gems - 10 and one more
        // magnifier.
        Core.Instance.coinsManager.Add(40, false);
        Core.Instance.gemsManager.Add(10, false);
        double coins = Data.totalCoins;
        int gems = Data.totalGems, magnifiers = Data.currentAmulet[0];

        Click("iapButton");                                           // the hint tab: a magnifier for 40 coins
        Click("buyBtn");
        Press("WPurchaseConfirmation", "onButtonClick", "purchase");
        Press("WIAP", "OnButtonClick", "special");                    // 1,000 coins for 10 gems
        Click("buyBtn");
        Press("WPurchaseConfirmation", "onButtonClick", "purchase");
        Press("WIAP", "OnButtonClick", "gem");                        // 100 gems for $0.99
        Click("buyBtn");
        // With TestStorePays false, which Dispose sets after every test, the real-money purchase
        // always ends in this window and nothing is added to IAPPurchased.
        Assert.Equal("Purchase Failed", InfoTitle);
        Press("WInfo", "OnButtonClick", "close");
        Press("WIAP", "OnButtonClick", "close");

        PlayerData saved = GameRun.Saved();
        Assert.Equal(coins - 40 + 1000, saved.totalCoins);
        Assert.Equal(gems - 10, saved.totalGems);
        Assert.Equal(magnifiers + 1, saved.currentAmulet[0]);
        Assert.Empty(saved.IAPPurchased);
    }

    [Fact]
    public void DailyLoginGivesTheDaysRewardOnceADay()
    {
        Data.currentLevelPlayed = Math.Max(level, 5);                 // from level 5 on, after the
        Data.dialogueShowed[12] = true;                               // shop tutorial of level 4
        // The index and the claimed count both return to zero and the cooldown goes back to
        // DateTime.MinValue, so the window shows the first day and is due.
        Data.currentDailyLoginIdx = Data.claimedDailyLogin = 0;
        Data.cooldowns[(int)CooldownID.DailyLogin] = DateTime.MinValue;
        // Set to 10:00, so adding 12 hours gives 22:00 on the same day, while AddDays(1) moves to
        // the next day.
        DateTime today = DateTime.UtcNow.Date.AddHours(10);

        Reload(today);
        // The login window comes up first among the start-up windows, so it is checked before Next
        // closes the rest.
        Assert.Equal("WDailyLogin", Window);
        double coins = Data.totalCoins;
        Press("WDailyLogin", "OnButtonClick", "claim");               // day 1: 200 money
        Assert.NotEqual("WDailyLogin", Window);
        Next();
        PlayerData saved = GameRun.Saved();
        Assert.Equal(coins + 200, saved.totalCoins);
        Assert.Equal(1, saved.claimedDailyLogin);
        // The cooldown is saved as midnight of the claim day (today.Date), not the claim time,
        // which is why the reload 12 hours later shows nothing.
        Assert.Equal(today.Date, saved.cooldowns[(int)CooldownID.DailyLogin]);

        Reload(today.AddHours(12));                                   // the same day: nothing
        Assert.NotEqual("WDailyLogin", Window);
        Next();
        Reload(today.AddDays(1));                                     // the next day: day 2, 4 magnifiers
        int magnifiers = Data.currentAmulet[0];
        Press("WDailyLogin", "OnButtonClick", "claim");
        Assert.Equal(magnifiers + 4, GameRun.Saved().currentAmulet[0]);
        Next();
    }

    [Fact]
    public void DailyQuestsAdvanceWithPlayAndPayTheirRewardsAndTheMainPrize()
    {
        // Reloading and closing every start-up window gives the quest set-up a clean scene with
        // nothing on top.
        Reload(DateTime.UtcNow);
        Next();
        Data.dialogueShowed[12] = true;                               // the shop tutorial gives the quests
        // With no first-time quests, a pool of only 16 and 26, and a quest time of
        // DateTime.MinValue, the set-up below has to pick exactly these two; the EARN_MONEY check
        // on slot 0 confirms it.
        Data.availableFirstDailyQuest = new List<int>();
        Data.availableDailyQuest = new List<int> { 16, 26 };          // earn 1,200 and spend 1,000 money
        Data.currentDailyQuestTime = DateTime.MinValue;

        Core.Instance.dialogueManager.DialogueActionEvent.Invoke("init_daily_quests");
        Assert.Equal(QuestTaskLabel.EARN_MONEY, Data.dailyQuestData[0].taskID);
        // Earning 1000, spending 1000, then earning 200 makes 1200 earned and 1000 spent, so both
        // targets are met only on the last Add.
        Core.Instance.coinsManager.Add(1000);
        Assert.True(Core.Instance.coinsManager.TrySubtract(1000));
        Core.Instance.coinsManager.Add(200);                          // the next earning shows the quest badge
        Assert.True(GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().dailyQuestNotif.activeSelf);
        double coins = Data.totalCoins;
        int gems = Data.totalGems, magnifiers = Data.currentAmulet[0];

        // Both quests are claimed before the main prize; afterwards every quest must have status
        // 2.
        Click("questButton");
        Press("WDailyQuest", "OnButtonClicked", "quest_1");           // 65 money
        Press("WDailyQuest", "OnButtonClicked", "quest_2");           // a magnifier
        Press("WDailyQuest", "OnButtonClicked", "main_prize");        // 3 gems
        Press("WDailyQuest", "OnButtonClicked", "close");

        PlayerData saved = GameRun.Saved();
        Assert.Equal(coins + 65, saved.totalCoins);
        Assert.Equal(magnifiers + 1, saved.currentAmulet[0]);
        Assert.Equal(gems + 3, saved.totalGems);
        Assert.True(saved.dailyQuestPrizeClaimed);
        Assert.All(saved.dailyQuestData, q => Assert.Equal(2, q.status));
    }

    [Fact]
    public void OpeningDialogueRunsItsStepsAndIsSavedAsShown()
    {
        // With flag 0 set and flag 1 cleared, the reload starts Game_Opening, as the next
        // assertion checks.
        Data.dialogueShowed[0] = true;                                // after the first level's cobwebs
        Data.dialogueShowed[1] = false;

        Reload(DateTime.UtcNow);
        DialogueManager dialogue = Core.Instance.dialogueManager;
        Assert.Equal((int)DialogueID.Game_Opening, dialogue.currentDialogueId);
        Assert.Equal("You're Welcome!", dialogue.firstButtonText.text);
        Press("DialogueManager", "OnButtonClick", "button1");
        Press("DialogueManager", "OnButtonClick", "button1");        // "turn_on_light"
        Assert.Equal("decor_bg_0", GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().background.sprite.name);
        Press("DialogueManager", "OnButtonClick", "button1");
        Press("DialogueManager", "OnButtonClick", "button1");        // "tween_play_button": the play panel comes in
        // Four presses leave the counter at 4. Clicking play ends the dialogue and saves flag 1.
        Assert.Equal(4, dialogue.currentDialogueCounter);             // and the last step points at it
        Click("playButton");                                          // the next level starts

        Assert.False(dialogue.IsShowing);
        Assert.True(GameRun.Saved().dialogueShowed[1]);
        // Leaves the game in a level. The next test returns to the decor scene because its
        // constructor calls GameRun.ToDecorScene.
        Program.Tap("Loading Screen");                                // "click to continue"
        PlayerHost.RunFrames(300);
    }

    [Fact]
    public void OffersAndSalesShowWhileTheirRequirementsAndDatesHold()
    {
        Data.currentLevelPlayed = Math.Max(level, 30);                // the newbie bundle's level
        // The shown flags are cleared and the saved offers emptied, so each window can appear
        // again on this run.
        Data.specialOfferShowed = Data.blackFridayShowed = Data.christmasIAPShowed = false;
        Data.specialOffers.Clear();
        Settings.showTutorials = false;                               // the tutorials of 30 levels seen

        Reload(new DateTime(2018, 11, 23, 12, 0, 0));                 // Black Friday
        Assert.True(Next("WSpecialOffer"));
        var active = Core.Instance.specialOfferManager.currentActiveOffers;
        Assert.Contains(active, offer => offer._Name == "Newbie Bundle");   // and any other whose requirements hold
        // Presses close once for every active offer, so the number of presses follows however many
        // offers are active.
        for (int page = active.Count; page > 0; page--) Press("WSpecialOffer", "OnButtonClick", "close");
        Assert.True(Next("WBlackFriday"));
        Press("WBlackFriday", "OnButtonClick", "close");
        // The Christmas window must not appear on the sale date, and Next returns false after
        // closing everything else.
        Assert.False(Next("WChristmasIAP"));

        Reload(new DateTime(2018, 12, 24, 12, 0, 0));                 // Christmas; the offer is shown once
        Assert.True(Next("WChristmasIAP"));
        Press("WChristmasIAP", "OnButtonClick", "close");
        Next();

        PlayerData saved = GameRun.Saved();
        Assert.True(saved.specialOfferShowed && saved.blackFridayShowed && saved.christmasIAPShowed);
        // Cleared again because Dispose does not restore specialOffers, and the offers activated
        // here would otherwise carry over into other tests.
        Data.specialOffers.Clear();
    }

    [Fact]
    public void PauseSchedulesTheRemindersAndResumeCancelsThem()
    {
        Reload(DateTime.UtcNow);
        Next();
        // Filling the tickets and spending one leaves a refill pending, which is what schedules
        // reminder 11.
        WMiniGame.AddTicket(WMiniGame.DEFAULT_MAX_TICKET);
        WMiniGame.ReduceTicket(1);                                    // a ticket refilling
        DateTime now = Core.Instance.timeManager.serverTime;

        PlayerHost.Pause(true);
        var scheduled = UTNotifications.Manager.Instance.ScheduledNotifications;
        Assert.Contains(scheduled, n => n.id == 0);                   // the weekly and monthly reminders
        Assert.Contains(scheduled, n => n.id == 1);
        // A trigger between 7100 and 7200 seconds means at most two hours, allowing for the
        // seconds that passed since the ticket was spent.
        Assert.InRange(scheduled.Single(n => n.id == 11).triggerInSeconds, 7100, 7200);   // tickets full
        Assert.InRange(GameRun.Saved().lastClosedApp, now, now.AddSeconds(5));
        PlayerHost.Pause(false);
        // scheduled is the list read during the pause, so this passes only if resuming empties
        // that same list in place.
        Assert.Empty(scheduled);
    }

    [Fact]
    public void MidnightStartsANewDayWhichEndsTheDailyCooldownButNotATimedOne()
    {
        CooldownManager cooldowns = Core.Instance.cooldownManager;
        // Three seconds before midnight, UTC.
        Program.ServerTime(DateTime.UtcNow.Date.AddDays(1).AddSeconds(-3));   // 23:59:57
        PlayerHost.RunFrames(1);
        cooldowns.StartCooldown(CooldownID.DailyLogin);
        cooldowns.StartCooldown(CooldownID.Magnifier);               // 3 minutes
        // This local shadows the days field. Dispose still puts the field's recorded value back,
        // which undoes the day added at midnight.
        int days = Data.totalActiveDaysPlayed;
        // Set to 2 so that the reset to 0 at the new day can be seen.
        Data.limitAdsBonusCounter[1] = 2;

        PlayerHost.RunFrames(300);
        // The daily cooldown ends at midnight, while the magnifier's timed cooldown started at the
        // same moment keeps running.
        Assert.False(cooldowns.IsOnCooldown(CooldownID.DailyLogin));
        Assert.True(cooldowns.IsOnCooldown(CooldownID.Magnifier));
        PlayerData saved = GameRun.Saved();
        Assert.Equal(days + 1, saved.totalActiveDaysPlayed);
        Assert.Equal(0, saved.limitAdsBonusCounter[1]);
        // 10,800 more frames; the test relies on them covering the magnifier's 3 minutes.
        PlayerHost.RunFrames(180 * 60);
        Assert.False(cooldowns.IsOnCooldown(CooldownID.Magnifier));
    }

    [Fact]
    public void QuestCountersAddOrTakeTheLastValueAndStopWhenDone()
    {
        DailyQuestManager quests = Core.Instance.dailyQuestManager;
        Data.dialogueShowed[12] = false;
        Data.availableFirstDailyQuest = new List<int>();
        Data.availableDailyQuest = new List<int> { 47, 9 };           // Mahjong with 25% time left, 10 HO
        quests.ForceGenerateNewQuests();                              // levels in one session
        // With flag 12 unset, ForceGenerateNewQuests picks nothing and both entries stay in the
        // pool.
        Assert.Equal(2, Data.availableDailyQuest.Count);              // none picked before the shop tutorial
        Data.dialogueShowed[12] = true;

        quests.ForceGenerateNewQuests();
        // Before completion, a counter takes the latest value, so 20 followed by 10 leaves 10.
        // Then 30 reaches the 25% target, and the later 5 is ignored because completed counters
        // stop, which leaves 30.
        quests.TriggerQuest(QuestTaskLabel.FINISH_ONET_WITH_TIMEREMAIN, 20);
        quests.TriggerQuest(QuestTaskLabel.FINISH_ONET_WITH_TIMEREMAIN, 10);
        Assert.Equal(10, quests.GetQuestNumberCount(0));              // the last game's time, not a sum
        quests.TriggerQuest(QuestTaskLabel.FINISH_ONET_WITH_TIMEREMAIN, 30);
        quests.TriggerQuest(QuestTaskLabel.FINISH_ONET_WITH_TIMEREMAIN, 5);
        Assert.Equal(30, quests.GetQuestNumberCount(0));
        Assert.True(quests.IsQuestNumberCompleted(0));
        // This counter adds instead: two triggers make 2.
        quests.TriggerQuest(QuestTaskLabel.PLAY_HO_SINGLE_SESSION);
        quests.TriggerQuest(QuestTaskLabel.PLAY_HO_SINGLE_SESSION);
        Assert.Equal(2, quests.GetQuestNumberCount(1));

        // Within the 12 hours, Initialize resets the per-session count in slot 1 but keeps slot
        // 0's 30.
        quests.Initialize();                                          // a new session within the 12 hours
        Assert.Equal(0, quests.GetQuestNumberCount(1));
        Assert.Equal(30, quests.GetQuestNumberCount(0));
        // Moves the server time forward exactly 12 hours from its current value, which is enough
        // to produce a new pair.
        Program.ServerTime(Core.Instance.timeManager.serverTime.AddHours(12));
        quests.Initialize();                                          // a new pair from the refilled pool
        Assert.All(Data.dailyQuestData, q => Assert.Equal(0, q.status));
        Assert.Equal(58, Data.availableDailyQuest.Count);
    }

    [Fact]
    public void AchievementsCountFromTheSecondLevelTeaseTheFirstStepAndPayOnlyReachedTiers()
    {
        AchievementsManager achievements = Core.Instance.achievementsManager;
        Data.achievementState[0] = Data.achievementCounter[0] = 0;   // Trusted Seller: 10 levels
        Data.currentLevelPlayed = 1;
        // At level 1 the counter does not move, as the assertion of 0 shows.
        achievements.IncreaseCounter(AchievementID.TrustedSeller);
        Assert.Equal(0, Data.achievementCounter[0]);
        Data.currentLevelPlayed = 2;

        AchievementTeaserItem teaser = Teaser()[0];
        achievements.IncreaseCounter(AchievementID.TrustedSeller, 4);   // 0% to 40%
        // Read straight after IncreaseCounter without running any frames.
        Assert.Equal("5 %", teaser.progressText.text);
        double coins = Data.totalCoins;
        Click("achievementButton");
        // At 4 of 10 the claim does nothing and the state stays 0.
        Press("itemTemplate", "onButtonClick", "claim");
        Assert.Equal(0, Data.achievementState[0]);
        // 4 + 6 = 10 meets the 10-level tier. The claim moves the state to 1, sets the counter to
        // 0, pays 500 coins and raises the next target to 50.
        achievements.IncreaseCounter(AchievementID.TrustedSeller, 6);
        Press("itemTemplate", "onButtonClick", "claim");             // the first tier: 500 coins
        PlayerHost.RunFrames(120);
        Press("WAchievement", "OnButtonClick", "close");

        PlayerData saved = GameRun.Saved();
        Assert.Equal(1, saved.achievementState[0]);
        Assert.Equal(0, saved.achievementCounter[0]);
        Assert.Equal(coins + 500, saved.totalCoins);
        Assert.Equal(50, achievements.GetCurrentAchievementTarget(0));
    }

    [Fact]
    public void OfferShowsFromItsLevelUntilBoughtOrExpiredAndReturnsAfterItsRestock()
    {
        SpecialOfferManager offers = Core.Instance.specialOfferManager;
        Google2u.SpecialOfferDataRow bundle = Google2u.SpecialOfferData.Instance.Rows[0];   // level 30, 24 hours
        Data.specialOffers.Clear();
        Data.currentLevelPlayed = 29;
        // At level 29 the bundle, which needs level 30, cannot activate.
        Assert.False(offers.ActivateOfferIfMetRequirement(bundle));
        Data.currentLevelPlayed = 30;

        Assert.True(offers.ActivateOfferIfMetRequirement(bundle));
        SpecialOfferSaveData saved = Data.specialOffers.Single();
        // 25 hours ago is past the 24-hour duration, so the offer is expired.
        saved.lastShown = DateTime.UtcNow.AddHours(-25);
        Assert.False(offers.ValidateOffer(bundle));                   // expired
        // Twelve days is past the 10-day restock, so the offer is valid again and lastShown is
        // reset to now, as checked within a minute.
        saved.lastShown = DateTime.UtcNow.AddDays(-12);
        Assert.True(offers.ValidateOffer(bundle));                    // back after its 10 days
        Assert.InRange(saved.lastShown, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
        // Once the bundle is bought it stays invalid, even with lastShown set to now.
        offers.BoughtOffer(bundle);
        Assert.False(offers.ValidateOffer(bundle));
        Data.specialOffers.Clear();
    }

    [Fact]
    public void AStorePaymentWithoutAValidReceiptGrantsNothing()
    {
        int gems = Data.totalGems;
        // The store now pays, but the stub CrossPlatformValidator.Validate always throws
        // IAPSecurityException, so the purchase must grant no gems, record nothing and not unlock
        // the full version; the WIAP window stays open.
        StandardPurchasingModule.TestStorePays = true;

        Click("iapButton");
        Press("WIAP", "OnButtonClick", "gem");
        Click("buyBtn");                                              // paid, but the receipt does not validate
        Assert.Equal("WIAP", Window);
        Press("WIAP", "OnButtonClick", "close");

        PlayerData saved = GameRun.Saved();
        Assert.Equal(gems, saved.totalGems);
        Assert.Empty(saved.IAPPurchased);
        Assert.False(saved.isFullVersion);
    }

    [Fact]
    public void QuestButtonStaysHiddenUntilItsTutorialThenOpensTheQuests()
    {
        Data.currentLevelPlayed = Math.Max(level, 4);                 // the quest-and-shop tutorial's level
        Data.dialogueShowed[12] = false;
        // The buttons are refreshed with flag 12 cleared, so tapping the quest button must leave
        // no window open.
        GameRun.ToDecorScene().UpdateAllButtons();
        Click("questButton");
        Assert.Null(Window);

        Reload(DateTime.UtcNow);
        Assert.Equal((int)DialogueID.Quest_and_Shop_Tutorial, Core.Instance.dialogueManager.currentDialogueId);
        // The tutorial's three steps set flag 12, and after that the quest button opens
        // WDailyQuest.
        for (int i = 0; i < 3; i++) Press("DialogueManager", "OnButtonClick", "button1");
        Assert.True(GameRun.Saved().dialogueShowed[12]);
        Next();
        Click("questButton");
        Assert.Equal("WDailyQuest", Window);
        Press("WDailyQuest", "OnButtonClicked", "close");
    }

    [Fact]
    public void RoomQuestTabShowsTheQuestAndPaysItOnceItIsMet()
    {
        Data.dialogueShowed[17] = true;                                          // past the quest tutorial
        // The armchair count is recorded and restored in finally, because Dispose does not restore
        // room items.
        int armchairs = Data.decorItemBought[0][1];
        Data.decorItemBought[0][1] = 0;                                          // no armchair: the first quest is open
        Data.questPrizeClaimed[0] = false;
        // Dispose sets this back to NotAvailable.
        Core.Instance.timeManager.serverStatus = ServerTimeStatus.Available;    // the window needs online time
        double coins = Data.totalCoins;
        try
        {
            Click("questButton");
            QuestController quest = Core.Instance.windowManager.currentActiveWindow.GetComponent<WDailyQuest>().questController;
            Assert.Equal("Own Armchairs : 0/1", quest.descText.text);
            Press("questController", "OnButtonClicked", "claim");               // not met: nothing paid
            Assert.Equal(coins, Data.totalCoins);

            Core.Instance.decorManager.Build(0, 1, 0);                           // an armchair bought
            Assert.True(QuestController.ShowNotif());
            Press("questController", "OnButtonClicked", "claim");
            PlayerData saved = GameRun.Saved();
            // The armchair quest pays 100 coins and moves the tab on to the room's next quest.
            Assert.Equal(coins + 100, saved.totalCoins);
            Assert.True(saved.questPrizeClaimed[0]);
            Assert.StartsWith("Own Decors", quest.descText.text);                // the room's next quest
            Press("WDailyQuest", "OnButtonClicked", "close");
        }
        finally { Data.decorItemBought[0][1] = armchairs; }
    }
}
