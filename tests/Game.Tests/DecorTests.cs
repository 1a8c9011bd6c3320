using System;
using System.Linq;
using Google2u;
using Lean.Localization;
using UnityEngine;
using Xunit;

// The decor menu's jobs as a player does them: taps on the scene's buttons (click) and on controls
// that the scene's or a prefab's wiring sends to a handler (press), as the host's steps do.
public class DecorTests : IDisposable
{
    static PlayerData Data { get { return SaveManager.playerData; } }
    static string Window { get { return Core.Instance.windowManager.currentActiveWindow?.name; } }

    // The tutorials that a test marks as seen to reach its job are put back after it.
    readonly bool[] shown;

    public DecorTests()
    {
        GameRun.ToDecorScene();
        shown = Data.dialogueShowed.ToArray();
    }

    public void Dispose() { Data.dialogueShowed = shown.ToList(); }

    static void Click(string name, int frames = 60) { Program.Click(name); PlayerHost.RunFrames(frames); }
    static void Press(params string[] step) { Program.Press(step); PlayerHost.RunFrames(60); }

    // A decor category's button in the shop (category 0 is the first one).
    static string Category(int i)
    {
        return "DecorSceneController/decorShopManager/" + (i == 0 ? "Decor Category" : "Decor Category Button " + (i + 1)) + "/Item";
    }

    // The decor scene loaded again as after a level (no title menu over it), its start-up windows
    // answered: the free-trial offer declined, level-ups and a newly opened room acknowledged.
    static DecorSceneController Loaded()
    {
        PlayerHost.RunFrames(300);
        if (Core.Instance.isLoadingScene) Program.Tap("Loading Screen");   // "click to continue"
        Assert.True(PlayerHost.RunUntil(() => !Core.Instance.isLoadingScene, 3000));
        for (int i = 0; i < 50 && PlayerHost.RunUntil(() => Window != null, 300); i++)
        {
            if (Window != "WAdsFreeCampaign") Press(Window, "OnButtonClick", "ok");
            else
            {
                Press("WAdsFreeCampaign", "OnButtonClick", "close");
                Press("WConfirmation", "OnButtonClick", "yes");
            }
        }
        return GameRun.ToDecorScene();
    }

    // The craft window from the decor shop, where the crafting tutorial put its button.
    static void OpenCraft()
    {
        Data.dialogueShowed[4] = Data.dialogueShowed[13] = true;   // past the decor shop's and the crafting tutorials
        Core.Instance.LoadScene(SceneID.DecorScene, null, null, true, false);
        Loaded();
        Click("buildDecorButton");
        Click("craftButton");
    }

    [Fact]
    public void ShopBuysUsesAndRefusesWhatTheCoinsDoNotCover()
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        int level = Data.playerLevel[0];
        Data.playerLevel[0] = Core.Instance.expManager.MaxLevelCap(0);   // no level-up on the way: a
                                                                         // later load makes up the experience
        Core.Instance.coinsManager.Subtract(Data.totalCoins, false);
        Core.Instance.coinsManager.Add(1200, false);

        Click("buildDecorButton");
        Click(Category(2));                                       // Coffee Table #1..#3: 500, 700, 900 coins
        Press("decorShopManager", "OnButtonClick", "info_panel");  // buys #1; a purchase closes the options
        Click(Category(2));
        Press("scrollContainer", "onDownButtonClick");
        Press("decorShopManager", "OnButtonClick", "info_panel");  // buys #2, which goes in use
        Click(Category(2));
        Press("scrollContainer", "onUpButtonClick");
        Press("decorShopManager", "OnButtonClick", "info_panel");  // uses #1 again
        Press("scrollContainer", "onDownButtonClick");
        Press("scrollContainer", "onDownButtonClick");
        Press("decorShopManager", "OnButtonClick", "info_panel");  // #3 with no coins left
        Assert.Equal("WInfo", Window);
        Assert.Equal(LeanLocalization.GetTranslationText("not_enough_coins"), Core.Instance.windowManager.currentActiveWindow.GetComponent<WInfo>().txtTitle.text);
        Press("WInfo", "OnButtonClick", "close");
        Click("backDecorButton");
        Data.playerLevel[0] = level;

        PlayerData saved = GameRun.Saved();
        Assert.Equal(0, saved.totalCoins);
        Assert.Equal(3, saved.decorItemBought[0][2] & 7);
        Assert.Equal(0, saved.decorItemLevel[0][2]);
        Assert.True(decor.decorItemsController.decorItemContainers[2][0].activeSelf);
    }

    [Fact]
    public void ShopBuildsADecorWithBlueprints()
    {
        GameRun.ToDecorScene();
        bool shown = Data.dialogueShowed[14];
        Data.dialogueShowed[14] = true;              // after the blueprint tutorial the shop lists them
        Core.Instance.decorManager.Init();
        int level = Data.playerLevel[0];
        Data.playerLevel[0] = Core.Instance.expManager.MaxLevelCap(0);
        int blueprints = Data.blueprintOwned[2];
        Data.blueprintOwned[2] += 70;                // Lovely Lights, as the mini-games pay them
        try
        {
            Click("buildDecorButton");
            Click(Category(0));
            Press("decorShopManager", "ClickedDecorateOptionsButton", "4");   // the wheel stops on Wall Lamp #5
            Press("decorShopManager", "OnButtonClick", "info_panel");
            Click("backDecorButton");

            PlayerData saved = GameRun.Saved();
            Assert.Equal(blueprints, saved.blueprintOwned[2]);
            Assert.NotEqual(0, saved.decorItemBought[0][0] & 16);
        }
        finally
        {
            Data.playerLevel[0] = level;
            Data.dialogueShowed[14] = shown;
            Core.Instance.decorManager.Init();
        }
    }

    [Fact]
    public void CraftTabCraftsADecorFromCollectionItems()
    {
        GameRun.ToDecorScene();
        CraftRow recipe = Craft.Instance.Rows[0];          // Wall Lamp #8
        foreach (string material in recipe._Material_Idx)  // as packages give them
            Data.itemCollection[int.Parse(material.Split(':')[0])] += int.Parse(material.Split(':')[1]);
        int[] items = Data.itemCollection.ToArray();

        OpenCraft();
        Click("Wall Lamp #8 Craft", 300);
        Core.Instance.windowManager.CloseAllWindow();
        Click("backDecorButton");

        PlayerData saved = GameRun.Saved();
        Assert.NotEqual(0, saved.decorItemBought[0][0] & 128);
        foreach (string material in recipe._Material_Idx)
        {
            int idx = int.Parse(material.Split(':')[0]);
            Assert.Equal(items[idx] - int.Parse(material.Split(':')[1]), saved.itemCollection[idx]);
        }
    }

    [Fact]
    public void DecorCollectionTabClaimsACompletedSetsPrize()
    {
        GameRun.ToDecorScene();
        DecorCollectionRow set = DecorCollection.Instance.Rows[0];   // Basic Lamp Collection, 500 money
        for (int i = 0; i < set._CategoryIdx.Count; i++)
            Core.Instance.decorManager.Build(0, set._CategoryIdx[i], set._OptionsIdx[i]);

        OpenCraft();
        Press("WCraft", "OnTabClick", "1");
        double coins = Data.totalCoins;
        Program.Press("decorCollectionTemplate(Clone)", "Claim");
        Assert.Equal(coins + 500, Data.totalCoins);
        PlayerHost.RunFrames(120);
        Press("WCraft", "OnButtonClick", "close");
        Click("backDecorButton");

        Assert.True(GameRun.Saved().claimedDecorCollection[0]);
    }

    [Fact]
    public void DecorRaisesTheRoomLevelWhichUnlocksTheNextRoomToSwitchTo()
    {
        GameRun.ToDecorScene();
        Data.dialogueShowed[12] = true;                      // the quest-and-shop tutorial opens the rooms
        Data.playerLevel[0] = 11;                            // 260 short of level 12, as after ten level-ups
        Data.experience[0] = 2000 - 260;
        CraftRow recipe = Craft.Instance.Rows[1];            // Wall Lamp #9: 230 experience
        foreach (string material in recipe._Material_Idx)
            Data.itemCollection[int.Parse(material.Split(':')[0])] += int.Parse(material.Split(':')[1]);
        Core.Instance.coinsManager.Add(300, false);
        int gems = Data.totalGems;

        OpenCraft();
        Click("Wall Lamp #9 Craft", 300);
        Press("WPremiumDecor", "OnButtonClicked", "ok");     // its experience comes over the craft window
        Press("WCraft", "OnButtonClick", "close");
        Click(Category(1));
        Press("decorShopManager", "OnButtonClick", "info_panel");   // Armchairs #1: 300 coins, 30 experience
        Assert.True(PlayerHost.RunUntil(() => Window == "WLevelUp", 600));
        Press("WLevelUp", "OnButtonClick", "ok");                    // level 11's reward: 30 gems and 15 more
        Assert.True(PlayerHost.RunUntil(() => Window == "WUnlockNewRoom", 600));
        Press("WUnlockNewRoom", "OnButtonClick", "ok");
        Click("backDecorButton");
        Assert.Equal(12, Data.playerLevel[0]);
        Assert.Equal(gems + 45, Data.totalGems);

        Click("roomButton");
        Click("Go Button");                                          // the Bedroom's (the Living Room is this one)
        Loaded();
        PlayerData saved = GameRun.Saved();
        Assert.True(saved.roomUnlocked[1]);
        Assert.Equal(1, saved.currentRoom);

        Click("roomButton");
        Click("Go Button");                                          // back to the Living Room
        Loaded();
        Assert.Equal(0, Data.currentRoom);
    }

    [Fact]
    public void PanelsCountUpAndStorageTakesAndGivesMaterials()
    {
        GameRun.ToDecorScene();
        Core.Instance.coinsManager.Add(120);
        Core.Instance.gemsManager.Add(7);
        PlayerHost.RunFrames(120);
        Assert.Equal(Utilities.AddCommas((int)Data.totalCoins), Core.Instance.coinsManager.panel.GetComponent<GlobalPanelController>().text.text);
        Assert.Equal(Utilities.AddCommas(Data.totalGems), Core.Instance.gemsManager.panel.GetComponent<GlobalPanelController>().text.text);

        int lumber = Core.Instance.storageManager.GetItemCount(MaterialType.Lumber);
        int paint = Core.Instance.storageManager.GetItemCount(MaterialType.Paint);
        Utilities.AddRegular(Utilities.ParseRegular("100 materials"));   // a reward of each material
        Utilities.SubtractRegular(new RegularData { type = RegularType.Material, name = "Lumber", amount = 60 });
        PlayerHost.RunFrames(60);

        PlayerData saved = GameRun.Saved();
        Assert.Equal(Data.totalCoins, saved.totalCoins);
        Assert.Equal(lumber + 40, saved.storageItems.Single(i => i.name == "Lumber").count);
        Assert.Equal(paint + 100, saved.storageItems.Single(i => i.name == "Paint").count);
    }

    [Fact]
    public void PackagesOpenForGemsAndTheFreeOneRefillsOnServerTime()
    {
        Data.dialogueShowed[13] = true;                      // the crafting tutorial opens the chests
        GameRun.ToDecorScene().UpdateAllButtons();
        TimeManager time = Core.Instance.timeManager;
        ServerTimeStatus status = time.serverStatus;
        time.serverStatus = ServerTimeStatus.Available;     // online: the time server answers
        try
        {
            Core.Instance.gemsManager.Add(20);
            int gems = Data.totalGems;
            int opened = Data.packageOpenCount[1];
            Data.freePackageCheckPointTime = time.serverTime.AddHours(-7);
            Data.freePackageAvailableCount = 0;

            Click("packageButton");
            Assert.Equal(2, Data.freePackageAvailableCount);  // one each 3 hours, two at most
            Click("Small Package Button", 400);
            Press("WOpenPackage", "OnButtonClicked", "ok");
            Click("Free Package Button", 400);
            Press("WOpenPackage", "OnButtonClicked", "ok");
            Press("WPackages", "OnButtonClicked", "close");

            PlayerData saved = GameRun.Saved();
            Assert.Equal(opened + 1, saved.packageOpenCount[1]);
            Assert.InRange(saved.totalGems, gems - 20, gems - 20 + 3 + 5);
            Assert.Equal(1, saved.freePackageAvailableCount);
        }
        finally { time.serverStatus = status; }
    }

    [Fact]
    public void BonusPackageOpensAfterItsLevelCount()
    {
        GameRun.ToDecorScene();
        TimeManager time = Core.Instance.timeManager;
        ServerTimeStatus status = time.serverStatus;
        time.serverStatus = ServerTimeStatus.Available;
        bool shown = Data.dialogueShowed[13];
        Data.dialogueShowed[13] = true;                      // after the crafting tutorial
        Data.bonusPackageLastCooldown = time.serverTime.AddHours(-2);
        Data.bonusPackageCounter = 0;
        try
        {
            for (int i = 0; i < WBonusPackage.TARGET; i++) WBonusPackage.IncreaseRequirementCounter();   // levels played
            int opened = Data.packageOpenCount[0];

            Click("playButton");
            Assert.Equal("WBonusPackage", Window);
            Press("WBonusPackage", "OnButtonClicked", "claim");
            PlayerHost.RunFrames(300);
            Press("WOpenPackage", "OnButtonClicked", "ok");
            Press("WBonusPackage", "OnButtonClicked", "close");

            PlayerData saved = GameRun.Saved();
            Assert.Equal(0, saved.bonusPackageCounter);
            Assert.Equal(opened + 1, saved.packageOpenCount[0]);
        }
        finally
        {
            time.serverStatus = status;
            Data.dialogueShowed[13] = shown;
        }
    }

    // A tutorial's step leaves only its objects touchable (the main camera sees their layer alone);
    // taken back one by one or all at once, each goes back to its layer with its children.
    [Fact]
    public void AnObjectLeftTouchableGoesBackToItsLayerWithItsChildren()
    {
        TouchScript.Layers.CameraLayer2D cameraLayer = Camera.main.GetComponent<TouchScript.Layers.CameraLayer2D>();
        foreach (bool all in new[] { false, true })
        {
            GameObject sofa = new GameObject("Sofa");
            GameObject cushion = new GameObject("Cushion");
            cushion.transform.SetParent(sofa.transform);
            Core.Instance.ClearUnblockableObjects();                       // as a step starts
            Core.Instance.SetUnblockableObject(sofa);
            PlayerHost.RunFrames(2);
            Assert.Equal(1 << LayerMask.NameToLayer("Unblockable"), cameraLayer.LayerMask.value);
            if (all) Core.Instance.ClearUnblockableObjects(); else Core.Instance.RemoveUnblockableObject(sofa);
            Assert.Equal(LayerMask.NameToLayer("Default"), cushion.layer);
            Assert.Equal(-1, cameraLayer.LayerMask.value);
            UnityEngine.Object.Destroy(sofa);
        }
    }

    [Fact]
    public void DecorRequirementsFollowTheDecorInUse()
    {
        GameRun.ToDecorScene();
        Assert.False(Utilities.CheckRequirements(0, "decor_use:RUGS >= 0"));   // the rug in use is not owned
        Core.Instance.decorManager.Build(0, 12, 0);
        Assert.True(Utilities.CheckRequirements(0, "decor_use:RUGS >= 0"));
        Assert.False(Utilities.CheckRequirements(0, "decor_use:RUGS >= 1"));
        Data.decorItemBought[0][12] = 0;
    }

    [Fact]
    public void StorageStacksBy99AndKeepsBackWhatDoesNotFit()
    {
        GameRun.ToDecorScene();
        StorageManager storage = Core.Instance.storageManager;
        int capacity = Data.storageCapacity;
        storage.RemoveItem(MaterialType.Brick, 1000);
        storage.RemoveItem(MaterialType.Nails, 1000);
        Data.storageCapacity = storage.SlotsUsed() + 2;

        storage.AddItem(MaterialType.Brick, 150);           // two stacks: the storage is full
        Assert.Equal(0, storage.EmptySlots());
        storage.AddItem(MaterialType.Nails, 1);             // no room for a third
        Assert.Equal(0, storage.GetItemCount(MaterialType.Nails));
        Assert.Equal(1, storage.pendingItemsToAdd.Count(i => i.name == "Nails"));
        storage.AddItem(MaterialType.Brick, 48);            // fills the second stack
        Assert.Equal(198, storage.GetItemCount(MaterialType.Brick));
        storage.RemoveItem(MaterialType.Brick, 500);        // more than held: the stacks go
        Assert.Equal(0, storage.GetItemCount(MaterialType.Brick));

        storage.ClearPendingItems();
        Data.storageCapacity = capacity;
    }
}
