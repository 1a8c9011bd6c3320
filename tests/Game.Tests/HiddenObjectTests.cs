using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The hidden-object job as a player plays it: the decor menu's play button, taps on the scene's
// items (tap) and on controls that the scene's or a window's wiring sends to a handler (press), as
// the host's steps do. Each test plays a story level as a player who has passed its tutorials, and
// puts the level counter and the tutorials seen back afterwards.
public class HiddenObjectTests : IDisposable
{
    static PlayerData Data { get { return SaveManager.playerData; } }
    static string Window { get { return Core.Instance.windowManager.currentActiveWindow?.name; } }

    int levelBefore = -1;
    List<bool> dialoguesBefore;

    static void Tap(string name) { Program.Tap(name); PlayerHost.RunFrames(60); }
    static void Press(params string[] step) { Program.Press(step); PlayerHost.RunFrames(60); }

    // Level 2 is in Reading Room_1, level 3 in Bedroom_1: six customers, six items, a minute.
    HiddenObjectSceneController Play(int level)
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        levelBefore = Data.currentLevelPlayed;
        dialoguesBefore = new List<bool>(Data.dialogueShowed);
        Data.currentLevelPlayed = level;
        for (int i = 0; i <= 4; i++) Data.dialogueShowed[i] = true;
        decor.playButton.onClick.Invoke();
        return Started();
    }

    static HiddenObjectSceneController Started()
    {
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "HiddenObjectScene", 600));
        PlayerHost.RunFrames(60);
        if (Core.Instance.isLoadingScene) Program.Tap("Loading Screen");   // "click to continue"
        var ho = GameObject.FindGameObjectWithTag("GameController").GetComponent<HiddenObjectSceneController>();
        Assert.True(PlayerHost.RunUntil(() => Core.Instance.loadingController.IsDoneTweenOut && ho.customers.Count > 0 && ho.customers.All(c => c.active), 600));
        PlayerHost.RunFrames(120);
        while (Window == "WLevelUp") Press("WLevelUp", "OnButtonClick", "ok");   // experience left from the decor scene
        return ho;
    }

    static void ServeAll(HiddenObjectSceneController ho)
    {
        foreach (string item in ho.customers.SelectMany(c => c.itemsWanted).ToList()) Tap(item);
        Assert.True(PlayerHost.RunUntil(() => Window == "WLevelComplete", 600));
    }

    public void Dispose()
    {
        if (levelBefore < 0) return;
        Data.currentLevelPlayed = levelBefore;
        Data.dialogueShowed = dialoguesBefore;
        GameRun.ToDecorScene();
    }

    [Fact]
    public void PlayFindEveryWantedItemAndTheRewardIsSaved()
    {
        HiddenObjectSceneController ho = Play(2);
        double coins = Data.totalCoins;
        ServeAll(ho);
        PlayerData saved = GameRun.Saved();
        Assert.Equal(3, saved.currentLevelPlayed);
        // The completion bonus and 40% of the seconds left.
        Assert.Equal(coins + MoneyWorth.COMPLETION_BONUS + Mathf.FloorToInt(ho.timerManager.timeLeft * 0.4f), saved.totalCoins);

        Press("WLevelComplete", "OnButtonClick", "decor");   // its next-level button is hidden after this level
        Program.Tap("Loading Screen");
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "DecorScene" && Core.Instance.loadingController.IsDoneTweenOut, 600));
    }

    [Fact]
    public void ItemNamesGiveTheItemItsCopiesAndItsKind()
    {
        HOSystem items = Play(3).hoSystem;
        Assert.Equal(HOObjectType.Normal, items.hoItems["perfume"].type);   // "perfume,nm"
        Assert.Equal("perfume", items.hoItems["perfume"].items[0].name);
        Assert.Equal(HOObjectType.Coin, items.hoItems["coin"].type);        // "coin_1,nm,coin" .. "coin_10,nm,coin"
        Assert.Equal(10, items.hoItems["coin"].items.Count);
        Assert.Equal(HOObjectType.Logo, items.hoItems["elvevanlogo"].type);
        Assert.Equal(20, items.itemNormal.Count);                           // only normal items are asked for
    }

    [Fact]
    public void AVipCustomerAsksForAnItemNobodyWantedAfterEachFind()
    {
        HiddenObjectSceneController ho = Play(3);
        HOCustomer vip = ho.customers[0];
        vip.isVipCustomer = true;   // as the 5% roll makes it, with three items to find
        vip.vipCustomerItemsLeft = 3;
        string first = vip.itemsWanted[0];
        Tap(first);
        Assert.True(PlayerHost.RunUntil(() => vip.vipCustomerItemsLeft == 2, 300));
        Assert.NotEqual(first, vip.itemsWanted[0]);
        Assert.DoesNotContain(vip.itemsWanted[0], ho.customers.Skip(1).SelectMany(c => c.itemsWanted));
    }

    [Fact]
    public void ATapOnTheBackgroundOrOnAnItemNobodyWantsIsAMiss()
    {
        HiddenObjectSceneController ho = Play(3);
        Tap("backgroundSR");
        Tap(ho.hoSystem.itemNormal.First(item => ho.hoSystem.hoItems[item].custIndex.Count == 0));
        Tap(ho.customers[0].itemsWanted[0]);
        Assert.Equal(2, ho.missClicks);
        Assert.Equal(1, ho.itemsFound);
    }

    [Fact]
    public void AHintSpendsAnAmuletAndWithNoneLeftOneIsBoughtForCoins()
    {
        HiddenObjectSceneController ho = Play(3);
        Data.currentAmulet[0] = 1;
        Press("HiddenObjectSceneController", "OnButtonClick", "hint1");   // the magnifier shows an item
        Assert.Equal(0, Data.currentAmulet[0]);
        Assert.Equal(1, ho.hoSystem.totalHintShowing);

        Press("HiddenObjectSceneController", "OnButtonClick", "hint1");   // none left, and no ad below level 10
        Assert.Equal("WBuyAmulet", Window);
        Data.totalCoins = 1500;
        Press("WBuyAmulet", "OnButtonClicked", "buy");                    // ten for 1500 coins
        Assert.Null(Window);
        Assert.Equal(10, Data.currentAmulet[0]);
        Assert.Equal(0, Data.totalCoins);

        Data.currentAmulet[2] = 1;
        Assert.True(PlayerHost.RunUntil(() => ho.hoSystem.totalHintShowing == 0, 1200));
        Press("HiddenObjectSceneController", "OnButtonClick", "hint3");   // the magnet picks up the wanted items
        Assert.Equal(0, Data.currentAmulet[2]);
        Assert.True(PlayerHost.RunUntil(() => Window == "WLevelComplete", 1200));
        Assert.Equal(6, ho.itemsFound);
    }

    [Fact]
    public void WhenTheTimeIsUpTheCustomersThereAreServedWithNoTimeBonus()
    {
        HiddenObjectSceneController ho = Play(3);
        Assert.True(PlayerHost.RunUntil(() => ho.timerManager.timesUp, 70 * 60));
        Assert.False(ho.gameOver);
        double coins = Data.totalCoins;
        ServeAll(ho);
        Assert.Equal(coins + MoneyWorth.COMPLETION_BONUS, GameRun.Saved().totalCoins);
    }

    [Fact]
    public void WhenTheTimeRunsOutWithCustomersStillToComeAnAdBringsThemAndHalfTheTimeAndTheResultsBonusAdPaysAgain()
    {
        HiddenObjectSceneController ho = Play(40);                          // Bedroom_1, seventy seconds, past the ads' starting level
        Assert.True(PlayerHost.RunUntil(() => ho.timerManager.timesUp, 80 * 60));
        foreach (string item in ho.customers.Where(c => c.active).SelectMany(c => c.itemsWanted).ToList()) Tap(item);
        Assert.True(PlayerHost.RunUntil(() => Window == "WHelper", 600));
        Assert.True(ho.customersLeft > 0);

        Press("WHelper", "OnButtonClick", "yes");
        Assert.Null(Window);
        Assert.True(ho.helperCalled);
        Assert.False(ho.timerManager.timesUp);
        Assert.InRange(ho.timerManager.timeLeft, 30, 35);                   // half of seventy seconds
        Assert.Contains(ho.customers, c => c.active);
        Assert.False(ho.gameOver);

        double coins = Data.totalCoins;
        ServeAll(ho);
        double paid = GameRun.Saved().totalCoins - coins;
        PlayerHost.RunFrames(120);                                          // the results count up
        Press("WLevelComplete", "OnButtonClick", "bonus");                  // another ad pays the level's reward again
        Assert.Equal(coins + 2 * paid, GameRun.Saved().totalCoins);
    }

    // The room that HOSystem loads for each hidden-object row ("HO n" is SCENE_NAME[n - 1], level
    // 0's "Decor" is its own name): its items, each with its picture.
    [Fact]
    public void EveryRoomOfTheLevelSheetLoadsItsItemsAndTheirPictures()
    {
        foreach (string background in Google2u.LevelGame.Instance.Rows.Where(r => r._Game == "HOG").Select(r => r._Background).Distinct())
        {
            string scene = background == "Decor" ? background : HOUtilities.SCENE_NAME[int.Parse(background.Substring(3)) - 1];
            XML_HOItemsData items = XML_HOItemsData.Load("HO/" + scene + "_data");
            List<string> pictures = Resources.LoadAll<Sprite>("HiddenObjectScene/HO Item/" + scene.Replace(' ', '_')).Select(s => s.name).ToList();
            Assert.NotEmpty(items.item);
            Assert.All(items.item, item => Assert.Contains(item.name, pictures));
        }
    }
}
