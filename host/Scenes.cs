// The build's scenes in SceneID order, with the root objects each one holds: its controller
// and a main camera. The rest of a scene's content is the engine stand-in's placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Windows.Decor;

public static class Scenes
{
    static readonly Dictionary<SceneID, Action> roots = new Dictionary<SceneID, Action>
    {
        { SceneID.InitScene, () => PlayerHost.CreateRoot("InitSceneController", null, typeof(InitSceneController)) },
        { SceneID.TitleScene, () => PlayerHost.CreateRoot("TitleSceneController", null, typeof(TitleSceneController)) },
        { SceneID.DecorScene, () => {
            // The counters' kinds and the decor shop's option wheel: three slots (an option and its
            // neighbours) a unit of 100 apart.
            DecorSceneController decor = PlayerHost.CreateRoot("DecorSceneController", "GameController", typeof(DecorSceneController))
                .GetComponent<DecorSceneController>();
            decor.experiencePanel.gameObject.AddComponent<ExperiencePanelController>().type = GlobalPanelType.Experience;
            decor.gemPanel.type = GlobalPanelType.Gem;
            // The button panels by their names in the scene, which the tutorials' events go by.
            decor.playPanel.name = "Play Button Panel";
            decor.menuPanel.name = "Menu Button Panel";
            decor.shopPanel.name = "Shop Button Panel";
            decor.extraPanel.name = "Extra Panel";
            // The buttons the controller holds are the panels' children that the panels show and hide
            // and the dialogues point at, by their names; the locked features' buttons say why.
            foreach (var (panel, button, name) in new[] { (decor.playPanel, decor.playButton, "Play Button"),
                (decor.menuPanel, decor.packageButton, "Chest Button"), (decor.menuPanel, decor.iapButton, "IAP Button"),
                (decor.menuPanel, decor.questButton, "Daily Quest Button"), (decor.menuPanel, decor.roomButton, "Rooms Button"),
                (decor.menuPanel, decor.eventButton, "Event Button"), (decor.menuPanel, decor.minigameButton, "Minigame Button"),
                (decor.shopPanel, decor.buildDecorButton, "Shop Button"), (decor.craftPanel, decor.craftButton, "Craft Button"),
                (decor.backPanel, decor.backDecorButton, "Back Button") })
            {
                button.name = name;
                button.transform.SetParent(panel.transform, false);
            }
            decor.feedbackButton.transform.SetParent(decor.extraPanel.transform.Find("Feedback Container"), false);
            foreach (var (button, id) in new[] { (decor.questButton, FeaturesID.DailyQuest), (decor.iapButton, FeaturesID.Shop),
                (decor.packageButton, FeaturesID.Chest) })
                button.gameObject.AddComponent<FeaturesButtonController>().id = id;
            decor.decorShopManager.buyButtonImage.name = "BuyButton";
            decor.decorShopManager.firstDecorateButtonGO.name = "Decor Category";   // the Wall Lamp's, the first; its copies are numbered
            ScrollContainer wheel = decor.decorShopManager.scrollContainer;
            wheel.unitPos = new Vector2(0, 100);
            for (int i = 0; i < 3; i++)
                new GameObject("ScrollItem", typeof(Image), typeof(ScrollItem)).transform.SetParent(wheel.transform, false);
        } },
        { SceneID.HiddenObjectScene, () => {
            // The items' container holds the background (its first child, on the items' layer 8: a
            // tap on it is a miss), particle pools that grow, and no memory-flash start text (that
            // mode makes its own: the field holds a destroyed object, which is null to the game).
            // The controller tallies the round's coins (paid at its end); the hint buttons are
            // named as the dialogues name them.
            GameObject items = PlayerHost.CreateRoot("HOSystem", "HOSystem", typeof(HOSystem));
            HiddenObjectSceneController ho = PlayerHost.CreateRoot("HiddenObjectSceneController", "GameController", typeof(CoinsManager), typeof(HiddenObjectSceneController))
                .GetComponent<HiddenObjectSceneController>();
            ho.GetComponent<CoinsManager>().isGlobal = false;
            HOSystem hoSystem = items.GetComponent<HOSystem>();
            hoSystem.backgroundSR.gameObject.layer = 8;
            hoSystem.foundParticlePool.AutoResize = hoSystem.hintParticlePool.AutoResize = true;
            UnityEngine.Object.DestroyImmediate(hoSystem.memoryFlashStartTextGO);
            foreach (Transform child in items.transform) PlayerHost.SetChildren(child.gameObject);
            ho.uiCanvas = UICanvas(ho.timerManager);
            ho.hintButtons = new[] { "Magnifier Hint", "Binoculars Hint", "Magnet Hint" }.Select(n => ho.uiCanvas.transform.Find(n).gameObject).ToArray();
        } },
        { SceneID.Match3Scene, () => PlayerHost.CreateRoot("FieldAssistant", null, typeof(FieldAssistant), typeof(SessionAssistant)) },
        { SceneID.JigsawScene, () => {
            // The controller's object is the puzzle too: the results window looks the jigsaw up there.
            GameObject jigsaw = PlayerHost.CreateRoot("JigsawSceneController", "GameController", typeof(JigsawSceneController), typeof(CustomJigsawPuzzle));
            jigsaw.GetComponent<JigsawSceneController>().puzzle = jigsaw;
            UICanvas(jigsaw.GetComponent<CustomJigsawPuzzle>().timerController);
        } },
        { SceneID.OnetScene, () => UICanvas(PlayerHost.CreateRoot("OnetGameController", "GameController", typeof(OnetGameDataController), typeof(OnetGameController))
            .GetComponent<OnetGameDataController>().gameTimerController) },
        { SceneID.PairsScene, () => UICanvas(PlayerHost.CreateRoot("PairsSceneController", "GameController", typeof(PairsSceneController))
            .GetComponent<PairsSceneController>().timerController) },
        { SceneID.SquarePuzzleScene, () => {
            // The board that cuts the scene's picture (the first of the puzzle pictures) into pieces.
            GameObject square = PlayerHost.CreateRoot("SquarePuzzleController", "GameController", typeof(SquarePuzzleController));
            PlayerHost.CreateRoot("SquarePuzzleSystem", null, typeof(SquarePuzzleSystem))
                .GetComponent<SquarePuzzleSystem>().puzzleImgSR.sprite = Resources.Load<Sprite>("JigsawScene/01");
            UICanvas(square.GetComponent<SquarePuzzleController>().gameTimerController);
        } },
        { SceneID.WordSearchScene, () => PlayerHost.CreateRoot("WordSearchController", "GameController", typeof(WordSearch.WordSearchController)) },
    };

    // A level scene's UI canvas, which the results window finds by its tag to give the timer slider
    // back to: the timer sits on it.
    static GameObject UICanvas(Component timer)
    {
        GameObject canvas = PlayerHost.CreateRoot("UI Canvas", "UICanvas", typeof(Canvas));
        timer.transform.SetParent(canvas.transform, false);
        return canvas;
    }

    // The mini-games of the level sequence hold the button that skips them (the Pairs tutorial points
    // at it), its fill empty as the scenes set it.
    static readonly SceneID[] skippable = { SceneID.OnetScene, SceneID.PairsScene, SceneID.JigsawScene, SceneID.SquarePuzzleScene, SceneID.WordSearchScene };

    // The content of the prefabs that the game relies on: the counters shown over windows, the
    // title menu over the decor scene, the data consent dialog, the rating's five stars, a
    // package's row (its buy button holds the price), the opened package's reward slots (six and the bonus), the craft window's two tabs (craft, decor
    // collection, by their names) and a craft tile's slots for a recipe's four materials; the mini-game
    // window's play button by its name; the shop's three tabs, the daily login's five days, the daily quests' two quests, the
    // special offers, the sale windows' three bundles, an achievement's three stars, the event
    // window's two prize slots and the achievement teaser's two slots.
    static void Prefab(string path, GameObject prefab)
    {
        if (path == "AllScene/Coins Panel") prefab.AddComponent<CoinsPanelController>().type = GlobalPanelType.Coin;
        if (path == "AllScene/Experience Panel") prefab.AddComponent<ExperiencePanelController>().type = GlobalPanelType.Experience;
        if (path == "AllScene/Gems Panel") prefab.AddComponent<GemsPanelController>().type = GlobalPanelType.Gem;
        if (path == "DecorScene/Loading Title") prefab.AddComponent<OverlayMenuController>();
        if (path == "InitScene/Meldazo GDPR") prefab.AddComponent<GDPRUIController>();
        if (path == "Windows/Decor/WReviewApp")
        {
            WReviewApp review = prefab.GetComponent<WReviewApp>();
            for (int i = 1; i <= 5; i++) review.stars.Add(review.transform.Find("Star " + i).GetComponent<Image>());
        }
        if (path == "Windows/Decor/WPackages")
            PlayerHost.SetChildren(prefab.GetComponent<WPackages>().listGOTemplate, "Buy Button/Current Price Text", "Buy Button/Strike Price Container",
                "Title", "Stripe/Text", "Icon", "Cheat Quad", "Info Button", "Ribbon/Text", "Free Text", "Amount Text");
        if (path == "Windows/Decor/WOpenPackage")
        {
            WOpenPackage package = prefab.GetComponent<WOpenPackage>();
            package.rewardGOAr = new GameObject[7];
            for (int i = 0; i < 7; i++) package.rewardGOAr[i] = package.transform.Find("Reward " + i).gameObject;
        }
        if (path == "Windows/Decor/WCraft")
        {
            WCraft craft = prefab.GetComponent<WCraft>();
            CraftItemTileController tile = craft.itemCollectionTemplate.GetComponent<CraftItemTileController>();
            for (int i = 0; i < 4; i++) tile.CraftMaterialsGO.Add(tile.transform.Find("Material " + i).gameObject);
            foreach (string tab in new[] { "Craft Tab", "Decor Collection Tab" }) craft.tabs.Add(craft.tabContainer.transform.Find(tab).GetComponent<Button>());
        }
        if (path == "Windows/Decor/WMiniGame") prefab.GetComponent<WMiniGame>().playBtn.name = "Play Btn";
        if (path == "Windows/Decor/WIAP")
            foreach (string tab in new[] { "Hint", "Gem", "Special" })
                prefab.GetComponent<WIAP>().IAPTabs.Add(prefab.transform.Find("Tabs/" + tab).gameObject);
        if (path == "Windows/Decor/WDailyLogin")
            for (int i = 0; i < 5; i++) prefab.GetComponent<WDailyLogin>().Items.Add(prefab.transform.Find("Day " + (i + 1)).gameObject);
        if (path == "Windows/Decor/WDailyQuest")
        {
            WDailyQuest quests = prefab.GetComponent<WDailyQuest>();
            for (int i = 0; i < 2; i++) quests.tabs.Add(quests.tabContainer.transform.Find("Tab " + i).GetComponent<Button>());
            T[] Both<T>(string part) where T : Component => new[] { 1, 2 }.Select(n => quests.dailyQuestContainer.transform.Find("Quest " + n + "/" + part).GetComponent<T>()).ToArray();
            quests.iconAr = Both<Image>("Icon");
            quests.amountTxtAr = Both<TMPro.TextMeshProUGUI>("Amount");
            quests.descAr = Both<TMPro.TextMeshProUGUI>("Description");
            quests.progressAr = Both<TMPro.TextMeshProUGUI>("Progress");
            quests.questBtn = Both<Button>("Claim");
            quests.questController.transform.SetParent(quests.questContainer.transform, false);   // the room quest's tab
        }
        if (path == "DecorScene/Normal Special Offer") prefab.AddComponent<AlveZo.Assets.Scripts.Model.SpecialOffer>();
        if (path == "DecorScene/Double Special Offer")
            for (int i = 0; i < 2; i++) prefab.transform.Find("Offer " + i).gameObject.AddComponent<AlveZo.Assets.Scripts.Model.SpecialOffer>();
        if (path == "Windows/Decor/WBlackFriday")
            for (int i = 0; i < 3; i++) prefab.GetComponent<WBlackFriday>().offerLists.Add(prefab.transform.Find("Offer " + i).gameObject.AddComponent<BlackFriday>());
        if (path == "Windows/Decor/WChristmasIAP")
            for (int i = 0; i < 3; i++) prefab.GetComponent<WChristmasIAP>().offerLists.Add(prefab.transform.Find("Offer " + i).gameObject.AddComponent<ChristmasIAP>());
        if (path == "Windows/Decor/WAchievement")
        {
            AchievementItemController row = prefab.GetComponent<WAchievement>().itemTemplate;
            for (int i = 0; i < 3; i++) row.starList.Add(row.transform.Find("Star " + i).GetComponent<Image>());
        }
        if (path == "Windows/Decor/WEvent")
            for (int i = 0; i < 2; i++) prefab.GetComponent<WEvent>().prizeGOs.Add(prefab.transform.Find("Prize " + i).gameObject);
        if (path == "AllScene/AchievementTeaser")
        {
            AchievementTeaserController teaser = prefab.AddComponent<AchievementTeaserController>();
            teaser.itemList = new AchievementTeaserItem[2];
            for (int i = 0; i < 2; i++) teaser.itemList[i] = prefab.transform.Find("Item " + i).gameObject.AddComponent<AchievementTeaserItem>();
        }
    }

    public static SceneSpec[] All()
    {
        PlayerHost.PrefabMade = Prefab;
        return Enum.GetValues(typeof(SceneID)).Cast<SceneID>().OrderBy(id => (int)id).Select(id => new SceneSpec
        {
            Name = id.ToString(),
            Build = () =>
            {
                PlayerHost.CreateRoot("Main Camera", "MainCamera", typeof(Camera));
                roots[id]();
                if (skippable.Contains(id))
                    PlayerHost.CreateRoot("Skip Button", null, typeof(SkipController)).GetComponent<SkipController>().fill.fillAmount = 0;
            }
        }).ToArray();
    }
}
