/*
 * Sets up the jigsaw scene when it starts. It initializes Core and finds the CustomJigsawPuzzle
 * component. It sizes the board from the level target in Story mode and uses 5x4 otherwise. It
 * fills the timer with the level time in Story mode and 120 otherwise, and loads one of twelve
 * random images from Resources.
 */
using UnityEngine;
using Elvevan.UI;
using Elvevan.Puzzles;

public class JigsawSceneController : MonoBehaviour {
    public GameObject puzzle;
    private CustomJigsawPuzzle jigsawPuzzle;
    private int puzzleImage = 1;
    private int sizeMode = 3;	// size of puzzle piece
    private int width = 6;	// size of puzzle
    private int height = 4;	// size of puzzle

    void Start() {
        Singleton<Core>.Instance.Init(null);
        if (puzzle != null) {
            // Looked up by type name; the as cast gives null if the component is missing or of
            // another type.
            jigsawPuzzle = puzzle.GetComponent("CustomJigsawPuzzle") as CustomJigsawPuzzle;
            if (jigsawPuzzle != null) {
                SetSize();
            }

            string[] piece = {"01","02","03","04","05","06","07","08","09","10","11","12"};
            int timer = LevelingManager.GetLevelTime();
            if(LevelingManager.levelMode != LevelingManager.LevelMode.Story)
            {
                timer = 120;
            }

            // Setting both maximum and current value makes the timer start full.
            jigsawPuzzle.timerController.setMaxValue(timer);
            jigsawPuzzle.timerController.setValue(timer);

            // Random.Range with ints excludes the upper bound, so the index runs from 0 to 11 and
            // can pick any of the twelve names.
            jigsawPuzzle.image = Resources.Load<Texture>("JigSawScene/" + piece[Random.Range(0, piece.Length)]); 
        }
    }


    private Vector2 GuiMousePosition()
    {
        var camera = Camera.main;
        var mousePosition = (Vector2)Input.mousePosition;
        var viewportMousePosition = camera.ScreenToViewportPoint(new Vector3(mousePosition.x, mousePosition.y, 0));
        // Flips y so the origin is at the top left: viewport y 0.25 on an 800-pixel-high camera
        // gives 600.
        mousePosition = new Vector2(viewportMousePosition.x * camera.pixelWidth, (1 - viewportMousePosition.y) * camera.pixelHeight);
        return mousePosition;
    }

    void Puzzle() {
    }

    void SetSize() {
        if(LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            // A target such as "6x4" gives width 6 and height 4. int.Parse throws if a part is not
            // a number.
            string[] values = LevelingManager.GetLevelTarget().Trim().Split('x');
            width = int.Parse(values[0]);
            height = int.Parse(values[1]);
        }
        else
        {
            width = 5;
            height = 4;
        }
        jigsawPuzzle.size = new Vector2(width, height);
    }

    void Pieces() {
        // sizeMode cycles through 1–5 on iPhone and Android, where 6 wraps to 1, and through 1–6
        // elsewhere.
        sizeMode += 1;
        if(Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.Android)
        {
            if (sizeMode == 6) {
                sizeMode = 1;
            }
        }
        
        if (sizeMode == 7) {
            sizeMode = 1;
        }
        SetSize();
    }

    void Restart() {
        // Builds two digits, each from 1 to 5, such as "34", and rerolls until the result differs
        // from the current top-left piece.
        string topLeft = "" + Mathf.Floor(Random.value * 5 + 1) + Mathf.Floor(Random.value * 5 + 1);
        while (jigsawPuzzle.topLeftPiece == topLeft) {
            topLeft = "" + Mathf.Floor(Random.value * 5 + 1) + Mathf.Floor(Random.value * 5 + 1);
        }
        jigsawPuzzle.topLeftPiece = topLeft;
    }

    string DispTime() {
        // 45 gives "45 seconds", while 90 gives "1.5 minutes".
        if (jigsawPuzzle.time < 60) {
            return string.Format("{0:0} seconds", jigsawPuzzle.time);
        }
        else {
            return string.Format("{0:0.0} minutes", jigsawPuzzle.time / 60);
        }
    }
}
