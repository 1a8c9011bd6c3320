using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The puzzle mini-games as a player plays them from the decor menu, with the host's steps. The
// story's puzzles come later in the level sequence: a test sets the saved level counter as the
// game's save holds it after that many levels, and puts it back after.
public class PuzzlesTests
{
    static PlayerData Data { get { return SaveManager.playerData; } }

    // The loading curtain's "click to continue", then the level's scene.
    static void Continue(string scene)
    {
        Assert.True(PlayerHost.RunUntil(() => Core.Instance.isLoadingScene, 60));
        Program.Tap("Loading Screen");
        Assert.True(PlayerHost.RunUntil(() => !Core.Instance.isLoadingScene, 3000));
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        PlayerHost.RunFrames(60);   // the save is written half a second after
    }

    // The decor menu's play at the given story level; returns the level counter to put back.
    static int Play(int level, string scene)
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        int before = Data.currentLevelPlayed;
        Data.currentLevelPlayed = level;
        decor.playButton.onClick.Invoke();
        Continue(scene);
        return before;
    }

    // The result window is open (and the save it makes written).
    static void Window<T>() where T : Component
    {
        Assert.True(PlayerHost.RunUntil(() => Core.Instance.windowManager.currentActiveWindow != null, 600));
        PlayerHost.RunFrames(60);   // the save is written half a second after
        Assert.NotNull(Core.Instance.windowManager.currentActiveWindow.GetComponent<T>());
    }

    // The decor menu's mini-game window, which spends the tickets.
    static WMiniGame Tickets()
    {
        GameRun.ToDecorScene().minigameButton.onClick.Invoke();
        PlayerHost.RunFrames(60);
        return Core.Instance.windowManager.GetWindowController<WMiniGame>();
    }

    static void Back(int level)
    {
        Data.currentLevelPlayed = level;
        GameRun.ToDecorScene();
    }

    [Fact]
    public void SquarePuzzleTurnsEachTappedPieceAndPaysWhenAllAreUpright()
    {
        int before = Play(1, "SquarePuzzleScene");
        double coins = Data.totalCoins;
        int played = Data.currentSquarePuzzlePlayed;
        SquarePuzzleSystem board = SquarePuzzleSystem.main;
        Assert.Equal((int)DialogueID.Puzzle_Tutorial_1, Core.Instance.dialogueManager.currentDialogueId);
        Program.Press("DialogueManager", "OnButtonClick", "button1");
        Program.Press("DialogueManager", "OnButtonClick", "button1");

        SquarePuzzlePiece first = board.piecesAr[0];
        while (!first.CurrentlyTrue) Program.Tap(first.name);
        Assert.Equal(1, board.piecesComplete);
        Assert.False(Core.Instance.dialogueManager.IsShowing);   // the tutorial ends at the first tap
        Program.Tap(first.name);                                   // turned away again
        Assert.Equal(0, board.piecesComplete);
        foreach (SquarePuzzlePiece piece in board.piecesAr)
            while (!piece.CurrentlyTrue)
            {
                Assert.True(board.clickEnable);                    // not complete while one is turned
                Program.Tap(piece.name);
            }
        Assert.Equal(board.piecesAr.Count, board.piecesComplete);
        Assert.False(board.clickEnable);

        Window<Windows.SquarePuzzle.WLevelComplete>();
        double left = board.squarePuzzleController.gameTimerController.getValue();
        Assert.Equal(coins + MoneyWorth.COMPLETION_BONUS + left * 0.4f + board.piecesAr.Count, Data.totalCoins, 3);
        PlayerData saved = SaveManager.LoadGame();
        Assert.Equal(2, saved.currentLevelPlayed);
        Assert.Equal(played + 1, saved.currentSquarePuzzlePlayed);
        Assert.Equal(Data.totalCoins, saved.totalCoins, 3);
        Back(before);
    }

    [Fact]
    public void JigsawIsSolvedByDraggingEveryPieceHome()
    {
        int before = Play(10, "JigsawScene");
        double coins = Data.totalCoins;
        CustomJigsawPuzzle puzzle = GameObject.FindGameObjectWithTag("GameController").GetComponent<CustomJigsawPuzzle>();
        Assert.Equal(12, puzzle.pieceCount);                       // the level's "4 x 3"
        for (int row = 0; row < 3; row++) for (int column = 0; column < 4; column++) Program.Drag("piece_" + row + "_" + column);

        Window<Windows.JigSaw.WLevelComplete>();
        Assert.True(puzzle.solved);
        Assert.Equal(coins + MoneyWorth.COMPLETION_BONUS + Math.Floor(puzzle.timerController.slider.value / 5) * 2 + 12, Data.totalCoins, 3);
        PlayerData saved = SaveManager.LoadGame();
        Assert.Equal(11, saved.currentLevelPlayed);
        Assert.Equal(Data.totalCoins, saved.totalCoins, 3);
        Back(before);
    }

    [Fact]
    public void WordSearchOpensOnTheKit()
    {
        int before = Play(14, "WordSearchScene");
        Assert.Equal(LevelingManager.WORDSEARCH, Core.Instance.loadingController.gameModeText.text);
        Back(before);
    }

    [Fact]
    public void MatchThreeSpendsATicketPlaysTheCatalogLevelAndItsWindowPays()
    {
        WMiniGame tickets = Tickets();
        Data.totalTickets = 2;
        Data.lastTicketsTimeUpdated = DateTime.UtcNow;
        tickets.Play();
        Continue("Match3Scene");
        Assert.Equal(1, SaveManager.LoadGame().totalTickets);
        Assert.Equal(LevelingManager.LevelMode.Minigame, LevelingManager.levelMode);

        Data.currentM3CollectPlayed = 0;
        Level.LoadLevel(0);                                        // as the kit starts its level
        Assert.Equal(1, LevelProfile.main.level);                  // the catalog's first Collect level
        Assert.Equal(new[] { 5, 5, 5, 5, 0, 0 }, LevelProfile.main.countOfEachTargetCount);

        double coins = Data.totalCoins;
        Core.Instance.windowManager.ShowWindow("M3/WLevelComplete", new Windows.M3.WLevelCompleteData { itemsCollected = 20, timeBonus = 12 });
        Window<Windows.M3.WLevelComplete>();
        Assert.Equal(coins + MoneyWorth.COMPLETION_BONUS + 12, Data.totalCoins, 3);
        Assert.Equal(Data.totalCoins, SaveManager.LoadGame().totalCoins, 3);
        Program.Press("WLevelComplete", "OnButtonClick", "next_level");   // the next one, for a ticket
        Continue("Match3Scene");
        Assert.Equal(0, Data.totalTickets);
        GameRun.ToDecorScene();
    }

    [Fact]
    public void TicketsAreSpentOnlyWhenHeldAndComeBackOneInTwoHours()
    {
        WMiniGame tickets = Tickets();
        Data.totalTickets = 0;
        tickets.Play();                                            // no ticket, and no ad below level 10: nothing
        PlayerHost.RunFrames(60);
        Assert.False(Core.Instance.isLoadingScene);

        Data.totalTickets = WMiniGame.currentMaxTicket;
        Data.lastTicketsTimeUpdated = DateTime.MinValue;
        WMiniGame.ReduceTicket(1);                                 // leaving full starts the clock
        DateTime started = Data.lastTicketsTimeUpdated;
        Assert.True(DateTime.UtcNow - started < TimeSpan.FromMinutes(1));
        WMiniGame.ReduceTicket(1);
        Assert.Equal(started, Data.lastTicketsTimeUpdated);
        Assert.Equal(WMiniGame.currentMaxTicket - 2, Data.totalTickets);
        WMiniGame.ReduceTicket(Data.totalTickets + 1);
        Assert.Equal(WMiniGame.currentMaxTicket - 2, Data.totalTickets);

        Data.lastTicketsTimeUpdated = DateTime.UtcNow.AddHours(-5);   // two tickets and an hour on
        tickets.RefreshTime();
        Assert.Equal(WMiniGame.currentMaxTicket, Data.totalTickets);
        Assert.Equal(1, (DateTime.UtcNow - Data.lastTicketsTimeUpdated).TotalHours, 1);
        Core.Instance.windowManager.CloseAllWindow();
    }

    [Fact]
    public void JigsawPieceSnapsWithinThreeTenthsOfItsSmallerSide()
    {
        int before = Play(10, "JigsawScene");
        CustomJigsawPuzzle puzzle = GameObject.FindGameObjectWithTag("GameController").GetComponent<CustomJigsawPuzzle>();
        GameObject piece = GameObject.Find("piece_0_0");
        Vector3 home = puzzle.GetHomePosition(piece), side = piece.GetComponent<BoxCollider2D>().size;
        Action<float, float> dropAt = (dx, dy) => { puzzle.BeginDrag(piece); puzzle.Drag(home + new Vector3(dx, dy, 0) * side.x); puzzle.Drop(); };

        dropAt(0f, 0.32f);                                         // a piece of 4 x 3: near enough for its height only
        Assert.Equal(0, puzzle.piecesPlaced);
        dropAt(0.2f, -0.2f);
        Assert.Equal(home, piece.transform.position);
        dropAt(1f, 1f);                                            // a placed piece stays
        Assert.Equal(home, piece.transform.position);
        Assert.Equal("1/12", puzzle.targetText.text);
        Back(before);
    }
}
