/*
 * Builds and runs the rotation puzzle. The board image is cut into square tiles, each set at its
 * place and given one to three random quarter turns. A tap rotates a tile, and a release checks
 * whether every tile is back at Down. Awake reads the grid size and resets the game condition.
 * Start sets main, builds the tiles and enables clicking. CompleteLevel freezes the timer and
 * records progress, quests and rewards. It then opens the level-complete window 1.5 seconds later.
 */
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine;
using DG.Tweening;

public class SquarePuzzleSystem : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it is only set for this object once Start has run.
    /// </summary>
    public static SquarePuzzleSystem main;
    [HideInInspector]
    public int pieceHorCount;
    [HideInInspector]
    public int pieceVerCount;
    [HideInInspector]
    public List<SquarePuzzlePiece> piecesAr;
    public SpriteRenderer puzzleImgSR;
    public SquarePuzzleController squarePuzzleController;
    [HideInInspector]
    public TapGesture tapGesture;
    [HideInInspector]
    public ReleaseGesture releaseGesture;
    private SquarePuzzlePiece currentlySelectedPiece;
    /// <summary>
    /// Gates taps, releases and the controller's buttons. It is true only between the end of Start
    /// and CompleteLevel.
    /// </summary>
    public bool clickEnable;
    /// <summary>
    /// Goes up when a tap turns a tile to Down and down when a tap turns it off Down to Left. Since
    /// no tile starts at Down, it counts solved tiles from 0.
    /// </summary>
    public int piecesComplete;

    private void Awake()
    {
        piecesComplete = 0;
        clickEnable = false;
        piecesAr = new List<SquarePuzzlePiece>();

        // A story target such as "5x4" gives 5 columns and 4 rows, and every other case uses 4x3.
        // int.Parse throws if either side isn't an integer.
        if(LevelingManager.levelMode == LevelingManager.LevelMode.Story && LevelingManager.GetLevelTarget().IndexOf('x') != -1)
        {
            string[] xy = LevelingManager.GetLevelTarget().Trim().Split('x');
            pieceHorCount = int.Parse(xy[0]);
            pieceVerCount = int.Parse(xy[1]);
        }
        else
        {
            pieceHorCount = 4;
            pieceVerCount = 3;
        }

        Singleton<Core>.Instance.GameCondition.Clear();
        Singleton<Core>.Instance.GameCondition.game = Game.SquarePuzzle;
    }

    // Use this for initialization
    void Start()
    {
        main = this;
        Sprite[] ss = Resources.LoadAll<Sprite>("JigsawScene");
        // In story mode after at least one square puzzle has been played, a random sprite from
        // Resources/JigsawScene replaces the scene's sprite.
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Story && SaveManager.playerData.currentSquarePuzzlePlayed > 0)
        {
            int idx = Random.Range(0, ss.Length);
            puzzleImgSR.sprite = ss[idx];
        }
        Texture2D t = puzzleImgSR.sprite.texture;

        // The puzzle uses 70% of the texture. A 1000x800 texture gives 700x560.
        int puzzleWidth = (int)System.Math.Floor(t.width * 0.7);
        int puzzleHeight = (int)System.Math.Floor(t.height * 0.7);
        // The tile side comes from the height and the row count: 560/4 = 140. With 6 columns,
        // 6*140 = 840 exceeds 700, so the columns drop to 700/140 = 5. The division is an integer
        // one before the multiply by 1f.
        int pieceSize = puzzleHeight / pieceVerCount;
        if (pieceSize * pieceHorCount > puzzleWidth)
        {
            pieceHorCount = (int)System.Math.Floor(puzzleWidth / pieceSize * 1f);
        }
        if (pieceSize * pieceVerCount > puzzleHeight)
        {
            pieceVerCount = (int)System.Math.Floor(puzzleHeight / pieceSize * 1f);
        }

        // Half the unused pixels converted at 100 px per unit centers the grid. For example, 40
        // leftover pixels give 0.2 units.
        float offsetX = (puzzleWidth - (pieceHorCount * pieceSize)) / 200f;
        float offsetY = (puzzleHeight - (pieceVerCount * pieceSize)) / 200f;

        squarePuzzleController.boardBase.gameObject.transform.localScale = new Vector2((pieceHorCount * pieceSize) / 631f + 0.05f, (puzzleHeight + 35) / 473f);

        // Each entry is a tile's lower-left corner in texture pixels, and texture y starts at the
        // bottom.
        List<Vector2> order = new List<Vector2>();
        for (int i = 0; i < pieceVerCount; i++)
        {
            for (int j = 0; j < pieceHorCount; j++)
            {
                order.Add(new Vector2(j * pieceSize, i * pieceSize));
            }
        }
        for (int i = 0; i < order.Count; i++)
        {
            // The centered pivot makes the quarter turns spin around the tile's middle. The
            // default 100 pixels per unit matches the /100 used in positioning.
            Sprite sr = Sprite.Create(t, new Rect(order[i].x, order[i].y, pieceSize, pieceSize), new Vector2(0.5f, 0.5f));

            GameObject go = new GameObject("Puzzle Piece " + i);
            SpriteRenderer spriteRenderer = go.AddComponent<SpriteRenderer>();
            spriteRenderer.sprite = sr;

            // The tile's center in pixels is converted to units and shifted by half the puzzle
            // size plus the offset. With size 140, width 700 and offset 0, the first tile lands at
            // x = 0.7 - 3.5 = -2.8.
            go.transform.position = new Vector3(((order[i].x + (pieceSize / 2f)) / 100f) - (puzzleWidth / 200f) + offsetX, ((order[i].y + (pieceSize / 2f)) / 100f) - (puzzleHeight / 200f) + offsetY, 0);

            // SetParent keeps world positions, so moving this object to the origin later carries
            // every tile with it.
            go.transform.SetParent(this.gameObject.transform);
            // The upper bound is exclusive, so a tile gets 1 to 3 turns and never starts solved.
            int numToRo = Random.Range(1, 4);
            // The collider is what the tap raycast hits to find the piece.
            go.AddComponent<BoxCollider2D>();
            SquarePuzzlePiece sp = go.AddComponent<SquarePuzzlePiece>();
            for (int j = 0; j < numToRo; j++)
            {
                sp.Rotate();
            }
            piecesAr.Add(sp);
        }

        order.Clear();

        this.gameObject.transform.position = Vector3.zero;
        squarePuzzleController.UpdateText();
        clickEnable = true;
    }

    private void OnEnable()
    {
        // Both gestures must be on this same GameObject. OnDisable unsubscribes them unless Core
        // reports quitting.
        tapGesture = gameObject.GetComponent<TapGesture>();
        tapGesture.Tapped += OnObjectTouch;
		releaseGesture = gameObject.GetComponent<ReleaseGesture>();
		releaseGesture.Released += OnObjectRelease;
    }

    private void OnDisable()
    {
		if (Core.isQuitting)
			return;
        tapGesture.Tapped -= OnObjectTouch;
		releaseGesture.Released -= OnObjectRelease;
    }

    private void OnObjectTouch(object sender, System.EventArgs e)
    {
        if (!clickEnable) return;
        TouchScript.Hit.TouchHit hit;
        (sender as TapGesture).GetTargetHitResult(out hit);
        // A hit on a collider without a SquarePuzzlePiece yields null, and the tap is then
        // ignored.
        currentlySelectedPiece = hit.RaycastHit2D.collider.gameObject.GetComponent<SquarePuzzlePiece>();

        if (currentlySelectedPiece)
        {
            Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("clicked_puzzle");

            SoundManager.PlaySFX(SoundManager.LoadFromGroup("jigsaw_piece_down"), false, 0f, 0.7f);
            currentlySelectedPiece.Rotate();

            if (currentlySelectedPiece.CurrentlyTrue)
            {
                piecesComplete++;
            }
            else if (currentlySelectedPiece.State == SquarePuzzlePiece.Side.Left)
            {
                piecesComplete--;
            }
            squarePuzzleController.UpdateText();
        }
	}

	private void OnObjectRelease(object sender, System.EventArgs e)
	{
        if (!clickEnable) return;
        // Completion is detected on release, not on the tap that turned the last tile.
        currentlySelectedPiece = null;
        CheckPuzzle();
    }

    public void CheckPuzzle()
    {
        // Also the helper window's decline action. An empty piece list counts as solved.
        bool correct = true;
        for (int i = 0; i < piecesAr.Count; i++)
        {
            if (!piecesAr[i].CurrentlyTrue)
            {
                correct = false;
                break;
            }
        }

        if (correct)
        {
            CompleteLevel();
        }
    }

    public void CompleteLevel()
    {
        // Reached by a full board check or the plus cheat. Setting timeScale to 0 freezes the
        // timer, so the values read below stay fixed.
        clickEnable = false;
        squarePuzzleController.gameTimerController.timeScale = 0f;
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            SaveManager.playerData.eventData.playCount++;
        }
        else if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            LevelingManager.IncreaseLevelPlayed();
            WBonusPackage.IncreaseRequirementCounter();
        }
        Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_SQUAREPUZZLE);
        Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_MINIGAME);
        // The percent of time left. For example, 30 of 100 gives 30.
        Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.FINISH_SQUAREPUZZLE_WITH_TIMEREMAIN, (int)(squarePuzzleController.gameTimerController.getNormalizedValue() * 100));

        // 40% of the remaining time: 30 seconds left gives 12.
        double timeBonus = squarePuzzleController.gameTimerController.getValue() * 0.4f;

        // The percent of time used: (100 - 30) / 100 * 100 = 70.
        Singleton<Core>.Instance.GameCondition.Set(ConditionType.duration, (int)(((squarePuzzleController.gameTimerController.getMaxValue() - squarePuzzleController.gameTimerController.getValue()) / squarePuzzleController.gameTimerController.getMaxValue()) * 100));
        // Coins are the completion bonus plus the time bonus plus the tile count, truncated. A 5x4
        // grid with a 12 bonus adds 32 to the completion bonus.
        Singleton<Core>.Instance.GameCondition.Set(ConditionType.earn_coin, (int)(MoneyWorth.COMPLETION_BONUS + timeBonus + (pieceHorCount * pieceVerCount)));
        Singleton<Core>.Instance.GameCondition.Set(ConditionType.play_minigame, 1);
        WEvent.AddCompleteCount();
        WEvent.AddDailyCompleteCount();

        // The window gets the tile count, the time bonus and whether the helper was used.
        DOVirtual.DelayedCall(1.5f, () =>
        {
            Singleton<Core>.Instance.windowManager.ShowWindow("SquarePuzzle/WLevelComplete", new Windows.SquarePuzzle.WLevelCompleteData
            {
                piecesSolved = pieceHorCount * pieceVerCount,
                timeBonus = timeBonus,
                helperCalled = squarePuzzleController.helperCalled
            });
        });
    }

    private void Update()
    {
    }
}
