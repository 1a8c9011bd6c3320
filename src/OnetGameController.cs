/*
 * Runs one tile-matching board: it builds cards from a JSON layout, turns touches into pair
 * selections, removes matched pairs and keeps a known playable move available for hints. StartGame
 * clears any old cards, LoadBoard reads the layout and computes slot positions, and a shuffle
 * guarantees a first move. A card is then created for each occupied slot, and GameReadyEvent fires
 * once every card has finished growing in. A touch that begins highlights a card and a touch that
 * ends selects it; a second selection calls TryMatch, which asks Board for a route, empties both
 * slots and draws the path. AfterDestroyRoutine then ends the game or refreshes the stored move,
 * reshuffling when none exists. The cards dictionary and Board contents are both keyed by slot id,
 * and card names encode that id so touches can be mapped back.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Collections;
using TouchScript.Gestures;
using TouchScript.Hit;
using TouchScript.Utils;
using Elvevan.Onet;
using SimpleJSON;
using Lean.Localization;
using UnityEngine.UI;

public class OnetGameController : MonoBehaviour
{
    public GameObject slotsContainer;
    private MetaGesture metaGesture;
    public OnetGameDataController onetGameDataController;
    public UnityEngine.UI.Button helperButton;
    /// <summary>
    /// Slot id of the first card picked, or -1 when nothing is selected; Select compares the next
    /// pick against it.
    /// </summary>
    private int selectedCard1 = -1;
    private Board board;

    private Dictionary<string, Sprite> sprites;
    private Dictionary<int, string> spriteNames;

    /// <summary>
    /// World-unit spacing of the grid; tileHeight is 0.54, so rows overlap less than columns are
    /// spaced.
    /// </summary>
    private const float tileWidth = 0.59f;
    private const float tileHeight = 216f / 400f;

    private float firstXPosition;
    private float offsetHeight;
    private float firstYPosition;

    /// <summary>
    /// Indexed by slot id and filled by LoadBoard; CreateCard and ShowLine both read it, so it must
    /// match the current board.
    /// </summary>
    private Vector3[] slotPositions; // center of slot

    /// <summary>
    /// Nothing here assigns the X correction, so it stays 0; the Y correction lifts line points and
    /// glows 0.155 units above each slot position.
    /// </summary>
    private float cardCenterXCorrection;
    private float cardCenterYCorrection = 0.155f;

    /// <summary>
    /// Holds only live cards: DestroyCard removes an entry at once, even while that card's shrink
    /// animation is still running.
    /// </summary>
    private Dictionary<int, GameObject> cards; // key:id, value:gameObject

    public Sprite spriteHighlightGlow;
    private Color COLOR_SELECTED = new Color(0.5f, 1f, 0.25f);
    private Color COLOR_HIGHLIGHT = Color.yellow;
    /// <summary>
    /// Slot id of the card tinted by a touch in progress, or -1 when none is tinted.
    /// </summary>
    private int highlightedCard = -1;

    private Coroutine lineAnimationCoroutine;
    private Color COLOR_GLOW = new Color(0.2f, 0.3f, 1f);
    private string glowName = "glow";

    /// <summary>
    /// A move known to be playable on the current contents; used for hints and replaced when a
    /// match disturbs it.
    /// </summary>
    private Move possibleMove = null;

    public delegate void GameReadyEventHandler(bool state);
    public event GameReadyEventHandler GameReadyEvent;
    private bool isGameReady = false;
    public bool IsGameReady { get { return isGameReady; } }

    public delegate void GamePausedEventHandler(bool state);
    public event GamePausedEventHandler GamePausedEvent;
    private bool isPaused = false;
    public bool IsPaused { get { return isPaused; } }

    public bool HelperCalled { get; private set; }
    
    public delegate void CardsMatchedHandler(int originId, int targetId, int content, Direction[] directions);
    public event CardsMatchedHandler CardsMatched;

    public delegate void CardsBombedEventHandler(List<int> ids, int content);
    public event CardsBombedEventHandler CardsBombed;

    private bool bombState = false;

    public delegate void BombStateChangedHandler(bool state);
    public event BombStateChangedHandler BombStateChanged;

    private bool hintState = false;

    public delegate void HintStateChangedHandler(bool state);
    public event HintStateChangedHandler HintStateChanged;

    public delegate void GameEndedHandler();
    public event GameEndedHandler GameEnded;

    /// <summary>
    /// Seconds since the last accepted touch; Update shows a hint once it reaches 20.
    /// </summary>
    private float idleTime = 0f;

    private int totalPlayingCards;

    public int TotalPlayingCards { get { return totalPlayingCards; } }

    private int totalMatchedCount;

    public int TotalMactchedCount { get { return totalMatchedCount; } }

    private int totalBombedCount;

    public int TotalBombedCount { get { return totalBombedCount; } }

    private int totalCardsDestroyedCount;

    public int TotalCardsDestroyedCount { get { return totalCardsDestroyedCount; } }

    /// <summary>
    /// Needs a MetaGesture on slotsContainer; sprites are loaded once here and reused for every
    /// board.
    /// </summary>
    private void Awake()
    {
        cards = new Dictionary<int, GameObject>();
        sprites = LoadSprites();

        // listen to touch events on the Board
        metaGesture = slotsContainer.GetComponent<MetaGesture>();
        metaGesture.TouchBegan += OnBoardTouchBegan;
        metaGesture.TouchEnded += OnBoardTouchEnded;
    }

    private void OnEnable()
    {
        // Paired with the removal in OnDisable, so the timer calls TimerEmptyAction only while
        // this component is enabled.
        onetGameDataController.gameTimerController.TimerEmptyEvent.AddListener(TimerEmptyAction);
    }

    private void OnDisable()
    {
        // when ending main scene, this event is already removed (because it dynamically added to saved timer option, not UI instance)
        if (Core.isQuitting) return;
        onetGameDataController.gameTimerController.TimerEmptyEvent.RemoveListener(TimerEmptyAction);
    }

    private void TimerEmptyAction()
    {
        // The rescue button is offered only while no rescue has been used and an ad is ready;
        // otherwise running out of time does nothing here.
        if (!HelperCalled)
        {
            if (WrapperClass.IsAdReady(AdsID.Helper, AdsTarget.RescueHelper))
            {
                // show free button
                helperButton.gameObject.SetActive(true);
            }
        }
    }

    private void OnHelperSuccess()
    {
        // Nothing here resets HelperCalled, so after one rescue the button is not offered again
        // for the life of this component.
        HelperCalled = true;
        onetGameDataController.gameTimerController.setValue(onetGameDataController.gameTimerController.getMaxValue());
        helperButton.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// GameReadyEvent(false) is raised first so listeners block play while old cards shrink away
    /// and new ones grow in.
    /// </summary>
    public void StartGame(string boardName)
    {
        // stop game ready event until it done
        isGameReady = false;
        if (GameReadyEvent != null)
            GameReadyEvent.Invoke(isGameReady);

        // == reset all cards
        selectedCard1 = -1;
        // The keys are copied because DestroyCard removes entries from cards while the loop runs.
        List<int> keyList = new List<int>(cards.Keys);

        foreach (int key in keyList)
        {
            DestroyCard(key);
        }

        LoadBoard(boardName);

        // The shuffle runs before any card is built, so each card's sprite already matches the
        // shuffled content.
        possibleMove = ShuffleToPossibleMove();
        Dictionary<int, int> contents = board.GetContentsCopy();

        // Shared by every completion delegate: each grown card decrements it, and the last one
        // sets the game ready.
        int cardsToAnimate = contents.Count;

        foreach (KeyValuePair<int, int> kvPair in contents)
        {
            CreateCard(kvPair.Key, kvPair.Value,
                delegate {
                    cardsToAnimate--;
                    if (cardsToAnimate <= 0)
                    {
                        isGameReady = true;
                        if (GameReadyEvent != null)
                            GameReadyEvent.Invoke(isGameReady);   
                    }
                });
        }

		totalMatchedCount = 0;
        totalBombedCount = 0;
        totalCardsDestroyedCount = 0;
        // The goal for EndGame: the game ends when the destroyed count reaches this number of
        // occupied slots.
        totalPlayingCards = contents.Count;
        onetGameDataController.UpdateText();
    }

    public void HelperGame()
    {
        // Accepting the window calls OnHelperSuccess, which refills the timer.
        var WHelperData = new WHelperData()
        {
            description = LeanLocalization.GetTranslationText("ho_rescue_info"),
            acceptedAction = OnHelperSuccess,
            declinedAction = null
        };

        Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WHelper", WHelperData);
    }

    /// <summary>
    /// Hides the cards by deactivating them, so they can neither be seen nor hit by touches while
    /// paused.
    /// </summary>
    public void PauseGame()
    {
        foreach(var gameObject in cards.Values)
        {
            gameObject.SetActive(false);
        }

        isPaused = true;

        if (GamePausedEvent != null)
            GamePausedEvent(isPaused);
    }

    public void UnpauseGame()
    {
        foreach (var gameObject in cards.Values)
        {
            gameObject.SetActive(true);
        }

        isPaused = false;

        if (GamePausedEvent != null)
            GamePausedEvent(isPaused);
    }

    /// <summary>
    /// Loads all sprites from Resource
    /// </summary>
    public Dictionary<string, Sprite> LoadSprites()
    {
        // Fills the field and also returns it, so Awake's assignment stores the same dictionary. A
        // later sprite with a duplicate name replaces an earlier one.
        sprites = new Dictionary<string, Sprite>();

        var loadedSprites = Resources.LoadAll<Sprite>("OnetScreen");

        foreach (var sprite in loadedSprites)
        {
            this.sprites[sprite.name] = sprite;
        }

        return this.sprites;
    }

    /// <summary>
    /// The layout depends on the level mode. With onetLevel 7 and 10 random layouts, the random
    /// branch loads level_8 (7 % 10 + 1), and the fixed branch loads Fix/4 (7 % 4 + 1). At least
    /// one random layout must exist, because their count is the modulo divisor.
    /// </summary>
    private void LoadBoard(string filename)
    {
        string json = string.Empty;

        /// load based on level
        TextAsset[] levelRandoms = Resources.LoadAll<TextAsset>("board_data/Random");
        int levelRandomMax = levelRandoms.Length;
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            if (LevelingManager.PassedNormalLeveling)
            {
                // On random level
                int idLevel = (SaveManager.playerData.onetLevel % levelRandomMax) + 1; // Level scene start at 1 ; level_x start at level_1
                json = Resources.Load<TextAsset>("board_data/Random/level_" + idLevel).text;
            }
            else
            {
                // On fixed level
                json = Resources.Load<TextAsset>("board_data/Fix/" + (SaveManager.playerData.onetLevel % 4 + 1)).text; // Level scene start at 1 ; board_data/Fix start at board_data/Fix/1                
            }
        }
        else
        {
            int idLevel = (SaveManager.playerData.onetLevel % levelRandomMax) + 1; // Level scene start at 1 ; level_x start at level_1
            Debug.Log("Layout:" + idLevel);
            json = Resources.Load<TextAsset>("board_data/Random/level_" + idLevel).text;
        }

        JSONNode parsedJSON = JSON.Parse(json);

        int colCount = parsedJSON["col_count"].AsInt;

        int rowCount = parsedJSON["row_count"].AsInt;

        int slotCount = colCount * rowCount;

        // ToString passes each node's raw JSON text to the BoardReader parsers instead of walking
        // the node.
        var slotTypes = parsedJSON["slot_types"].ToString();

        var contentSlotTypes = BoardReader.ParseSlotTypes(slotTypes);

        var path = parsedJSON["path"].ToString();

        var wrappedPath = BoardReader.ParsePath(path);

        var variations = parsedJSON["variations"].ToString();

        var contentVariations = BoardReader.ParseVariations(variations);

        // Maps each content value to its sprite name; CreateCard and the reshuffle refresh look
        // sprites up through it.
        spriteNames = new Dictionary<int, string>();
        foreach (KeyValuePair<int, string> keyValuePair in contentVariations)
        {
            spriteNames[keyValuePair.Key] = keyValuePair.Value;
        }

        // The Board receives the number of variations as its count of distinct contents.
        board = new Board(contentSlotTypes, wrappedPath, contentVariations.Count);

        /* reading the contentSlotTypes
               2 = normal tile   => non empty block
               1 = marker tile   => non empty block
               0 = space         => empty space
              -1 = block         => empty block
            */

        int playableSlotCount = 0;

        // Slot types -1 become blocks, and type-1 marker slots are set not chainable until
        // AfterDestroyRoutine frees them. Only the type-1 slots are counted here.
        for (int i = 0; i < slotCount; i++)
        {
            if (contentSlotTypes[i] == -1)
            { // block
                board.SetBlock(i, true);
            }
            else if (contentSlotTypes[i] == 1)
            { // has marker
                board.SetChainable(i, false);
                playableSlotCount++;
            }
        }

        Debug.Log("Total tiles:" + playableSlotCount);
        // Centres the grid on the container. With 10 columns, firstX is -(5.9 - 0.59) / 2 =
        // -2.655, so the columns span -2.655 to +2.655. With 8 rows, firstY is (4.32 - 0.54) / 2 -
        // 0.3 = 1.59.
        firstXPosition = -(tileWidth * colCount - tileWidth) / 2f;
        offsetHeight = -0.3f;
        firstYPosition = (tileHeight * rowCount - tileHeight) / 2f + offsetHeight;
        slotPositions = new Vector3[slotCount];

        for (int i = 0; i < slotCount; i++)
        {
            // Slot i sits in column i % colCount and row i / colCount. For example, with 10
            // columns slot 23 is column 3, row 2: x = -0.885, y = 0.51, z = -0.023. Each later
            // slot is slightly nearer the camera.
            float xos = firstXPosition + (i % colCount) * (tileWidth);
            float yos = firstYPosition - Mathf.Floor(i / colCount) * tileHeight;
            float zos = i * -0.001f;

            slotPositions[i] = new Vector3(xos, yos, zos);
        }
    }

    /// <summary>
    /// Builds a card at its slot. The name "card_" + id is what ParseIdFromCardName reads back, and
    /// the collider is what touch raycasts hit. The sortingOrder 1000 + id draws later slots over
    /// earlier ones, while glows (2000) and the line (2001) stay above all cards.
    /// </summary>
    private GameObject CreateCard(int id, int content, UnityAction action = null)
    {
        GameObject card = new GameObject();
        card.name = "card_" + id;
        card.layer = 8;
        card.AddComponent(typeof(SpriteRenderer));

        string spriteName = spriteNames[content];
        card.GetComponent<SpriteRenderer>().sprite = sprites[spriteName];

        card.AddComponent(typeof(BoxCollider2D));
        card.transform.SetParent(slotsContainer.transform, false);
        card.transform.position = slotPositions[id];
        card.GetComponent<SpriteRenderer>().sortingOrder = 1000 + id;

        // add tile to dictionary
        cards[id] = card;

        // Starts invisible at zero scale; SwimUpCard grows it to full size over 1 second, then
        // runs the readiness callback.
        card.transform.localScale = new Vector3(0f, 0f, 0f);
        StartCoroutine(SwimUpCard(card, 1f, action));
        return card;
    }

    /// <summary>
    /// Does nothing for an id without a card. Otherwise the card shrinks and fades over 0.5
    /// seconds, is destroyed, and only then is the optional action run.
    /// </summary>
    public void DestroyCard(int id, UnityAction action = null)
    {
        if (cards.ContainsKey(id))
        {
            GameObject card = cards[id];
            cards.Remove(id);
            StartCoroutine(DiveDownCard(card, 0.5f, delegate {
                        Destroy(card);
                        if (action != null)
                            action();
                    }));
        }
    }

    public int ParseIdFromCardName(GameObject card)
    {
        // int.Parse throws on any name not of the form card_<number>, so every collider a touch
        // can hit under the board must be a card.
        return int.Parse(card.name.Replace("card_", string.Empty));
    }

    /// <summary>
    /// Selection happens when the touch is released, on the card that the touch began on, with the
    /// same three gates as OnBoardTouchBegan.
    /// </summary>
    private void OnBoardTouchEnded(object sender, MetaGestureEventArgs e)
    {
        // check if current window is not null (check if it is a popup window / modal window)
        if (!Singleton<Core>.Instance.loadingController.IsDoneTweenOut) return;
        if (!isGameReady) return;
        if (Singleton<Core>.Instance.windowManager.currentActiveWindow != null) return;

        // did touch select a tile?
        if (this.highlightedCard != -1)
        {
            int currentCard = this.highlightedCard;
            RemoveHighlight(currentCard);
            Select(currentCard);
        }
    }

    private void OnBoardTouchBegan(object sender, MetaGestureEventArgs e)
    {
        if (!Singleton<Core>.Instance.loadingController.IsDoneTweenOut) return;
        if (!isGameReady) return;
        if (Singleton<Core>.Instance.windowManager.currentActiveWindow != null) return;

        // Only touches that pass the gates above restart the idle countdown for hints.
        idleTime = 0;
        if (sender == null) return;
        var metaGesture = sender as MetaGesture;
        if (metaGesture == null) return;

        TouchHit hit;
        metaGesture.GetTargetHitResult(out hit);
        if (hit.Equals(null))
        {
            return;
        }
        if (!hit.RaycastHit2D) return;
        if (!hit.RaycastHit2D.collider) return;

        GameObject card = hit.RaycastHit2D.collider.gameObject;
        if (card)
        {
            int targetId = ParseIdFromCardName(card);
            // Emptied slots hold -1, which keeps a card that is shrinking from being highlighted.
            if (board.GetContent(targetId) > -1)
            {
                HighlightCard(targetId);
            }
        }
        else
        {
            // if not tile, remove the highlight from previous tile
            if (this.highlightedCard != -1)
            {
                RemoveHighlight(this.highlightedCard);
            }
        }
    }

    /// <summary>
    /// Nothing runs until the board is ready or after EndGame. While idle, a hint is shown every 20
    /// seconds.
    /// </summary>
    private void Update()
    {
        // if still loading, do nothing
        if (!isGameReady)
            return;

        // calculates idle time
        if (idleTime < 20f)
        {
            idleTime += Time.deltaTime;
        }
        else
        {

            ShowHint();
            
            // Clearing hintState lets the next idle hint raise HintStateChanged again; AddGlow
            // skips cards that already glow.
            hintState = false;
            idleTime = 0f;
        }
    }

    private void HighlightCard(int id)
    {
        // Only one card is tinted at a time; re-touching the same card changes nothing.
        if (this.highlightedCard == id) return;
        if (this.highlightedCard != -1) RemoveHighlight(this.highlightedCard);
        cards[id].GetComponent<SpriteRenderer>().color = COLOR_HIGHLIGHT;
        this.highlightedCard = id;
    }

    /// <summary>
    /// A card that is also the current selection goes back to the selected tint instead of white.
    /// </summary>
    private void RemoveHighlight(int id)
    {
        Color color = Color.white;
        if(id == selectedCard1)
        {
            color = COLOR_SELECTED;
        }

        cards[id].GetComponent<SpriteRenderer>().color = color;
        this.highlightedCard = -1;
    }

    /// <summary>
    /// There are three cases: with no selection, the card becomes selected; picking the selected
    /// card again unselects it; any other card triggers a match attempt. The selection is cleared
    /// whether or not the match succeeds.
    /// </summary>
    private void Select(int id)
    {
        if (selectedCard1 == -1 && id != selectedCard1)
        {
            this.selectedCard1 = id;
            cards[id].GetComponent<SpriteRenderer>().color = COLOR_SELECTED;
        }
        else if (selectedCard1 != -1 && id == selectedCard1)
        {
            Unselect();
        }
        else
        {
            cards[selectedCard1].GetComponent<SpriteRenderer>().color = Color.white;
            int originId = selectedCard1;
            int targetId = id;
            TryMatch(originId, targetId);
            selectedCard1 = -1;
            onetGameDataController.UpdateText();
        }
            
    }

    public void Unselect()
    {
        if (selectedCard1 != -1)
        {
            cards[selectedCard1].GetComponent<SpriteRenderer>().color = Color.white;
            selectedCard1 = -1;
        }
    }

    /// <summary>
    /// Returns an empty array when either slot is empty, the contents differ, or Board finds no
    /// route; a non-empty result means the pair was removed.
    /// </summary>
    public Direction[] TryMatch(int originId, int targetId)
    {

        Direction[] route = new Direction[0];

        int originContent = board.GetContent(originId);
        int targetContent = board.GetContent(targetId);
        if (originContent == -1 || targetContent == -1) return route;

        if (originContent != targetContent) return route;

        route = board.GetRoute(originId, targetId);

        if (route.Length > 0)
        {
            // Both slots are emptied on the Board before AfterDestroyRoutine runs, so the search
            // for the next move treats them as empty.
            board.SetContent(originId, -1);
            DestroyCard(originId);
            board.SetContent(targetId, -1);
            DestroyCard(targetId);

            if (CardsMatched != null)
                CardsMatched(originId, targetId, originContent, route);

            // after match action logic... (calculates match score, check all slots destroyed, check possible move)
            totalMatchedCount++;
            // Each match counts once in totalMatchedCount but destroys two cards, so a board of 40
            // cards ends after 20 matches.
            totalCardsDestroyedCount += 2;
            List<int> destroyedSlots = new List<int>();
            destroyedSlots.Add(originId);
            destroyedSlots.Add(targetId);
            AfterDestroyRoutine(destroyedSlots, originContent);

            // Visual show line:
            ShowLine(originId, route, GetComponent<LineRenderer>(), 1f);
        }

        return route;
    }

    /// <summary>
    /// EndGame is raised as soon as all cards are gone, but the rest of the routine still runs
    /// afterwards. Destroyed slots become chainable again, which frees former marker slots for
    /// routes.
    /// </summary>
    private void AfterDestroyRoutine(List<int> destroyedSlots, int destroyedContent)
    {
        if (totalPlayingCards == totalCardsDestroyedCount)
        {
            EndGame();
        }

        foreach (int destroyedSlot in destroyedSlots)
        {
            board.SetChainable(destroyedSlot, true);
            if (possibleMove != null)
                possibleMove.Invalidate(destroyedSlot);
        }

        // Once invalidation leaves the stored move containing -1, that move is treated as
        // unusable: its glows are removed and a fresh move is searched.
        if (possibleMove != null && possibleMove.Contains(-1))
        {
            Debug.Log("Onet board : Match interfere possible move, will try to search for possible move");
            if (possibleMove.originId > 0)
                RemoveGlow(possibleMove.originId);
            if (possibleMove.targetId > 0)
                RemoveGlow(possibleMove.targetId);
            possibleMove = null;
        }

        if (possibleMove == null)
        {
            possibleMove = board.GetFirstPossibleMove();

            // if no possible move, shuffle
            if (possibleMove == null)
            {
                Debug.Log("Got no possible Move, will try to shuffle");
                possibleMove = ShuffleToPossibleMove();

                if (possibleMove == null)
                {
                    Debug.LogWarning("Onet Board : WARNING!! No possible move after shuffle");
                }
                else
                {
                    // workaround update all cards with the new sprites
                    foreach (KeyValuePair<int, int> keyValuePair in board.GetContentsCopy())
                    {
                        GameObject card = cards[keyValuePair.Key];
                        int content = keyValuePair.Value;
                        card.GetComponent<SpriteRenderer>().sprite = sprites[spriteNames[content]];
                        StartCoroutine(PulseCard(card, 0.5f, 1f, 1));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Makes up to maxShuffleTimes attempts, each shuffling a copy and testing it with the board's
    /// path and turn limit. Only a successful shuffle is written to the Board. If every attempt
    /// fails, the board is unchanged and null is returned.
    /// </summary>
    public Move ShuffleToPossibleMove(int maxShuffleTimes = 100)
    {
        //check can be shuffled
        int counter = 0;
        bool isSurePossibleMove = false;
        Dictionary<int, int> shuffledContents;
        Move move = null;
        while (isSurePossibleMove == false && counter < maxShuffleTimes)
        {
            //start shuffling
            shuffledContents = Board.Shuffle(board.GetContentsCopy(), 1);
            counter++;
            

            move = Board.GetFirstPossibleMove(shuffledContents, board.GetPath(), board.TurnsLimit);

            if(move != null)
            {
                isSurePossibleMove = true;

                // shuffled shuffled list content to actual board
                foreach (KeyValuePair<int, int> kvPair in shuffledContents)
                {
                    board.SetContent(kvPair.Key, kvPair.Value);
                }
            }
        }

        return move;
    }

    /// <summary>
    /// Builds one point per slot on the route: the origin plus one step per direction through
    /// board.GetDirection, so a route of 3 directions draws 4 points.
    /// </summary>
    private void ShowLine(int originId, Direction[] directions, LineRenderer lineRenderer, float duration)
    {
        Vector3[] vectorToDraw = new Vector3[directions.Length + 1];
        int i = 0;
        vectorToDraw[i] = CenterOfSlot(slotPositions[originId]);
        int pos = originId;

        foreach (Direction direction in directions)
        {

            i++;
            pos = board.GetDirection(pos, direction);
            Vector3 center = CenterOfSlot(slotPositions[pos]);
            vectorToDraw[i] = center;
        }

        lineRenderer.numPositions = vectorToDraw.Length;
        lineRenderer.SetPositions(vectorToDraw);

        lineRenderer.GetComponent<LineRenderer>().sortingOrder = 2001;

        // Stopping the previous fade keeps a hint and a match from animating the one shared
        // LineRenderer at the same time.
        if (lineAnimationCoroutine != null)
        {
            StopCoroutine(lineAnimationCoroutine);
        }

        lineAnimationCoroutine = StartCoroutine(AnimateLine(lineRenderer, duration));
    }

    private Vector3 CenterOfSlot(Vector3 slotPosition)
    {
        return new Vector3(slotPosition.x + cardCenterXCorrection, slotPosition.y + cardCenterYCorrection, slotPosition.z); 
    }

    /// <summary>
    /// t goes from 0 past 1 over the duration, and Lerp clamps it, so the last step holds zero
    /// scale and a clear colour. The loop waits 0.01 seconds between steps, and the action runs
    /// only after it ends.
    /// </summary>
    private IEnumerator DiveDownCard(GameObject go, float duration, UnityAction action = null)
    {
        float startTime = Time.time;

        Vector3 originalScale = go.transform.localScale;
        Vector3 targetScale = new Vector3(0f, 0f, 0f);
        SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
        var originalColor = spriteRenderer.color;
        var targetColor = Color.clear;

        var repeatFlag = true;

        while (repeatFlag)
        {
            // Interpolate over the amount of time
            float t = (Time.time - startTime) / duration;
            go.transform.localScale = Vector3.Lerp(originalScale, targetScale, t);
            spriteRenderer.color = Color.Lerp(originalColor, targetColor, t);
            if (t >= 1)
            {
                repeatFlag = false;
            }

            yield return new WaitForSeconds(0.01f);

        }

        if(action != null)
            action();
    }

    /// <summary>
    /// Grows from the card's current scale, which CreateCard sets to zero, to full size while
    /// fading in from clear to white.
    /// </summary>
    private IEnumerator SwimUpCard(GameObject go, float duration, UnityAction action = null)
    {
        float startTime = Time.time;

        Vector3 originalScale = go.transform.localScale;
        Vector3 targetScale = new Vector3(1f, 1f, 1f);
        SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
        var originalColor = Color.clear;
        var targetColor = Color.white;

        var repeatFlag = true;

        while (repeatFlag)
        {
            // Interpolate over the amount of time
            float t = (Time.time - startTime) / duration;
            go.transform.localScale = Vector3.Lerp(originalScale, targetScale, t);
            spriteRenderer.color = Color.Lerp(originalColor, targetColor, t);
            if (t >= 1)
            {
                repeatFlag = false;
            }

            yield return new WaitForSeconds(0.01f);

        }

        if (action != null)
            action();
    }

    /// <summary>
    /// Splits the duration into five equal phases; at 1 second each phase is 0.2 seconds. The start
    /// fades in, then the end fades in, both hold, the start fades out, and the end fades out.
    /// Clamped Lerp leaves the line fully transparent when it finishes.
    /// </summary>
    private IEnumerator AnimateLine(LineRenderer lineRenderer, float duration)
    {
        float startTime = Time.time;

        Color opaq = new Color(1f,1f,1f,1f);
        Color trans = new Color(1f, 1f, 1f, 0f);


        var repeatFlag = true;

        while (repeatFlag)
        {
            // Interpolate over the amount of time
            float passedTime = Time.time - startTime;
            float phaseDuration = duration / 5f;

            if (passedTime < phaseDuration)
            {
                float t = passedTime / phaseDuration;
                lineRenderer.startColor = Color.Lerp(trans, opaq, t);
                lineRenderer.endColor = trans;
            }
            else if (passedTime < phaseDuration * 2f)
            {
                float t = (passedTime - phaseDuration) / phaseDuration;
                lineRenderer.startColor = opaq;
                lineRenderer.endColor = Color.Lerp (trans, opaq, t);
            }
            else if (passedTime < phaseDuration * 3f)
            {
                lineRenderer.startColor =  opaq;
                lineRenderer.endColor = opaq;
            }
            else if (passedTime < phaseDuration * 4f)
            {
                float t = (passedTime - phaseDuration * 3f) / phaseDuration;
                lineRenderer.startColor = Color.Lerp(opaq, trans, t);
                lineRenderer.endColor = opaq;
            }
            else
            {
                float t = (passedTime - phaseDuration * 4f) / phaseDuration;
                lineRenderer.startColor = trans;
                lineRenderer.endColor = Color.Lerp(opaq, trans, t);
            }
            if (passedTime >= duration)
            {
                repeatFlag = false;
            }

            // Wait one frame
            yield return null;

        }
    }

    private IEnumerator PulseCard(GameObject card, float scale, float pulsePeriod, int repeat = 1)
    {
        float startTime = Time.time;
        Vector3 originalScale = card.transform.localScale;
        Vector3 targetScale = Vector3.Scale(originalScale, new Vector3(scale, scale, 1f));

        var repeatFlag = true;

        while (card != null && repeatFlag)
        {
            float passedTime = Time.time - startTime;
            // PingPong over half a period, divided by that half, makes t rise from 0 to 1 and back
            // to 0 once per period. With scale 0.5 and period 1, the card is at half size at 0.5
            // seconds and back at 1 second.
            float t = Mathf.PingPong(passedTime, pulsePeriod / 2f) / (pulsePeriod / 2f);
            card.transform.localScale = Vector3.Lerp(originalScale, targetScale, t);

            // A repeat of 0 or less never ends the loop, so the pulse then stops only when the
            // card is destroyed.
            if (repeat > 0)
            {
                if (passedTime / pulsePeriod > repeat)
                {
                    repeatFlag = false;
                }
            }

            yield return null;
        }

    }

    public bool IsHintShowing()
    {
        return hintState;
    }

    /// <summary>
    /// The line is redrawn on every call, but the glows and HintStateChanged happen only when the
    /// hint is not already marked as shown.
    /// </summary>
    public void ShowHint()
    {
        if (possibleMove == null)
        {
            Debug.LogWarning("Show Hint ignored, reason : no possible move");
        }
        else
        {
            // Visual show line:
            ShowLine(possibleMove.originId, possibleMove.directions, GetComponent<LineRenderer>(), 1f);

            // Set hint-indicator state
            if (hintState == false)
            {
                AddGlow(possibleMove.originId);
                AddGlow(possibleMove.targetId);
                hintState = true;

                if (HintStateChanged != null)
                    HintStateChanged(hintState);
            }
            else
            {
                Debug.Log("OnetGameController : Using Show Hint while the hint is already showing");
            }
        }
    }

    /// <summary>
    /// Each card gets at most one child named glowName, drawn at sortingOrder 2000 so it sits above
    /// every card.
    /// </summary>
    public void AddGlow(int id)
    {
        if(false == cards.ContainsKey(id))
        {
            Debug.LogWarning("AddGlow : card does not exist, id : " + id);
            return;
        }

        GameObject card = cards[id];

        // check if the card already have glow object
        if (card.transform.Find(glowName) == null)
        {
            GameObject glow = new GameObject();
            glow.name = glowName;
            SpriteRenderer spriteRenderer = glow.AddComponent(typeof(SpriteRenderer)) as SpriteRenderer;
            spriteRenderer.sprite = spriteHighlightGlow;
            spriteRenderer.sortingOrder = 2000;

            spriteRenderer.color = COLOR_GLOW;
            glow.transform.SetParent(card.transform, false);
            glow.transform.localPosition = new Vector3(cardCenterXCorrection, cardCenterYCorrection, 0f);

            StartCoroutine(AnimateGlow(glow, card, 1.05f, 1f));
        }
    }

    /// <summary>
    /// The parent's scale is read again each frame so the pulse follows the card. The loop ends
    /// once the glow is destroyed, either by RemoveGlow or together with its parent card.
    /// </summary>
    private IEnumerator AnimateGlow(GameObject glow, GameObject parent, float scale, float pulsePeriod)
    {
        float startTime = Time.time;

        while (glow != null)
        {
            float passedTime = Time.time - startTime;
            float t =
                Mathf.PingPong(passedTime, pulsePeriod / 2f) / (pulsePeriod / 2f);

            Vector3 originalScale = parent.transform.localScale;
            Vector3 targetScale = Vector3.Scale(originalScale, new Vector3(scale, scale, 1f));
            glow.transform.localScale = Vector3.Lerp(originalScale, targetScale, t);

            yield return null;
        }

    }

    /// <summary>
    /// Does nothing when the card is gone or has no glow.
    /// </summary>
    public void RemoveGlow(int id)
    {
        if (cards.ContainsKey(id))
        {
            GameObject card = cards[id];
            Transform glow = card.transform.Find(glowName);
            if(glow != null)
            {
                GameObject gameObjectGlow = glow.gameObject;
                if (gameObjectGlow != null)
                {
                    Destroy(gameObjectGlow);
                }
            }
        }
    }

    /// <summary>
    /// Reads possibleMove without a null check, so it needs a stored move. hintState is left as it
    /// is.
    /// </summary>
    public void RemoveHint()
    {
        if (possibleMove.originId > 0)
            RemoveGlow(possibleMove.originId);
        if (possibleMove.targetId > 0)
            RemoveGlow(possibleMove.targetId);
    }

    public void EndGame()
    {
        // disable user control
        isGameReady = false;
        
        if (GameEnded != null)
            GameEnded();
    }
}
