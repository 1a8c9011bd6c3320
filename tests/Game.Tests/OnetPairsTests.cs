using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elvevan.Onet;
using Lean.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Onet and Pairs as a player meets them: the story level that plays them (level 18: Onet, level 5:
// Pairs; the tests set the saved level counter there as the game's save holds it), the tutorial's
// lines answered, taps on the tiles and cards, the level-complete window.
public class OnetPairsTests
{
    static PlayerData Data { get { return SaveManager.playerData; } }

    // From the decor menu's Play button to the level's scene, past the loading screen's "click to continue",
    // as a player who has seen level 4's tutorial, whose last line gives the daily quests (else the
    // decor scene that a skip or a pause goes back to starts it).
    static T PlayLevel<T>(int level, string scene)
    {
        GameRun.ToDecorScene();
        Data.dialogueShowed[12] = true;
        Core.Instance.dailyQuestManager.Initialize();
        Data.currentLevelPlayed = level;
        Program.Click("playButton");
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == scene, 3000));
        PlayerHost.RunFrames(120);
        Program.Tap("Loading Screen");
        Assert.True(PlayerHost.RunUntil(() => Core.Instance.loadingController.IsDoneTweenOut, 600));
        return GameObject.FindGameObjectWithTag("GameController").GetComponent<T>();
    }

    // The tutorial's lines that wait for a button.
    static void Answer()
    {
        DialogueManager talk = Core.Instance.dialogueManager;
        while (talk.IsShowing && talk.transform.Find("Container").gameObject.activeSelf && talk.firstButton.gameObject.activeSelf)
        {
            Program.Press("DialogueManager", "OnButtonClick", "button1");
            PlayerHost.RunFrames(30);
        }
    }

    static void Tap(string a, string b)
    {
        Answer();
        Program.Tap(a);
        Program.Tap(b);
        PlayerHost.RunFrames(60);
    }

    static void BackToDecor(int level, int onetLevel)
    {
        Data.currentLevelPlayed = level;
        Data.onetLevel = onetLevel;
        SaveManager.SaveGame();
        GameRun.ToDecorScene();
    }

    [Fact]
    public void OnetLevelIsClearedPairByPairAndPaysAndSavesItsCounter()
    {
        int level = Data.currentLevelPlayed, onetLevel = Data.onetLevel;
        try
        {
            OnetGameController onet = PlayLevel<OnetGameController>(18, "OnetScene");
            double coins = Data.totalCoins;
            Core.Instance.tipsAndFactsManager.buyDecorTipsFactCount = 0;   // a tip, not the decor hint of each fourth
            // What the board shows: each tile's slot and sprite.
            System.Func<Dictionary<string, string>> tiles = () => onet.slotsContainer.transform.Cast<Transform>()
                .ToDictionary(t => t.name, t => t.GetComponent<SpriteRenderer>().sprite.name);
            Assert.Equal(8, tiles().Count);

            var mixed = tiles().First(a => tiles().Any(b => b.Value != a.Value));
            Tap(mixed.Key, tiles().First(b => b.Value != mixed.Value).Key);
            Assert.Equal(8, tiles().Count);

            for (int i = 0; i < 30 && tiles().Count > 0; i++)
            {
                var shown = tiles();
                var pairs = shown.SelectMany(a => shown.Where(b => string.CompareOrdinal(a.Key, b.Key) < 0 && a.Value == b.Value).Select(b => (a.Key, b.Key)));
                var pair = pairs.ElementAt(i % pairs.Count());     // an unlinkable pair stays, another is tried
                Tap(pair.Item1, pair.Item2);
            }
            Assert.Empty(tiles());
            Answer();
            Assert.Equal("WLevelComplete", Core.Instance.windowManager.currentActiveWindow?.name);
            Assert.StartsWith("Mahjong " + LeanLocalization.GetTranslationText("fun_facts") + ": ",   // both its rows are fun facts
                Core.Instance.windowManager.currentActiveWindow.GetComponent<Windows.Onet.WLevelComplete>().tipsText.text);

            PlayerData saved = GameRun.Saved();
            Assert.Equal(19, saved.currentLevelPlayed);
            Assert.Equal(onetLevel + 1, saved.onetLevel);
            Assert.True(saved.totalCoins >= coins + MoneyWorth.COMPLETION_BONUS + 4);
            Assert.True(Data.dialogueShowed[9]);
        }
        finally { BackToDecor(level, onetLevel); }
    }

    [Fact]
    public void PairsLevelIsClearedPairByPairAndPaysAndAdvances()
    {
        int level = Data.currentLevelPlayed;
        try
        {
            PairsSceneController pairs = PlayLevel<PairsSceneController>(5, "PairsScene");
            double coins = Data.totalCoins;
            List<Card> cards = pairs.cardContainer.GetComponentsInChildren<Card>().ToList();
            Assert.Equal(18, cards.Count);                     // the level's goal, 6 x 3

            // The faces, as a player who has seen them all.
            foreach (var face in cards.GroupBy(c => c.OpenCard.name))
                for (int i = 0; i + 1 < face.Count(); i += 2)
                    Tap(face.ElementAt(i).name, face.ElementAt(i + 1).name);
            Answer();
            Assert.Equal("WLevelComplete", Core.Instance.windowManager.currentActiveWindow?.name);

            PlayerData saved = GameRun.Saved();
            Assert.Equal(6, saved.currentLevelPlayed);
            Assert.True(saved.totalCoins >= coins + MoneyWorth.COMPLETION_BONUS + 18);
        }
        finally { BackToDecor(level, Data.onetLevel); }
    }

    [Fact]
    public void PairsMismatchTurnsBothCardsBackAndAMatchRemovesThem()
    {
        int level = Data.currentLevelPlayed;
        try
        {
            PairsSceneController pairs = PlayLevel<PairsSceneController>(5, "PairsScene");
            List<Card> cards = pairs.cardContainer.GetComponentsInChildren<Card>().ToList();
            Card first = cards[0], other = cards.First(c => c.OpenCard.name != first.OpenCard.name);
            Card same = cards.Skip(1).First(c => c.OpenCard.name == first.OpenCard.name);

            Tap(first.name, other.name);
            PlayerHost.RunFrames(30);
            Assert.False(first.isOpen || other.isOpen);
            Assert.Equal(first.CloseCard, first.GetComponent<SpriteRenderer>().sprite);
            Assert.Equal("0 / 9", pairs.targetText.text);

            Tap(first.name, same.name);
            Assert.True(first == null && same == null && other != null);
            Assert.Equal("1 / 9", pairs.targetText.text);
            Answer();
        }
        finally { BackToDecor(level, Data.onetLevel); }
    }

    [Fact]
    public void PauseStopsTheClockResumeTakesAPairAndLeaveGoesHomeWithTheLevelUncounted()
    {
        int level = Data.currentLevelPlayed;
        try
        {
            PairsSceneController pairs = PlayLevel<PairsSceneController>(5, "PairsScene");
            Answer();
            List<Card> cards = pairs.cardContainer.GetComponentsInChildren<Card>().ToList();
            Card first = cards[0], same = cards.Skip(1).First(c => c.OpenCard.name == first.OpenCard.name);

            Program.Press("PairsSceneController", "OnButtonClicked", "pause");
            float clock = pairs.timerController.getValue();
            PlayerHost.RunFrames(300);
            Assert.Equal(clock, pairs.timerController.getValue());
            Program.Press("WPauseGame", "OnButtonClick", "resume");
            PlayerHost.RunFrames(30);
            Tap(first.name, same.name);
            Assert.True(first == null && same == null);
            Assert.True(pairs.timerController.getValue() < clock);

            Program.Press("PairsSceneController", "OnButtonClicked", "pause");
            Program.Press("WPauseGame", "OnButtonClick", "leave");
            Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "DecorScene", 600));
            PlayerHost.RunFrames(60);
            Program.Tap("Loading Screen");
            Assert.True(PlayerHost.RunUntil(() => !Core.Instance.isLoadingScene, 600));
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(5, GameRun.Saved().currentLevelPlayed);
        }
        finally { BackToDecor(level, Data.onetLevel); }
    }

    // Pairs (level 5) past its tutorial's first pair, the skip filled (30 s) and its window open, with
    // the gems and the day's skips given; they and the level are put back after the test.
    static void SkipAtPairs(int gems, int skips, System.Action test)
    {
        int level = Data.currentLevelPlayed, savedGems = Data.totalGems, savedSkips = Data.skipMinigameCount;
        try
        {
            PairsSceneController pairs = PlayLevel<PairsSceneController>(5, "PairsScene");
            List<Card> cards = pairs.cardContainer.GetComponentsInChildren<Card>().ToList();
            Tap(cards[0].name, cards.Skip(1).First(c => c.OpenCard.name == cards[0].OpenCard.name).name);
            Answer();
            Data.totalGems = gems;
            Data.skipMinigameCount = skips;
            PlayerHost.RunFrames(1800);
            Program.Press("Skip Button", "onSkipClick");
            PlayerHost.RunFrames(60);
            test();
        }
        finally
        {
            Data.totalGems = savedGems;
            Data.skipMinigameCount = savedSkips;
            BackToDecor(level, Data.onetLevel);
        }
    }

    [Fact]
    public void SkipPaysGemsCountsTheLevelAsPlayedAndGoesBackToTheDecorScene()
    {
        SkipAtPairs(7, 2, () =>
        {
            double coins = Data.totalCoins;
            Program.Press("WSkipMiniGame", "OnButtonClick", "skip");
            Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "DecorScene", 3000));
            PlayerHost.RunFrames(120);
            Program.Tap("Loading Screen");
            PlayerData saved = GameRun.Saved();
            Assert.Equal((6, 2, 3, coins), (saved.currentLevelPlayed, saved.totalGems, saved.skipMinigameCount, saved.totalCoins));
        });
    }

    [Fact]
    public void SkipIsRefusedPastTheDaysLimitAndWithTooFewGems()
    {
        SkipAtPairs(10, SkipController.SKIP_LIMIT, () =>
        {
            Program.Press("WSkipMiniGame", "OnButtonClick", "skip");
            PlayerHost.RunFrames(60);
            Assert.Equal(("WInfo", 5, 10), (Core.Instance.windowManager.currentActiveWindow?.name, Data.currentLevelPlayed, Data.totalGems));
            Program.Press("WInfo", "OnButtonClick", "close");
            Data.skipMinigameCount = 0;
            Data.totalGems = 4;
            PlayerHost.RunFrames(60);
            Program.Press("WSkipMiniGame", "OnButtonClick", "skip");
            PlayerHost.RunFrames(300);
            Assert.Equal(("PairsScene", 5, 4, 0), (SceneManager.GetActiveScene().name, Data.currentLevelPlayed, Data.totalGems, Data.skipMinigameCount));
        });
    }

    // The first Onet level's board as the scene builds it (board_data/Fix/1: a 6 x 4 frame, tiles in
    // slots 7-10 and 13-16), laid out by the test: its contents in those slots, -1 for none.
    static void OnFirstBoard(System.Action<OnetGameController, Board> test, params int[] contents)
    {
        int level = Data.currentLevelPlayed, onetLevel = Data.onetLevel;
        Data.onetLevel = 0;
        try
        {
            OnetGameController onet = PlayLevel<OnetGameController>(18, "OnetScene");
            Board board = (Board)typeof(OnetGameController).GetField("board", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(onet);
            for (int i = 0; i < 8; i++) board.SetContent(i < 4 ? 7 + i : 9 + i, contents[i]);
            test(onet, board);
        }
        finally { BackToDecor(level, onetLevel); }
    }

    [Fact]
    public void OnetRoutesRunThroughEmptySlotsWithAtMostTwoTurns()
    {
        OnFirstBoard((onet, board) =>
        {
            Assert.Empty(onet.TryMatch(7, 16));                    // every way round the middle tiles turns three times
            board.SetContent(10, 0);
            // Round the tiles between them and below them, over the empty top row: two turns.
            Assert.Equal(new[] { Direction.Up, Direction.Right, Direction.Right, Direction.Right, Direction.Down }, onet.TryMatch(7, 10));
        }, 0, 1, 1, 1, 1, 1, 1, 0);
    }

    [Fact]
    public void OnetCrossedPairsHaveNoMoveUntilTheyAreDealtAgain()
    {
        OnFirstBoard((onet, board) =>
        {
            Assert.Null(board.GetFirstPossibleMove());
            Assert.NotNull(onet.ShuffleToPossibleMove());
            Assert.NotNull(board.GetFirstPossibleMove());
            Assert.Equal(new[] { 8, 9, 14, 15 }, board.GetContentsCopy().Keys.OrderBy(k => k));
            Assert.Equal(new[] { 0, 0, 1, 1 }, board.GetContentsCopy().Values.OrderBy(v => v));
        }, -1, 0, 1, -1, -1, 1, 0, -1);
    }
}
