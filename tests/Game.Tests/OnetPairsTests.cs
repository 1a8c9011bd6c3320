using System.Collections.Generic;
using System.IO;
using System.Linq;
using Elvevan.Onet;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Onet and Pairs as a player meets them: the story level that plays them (level 18: Onet, level 5:
// Pairs; the tests set the saved level counter there as the game's save holds it), the tutorial's
// lines answered, taps on the tiles and cards, the level-complete window.
public class OnetPairsTests
{
    static PlayerData Data { get { return SaveManager.playerData; } }

    // From the decor menu's Play button to the level's scene, past the loading screen's "click to continue".
    static T PlayLevel<T>(int level, string scene)
    {
        GameRun.ToDecorScene();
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

    static PlayerData Saved()
    {
        PlayerHost.RunFrames(60);
        string saved = ES2.Load<string>(Path.Combine(Application.persistentDataPath, "playerData.sav"));
        return JsonConvert.DeserializeObject<PlayerData>(SaveManager.DecodeAndUncompressString(saved));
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

            PlayerData saved = Saved();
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

            PlayerData saved = Saved();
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

    // Fix/1's frame: 6 x 4 slots, a tile (content) only where the test puts one.
    static Board Frame(params (int slot, int content)[] tiles)
    {
        var path = BoardReader.ParsePath("[[0,1,2,3,4,5],[6,7,8,9,10,11],[12,13,14,15,16,17],[18,19,20,21,22,23]]");
        var board = new Board(new int[24], path, 1);
        foreach (var tile in tiles) board.SetContent(tile.slot, tile.content);
        return board;
    }

    [Fact]
    public void OnetRoutesRunThroughEmptySlotsWithAtMostTwoTurns()
    {
        Assert.Equal(new[] { Direction.Right }, Frame((7, 0), (8, 0)).GetRoute(7, 8));
        // Round the tiles between them and below them, over the empty top row: two turns.
        Assert.Equal(new[] { Direction.Up, Direction.Right, Direction.Right, Direction.Right, Direction.Down },
            Frame((7, 0), (8, 1), (9, 1), (10, 0), (13, 1), (14, 1), (15, 1), (16, 1)).GetRoute(7, 10));
        // Every way from slot 7 to slot 16 round the middle tiles turns three times.
        Assert.Empty(Frame((7, 0), (8, 1), (9, 1), (10, 1), (13, 1), (14, 1), (15, 1), (16, 0)).GetRoute(7, 16));

        Board blocked = Frame((7, 0), (8, 1), (9, 0), (13, 1), (14, 1), (15, 1));
        Assert.NotEmpty(blocked.GetRoute(7, 9));
        blocked.SetBlock(2, true);
        Assert.Empty(blocked.GetRoute(7, 9));
        Assert.DoesNotContain(2, blocked.GetPath().Keys);
    }

    [Fact]
    public void OnetCrossedPairsHaveNoMoveUntilTheyAreDealtAgain()
    {
        Board crossed = Frame((8, 0), (9, 1), (14, 1), (15, 0));
        Assert.Null(crossed.GetFirstPossibleMove());
        Assert.Null(Board.GetFirstPossibleMove(crossed.GetContentsCopy(), crossed.GetPath(), crossed.TurnsLimit));

        Dictionary<int, int> dealt = Board.Shuffle(crossed.GetContentsCopy(), 1);
        Assert.Equal(new[] { 8, 9, 14, 15 }, dealt.Keys.OrderBy(k => k));
        Assert.Equal(new[] { 0, 0, 1, 1 }, dealt.Values.OrderBy(v => v));
        Move move = Board.GetFirstPossibleMove(new Dictionary<int, int> { { 8, 0 }, { 9, 0 }, { 14, 1 }, { 15, 1 } }, crossed.GetPath(), 2);
        Assert.Equal((8, 9), (move.originId, move.targetId));
    }
}
