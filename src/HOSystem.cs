/*
 * Runs one hidden-object round. Awake resolves the scene name from the level mode. Start applies
 * the static mode flags set by ResetOptions and SetOptionsByMode, loads the item XML, sprite atlas
 * and background, and builds the overlays each mode needs. It then calls ReadItems to spawn a
 * sprite object per XML entry and SetListedItems to choose which normal items the customers want.
 * Touch events pan and zoom this container or drag an overlay, and a short tap on an item runs
 * ClickedItem, ClickedItemAction and ClickedItemComplete in turn. Those steps update the shared
 * hoItems requests, the customer wanted lists and the coin totals, which the hint, magnet and
 * auto-click paths also read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TouchScript.Gestures;
using TouchScript.Hit;
using EZObjectPools;
using DG.Tweening;
using TMPro;
using Lean.Localization;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;

public class HOSystem : MonoBehaviour
{
    /// <summary>
    /// Scene controller that owns the customers, timer, coins and UI canvas; when it is null, Start
    /// returns right after ReadItems, so the thermometer and the mode overlays are never built.
    /// </summary>
    public HiddenObjectSceneController hoSceneController;
    public SpriteRenderer backgroundSR;
    /// <summary>
    /// Pool that supplies the particle effect flown from a found item towards its customer or the
    /// coin panel; ClickedItemComplete stops it and deactivates it after a delay.
    /// </summary>
    public EZObjectPool foundParticlePool;
    /// <summary>
    /// Pool that supplies the particle that flies from a hint button to a revealed item and then
    /// circles it.
    /// </summary>
    public EZObjectPool hintParticlePool;
    /// <summary>
    /// Sprites keyed by sprite name; ReadItems indexes it with each raw XML entry name, so every
    /// XML name needs a sprite of exactly that name in the scene folder.
    /// </summary>
    public Dictionary<string, Sprite> hoAtlas;
    /// <summary>
    /// Requests keyed by item name: each holds every scene object sharing that name (several copies
    /// for "mul", coin, logo and event entries) plus the indices of the customers that currently
    /// want it.
    /// </summary>
    public Dictionary<string, HOObjectRequest> hoItems;
    /// <summary>
    /// Links each object to its shadow, keyed by the full base name before the first comma, so
    /// numbered copies keep separate pairs.
    /// </summary>
    public Dictionary<string, HOItemPair> hoItemsPair;
    /// <summary>
    /// Same item-to-shadow pairing as hoItemsPair, built from the right-side copies in difference
    /// mode.
    /// </summary>
    public Dictionary<string, HOItemPair> diffItemsPair;
    public XML_HOItemsData itemsXML;
    public List<int> itemsPreset;
    /// <summary>
    /// Names of normal items in XML order; SetListedItems works with indices into this list, and
    /// MemoryFlash removes eight decoys from it before listing.
    /// </summary>
    public List<string> itemNormal;
    /// <summary>
    /// Names actually handed to customers, in the order SetListedItems picked them.
    /// </summary>
    public List<string> listedItems;
    /// <summary>
    /// Candidate names left over after listing; VIP customers take replacement wants from this list
    /// and remove each one they use.
    /// </summary>
    public List<string> unlistedItems;
    /// <summary>
    /// Parallel lists with one entry per "rect" XML entry: the area to darken and its darkness
    /// between 0 and 1; index i of each refers to the same shaded area.
    /// </summary>
    public List<Bounds> shadingBounds;
    public List<float> shadingValues;
    /// <summary>
    /// In Memory mode, one preview object per listed item (an image, or text for Word search),
    /// filled by SetListedItems.
    /// </summary>
    public List<GameObject> memoryToSearchObjects;
    /// <summary>
    /// Normal items bucketed by similar size and equal sticky flag; GetItemsReady swaps positions
    /// only inside a bucket, so a shuffled item always lands in a spot that fits its size.
    /// </summary>
    public List<List<HOObject>> sizeGroups;

    /// <summary>
    /// Full-screen overlay that starts fully transparent; FlashScene fades it in and out to cover
    /// the moment a wanted item appears.
    /// </summary>
    private Image memoryFlashWhiteImg;
    public GameObject memoryFlashStartTextGO;
    /// <summary>
    /// Grayscale material loaded once in Start, before ReadItems runs, and shared by the background
    /// and every item in Monochrome mode.
    /// </summary>
    private Material monochromeSharedMaterial;

    /// <summary>
    /// Black quad with a circle-fade shader that leaves a hole, dragged around as a spotlight in
    /// night mode.
    /// </summary>
    private GameObject nightModeQuad;

    /// <summary>
    /// Lens frame whose child SpriteMask masks this container, so items show only inside the lens.
    /// </summary>
    private SpriteRenderer magicLensSprite;

    /// <summary>
    /// Holds the right-hand copies in difference mode; it sits under a separate masked parent, so
    /// the move handlers copy this object's position and scale onto it by hand.
    /// </summary>
    private GameObject differenceModeItemsContainer;
    private SpriteRenderer differenceModeBGSR;

    /// <summary>
    /// Thermometer UI image and its controller; both are moved and refreshed whenever
    /// thermometerActivated is set.
    /// </summary>
    private Image thermometer;
    private ThermometerController thermometerController;

    public GameObject penaltyText;

    public string currentScenePack;
    public string currentSceneName;

    public int goalTarget;

    /// <summary>
    /// Set at random in Start; decides which half of the background the items come from and which
    /// side both backgrounds are clipped on.
    /// </summary>
    public bool differenceModeLeftSide = false;

    public int flashlightSize;
    /// <summary>
    /// While true, drags move the thermometer, and the scene pans the opposite way once the
    /// thermometer reaches the edge.
    /// </summary>
    public bool thermometerActivated;

    public int compassShowCount;

    /// <summary>
    /// Number of items to list, which is also one customer each unless allItemsTo1Customer is set;
    /// debug mode replaces it with the full candidate count.
    /// </summary>
    public int listedCount;

    public ChestID rewardedChestID;
    /// <summary>
    /// Counters of collected logos and scattered coins, zeroed in Start and raised in
    /// ClickedItemComplete.
    /// </summary>
    public int elvevanLogoFound;
    public int coinScatteredFound;

    /// <summary>
    /// Wrong clicks since the last correct one; WrongClick shows the penalty at 15, and ClickedItem
    /// and ShowPenalty reset it.
    /// </summary>
    public int penaltyCounter;

    /// <summary>
    /// Vertical shift applied to the flipped background and to each flipped item in upside-down
    /// mode, so both stay lined up; the zoom limits subtract the same 1.3.
    /// </summary>
    public const float ITEMS_OFFSET_Y = 1.3f;

    private TapGesture tapGesture;
    private TransformGesture transformGesture;
    private TapGesture differenceModeTapGesture;

    /// <summary>
    /// Time and hit recorded when a touch begins; OnTouchesEnded counts the touch as a click only
    /// if isHit is still set and the release comes within 0.3 seconds.
    /// </summary>
    private float currentTime;
    private TouchHit hit;
    private bool isHit;

    /// <summary>
    /// World-space rectangle that the background must always cover; the move handlers push the
    /// container back whenever a background edge moves inside it.
    /// </summary>
    private Vector2 zoomMax;
    private Vector2 zoomMin;
    /// <summary>
    /// The same rectangle in two unit systems: camBounds in UI anchored units for the thermometer,
    /// and camBoundsWorld at 1/100 of that scale (centre -80 to -0.8, width 1064 to 10.64) for the
    /// night quad and lens.
    /// </summary>
    private Bounds camBounds;
    private Bounds camBoundsWorld;

    public bool zoomUsed;
    /// <summary>
    /// Number of hint effects still running; while above zero it blocks pinch zoom and new hints,
    /// and every decrement checks it first so it never goes below zero.
    /// </summary>
    public int totalHintShowing;
    /// <summary>
    /// Set while the zoom-reset tween runs before a hint, so a second UseHint call in that time
    /// returns false.
    /// </summary>
    private bool calledUseHint;

    /// <summary>
    /// Used by HintCircleMovement to turn a fraction of a full turn into radians.
    /// </summary>
    private float twoPi = 2 * Mathf.PI;

    #region Properties
    /// <summary>
    /// Static state outlives this component, so these values carry into the next round unless
    /// ResetOptions, SetOptionsByMode or Start overwrite them; Start sets totalListedItems to zero.
    /// </summary>
    public static int totalListedItems = 0;

    public static int numberOfCoinsShowed = 0;
    public static int customerCount;
    public static bool useText = false;
    public static bool showCoins = false;
    public static bool showLogos = false;
    /// <summary>
    /// ResetOptions sets this true; when false (MemoryFlash), found normal items are not flown to a
    /// customer and take the scale-only branch in ClickedItemAction.
    /// </summary>
    public static bool tweenItemToCustomer;
    /// <summary>
    /// When set, ReadItems deactivates every normal item and its shadow; FlashScene later shows the
    /// wanted ones one at a time.
    /// </summary>
    public static bool hideAllNormalItems = false;
    public static bool randomSearchMode = false;
    public static bool cannotFailLevel = false;
    public static bool oneByOneMode = false;
    public static bool allItemsTo1Customer = false;
    public static bool listSequentially = false;
    public static bool differenceMode = false;
    public static bool clueSearchMode = false;
    public static bool puzzleFillMode = false;
    public static bool magicLensMode = false;
    public static bool nightMode = false;
    public static bool mirrorObjects = false;
    public static bool largeScaleHO = false;
    public static bool upsideDownScene = false;
    public static bool rewardChest = false;

    public static bool usedHint = false;
    public static int useHintCount = 0;
    public static int useMagnifierCount = 0;
    public static int useBinocularsCount = 0;
    public static int useMagnetCount = 0;

    /// <summary>
    /// Set in Awake only when the level mode is neither Story nor Event; it lists every candidate
    /// item and keeps found items at their raised sorting order.
    /// </summary>
    public static bool debugMode = false;
    #endregion

    /// <summary>
    /// Creates the collections before Start and other components use them, then resolves
    /// currentSceneName from the level mode.
    /// </summary>
    private void Awake()
    {
        hoItems = new Dictionary<string, HOObjectRequest>();
        hoItemsPair = new Dictionary<string, HOItemPair>();
        diffItemsPair = new Dictionary<string, HOItemPair>();
        shadingBounds = new List<Bounds>();
        shadingValues = new List<float>();
        itemNormal = new List<string>();
        listedItems = new List<string>();
        unlistedItems = new List<string>();
        sizeGroups = new List<List<HOObject>>();
        
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            debugMode = false;
            
            // Level 0 uses the background string itself as the scene name; later levels take the
            // first run of digits in it as a 1-based index, e.g. a string containing "12" gives
            // HOSceneIdx 11 and SCENE_NAME[11].
            string sceneString = LevelingManager.GetLevelBackground();
            
            if (SaveManager.playerData.currentLevelPlayed == 0)
            {
                currentSceneName = sceneString;
            }
            else
            {
                // int.Parse throws FormatException when the background string contains no digits,
                // because the regex match value is then empty.
                int sceneIdx = int.Parse(Regex.Match(sceneString, @"\d+").Value);
                HOGameplayManager.HOSceneIdx = sceneIdx - 1;
                currentSceneName = HOUtilities.SCENE_NAME[sceneIdx - 1];
            }
        }
        else if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            var eventGamePlay = WEvent.GetEventGamePlay();
            // Event levels index the event's room list with the same digits-based, 1-based lookup.
            var sceneIdx = int.Parse(Regex.Match(eventGamePlay.background, @"\d+").Value);
            currentSceneName = WEvent.gameEvent.hoRoom[sceneIdx - 1];
        }
        else
        {
            // Any other level mode is treated as a debug run on a fixed scene.
            debugMode = true;
            currentSceneName = "Backyard";
        }
    }

    /// <summary>
    /// Order matters here: the option flags come first because they decide listedCount, clipping
    /// and overlays, then the assets, then ReadItems, and only then the UI that needs the
    /// controller.
    /// </summary>
    private void Start()
    {
        ResetOptions();
        SetOptionsByMode(HOGameplayManager.HOGameMode, HOGameplayManager.HOSearchMode);

        totalListedItems = 0;

        elvevanLogoFound = 0;
        coinScatteredFound = 0;
        compassShowCount = 0;

        // Check for listed count if Mystery/Anagram word search.
        listedCount = HOUtilities.GetTotalItems();

        // ItemHunt and level 0 always list one item, whatever HOUtilities.GetTotalItems returned.
        if (HOGameplayManager.HOGameMode == HOGameMode.ItemHunt || SaveManager.playerData.currentLevelPlayed == 0)
        {
            listedCount = 1;
        }

        if (differenceMode)
        {
            // Random.value lies in [0, 1], so each side is picked about half the time.
            differenceModeLeftSide = Random.value < 0.5f;
        }

        if (hoSceneController != null)
        {
            // All items going to one customer means a single customer; otherwise there is one
            // customer per listed item.
            hoSceneController.customersLeft = allItemsTo1Customer ?  1 : listedCount;
        }

        if (string.IsNullOrEmpty(currentSceneName))
        {
            // Falls back to the scene info table, row HOSceneIdx, when Awake left no name.
            currentSceneName = Google2u.SceneInfo.Instance.Rows[HOGameplayManager.HOSceneIdx]._Name;
        }

        if (Debug.isDebugBuild)
        {
            Debug.Log("SCENE: " + currentSceneName);
        }

        // Get items information in xml file
        itemsXML = XML_HOItemsData.Load("HO/" + currentSceneName + "_data");

        // Create Hashmap for sprites
        hoAtlas = new Dictionary<string, Sprite>();
        // The sprite folder uses the scene name with spaces turned into underscores, while the XML
        // and background paths use it unchanged; hoAtlas.Add throws if two sprites in the folder
        // share a name.
        Sprite[] spriteAtlas = Resources.LoadAll<Sprite>("HiddenObjectScene/HO Item/" + currentSceneName.Replace(' ', '_'));

        foreach (Sprite sprite in spriteAtlas)
        {
            hoAtlas.Add(sprite.name, sprite);
        }

        // Only clears the local array; the sprites stay referenced by hoAtlas.
        System.Array.Clear(spriteAtlas, 0, spriteAtlas.Length);

        // Set background
        backgroundSR.sprite = Resources.Load<Sprite>("HiddenObjectScene/BG/" + currentSceneName + "_BG");

        // These are exclusive: upside-down wins over mirror, and grayscale applies only when
        // neither flip flag is set.
        if (upsideDownScene)
        {
            backgroundSR.flipY = true;
            backgroundSR.gameObject.transform.Translate(0, -ITEMS_OFFSET_Y, 0);
        }
        else if (mirrorObjects)
        {
            backgroundSR.flipX = true;
        }
        else if (HOGameplayManager.HOGameMode == HOGameMode.Monochrome)
        {
            // Loaded once and cached, so every grayscale component added here and in ReadItems
            // shares one material.
            if (!monochromeSharedMaterial)
            {
                monochromeSharedMaterial = Resources.Load<Material>("Materials/Grayscale2dFx Shared");
            }

            _2dxFX_GrayScale bgGrayScale = backgroundSR.gameObject.AddComponent<_2dxFX_GrayScale>();
            bgGrayScale.ForceMaterial = monochromeSharedMaterial;
        }

        // Zoom & Limit initialization
        zoomMax = new Vector2(5.12f, 3);
        zoomMin = new Vector2(-5.12f, -3);

        // Defaults keep x within ±5.12 and y within ±3; upside-down lowers both y limits by 1.3 to
        // match the background shifted down by ITEMS_OFFSET_Y.
        if (upsideDownScene)
        {
            zoomMax = new Vector2(5.12f, 3f - 1.3f);
            zoomMin = new Vector2(-5.12f, -3f - 1.3f);
        }

        // The two bounds describe the same rectangle, the world one at 1/100 scale; the
        // thermometer clamps against camBounds and the quad and lens against camBoundsWorld.
        camBounds = new Bounds(new Vector3(0, -80, 0), new Vector3(1064f, 510, 1));
        camBoundsWorld = new Bounds(new Vector3(0, -0.8f, 0), new Vector3(10.64f, 5.1f, 1));

        if (differenceMode)
        {
            // A masked parent holds the copy container, moved 5.12 right; the mask is 5.12 by 6
            // with its pivot on the left edge, so copies show only from the parent's origin
            // rightwards.
            GameObject diffModeHMO = new GameObject("Difference Mode Game Object");
            differenceModeItemsContainer = new GameObject("Difference Mode Items Container");
            differenceModeItemsContainer.transform.Translate(5.12f, 0, 0);

            differenceModeTapGesture = differenceModeItemsContainer.AddComponent<TapGesture>();
            // Declared friendly with the transform gesture so that panning does not cancel taps on
            // the copies; a tap must end within 1 second and 1 distance unit.
            differenceModeTapGesture.AddFriendlyGesture(transformGesture);
            differenceModeTapGesture.TimeLimit = 1;
            differenceModeTapGesture.DistanceLimit = 1;

            differenceModeItemsContainer.transform.SetParent(diffModeHMO.transform, true);

            SpriteMask spriteMask = diffModeHMO.AddComponent<SpriteMask>();
            spriteMask.size = new Vector2(5.12f, 6);
            spriteMask.pivot = new Vector2(0, 0.5f);

            // Reparented beside this object rather than under it, so panning this container does
            // not move the copies; the move handlers keep them in step.
            diffModeHMO.transform.SetParent(transform.parent, true);
        }

        // Items preparation
        ReadItems();

        // Without a controller there are no customers or UI to attach to, so setup ends after the
        // items are read.
        if (hoSceneController == null)
        {
            return;
        }

        hoSceneController.ItemsReady();

        // Set as first sibling so the thermometer draws behind the customers.
        GameObject thermometerGO = Instantiate(Resources.Load("HiddenObjectScene/Thermometer"), hoSceneController.customersContainer.transform, false) as GameObject;
        thermometerGO.transform.SetAsFirstSibling();

        thermometerController = thermometerGO.GetComponent<ThermometerController>();
        thermometerController.hoSceneController = hoSceneController;
        thermometerController.hoSystem = this;

        thermometer = thermometerGO.GetComponent<Image>();

        // Builds a right-hand background copy; both backgrounds are clipped on the same side at
        // 0.502, so both halves of the screen show the same half of the scene.
        if (differenceMode)
        {
            GameObject differenceModeBG = new GameObject("Background Right");
            differenceModeBGSR = differenceModeBG.AddComponent<SpriteRenderer>();
            differenceModeBGSR.sprite = backgroundSR.sprite;
            differenceModeBG.transform.SetParent(differenceModeItemsContainer.transform);
            differenceModeBGSR.sortingOrder = 500; //Doesn't matter, just hide it behind the mask

            _2dxFX_Clipping bgClip = backgroundSR.gameObject.AddComponent<_2dxFX_Clipping>();
            _2dxFX_Clipping diffBgClip = differenceModeBG.AddComponent<_2dxFX_Clipping>();

            // Left side: both keep their left halves, and the copy moves 5.14 right into the
            // masked area. Right side: both keep their right halves, and the original moves
            // 5.14048 left so its right half fills the left of the screen.
            if (differenceModeLeftSide)
            {
                bgClip._ClipRight = 0.502f;
                diffBgClip._ClipRight = 0.502f;
                differenceModeBG.transform.Translate(5.14f, 0, 0);
            }
            else
            {
                bgClip._ClipLeft = 0.502f;
                diffBgClip._ClipLeft = 0.502f;
                backgroundSR.transform.Translate(-5.14048f, 0, 0);
            }

            // A 4 by 600 image in the customer UI covers the seam between the two halves.
            GameObject middleGap = new GameObject("Middle Gap");
            Image middleGapImg = middleGap.AddComponent<Image>();
            middleGap.transform.SetParent(hoSceneController.customersContainer.transform, false);
            middleGapImg.rectTransform.sizeDelta = new Vector2(4, 600);

            // Panning is limited to the left half (x from -5.12 to 0); for the right side both x
            // limits move by -0.02048, the gap between the 5.14048 background shift and 5.12.
            zoomMax = new Vector2(0, 3f);
            zoomMin = new Vector2(-5.12f, -3f);

            if (!differenceModeLeftSide)
            {
                zoomMax.x -= 0.02048f;
                zoomMin.x -= 0.02048f;
            }
        }

        if (HOGameplayManager.HOGameMode == HOGameMode.MemoryFlash)
        {
            // A 1024 by 600 overlay that starts fully transparent and is used by FlashScene;
            // customers are held until the start text is tapped.
            GameObject memoryFlashWhiteImgGO = new GameObject("Memory Flash White Img");
            memoryFlashWhiteImgGO.transform.SetParent(hoSceneController.customersContainer.transform, false);
            memoryFlashWhiteImg = memoryFlashWhiteImgGO.AddComponent<Image>();

            memoryFlashWhiteImg.color = new Color(0, 0, 0, 0);
            memoryFlashWhiteImg.rectTransform.sizeDelta = new Vector2(1024, 600);
            hoSceneController.holdCustomers = true;

            memoryFlashStartTextGO = new GameObject("Start Text");
            memoryFlashStartTextGO.transform.SetParent(hoSceneController.uiCanvas.transform, false);

            TextMeshProUGUI t = memoryFlashStartTextGO.AddComponent<TextMeshProUGUI>();
            t.fontSize = 18;
            t.fontSizeMin = 12;
            t.fontSizeMax = 18;

            t.enableAutoSizing = true;
            t.rectTransform.sizeDelta = new Vector2(150, 90);
            t.rectTransform.anchoredPosition = new Vector2(-425, 215);
            t.alignment = TextAlignmentOptions.Midline;

            t.color = new Color(0.02f, 0.50f, 0.58f);
            t.SetText(LeanLocalization.GetTranslationText("memory_flash_start_info"));

            // Pulses without end (loop count -1, yoyo) until StartTapped kills the tween.
            t.DOFade(0.5f, 1).SetEase(Ease.InExpo).SetLoops(-1, LoopType.Yoyo);

            TapGesture memoryFlashStartTextGestures = memoryFlashStartTextGO.AddComponent<TapGesture>();
            // A tap on the start text starts the timer; StartTapped unsubscribes itself, so it
            // runs once.
            memoryFlashStartTextGestures.Tapped += StartTapped;
        }

        if (nightMode)
        {
            // Drawn at sorting order 500, above the items; the circle-fade shader leaves the
            // spotlight hole, and the 21x scale covers the scene from any spot the quad is dragged
            // to.
            nightModeQuad = new GameObject("Night Mode Quad");
            SpriteRenderer nightModeQuadSR = nightModeQuad.AddComponent<SpriteRenderer>();

            nightModeQuad.transform.Translate(0, -1f, 0);
            nightModeQuadSR.sortingOrder = 500;
            nightModeQuadSR.sprite = Resources.Load<Sprite>("AllScene/black quad");
            nightModeQuadSR.color = Color.black;
            nightModeQuad.transform.localScale = new Vector3(21, 21, 1);

            _2dxFX_CircleFade nightModeQuadShader = nightModeQuad.AddComponent<_2dxFX_CircleFade>();
            nightModeQuadShader._InOut = 1;
            nightModeQuadShader._Offset = -0.025f;
            nightModeQuadShader._Alpha = 0.95f;
        }

        if (magicLensMode)
        {
            GameObject lensGO = new GameObject("Magic Lens");
            magicLensSprite = lensGO.AddComponent<SpriteRenderer>();
            magicLensSprite.sprite = Core.Instance.windowAtlas["hint_frame"];
            magicLensSprite.sortingOrder = 500;

            // A 2 by 2 mask child of the lens; adding this container's transform to its masked
            // objects limits item visibility to the lens area.
            GameObject lensMask = new GameObject("Magic Lens Mask");
            lensMask.transform.SetParent(lensGO.transform, false);
            SpriteMask magicLensSpriteMask = lensMask.AddComponent<SpriteMask>();
            magicLensSpriteMask.size = new Vector2(2, 2);

            lensGO.transform.Translate(0, -1f, 0);
            magicLensSpriteMask.maskedObjects.Add(transform);

            float lensZoom = 1;
            lensGO.transform.localScale = Vector3.one * lensZoom;
        }

        if (clueSearchMode || puzzleFillMode)
        {
            // Pieces are 85 by 60 pixels (1024/12 and 600/10 in integer division); y stays in 0 to
            // 411, which keeps pieces off the bottom 129 pixels of the texture's y range.
            int destWidth = 1024 / 12;
            int destHeight = 600 / 10;
            
            List<Vector2> cluePositions = new List<Vector2>();

            for (int i = 0; i < listedCount; i++)
            {
                bool overlapped;
                Vector2 cluePos = new Vector2();
                // Redraws until the rectangle overlaps no earlier piece; there is no attempt
                // limit, so this depends on listedCount pieces being able to fit without overlap.
                do
                {
                    overlapped = false;
                    cluePos.x = Random.Range(0, 1024 - destWidth + 1);
                    cluePos.y = Random.Range(0, 600 - destHeight - 129 + 1);

                    Rect clueRect = new Rect(cluePos.x, cluePos.y, destWidth, destHeight);
                    for (int j = 0; j < cluePositions.Count; j++)
                    {
                        Rect otherClueRect = new Rect(cluePositions[j].x, cluePositions[j].y, destWidth, destHeight);

                        if (clueRect.Overlaps(otherClueRect))
                        {
                            overlapped = true;
                            break;
                        }
                    }
                } while(overlapped);
                
                cluePositions.Add(cluePos);
            }

            Texture2D currentSceneTexture = backgroundSR.sprite.texture;
            for (int i = 0; i < listedCount; i++)
            {
                // Cuts the piece from the background texture at its pixel rectangle, measured from
                // the texture's bottom-left, with the pivot at the centre.
                Sprite sprite = Sprite.Create(currentSceneTexture, new Rect(cluePositions[i].x, cluePositions[i].y, destWidth, destHeight), new Vector2(0.5f, 0.5f));

                GameObject obj = new GameObject("Clue Search Piece " + i);
                obj.layer = 8;
                SpriteRenderer sr = obj.AddComponent<SpriteRenderer>();
                sr.sprite = sprite;
                // Pixel centre divided by 100, minus 5.12 and 3: a piece at (0,0) has centre
                // (42.5, 30) and lands at world (-4.695, -2.7), over the same spot in the
                // background.
                obj.transform.position = new Vector3(((cluePositions[i].x + (destWidth / 2f)) / 100f) - 5.12f, ((cluePositions[i].y + (destHeight / 2f)) / 100f) - 3, 0);
                obj.transform.SetParent(transform);

                if (puzzleFillMode)
                {
                    // Puzzle fill shows each piece as a black silhouette to be found.
                    sr.color = Color.black;
                }

                HOObject hoObj = obj.AddComponent<HOObject>();

                // Each piece gets its own normal request named "clue<i>" and is appended to
                // itemNormal; ReadItems skipped the real normal entries in these modes, so only
                // pieces can be listed.
                HOObjectRequest hoObjRequest = new HOObjectRequest();
                string itemName = "clue" + i;
                hoItems[itemName] = hoObjRequest;
                hoObj.itemName = itemName;
                hoObj.sprite = sprite;
                hoObjRequest.items.Add(hoObj);
                itemNormal.Add(itemName);
                hoObjRequest.type = HOObjectType.Normal;
                obj.AddComponent<BoxCollider2D>();
                hoObj.type = hoObjRequest.type;
            }

            // Called here rather than at the end of ReadItems because the pieces exist only from
            // this point; ReadItems skips its own call in these modes.
            SetListedItems();
            cluePositions.Clear();
        }
    }

    void OnEnable()
    {
        // Subscribes to the global touch manager everywhere except the "OpeningScene" scene;
        // OnDisable applies the same scene check when removing the handlers.
        tapGesture = GetComponent<TapGesture>();

        if (!SceneManager.GetActiveScene().name.Equals("OpeningScene"))
        {
            TouchScript.TouchManagerInstance.Instance.TouchesBegan += OnTouchesBegan;
            TouchScript.TouchManagerInstance.Instance.TouchesMoved += OnTouchesMoved;
            TouchScript.TouchManagerInstance.Instance.TouchesEnded += OnTouchesEnded;
        }
    }

    void OnTouchesBegan(object sender, System.EventArgs e)
    {
        // Reads only the first active touch; a touch whose target is on a layer other than 8 or 31
        // is ignored, while a touch with no target passes.
        TouchScript.TouchPoint touch = TouchScript.TouchManagerInstance.Instance.ActiveTouches[0];
        if (touch.Target != null && touch.Target.gameObject.layer != 8 && touch.Target.gameObject.layer != 31) return;

        hoSceneController.ResetIdleTime();
        hit = touch.Hit;
        isHit = true;
        currentTime = Time.time;
    }
    void OnTouchesMoved(object sender, System.EventArgs e)
    {
        TouchScript.TouchPoint touch = TouchScript.TouchManagerInstance.Instance.ActiveTouches[0];
        if (touch.Target != null && touch.Target.gameObject.layer != 8 && touch.Target.gameObject.layer != 31) return;

        Vector2 prevPos = Camera.main.ScreenToWorldPoint(touch.PreviousPosition);
        Vector2 currPos = Camera.main.ScreenToWorldPoint(touch.Position);

        //zooming
        if (TouchScript.TouchManagerInstance.Instance.NumberOfTouches == 2)
        {
            // With two touches the scene is pinch-zoomed, unless a hint is showing. The scale
            // changes by how much the world distance between the fingers grew: fingers moving from
            // 2 to 2.3 units apart add 0.3, and the result is clamped to 1 through 1.5.
            if (totalHintShowing > 0)
                return;

            hoSceneController.ResetIdleTime();
            TouchScript.TouchPoint touch2 = TouchScript.TouchManagerInstance.Instance.ActiveTouches[1];
            Vector2 prevPos2 = Camera.main.ScreenToWorldPoint(touch2.PreviousPosition);
            Vector2 currPos2 = Camera.main.ScreenToWorldPoint(touch2.Position);

            float prevDistance = (prevPos - prevPos2).magnitude;
            float currDistance = (currPos - currPos2).magnitude;

            float scaleMagnitude = -(prevDistance - currDistance);
            float zoom = Mathf.Clamp(transform.localScale.x + scaleMagnitude, 1f, 1.5f);

            transform.localScale = new Vector3(zoom, zoom, zoom);

            zoomUsed = true;
        }

        hoSceneController.ResetIdleTime();

        // Moving
        bool moveObject = true;
        // Each active overlay follows the finger while it fits inside the bounds; once it would
        // leave them it is clamped, and the scene pans the opposite way (multiplier), so the view
        // keeps scrolling under the overlay.
        bool multiplier = false;
        Vector3 deltaPos = currPos - prevPos;

        if (thermometerActivated)
        {
            multiplier = true;
            thermometer.rectTransform.Translate(deltaPos);
            // Thermometer bounds use its anchored position and size, in the same UI units as
            // camBounds.
            Bounds thermometerRectBounds = new Bounds(thermometer.rectTransform.anchoredPosition, thermometerController.thermometerSize);

            bool clampBool = camBounds.Contains(thermometerRectBounds.min) && camBounds.Contains(thermometerRectBounds.max);

            if (clampBool)
            {
                moveObject = false;
            }

            thermometer.rectTransform.anchoredPosition = new Vector2(Mathf.Clamp(thermometer.rectTransform.anchoredPosition.x, camBounds.min.x + thermometerRectBounds.extents.x, camBounds.max.x - thermometerRectBounds.extents.x),
                Mathf.Clamp(thermometer.rectTransform.anchoredPosition.y, camBounds.min.y + thermometerRectBounds.extents.y, camBounds.max.y - thermometerRectBounds.extents.y));

            thermometerController.UpdateThermometer();
        }

        if (nightMode)
        {
            multiplier = true;
            nightModeQuad.transform.Translate(deltaPos);
            // The quad's bounds use a fixed 2 by 2 box around its centre, not its 21x scaled
            // sprite.
            Bounds nightModeQuadBounds = new Bounds(nightModeQuad.transform.position, new Vector3(2, 2, 2));
            bool clampBool = camBoundsWorld.Contains(nightModeQuadBounds.min) && camBoundsWorld.Contains(nightModeQuadBounds.max);

            if (clampBool)
            {
                moveObject = false;
            }

            nightModeQuad.transform.position = new Vector2(Mathf.Clamp(nightModeQuad.transform.position.x, camBoundsWorld.min.x + nightModeQuadBounds.extents.x, camBoundsWorld.max.x - nightModeQuadBounds.extents.x), 
                Mathf.Clamp(nightModeQuad.transform.position.y, camBoundsWorld.min.y + nightModeQuadBounds.extents.y, camBoundsWorld.max.y - nightModeQuadBounds.extents.y));
        }

        if (magicLensMode)
        {
            multiplier = true;
            magicLensSprite.transform.Translate(deltaPos);
            // The lens uses its renderer bounds, so its scale decides how close it can get to the
            // edge.
            Bounds magicLensSpriteBounds = magicLensSprite.bounds;
            bool clampBool = camBoundsWorld.Contains(magicLensSpriteBounds.min) && camBoundsWorld.Contains(magicLensSpriteBounds.max);

            if (clampBool)
            {
                moveObject = false;
            }

            magicLensSprite.transform.position = new Vector2(Mathf.Clamp(magicLensSprite.transform.position.x, camBoundsWorld.min.x + magicLensSpriteBounds.extents.x, camBoundsWorld.max.x - magicLensSpriteBounds.extents.x),
                Mathf.Clamp(magicLensSprite.transform.position.y, camBoundsWorld.min.y + magicLensSpriteBounds.extents.y, camBoundsWorld.max.y - magicLensSpriteBounds.extents.y));
        }

        // With no overlay active, the scene follows the finger directly.
        if (moveObject)
        {
            transform.Translate((multiplier ? -1 : 1) * deltaPos);
        }

        //Check for boundaries
        Bounds currBounds = backgroundSR.bounds;

        // All four edge checks below use the bounds taken once before any correction. In
        // difference mode only the visible half counts, so the hidden side is trimmed by 5.12
        // times the current scale.
        if (differenceMode)
        {
            if (differenceModeLeftSide)
            {
                currBounds.max = new Vector3(currBounds.max.x - 5.12f * transform.localScale.x, currBounds.max.y, 0.1f);
            }
            else
            {
                currBounds.min = new Vector3(currBounds.min.x + 5.12f * transform.localScale.x, currBounds.min.y, -0.1f);
            }
        }
        
        // Each background edge that has moved inside the limits shifts the container back by the
        // gap, e.g. max.x 5.0 against a limit of 5.12 moves it 0.12 right.
        if (currBounds.max.x < zoomMax.x)
        {
            transform.position = new Vector3(transform.position.x + (zoomMax.x - currBounds.max.x), transform.position.y, transform.position.z);
        }
        if (currBounds.max.y < zoomMax.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + (zoomMax.y - currBounds.max.y), transform.position.z);
        }
        if (currBounds.min.x > zoomMin.x)
        {
            transform.position = new Vector3(transform.position.x - (currBounds.min.x - zoomMin.x), transform.position.y, transform.position.z);
        }
        if (currBounds.min.y > zoomMin.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - (currBounds.min.y - zoomMin.y), transform.position.z);
        }

        // Keeps the copy container at the same scale and 5.12 to the right, so both halves stay
        // aligned after pan, zoom and clamping.
        if (differenceMode)
        {
            differenceModeItemsContainer.transform.localScale = transform.localScale;
            differenceModeItemsContainer.transform.position = new Vector3(transform.position.x + 5.12f, transform.position.y, differenceModeItemsContainer.transform.position.z);
        }
    }

    void OnTouchesEnded(object sender, System.EventArgs e)
    {
        // isHit guards against stale hits: it is set only by an accepted touch-begin and cleared
        // on every release.
        if(hit.Transform != null && isHit)
        {
            HOObject hoObj = hit.Transform.GetComponent<HOObject>();
            if(hoObj != null)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log("Clicked item: " + hoObj.name);
                }

                // Only a release within 0.3 seconds of the touch-begin counts, so a drag that ends
                // on an item is not a click.
                if(Time.time - currentTime <= 0.3f) ClickedItem(hoObj, hit.RaycastHit2D.point);
            }
            else
            {
                // Hitting a collider without an HOObject, such as a shading collider on this
                // container, counts as a miss no matter how long the touch lasted.
                WrongClick();
            }
        }

        isHit = false;
    }

    void OnDisable()
    {
        // Skipped while the app is quitting, when the touch manager and core objects may already
        // be gone.
        if (Core.isQuitting) return;

        if (!SceneManager.GetActiveScene().name.Equals("OpeningScene"))
        {
            TouchScript.TouchManagerInstance.Instance.TouchesBegan -= OnTouchesBegan;
            TouchScript.TouchManagerInstance.Instance.TouchesMoved -= OnTouchesMoved;
            TouchScript.TouchManagerInstance.Instance.TouchesEnded -= OnTouchesEnded;
        }

        if (differenceMode)
        {
            differenceModeTapGesture.Tapped -= OnTouch;
        }
    }

    /// <summary>
    /// Starts the MemoryFlash round: 100 seconds unless a Story level supplies its own time; the
    /// start text then moves under the first customer and shows the "item added" message.
    /// </summary>
    void StartTapped(object obj, System.EventArgs e)
    {
        int time = 100;

        if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            time = LevelingManager.GetLevelTime();
        }
        else if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            time = 100;
        }

        hoSceneController.timerManager.Init(time, hoSceneController.TimesUp);

        TapGesture tg = obj as TapGesture;
        tg.gameObject.transform.SetParent(hoSceneController.customers[0].transform);
        TextMeshProUGUI t = tg.gameObject.GetComponent<TextMeshProUGUI>();

        t.SetText(LeanLocalization.GetTranslationText("memoryflash_item_added"));

        // Stops the pulsing fade, and the handler removes itself so later taps on the text do
        // nothing.
        t.DOKill(false);
        tg.Tapped -= StartTapped;

        FlashScene();
    }

    #region Options
    /// <summary>
    /// Restores every static mode flag and counter to its default; Start calls it before
    /// SetOptionsByMode, so no flag from an earlier round carries over.
    /// </summary>
    public static void ResetOptions()
    {
        magicLensMode = false;

        nightMode = false;

        mirrorObjects = false;

        // Reset to default value
        showCoins = false;
        numberOfCoinsShowed = 0;
        showLogos = false;
        useText = false;
        tweenItemToCustomer = true;
        hideAllNormalItems = false;
        randomSearchMode = false;
        cannotFailLevel = false;

        // Six customers by default; modes that send all items to one customer lower it to 1.
        customerCount = 6;
        oneByOneMode = false;
        allItemsTo1Customer = false;
        listSequentially = false;

        differenceMode = false;
        clueSearchMode = false;
        puzzleFillMode = false;

        largeScaleHO = false;

        upsideDownScene = false;

        rewardChest = false;

        usedHint = false;
        useMagnifierCount = useBinocularsCount = useMagnetCount = useHintCount = 0;
    }

    /// <summary>
    /// Story levels show 1 or 2 loose coins (integer Random.Range excludes its upper bound) plus
    /// logos. The game-mode switch then sets mode flags, and the search-mode switch can force text
    /// for Word, Anagram and Mystery.
    /// </summary>
    public static void SetOptionsByMode(HOGameMode HOMode, HOSearchMode searchMode)
    {
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            numberOfCoinsShowed = Random.Range(1, 3);
            showLogos = true;
            cannotFailLevel = false;
        }

        switch (HOMode)
        {
            case HOGameMode.Classic:
                showCoins = true;
                break;
            case HOGameMode.OneByOne:
                oneByOneMode = true;
                customerCount = 1;
                // OneByOne rewrites the global mode to Classic, so every later mode check in this
                // round sees Classic with oneByOneMode set.
                HOGameplayManager.HOGameMode = HOGameMode.Classic;
                break;
            case HOGameMode.Express:
                customerCount = 1;
                break;
            case HOGameMode.MultiExpress:
                randomSearchMode = true;
                customerCount = 6;
                break;
            case HOGameMode.Memory:
                allItemsTo1Customer = true;
                customerCount = 1;
                useText = true;
                // Memory gives a reward chest only for Picture search.
                rewardChest = searchMode == HOSearchMode.Picture;
                break;
            case HOGameMode.MemoryFlash:
                allItemsTo1Customer = true;
                customerCount = 1;
                tweenItemToCustomer = false;
                hideAllNormalItems = true;
                useText = true;
                numberOfCoinsShowed = 0;
                showLogos = false;
                rewardChest = true;
                break;
            case HOGameMode.ItemHunt:
                showCoins = true;
                customerCount = 1;
                useText = true;
                allItemsTo1Customer = true;
                break;
            case HOGameMode.MagicLens:
                showCoins = true;
                magicLensMode = true;
                break;
            case HOGameMode.Mirror:
                showCoins = true;
                mirrorObjects = true;
                break;
            case HOGameMode.Night:
                showCoins = true;
                nightMode = true;
                break;
            case HOGameMode.Difference:
                differenceMode = true;
                useText = true;
                allItemsTo1Customer = true;
                customerCount = 1;
                numberOfCoinsShowed = 0;
                showLogos = false;
                rewardChest = true;
                break;
            case HOGameMode.ClueSearch:
                showCoins = true;
                clueSearchMode = true;
                showLogos = false;
                numberOfCoinsShowed = 0;
                break;
            case HOGameMode.PuzzleFill:
                puzzleFillMode = true;
                showLogos = false;
                numberOfCoinsShowed = 0;
                break;
            case HOGameMode.UpsideDown:
                upsideDownScene = true;
                showCoins = true;
                break;
            case HOGameMode.Monochrome:
                showCoins = true;
                break;
        }

        switch (searchMode)
        {
            case HOSearchMode.Word:
            case HOSearchMode.Anagram:
            case HOSearchMode.Mystery:
                useText = true;
                break;
        }
        showCoins = false;
    }

    #endregion

    #region Setup
    /// <summary>
    /// XML names have the form "&lt;base&gt;,&lt;attributes&gt;"; attribute checks are substring
    /// tests on the part after the first comma. For "cup_2,nm,mul", nameAttribute is "nm,mul",
    /// pairName "cup_2" and itemName "cup".
    /// </summary>
    private void ReadItems()
    {
        for (int itemIdx = 0; itemIdx < itemsXML.item.Length; ++itemIdx)
        {
            var item = itemsXML.item[itemIdx];
            var name = item.name;
            var nameAttribute = name.Substring(name.IndexOf(",") + 1);

            if (differenceMode)
            {
                // Keeps only items whose horizontal centre in XML pixels (locX plus half the
                // sprite width times 100) lies on the chosen half; see
                // CheckDifferenceModePositionValidity for the 512 split.
                if (!CheckDifferenceModePositionValidity(item.locX + hoAtlas[name].bounds.extents.x * 100))
                {
                    continue;
                }
            }

            // Clue and puzzle modes use background pieces instead of normal items and shadows, so
            // those entries are not spawned.
            if((clueSearchMode || puzzleFillMode) && (nameAttribute.Contains("nm") || nameAttribute.Contains("sh"))) continue;

            // Coins, logos, animations and event items are not spawned in clue search, puzzle fill
            // or difference mode.
            if((clueSearchMode || puzzleFillMode || differenceMode) && 
                (nameAttribute.Contains("nm,coin") ||
                nameAttribute.Contains("nm,logo") ||
                nameAttribute.Contains("anim") ||
                nameAttribute.Contains("nm,event")
                )) continue;

            // Layer 8 matches the filter in the touch handlers, so taps on items are accepted.
            GameObject hoObjGO = new GameObject(name);
            hoObjGO.layer = 8;

            SpriteRenderer hoObjSR = hoObjGO.AddComponent<SpriteRenderer>();
            HOObject hoObj = hoObjGO.AddComponent<HOObject>();
            Transform hoObjTransform = hoObjGO.transform;
            hoObjTransform.SetParent(transform);

            hoObjSR.sprite = hoObj.sprite = hoAtlas[name];
            // locX and locY give the sprite's top-left in pixels from the scene's top-left, with y
            // growing downward. A 1 by 1 unit sprite at (0,0) ends up centred at (-4.62, 2.5).
            hoObjTransform.position = new Vector2((item.locX / 100f) - 5.12f + hoObjSR.bounds.extents.x, 6f - ((item.locY / 100f) + 3f + hoObjSR.bounds.extents.y));
            // XML order sets the draw order, so later entries draw over earlier ones;
            // GetItemsReady swaps these values along with positions.
            hoObjSR.sortingOrder = itemIdx;

            // Mirroring negates x and flips the sprite; upside-down maps y to -y - 1.3 to follow
            // the flipped and shifted background.
            if (mirrorObjects)
            {
                hoObjTransform.position = new Vector2(-hoObjTransform.position.x, hoObjTransform.position.y);
                hoObjSR.flipX = true;
            }
            if (upsideDownScene)
            {
                hoObjTransform.position = new Vector2(hoObjTransform.position.x, -hoObjTransform.position.y - ITEMS_OFFSET_Y);
                hoObjSR.flipY = true;
            }

            if (HOGameplayManager.HOGameMode == HOGameMode.Monochrome)
            {
                _2dxFX_GrayScale itemGrayScale = hoObjGO.AddComponent<_2dxFX_GrayScale>();
                itemGrayScale.ActiveChange = false;
                itemGrayScale.ForceMaterial = monochromeSharedMaterial;
            }

            // oriPos is taken after the mirror and flip, and the right-side shift below adjusts it
            // too, so it always matches the spawn position.
            hoObj.oriPos = hoObjTransform.position;

            if (differenceMode)
            {
                if (!differenceModeLeftSide)
                {
                    // Right-side items move 5.14 left, like the original background, so they sit
                    // over their copy of the scene.
                    hoObjTransform.Translate(-5.14f, 0, 0);
                    hoObj.oriPos.x -= 5.14f;
                }
            }

            // Throws if a name has no comma, because IndexOf returns -1.
            string itemName = name.Substring(0, name.IndexOf(","));
            string pairName = itemName;

            // Multi, coin, logo and event copies drop the suffix after the first underscore so all
            // copies share one request, e.g. "coin_3" becomes "coin"; such names need an
            // underscore or Substring throws.
            if (nameAttribute.Contains("nm,mul") || nameAttribute.Contains("nm,coin") || nameAttribute.Contains("nm,logo") || nameAttribute.Contains("nm,event"))
            {
                itemName = itemName.Substring(0, itemName.IndexOf("_"));
            }

            // First match wins; "bg2" is tested before "bg" because any name containing "bg2" also
            // contains "bg".
            if (nameAttribute.Contains("bg2"))
            {
                hoObj.type = HOObjectType.BackgroundNotTouchable;
            }
            else if (nameAttribute.Contains("bg"))
            {
                hoObj.type = HOObjectType.Background;
            }
            else if (nameAttribute.Contains("sh"))
            {
                hoObj.itemName = itemName;
                hoObj.pairName = pairName;
                hoObj.type = HOObjectType.Shadow;

                if (!hoItemsPair.ContainsKey(pairName))
                {
                    HOItemPair itemPair = new HOItemPair();
                    hoItemsPair[pairName] = itemPair;
                }

                hoItemsPair[pairName].shadow = hoObj;
            }
            else if (nameAttribute.IndexOf("anim") != -1)
            {
                hoObj.type = HOObjectType.Animation;
                hoObj.itemName = itemName;
            }
            else if (nameAttribute.IndexOf("rect") != -1)
            {
                // Shading entries store the number after the first comma of the attributes, e.g.
                // "rect,0.4" gives 0.4, together with the sprite's bounds.
                float shadingValue = System.Convert.ToSingle(nameAttribute.Substring(nameAttribute.IndexOf(",") + 1));
                shadingBounds.Add(hoObjSR.bounds);
                shadingValues.Add(shadingValue);
                // The sprite object is destroyed and replaced by a collider on this container over
                // the same area, so taps there hit the container instead of an item.
                Destroy(hoObjGO);
                BoxCollider2D shading2dCollider = gameObject.AddComponent<BoxCollider2D>();
                shading2dCollider.offset = shadingBounds[shadingBounds.Count - 1].center;
                shading2dCollider.size = shadingBounds[shadingBounds.Count - 1].size;
            }
            else
            {
                // Every other entry joins the request for its item name, creating the request on
                // first sight; copies with the same name append to the same items list.
                HOObjectRequest hoObjectRequest;
                if (!hoItems.ContainsKey(itemName))
                {
                    hoObjectRequest = new HOObjectRequest();
                    hoItems[itemName] = hoObjectRequest;
                }
                else
                {
                    hoObjectRequest = hoItems[itemName];
                }

                // The pair may already exist if the shadow came earlier in the XML; the item slot
                // is filled either way.
                if (!hoItemsPair.ContainsKey(pairName))
                {
                    HOItemPair itemPair = new HOItemPair();
                    hoItemsPair[pairName] = itemPair;
                }

                hoObj.itemName = itemName;
                hoObj.pairName = pairName;
                hoObjectRequest.items.Add(hoObj);
                hoObj.spriteRenderer = hoObjSR;

                hoItemsPair[pairName].item = hoObj;

                // Special items get colliders but start hidden, except coins, which start visible
                // only when coins are shown. Normal items get no collider here; SetListedItems
                // adds colliders to the listed ones only.
                bool addCollider2D = false;
                if (nameAttribute.Contains("nm,coin"))
                {
                    hoObjectRequest.type = HOObjectType.Coin;

                    // When no coins are shown, coin objects are hidden and get no collider.
                    if (numberOfCoinsShowed > 0)
                    {
                        addCollider2D = true;
                    }
                    else
                    {
                        hoObjGO.SetActive(false);
                    }
                }
                else if (nameAttribute.Contains("nm,logo"))
                {
                    hoObjectRequest.type = HOObjectType.Logo;
                    addCollider2D = true;
                    hoObjGO.SetActive(false);
                }
                else if (nameAttribute.Contains("nm,cookies"))
                {
                    hoObjectRequest.type = HOObjectType.Cookies;
                    addCollider2D = true;
                    hoObjGO.SetActive(false);
                }
                else if (nameAttribute.Contains("nm,freeze"))
                {
                    hoObjectRequest.type = HOObjectType.Freeze;
                    addCollider2D = true;
                    hoObjGO.SetActive(false);
                } 
                else if (nameAttribute.Contains("nm,event"))
                {
                    hoObjectRequest.type = HOObjectType.Event;
                    addCollider2D = true;
                    hoObjGO.SetActive(false);
                }
                else if (nameAttribute.Contains("nm"))
                {
                    // The name is added once, even if several objects share it.
                    if (!clueSearchMode && !puzzleFillMode && !itemNormal.Contains(itemName))
                    {
                        itemNormal.Add(itemName);
                    }

                    hoObjectRequest.type = HOObjectType.Normal;
                    // ",s" marks a sticky item. PrepareItems then buckets the item by size and
                    // stickiness so the shuffle never swaps sticky with non-sticky items.
                    if (nameAttribute.Contains(",s"))
                    {
                        hoObj.sticky = true;
                    }

                    // Group sizes use for sorting
                    PrepareItems(hoObj);

                    if (nameAttribute.Contains(",rot"))
                    {
                        // The angle is the integer after the first underscore in the attributes,
                        // negated unless mirrored: "nm,rot_15" gives -15.
                        hoObj.rotValue = System.Convert.ToInt32(nameAttribute.Substring(nameAttribute.IndexOf("_") + 1)) * (mirrorObjects ? 1 : -1);
                    }
                    else
                    {
                        hoObj.rotValue = 0;
                    }

                    // Renamed to the bare item name, so difference mode can later find this object
                    // and its copy with Transform.Find(itemName).
                    hoObj.name = itemName;
                    addCollider2D = false;

                    if (hideAllNormalItems)
                    {
                        hoObjGO.SetActive(false);

                        // Hides the shadow too, if its XML entry came earlier and the pair already
                        // holds it.
                        if (hoItemsPair[pairName].shadow)
                        {
                            hoItemsPair[pairName].shadow.gameObject.SetActive(false);
                        }
                    }
                }

                // Colliders narrower or shorter than 0.4 grow by 0.1 on that axis to make small
                // targets easier to tap.
                if (addCollider2D)
                {
                    BoxCollider2D bc2d = hoObjGO.AddComponent<BoxCollider2D>();
                    if (bc2d.size.x < 0.4f) bc2d.size += new Vector2(0.1f, 0f);
                    if (bc2d.size.y < 0.4f) bc2d.size += new Vector2(0f, 0.1f);
                }

                // The object takes its request's type; entries with no recognised attribute keep
                // the request's default type.
                hoObj.type = hoObjectRequest.type;
            }
        }

        // Hide coins
        if (numberOfCoinsShowed > 0 && hoItems.ContainsKey("coin"))
        {
            // Keeps numberOfCoinsShowed coins and hides the rest, e.g. 8 coins with 2 shown hides
            // 6 chosen at random. Level 4 instead hides the first six in index order.
            List<int> randomIndexes = Enumerable.Range(0, hoItems["coin"].items.Count).ToList();
            int totalRemovedItemCount = randomIndexes.Count - numberOfCoinsShowed;

            if (totalRemovedItemCount > 0)
            {
                if (SaveManager.playerData.currentLevelPlayed == 4)
                {
                    totalRemovedItemCount = 6;
                }
                else
                {
                    randomIndexes = Utilities.GetRandomIndex(randomIndexes, totalRemovedItemCount);
                }

                for (int i = 0; i < totalRemovedItemCount; ++i)
                {
                    hoItems["coin"].items[randomIndexes[i]].gameObject.SetActive(false);
                }
            }
        }

        // Random show logo
        if (showLogos && hoItems.ContainsKey("elvevanlogo"))
        {
            // Random.Range(1, 100) yields 1 to 99, so one random logo copy is shown 50 times in
            // 99.
            int randPercentage = 50;
            if (Random.Range(1, 100) <= randPercentage)
            {
                int randLogoIndx = Random.Range(0, hoItems["elvevanlogo"].items.Count);
                hoItems["elvevanlogo"].items[randLogoIndx].gameObject.SetActive(true);
            }

            // Level 6 also shows the copy at index 1, so the logo request needs at least two
            // copies there.
            if (SaveManager.playerData.currentLevelPlayed == 6)
            {
                hoItems["elvevanlogo"].items[1].gameObject.SetActive(true);
            }
        }

        // For memory flash - randomize 8 other random items to fool the player
        if (HOGameplayManager.HOGameMode == HOGameMode.MemoryFlash)
        {
            // Shows eight random normal items as decoys and removes each name from itemNormal so
            // it cannot be listed; this needs at least eight normal items.
            int randItemCount = 8;
            for (int i = 0; i < randItemCount; ++i)
            {
                int random = Random.Range(0, itemNormal.Count);
                hoItems[itemNormal[random]].items[0].gameObject.SetActive(true);
                itemNormal.RemoveAt(random);
            }
        }

        // Clue and puzzle modes list their pieces later in Start, after the pieces are built.
        if (!clueSearchMode && !puzzleFillMode)
        {
            SetListedItems();
        }

        if (differenceMode)
        {
            // Copies each child that has an HOObject, except logos and coins, into the right
            // container, 0.02 to the right and 500 sorting orders higher so copies draw above the
            // mask.
            for (int i = 0; i < transform.childCount; ++i) //Copy the items that can be repositioned only
            {
                GameObject hoObjGO = transform.GetChild(i).gameObject;
                HOObject hoObj = hoObjGO.GetComponent<HOObject>();

                if (!hoObj) continue; //Ignore .png without script

                if (hoObj.type != HOObjectType.Logo && hoObj.type != HOObjectType.Coin)
                {
                    GameObject differenceModeObjGO = Instantiate(hoObjGO, differenceModeItemsContainer.transform);
                    HOObject differenceModeObj = differenceModeObjGO.GetComponent<HOObject>();
                    differenceModeObj.shadow = null;
                    // The copy's shadow link is cleared; shadow pairing for copies goes through
                    // diffItemsPair instead.
                    differenceModeObjGO.transform.Translate(0.02f, 0, 0);

                    SpriteRenderer diffModeObjSR = differenceModeObjGO.GetComponent<SpriteRenderer>();
                    diffModeObjSR.sortingOrder += 500;

                    if (hoObj.type == HOObjectType.Normal || hoObj.type == HOObjectType.Shadow)
                    {
                        if (hoObj.listed && hoObj.type == HOObjectType.Normal)
                        {
                            // Instantiate appends "(Clone)"; restoring the name lets
                            // ClickedItemAction find the copy by item name.
                            differenceModeObjGO.name = hoObjGO.name; //Ensure that the name is the same as the original object

                            // Each listed item is made invisible on one side only: either the
                            // original or the copy gets alpha 0. The visible one becomes the
                            // object to click.
                            if (Random.value < 0.5f) //Hide one of the items once
                            {
                                SpriteRenderer objSR = hoObjGO.GetComponent<SpriteRenderer>();
                                var objColour = objSR.color;
                                objSR.color = new Color(objColour.r, objColour.g, objColour.b, 0);

                                // When the original is hidden, the request's object list is
                                // replaced by the visible copy, so hints and removal act on the
                                // right-hand object.
                                hoItems[hoObj.itemName].items.Clear();
                                hoItems[hoObj.itemName].items.Add(differenceModeObjGO.GetComponent<HOObject>());
                            }
                            else
                            {
                                SpriteRenderer diffObjSR = differenceModeObjGO.GetComponent<SpriteRenderer>();
                                var diffObjColour = diffObjSR.color;
                                diffObjSR.color = new Color(diffObjColour.r, diffObjColour.g, diffObjColour.b, 0);
                            }
                        }

                        // Builds the copy-side item and shadow pairs, keyed by the same pair names
                        // as hoItemsPair.
                        string diffPairName = hoObj.pairName;
                        if (!diffItemsPair.ContainsKey(diffPairName))
                        {
                            HOItemPair diffItemPair = new HOItemPair();
                            diffItemsPair[diffPairName] = diffItemPair;
                        }

                        if (hoObj.type == HOObjectType.Shadow)
                        {
                            diffItemsPair[diffPairName].shadow = differenceModeObj;
                        }
                        else
                        {
                            diffItemsPair[diffPairName].item = differenceModeObj;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear scan: the item joins the first bucket whose first member has a similar size
    /// (Utilities.SimilarSize) and the same sticky flag, otherwise it starts a new bucket at the
    /// end.
    /// </summary>
    private void PrepareItems(HOObject hoObj)
    {
        int i = 0;
        int groupCount = sizeGroups.Count;

        // The first item creates bucket 0.
        if (groupCount < 1)
        {
            sizeGroups.Add(new List<HOObject>());
            sizeGroups[i].Add(hoObj);
            return;
        }

        for (; i < groupCount; ++i)
        {
            if (Utilities.SimilarSize(hoObj, sizeGroups[i][0]) && hoObj.sticky == sizeGroups[i][0].sticky)
            {
                if (sizeGroups.Count < i)
                {
                    sizeGroups.Add(new List<HOObject>());
                }

                sizeGroups[i].Add(hoObj);
                return;
            }
            else
            {
                // No match up to the last bucket, so the item starts bucket groupCount, which is i
                // + 1 here.
                if (i == groupCount - 1)
                {
                    sizeGroups.Add(new List<HOObject>());
                    sizeGroups[i + 1].Add(hoObj);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Shuffles positions among similar-sized items so each round places them differently. Puzzle
    /// fill skips it, and difference and clue modes never shuffle.
    /// </summary>
    public void GetItemsReady(bool random = true)
    {
        if (puzzleFillMode)
        {
            return;
        }

        if (differenceMode || clueSearchMode)
        {
            random = false;
        }

        int amountOfSameSizeGroups = sizeGroups.Count;

        if (random)
        {
            for (int i = 0; i < amountOfSameSizeGroups; ++i)
            {
                int amountOfSameSizeObjs = sizeGroups[i].Count;

                if (amountOfSameSizeObjs > 1)
                {
                    // A bucket of n items gets n/2 swap attempts (5 items get 2), each between two
                    // distinct indices.
                    int swapCount = amountOfSameSizeObjs / 2;

                    while (swapCount > 0)
                    {
                        int j = Random.Range(0, amountOfSameSizeObjs);
                        int k;

                        do
                        {
                            k = Random.Range(0, amountOfSameSizeObjs);
                        } while (j == k);

                        swapCount--;

                        // Random.Range(0, 3) == 1 skips about a third of the attempts. A swap
                        // exchanges position, tint, rotation and draw order, so each item takes
                        // over the whole look of the other's spot.
                        if (Random.Range(0, 3) == 1)
                        {
                            continue;
                        }
                        else
                        {
                            if (Debug.isDebugBuild)
                            {
                                Debug.Log("SWAP: " + sizeGroups[i][j].itemName + " WITH " + sizeGroups[i][k]);
                            }

                            Vector3 tempPos = sizeGroups[i][k].transform.position;
                            sizeGroups[i][k].transform.position = sizeGroups[i][j].transform.position;
                            sizeGroups[i][j].transform.position = tempPos;

                            Color tempColor = sizeGroups[i][k].spriteRenderer.color;
                            sizeGroups[i][k].spriteRenderer.color = sizeGroups[i][j].spriteRenderer.color;
                            sizeGroups[i][j].spriteRenderer.color = tempColor;

                            int tempRot = sizeGroups[i][k].rotValue;
                            sizeGroups[i][k].rotValue = sizeGroups[i][j].rotValue;
                            sizeGroups[i][j].rotValue = tempRot;

                            tempRot = sizeGroups[i][k].spriteRenderer.sortingOrder;
                            sizeGroups[i][k].spriteRenderer.sortingOrder = sizeGroups[i][j].spriteRenderer.sortingOrder;
                            sizeGroups[i][j].spriteRenderer.sortingOrder = tempRot;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tints an item by every shading area covering at least 40% of it; later areas override
    /// earlier ones. A value of 0.25 gives a 75% grey tint.
    /// </summary>
    private void SetItemBrightness(SpriteRenderer itemSR)
    {
        int hoBounds = shadingBounds.Count;
        if (hoBounds < 1)
        {
            return;
        }

        for (int i = 0; i < hoBounds; ++i)
        {
            if (itemSR.bounds.Intersects(shadingBounds[i]))
            {
                float per = Utilities.IntersectionPercentage(itemSR.bounds, shadingBounds[i]);

                if (per >= 40)
                {
                    itemSR.color = Color.Lerp(Color.white, Color.black, shadingValues[i]);
                }
            }
        }
    }

    /// <summary>
    /// Picks listedCount items by walking itemNormal in a circle from the saved last index.
    /// Candidates are unique items (fewer than two objects), or any item in ItemHunt or Classic
    /// Word search.
    /// </summary>
    public void SetListedItems()
    {
        List<int> itemCandidates = new List<int>();
        int totalItemCount = itemNormal.Count;

        for (int i = 0; i < totalItemCount; ++i)
        {
            // Mystery search leaves out names of three characters or fewer.
            if (HOGameplayManager.HOSearchMode == HOSearchMode.Mystery && itemNormal[i].Length <= 3)
            {
                continue;
            }

            if (hoItems[itemNormal[i]].items.Count < 2 ||
                HOGameplayManager.HOGameMode == HOGameMode.ItemHunt ||
                (HOGameplayManager.HOGameMode == HOGameMode.Classic && HOGameplayManager.HOSearchMode == HOSearchMode.Word))
            {
                itemCandidates.Add(i);
            }
        }

        List<int> notListedIndices = new List<int>();
        List<int> listedIndices = new List<int>();

        // The start point is saved per scene, so the next play of the scene continues where this
        // one stopped; Event levels start at a random index instead.
        int lastListedIdx = SaveManager.playerData.sceneLastListedIndex[HOGameplayManager.HOSceneIdx];

        if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            lastListedIdx = Random.Range(0, itemNormal.Count - 1);
        }

        int count = 0;
        HOGameplayManager.lastListedIndex = lastListedIdx;

        // Debug lists every candidate from the start and raises the customer count to match.
        if (debugMode)
        {
            lastListedIdx = 0;
            listedCount = itemCandidates.Count;
            hoSceneController.customersLeft = listedCount;
        }

        // Wraps at the end of itemNormal. With 10 items, start 8, candidates {1,3,9} and
        // listedCount 2, it picks 9, then wraps to pick 1, and leaves the index at 2. There must
        // be at least listedCount candidates for the loop to end.
        while (count < listedCount)
        {
            if (HOGameplayManager.lastListedIndex >= itemNormal.Count)
            {
                HOGameplayManager.lastListedIndex = 0;
            }

            if (itemCandidates.Contains(HOGameplayManager.lastListedIndex))
            {
                listedIndices.Add(HOGameplayManager.lastListedIndex);
                count++;
            }

            HOGameplayManager.lastListedIndex += 1;
        }

        // Keeps the walk order only for the tutorial on level 2; level 2 then replaces the picks
        // with fixed indices anyway, so itemNormal needs at least 23 names there.
        bool shuffle = !(Settings.showTutorials && SaveManager.playerData.currentLevelPlayed == 2);

        if (shuffle)
        {
            listedIndices = Utilities.ShuffleList(listedIndices);
        }

        if (SaveManager.playerData.currentLevelPlayed == 2)
        {
            listedIndices = new List<int> { 2, 5, 10, 16, 19, 22 };
        }

        for (int i = 0; i < listedIndices.Count; ++i)
        {
            // Marks every object of the chosen name as listed and gives it a collider, enlarged by
            // 0.15 on any axis under 0.4.
            for (int j = 0; j < hoItems[itemNormal[listedIndices[i]]].items.Count; ++j)
            {
                hoItems[itemNormal[listedIndices[i]]].items[j].listed = true;
                BoxCollider2D bc2d = hoItems[itemNormal[listedIndices[i]]].items[j].gameObject.AddComponent<BoxCollider2D>();
                if (bc2d.size.x < 0.4f) bc2d.size += new Vector2(0.15f, 0f);
                if (bc2d.size.y < 0.4f) bc2d.size += new Vector2(0f, 0.15f);
            }

            listedItems.Add(itemNormal[listedIndices[i]]);

            // For memory mode, reveal and
            if (HOGameplayManager.HOGameMode == HOGameMode.Memory)
            {
                // Memory mode builds a preview of each listed item: its first object's sprite, or
                // its name as text for Word search.
                GameObject gObj = new GameObject("memory objects " + i);

                if (HOGameplayManager.HOSearchMode != HOSearchMode.Word)
                {
                    Image img = gObj.AddComponent<Image>();
                    img.sprite = hoItems[itemNormal[listedIndices[i]]].items[0].sprite;

                    memoryToSearchObjects.Add(gObj);
                    HOCustomer.FitImageToCust(img);
                }
                else
                {
                    TextMeshProUGUI t = gObj.AddComponent<TextMeshProUGUI>();
                    t.fontSize = 22;
                    t.alignment = TextAlignmentOptions.Midline;
                    t.rectTransform.sizeDelta = new Vector2(200, 50);
                    // "_QUOTE_" in item names stands for an apostrophe in the displayed text.
                    t.text = itemNormal[listedIndices[i]].Replace("_QUOTE_", "'");
                    t.color = new Color(0.02f, 0.50f, 0.58f);

                    memoryToSearchObjects.Add(gObj);
                }
            }
        }

        // Unlisted items are the candidates not picked, in candidate order, which is the order VIP
        // customers draw from.
        for (int i = 0; i < itemCandidates.Count; ++i)
        {
            if (!listedIndices.Contains(itemCandidates[i]))
            {
                notListedIndices.Add(itemCandidates[i]);
            }
        }

        for (int i = 0; i < notListedIndices.Count; ++i)
        {
            unlistedItems.Add(itemNormal[notListedIndices[i]]);
        }
    }
    #endregion
    #region Gestures
    /// <summary>
    /// Handles a tap reported by a TapGesture: a hit on the collider named "HO Items Container" is
    /// a miss, and any other collider is passed to ClickedItem with the tap point.
    /// </summary>
    void OnTouch(object sender, System.EventArgs e)
    {
        hoSceneController.ResetIdleTime();
        TouchHit hit;
        (sender as TapGesture).GetTargetHitResult(out hit);
        GameObject t = hit.RaycastHit2D.collider.gameObject;

        if (Debug.isDebugBuild)
        {
            Debug.Log("Clicked item: " + t.name);
        }

        if (t.name.Equals("HO Items Container"))
        {
            WrongClick();
        }
        else
        {
            ClickedItem(t.GetComponent<HOObject>(), hit.RaycastHit2D.point);
        }
    }

    /// <summary>
    /// Gesture-based zoom, blocked while hints show; scale is multiplied by the gesture's factor
    /// and clamped uniformly to 1 through 1.5.
    /// </summary>
    void ZoomHandler(object sender, System.EventArgs e)
    {
        if (totalHintShowing > 0)
            return;

        hoSceneController.ResetIdleTime();

        transform.localScale *= transformGesture.DeltaScale;

        if (transform.localScale.x < 1f)
        {
            transform.localScale = Vector3.one;
        }
        else if (transform.localScale.x > 1.5f)
        {
            transform.localScale = Vector3.one * 1.5f;
        }

        zoomUsed = true;
    }

    /// <summary>
    /// Same pan, overlay drag and edge clamping as the single-touch branch of OnTouchesMoved,
    /// driven by the transform gesture's delta; changes to clamping need to be made in both places.
    /// </summary>
    public void MoveHandler(object sender, System.EventArgs e)
    {
        hoSceneController.ResetIdleTime();

        bool moveObject = true;
        bool multiplier = false;

        if (thermometerActivated)
        {
            multiplier = true;
            thermometer.rectTransform.Translate(transformGesture.DeltaPosition);
            Bounds thermometerRectBounds = new Bounds(thermometer.rectTransform.anchoredPosition, thermometerController.thermometerSize);
            bool clampBool = camBounds.Contains(thermometerRectBounds.min) && camBounds.Contains(thermometerRectBounds.max);

            if (clampBool)
            {
                moveObject = false;
            }

            thermometer.rectTransform.anchoredPosition = new Vector2(Mathf.Clamp(thermometer.rectTransform.anchoredPosition.x, camBounds.min.x + thermometerRectBounds.extents.x, camBounds.max.x - thermometerRectBounds.extents.x), 
                Mathf.Clamp(thermometer.rectTransform.anchoredPosition.y, camBounds.min.y + thermometerRectBounds.extents.y, camBounds.max.y - thermometerRectBounds.extents.y));
            
            thermometerController.UpdateThermometer();
        }

        if (nightMode)
        {
            multiplier = true;
            nightModeQuad.transform.Translate(transformGesture.DeltaPosition);
            Bounds nightModeQuadBounds = new Bounds(nightModeQuad.transform.position, new Vector3(2, 2, 2));
            bool clampBool = camBoundsWorld.Contains(nightModeQuadBounds.min) && camBoundsWorld.Contains(nightModeQuadBounds.max);

            if (clampBool)
            {
                moveObject = false;
            }

            nightModeQuad.transform.position = new Vector2(Mathf.Clamp(nightModeQuad.transform.position.x, camBoundsWorld.min.x + nightModeQuadBounds.extents.x, camBoundsWorld.max.x - nightModeQuadBounds.extents.x), 
                Mathf.Clamp(nightModeQuad.transform.position.y, camBoundsWorld.min.y + nightModeQuadBounds.extents.y, camBoundsWorld.max.y - nightModeQuadBounds.extents.y));
        }

        if (magicLensMode)
        {
            multiplier = true;
            magicLensSprite.transform.Translate(transformGesture.DeltaPosition);
            Bounds magicLensSpriteBounds = magicLensSprite.bounds;
            bool clampBool = camBoundsWorld.Contains(magicLensSpriteBounds.min) && camBoundsWorld.Contains(magicLensSpriteBounds.max);

            if (clampBool)
            {
                moveObject = false;
            }

            magicLensSprite.transform.position = new Vector2(Mathf.Clamp(magicLensSprite.transform.position.x, camBoundsWorld.min.x + magicLensSpriteBounds.extents.x, camBoundsWorld.max.x - magicLensSpriteBounds.extents.x),
                Mathf.Clamp(magicLensSprite.transform.position.y, camBoundsWorld.min.y + magicLensSpriteBounds.extents.y, camBoundsWorld.max.y - magicLensSpriteBounds.extents.y));
        }

        if (moveObject)
        {
            transform.Translate((multiplier ? -1 : 1) * transformGesture.DeltaPosition);
        }

        //Check for boundaries
        Bounds currBounds = backgroundSR.bounds;

        // Same visible-half trimming and edge push-back as in OnTouchesMoved.
        if (differenceMode)
        {
            if (differenceModeLeftSide)
            {
                currBounds.max = new Vector3(currBounds.max.x - 5.12f * transform.localScale.x, currBounds.max.y, 0.1f);
            }
            else
            {
                currBounds.min = new Vector3(currBounds.min.x + 5.12f * transform.localScale.x, currBounds.min.y, -0.1f);
            }
        }
        
        if (currBounds.max.x < zoomMax.x)
        {
            transform.position = new Vector3(transform.position.x + (zoomMax.x - currBounds.max.x), transform.position.y, transform.position.z);
        }
        if (currBounds.max.y < zoomMax.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + (zoomMax.y - currBounds.max.y), transform.position.z);
        }
        if (currBounds.min.x > zoomMin.x)
        {
            transform.position = new Vector3(transform.position.x - (currBounds.min.x - zoomMin.x), transform.position.y, transform.position.z);
        }
        if (currBounds.min.y > zoomMin.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - (currBounds.min.y - zoomMin.y), transform.position.z);
        }

        if (differenceMode)
        {
            differenceModeItemsContainer.transform.localScale = transform.localScale;
            differenceModeItemsContainer.transform.position = new Vector3(transform.position.x + 5.12f, transform.position.y, differenceModeItemsContainer.transform.position.z);
        }
    }
    #endregion

    /// <summary>
    /// Entry point for every found item from taps, hints, the magnet and auto-click. It resolves
    /// the wanting customer, marks the item found, and starts a punch tween whose completion runs
    /// ClickedItemAction.
    /// </summary>
    private void ClickedItem(HOObject item, Vector2 clickPos = default(Vector2))
    {
        int custIdx = 0;

        // Cannot touch on item not in customer list
        if (item.type == HOObjectType.Normal)
        {
            // custIdx ends at the first wanting customer that is active; the loop runs one past
            // the end to detect that no active customer wants this name.
            for (; custIdx <= hoItems[item.itemName].custIndex.Count; ++custIdx)
            {
                // The item is not on the list
                if (custIdx == hoItems[item.itemName].custIndex.Count)
                {
                    // An unwanted normal item is rerouted to an overlapping wanted item under the
                    // tap. Calls without a position (hints, magnet, auto-click) just return.
                    if (clickPos != Vector2.zero)
                    {
                        if(!GetAlternativeItem(item, clickPos))
                            WrongClick();
                    }
                    return;
                }

                // Found the item in the item list
                if (hoSceneController.customers[hoItems[item.itemName].custIndex[custIdx]].active)
                {
                    break;
                }
            }
        }

        // Check item found
        if (item.found == true)
        {
            // A second click on an already found item does nothing.
            return;
        }

        item.found = true;
        hoSceneController.correctClicks++;
        penaltyCounter = 0;

        // Any correct click resets the miss streak and the customer chain bonus.
        HOCustomer.chainBonus = 0;

        int custIdx2 = -1;

        if (item.type == HOObjectType.Coin || item.type == HOObjectType.Logo ||
            item.type == HOObjectType.Cookies || item.type == HOObjectType.Freeze || item.type == HOObjectType.Event)
        {
            string special = string.Empty;
            if (item.type == HOObjectType.Coin || item.type == HOObjectType.Logo ||
            item.type == HOObjectType.Cookies)
            {
                SoundManager.PlaySFX("HOG_Found logo");
                Core.Instance.dialogueManager.DialogueEvent.Invoke("found_coin_logo");

                // Fixed reward for the tutorial
                if (Core.Instance.dialogueManager.currentDialogueId == 7)
                {
                    // During tutorial dialogues 7 and 8, finding a coin, logo or cookie grants one
                    // binoculars or one magnet.
                    var reg = Utilities.ParseRegular("1 binoculars", ParseRegularFormat.NormalWithAmount);
                    Utilities.AddRegular(reg, true);
                    hoSceneController.OnHintCountChanged();
                }
                else if (Core.Instance.dialogueManager.currentDialogueId == 8)
                {
                    var reg = Utilities.ParseRegular("1 magnet", ParseRegularFormat.NormalWithAmount);
                    Utilities.AddRegular(reg, true);
                    hoSceneController.OnHintCountChanged();
                }

                // The message key comes from the lowercased type name, e.g. "found_coin" or
                // "found_logo".
                special = LeanLocalization.GetTranslationText("found_" + item.type.ToString().ToLower());
            }
            else if (item.type == HOObjectType.Freeze)
            {
                special = LeanLocalization.GetTranslationText("found_snowflake");
            }
            else if (item.type == HOObjectType.Event)
            {
                special = "Found " + item.itemName + "!";
            }
            Core.Instance.tooltipManager.ShowGotSomethingText(special, item.transform.position, Color.green, 24, 2f);
        }
        else if (item.type == HOObjectType.Normal)
        {
            hoSceneController.itemsFound++;

            if (SaveManager.playerData.currentLevelPlayed == 0 && item.itemName == "cobweb")
            {
                SoundManager.PlaySFX(SoundManager.Load("sweep_cobweb"));
            }
            else
            {
                SoundManager.PlaySFX(SoundManager.Load("HOG_Found item"));
            }

            Core.Instance.dialogueManager.DialogueEvent.Invoke("found_ho_item");

            // custIdx2 stays -1 for special items; only normal items carry a customer index into
            // the later steps.
            custIdx2 = hoItems[item.itemName].custIndex[custIdx];

            // With a single object left, the customer index is dropped now, so further taps on
            // this name cannot claim the same customer while the animation runs.
            if (hoItems[item.itemName].items.Count == 1) //Last item
            {
                hoItems[item.itemName].custIndex.RemoveAt(custIdx);
            }

            if (allItemsTo1Customer)
            {
                hoSceneController.UpdateCustomersLeftText();
            }
        }

        // A hint effect still on the item is stopped. After 1.5 seconds its counter slot is
        // released, its path tween is killed, the particle is deactivated and its circling
        // coroutine stopped.
        if (item.hintPS)
        {
            if (item.hintPS.isPlaying)
            {
                hoSceneController.CheckForHintPurchaseTutorial();
            }

            item.hintPS.Stop();
            DOVirtual.DelayedCall(1.5f, () =>
            {
                if (totalHintShowing > 0)
                {
                    totalHintShowing--;
                }

                if (item.hintPS == null)
                {
                    return;
                }

                DOTween.Kill(item.hintPS.transform, false);
                item.hintPS.gameObject.SetActive(false);
                item.hintPS = null;

                if (item.hintCircleCor == null)
                {
                    return;
                }

                StopCoroutine(item.hintCircleCor);
            }, false);
        }

        // The pool can run out; foundPS is then left as it was, and the fly effect is skipped.
        GameObject foundPS;
        if (foundParticlePool.TryGetNextObject(item.transform.position, Quaternion.identity, out foundPS))
        {
            item.foundPS = foundPS.GetComponent<ParticleSystem>();
        }

        // Raised by 100 so the item draws above its neighbours while it animates; the difference
        // and non-fly paths subtract it again.
        if (!debugMode)
        {
            item.spriteRenderer.sortingOrder += 100;
        }

        // Resets any shading or swapped tint; difference mode keeps the colour because its alpha
        // marks which side is hidden.
        if (!differenceMode)
        {
            item.spriteRenderer.color = Color.white;
        }

        item.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 1), 0.4f).OnComplete(() =>
        {
            ClickedItemAction(item, custIdx2);
            return;
        });

        if (item.type == HOObjectType.Normal)
        {
            // Express modes pause the timer until ClickedItemComplete resumes it.
            if (HOGameplayManager.HOGameMode == HOGameMode.Express || HOGameplayManager.HOGameMode == HOGameMode.MultiExpress)
            {
                hoSceneController.timerManager.paused = true;
            }

            if (HOGameplayManager.HOGameMode == HOGameMode.Memory || HOGameplayManager.HOGameMode == HOGameMode.MemoryFlash
                || HOGameplayManager.HOGameMode == HOGameMode.ItemHunt || HOGameplayManager.HOGameMode == HOGameMode.Difference)
            {
                // Money is paid per item here only in MemoryFlash and Difference, and only when
                // the round has no reward chest.
                if (!rewardChest)
                {
                    if (HOGameplayManager.HOGameMode == HOGameMode.MemoryFlash || HOGameplayManager.HOGameMode == HOGameMode.Difference)
                    {
                        double money = HOUtilities.GetMoneyModifier();
                        hoSceneController.coinsManager.Add(money);
                    }
                }
            }

            if (thermometerActivated)
            {
                thermometerController.UpdateThermometer();
            }
        }
    }

    /// <summary>
    /// Normal items (when flying is on) and coins fly to their target; other items just scale, and
    /// both paths end in ClickedItemComplete.
    /// </summary>
    private void ClickedItemAction(HOObject item, int custIdx)
    {
        if ((tweenItemToCustomer && item.type == HOObjectType.Normal) || item.type == HOObjectType.Coin)
        {
            Vector2 customerPos;

            // Normal items fly to the wanting customer's wanted image; coins fly to the coin
            // panel.
            if (item.type == HOObjectType.Normal)
            {
                customerPos = new Vector2(hoSceneController.customers[custIdx].itemWantedImage.transform.position.x,
                    hoSceneController.customers[custIdx].itemWantedImage.transform.position.y);
            }
            else
            {
                customerPos = hoSceneController.coinsManager.panel.transform.position;
            }

            Vector3 itemPos = item.transform.position;
            float distance = Vector2.Distance(itemPos, customerPos);
            // Flight time grows with distance: 6 units gives 0.5 + 6/30 = 0.7 seconds.
            float moveTime = 0.5f + distance / 30;

            if (item.foundPS)
            {
                // The particle arcs up or down at random, but always up for items below y -2 and
                // down for items above y 1, so the arc stays on screen.
                float movingDir = Random.value < 0.5f ? 1 : -1;
                if (itemPos.y < -2)
                {
                    movingDir = 1;
                }
                else if (itemPos.y > 1)
                {
                    movingDir = -1;
                }

                float diffDistX = itemPos.x - customerPos.x;

                // A three-point Catmull-Rom path: one sixth of the way out with the arc offset,
                // then just beside the target, then the target itself.
                item.foundPS.transform.DOPath(new Vector3[]
                {
                    new Vector2(itemPos.x + (diffDistX / 6), itemPos.y + movingDir),
                    new Vector2(customerPos.x - (Random.value < 0.5f ? 1 : -1), customerPos.y + movingDir / 3),
                    new Vector2(customerPos.x, customerPos.y),
                }, moveTime, PathType.CatmullRom, PathMode.Full3D);
            }

            // Outside difference mode the item spins once and fades while the particle flies; the
            // spin's completion finishes the click.
            if (!differenceMode)
            {
                item.transform.DORotate(new Vector3(0, 0, 360), moveTime, RotateMode.FastBeyond360).OnComplete(() => 
                {
                    ClickedItemComplete(item, custIdx);
                });

                if (!debugMode)
                {
                    item.spriteRenderer.DOFade(0, moveTime);
                }
            }
            else
            {
                // In difference mode the objects with this name on both sides fade to full alpha,
                // so the hidden side reappears and both halves match; completion follows the
                // left-side fade.
                Transform objLocInLeft = transform.Find(item.itemName);
                Transform objLocInRight = differenceModeItemsContainer.transform.Find(item.itemName);

                objLocInLeft.GetComponent<SpriteRenderer>().DOFade(1, 0.5f).OnComplete(() =>
                {
                    ClickedItemComplete(item, custIdx);
                });

                objLocInRight.GetComponent<SpriteRenderer>().DOFade(1, 0.5f);

                // Undoes the +100 from ClickedItem, since the item stays in place.
                item.spriteRenderer.sortingOrder -= 100;
            }
        }
        else
        {
            // Logos and events shrink to nothing; other items in this branch tween to scale 1 and
            // stay in place.
            Vector3 destScale = Vector3.one;

            if (item.type == HOObjectType.Logo || item.type == HOObjectType.Event)
            {
                destScale = Vector3.zero;
            }

            item.spriteRenderer.sortingOrder -= 100;

            item.transform.DOScale(destScale, 0.4f).OnComplete(() =>
            {
                ClickedItemComplete(item, custIdx);
            });
        }
    }

    /// <summary>
    /// Final step of a click: updates requests, customers, counters and money, and destroys or
    /// hides the item.
    /// </summary>
    private void ClickedItemComplete(HOObject item, int custIdx)
    {
        Core.Instance.dialogueManager.DialogueEvent.Invoke("clicked_item_complete");

        // The particle is stopped first and deactivated 1.5 seconds later so its trail can fade
        // out.
        if (item.foundPS)
        {
            item.foundPS.Stop();
            DOVirtual.DelayedCall(1.5f, () =>
            {
                item.foundPS.gameObject.SetActive(false);
            }, false);
        }

        if (tweenItemToCustomer && item.type == HOObjectType.Normal)
        {
            HOCustomer cust = hoSceneController.customers[custIdx];

            if (HOGameplayManager.HOGameMode == HOGameMode.Express || HOGameplayManager.HOGameMode == HOGameMode.MultiExpress)
            {
                // Resume timer
                if (item.type == HOObjectType.Normal)
                {
                    // Resumes the timer after 0.2 seconds, ignoring time scale.
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        hoSceneController.timerManager.paused = false;
                    }, true);
                }
            }

            // Removes the found object from its request; difference mode removes the first entry
            // instead of the object itself.
            if (!differenceMode)
            {
                hoItems[item.itemName].items.Remove(item);
            }
            else
            {
                hoItems[item.itemName].items.RemoveAt(0);
            }
            
            // Shows coins earned in Memory (outside extras mode), the Express modes and one-by-one
            // mode.
            if ((!HOGameplayManager.extrasMode && HOGameplayManager.HOGameMode == HOGameMode.Memory) || 
                (HOGameplayManager.HOGameMode == HOGameMode.Express || HOGameplayManager.HOGameMode == HOGameMode.MultiExpress || oneByOneMode))
            {
                cust.ShowCoinsGot();
            }

            // The customer stays while copies of this name remain or it wants other items;
            // otherwise it is finished or, if VIP, given a new item.
            if (hoItems[item.itemName].items.Count > 0 || cust.itemsWanted.Count > 1)
            {
                float changeScale = 0f;

                if (differenceMode)
                {
                    changeScale = 1f;
                }

                // Need remove anyway if sticky items
                if (hoItems[item.itemName].items.Count > 0)
                {
                    // With copies left, the customer index is added back so the next copy can
                    // serve the same customer; with none left, the name leaves the customer's
                    // wanted list.
                    hoItems[item.itemName].custIndex.Add(custIdx);
                }
                else
                {
                    cust.itemsWanted.Remove(item.itemName);
                }

                // The item shrinks away, except in difference mode, where it stays at scale 1 and
                // is kept. The customer count check skips the update if the customers were already
                // cleared.
                item.transform.DOScale(changeScale, 0.4f).OnComplete(() =>
                {
                    if (hoSceneController.customers.Count == 0)
                    {
                        return;
                    }

                    hoSceneController.customers[custIdx].UpdateWantedText();
                    if (!differenceMode)
                    {
                        Destroy(item.gameObject);
                    }
                });
            }
            else
            {
                // A VIP customer with items still to go gets a new want; the counter is
                // decremented only for VIP customers.
                if (cust.isVipCustomer && --cust.vipCustomerItemsLeft > 0)
                {
                    int idx = 0;
                    // Takes the first unlisted name whose request has at most one object; this
                    // needs such a name to exist in unlistedItems.
                    for (; hoItems[unlistedItems[idx]].items.Count > 1; ++idx)
                    {

                    }

                    cust.itemsWanted[0] = unlistedItems[idx];

                    // The picture replaces the wanted image, with scale and rotation reset and a
                    // shake, or the wanted text is refreshed when text is used.
                    if (!useText)
                    {
                        Image wantedImage = cust.itemWantedImage;

                        wantedImage.transform.localScale = Vector3.one;
                        wantedImage.transform.rotation = Quaternion.identity;
                        wantedImage.sprite = hoItems[unlistedItems[idx]].items[0].sprite;

                        HOCustomer.FitImageToCust(wantedImage);
                        Destroy(item.gameObject);
                        wantedImage.transform.DOShakeScale(0.4f, 0.5f, 10, 90, true);
                    }
                    else
                    {
                        Destroy(item.gameObject);
                        cust.UpdateWantedText();
                    }

                    // Registers the customer on the new item and marks its first object listed,
                    // then removes the name from unlistedItems and adds 10 patience.
                    hoItems[cust.itemsWanted[0]].custIndex.Add(custIdx);
                    hoItems[cust.itemsWanted[0]].items[0].listed = true;

                    unlistedItems.RemoveAt(idx);
                    cust.IncreasePatience(10);
                }
                else
                {
                    // The customer is done and leaves after 0.2 seconds; difference mode passes no
                    // item because the item stays in the scene.
                    cust.itemsWanted.Remove(item.itemName);
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        cust.TweenOut(differenceMode ? null : item);
                    }, true);
                }
            }
        }
        else if (!tweenItemToCustomer && item.type == HOObjectType.Normal)
        {
            // MemoryFlash, where items are not flown: the next wanted item is flashed in after 1
            // second, or the single customer leaves once nothing is wanted.
            HOCustomer cust = hoSceneController.customers[custIdx];

            if (HOGameplayManager.HOGameMode == HOGameMode.Memory || HOGameplayManager.HOGameMode == HOGameMode.MemoryFlash)
            {
                cust.itemsWanted.Remove(item.itemName);
                cust.UpdateWantedText();

                if (cust.itemsWanted.Count > 0)
                {
                    DOVirtual.DelayedCall(1f, FlashScene, false);
                }
                else
                {
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        cust.TweenOut(null);
                    }, true);
                }
            }
        }
        else if (item.type == HOObjectType.Logo)
        {
            // Logos count for this round and toward the saved lifetime total.
            elvevanLogoFound++;
            SaveManager.playerData.totalLogoCollected++;
        }
        else if (item.type == HOObjectType.Coin)
        {
            // A loose coin pays a fixed amount, added both to the round's money and to the
            // coin-only tally; the tooltip appears where the fly particle ended.
            float money = MoneyWorth.LOOSE_COIN;
            hoSceneController.coinsManager.Add(money);
            hoSceneController.moneyGotFromCoins += money;
            coinScatteredFound++;
            SoundManager.PlaySFX("HOG_Found coin");
            Core.Instance.tooltipManager.ShowGotSomethingText("+" + money + Utilities.GetIcon("money"), item.foundPS.transform.position, default(Color));

            Destroy(item.gameObject);
        }
    }

    #region Utilities
    /// <summary>
    /// Collects every unfound, active object of each name wanted by the first customerCount
    /// customers. A name counts only if the first customer registered on its request is active.
    /// </summary>
    public List<HOObject> GetAllAvailableCorrectItems()
    {
        List<HOObject> items = new List<HOObject>();

        for (int custIdx = 0; custIdx < customerCount; ++custIdx)
        {
            for (int itemIdx = 0; itemIdx < hoSceneController.customers[custIdx].itemsWanted.Count; ++itemIdx)
            {
                if (hoItems[hoSceneController.customers[custIdx].itemsWanted[itemIdx]].custIndex.Count > 0 &&
                    hoSceneController.customers[hoItems[hoSceneController.customers[custIdx].itemsWanted[itemIdx]].custIndex[0]].active)
                {
                    for (int hoItemsIdx = 0; hoItemsIdx < hoItems[hoSceneController.customers[custIdx].itemsWanted[itemIdx]].items.Count; ++hoItemsIdx)
                    {
                        if (!hoItems[hoSceneController.customers[custIdx].itemsWanted[itemIdx]].items[hoItemsIdx].found &&
                            hoItems[hoSceneController.customers[custIdx].itemsWanted[itemIdx]].items[hoItemsIdx].gameObject.activeSelf)
                        {
                            items.Add(hoItems[hoSceneController.customers[custIdx].itemsWanted[itemIdx]].items[hoItemsIdx]);
                        }
                    }
                }
            }
        }

        return items;
    }

    public HOObject GetItemShadow(string itemName)
    {
        return null;
    }
    #endregion

    #region Implementation
    /// <summary>
    /// Returns false without doing anything while a zoom reset is pending, a hint is showing or
    /// nothing can be revealed. When zoomed in, the view first tweens back to scale 1 at the origin
    /// over 0.2 seconds, then the hint runs.
    /// </summary>
    public bool UseHint(AmuletID type = AmuletID.Magnifier)
    {
        if (calledUseHint)
            return false;

        if (totalHintShowing > 0)
            return false;

        List<HOObject> available = GetAllAvailableCorrectItems();

        if (available.Count <= 0) return false;

        Core.Instance.dialogueManager.DialogueEvent.Invoke("used_ho_hint");

        // In difference mode the copy container is tweened to scale 1 at (5.12, 0) alongside the
        // reset, so both halves stay aligned.
        if (transform.localScale.x > 1f)
        {
            transform.DOScale(1f, 0.2f);
            calledUseHint = true;
            transform.DOMove(Vector3.zero, 0.2f).OnComplete(() => 
            {
                HintReady(type, available);
            });

            if (differenceMode)
            {
                differenceModeItemsContainer.transform.DOScale(1f, 0.2f);
                differenceModeItemsContainer.transform.DOMove(new Vector3(5.12f, 0), 0.2f);
            }
        }
        else
        {
            HintReady(type, available);
        }

        return true;
    }

    /// <summary>
    /// Reveals random items from the available list without repeats. One reveal is made when the
    /// type's value is not positive; otherwise 6 when all items go to one customer, or
    /// customerCount.
    /// </summary>
    void HintReady(AmuletID type, List<HOObject> available)
    {
        calledUseHint = false;
        int time = 1;

        if (type > 0)
        {
            if (allItemsTo1Customer)
            {
                time = 6;
            }
            else
            {
                time = customerCount;
            }
        }

        for (int i = 0; i < time; ++i)
        {
            if (available.Count <= 0)
            {
                break;
            }

            // Removing each pick from the list means the same item is never revealed twice in one
            // call.
            int idx = Random.Range(0, available.Count);
            HOObject revealedItem = available[idx];
            available.RemoveAt(idx);

            // Move lens to item
            if (magicLensMode && time == 1)
            {
                // With a single reveal in lens mode, the lens glides to the item, clamped inside
                // the view, and the thermometer follows it.
                Bounds lensBounds = magicLensSprite.bounds;

                magicLensSprite.transform.DOMove(new Vector2(Mathf.Clamp(revealedItem.transform.position.x, camBoundsWorld.min.x + lensBounds.extents.x, camBoundsWorld.max.x - lensBounds.extents.x),
                    Mathf.Clamp(revealedItem.transform.position.y, camBoundsWorld.min.y + lensBounds.extents.y, camBoundsWorld.max.y - lensBounds.extents.y)), 0.5f).
                    OnUpdate(() => 
                    {
                        UpdateThermoPosition(magicLensSprite.transform);
                    });
            }
            // Move night mode quad to item
            else if (nightMode && time == 1)
            {
                // Zero-size bounds let the night quad centre exactly on the item, clamped only to
                // the view rectangle.
                Bounds nightModeQuadBounds = new Bounds(nightModeQuad.transform.position, new Vector3(0f, 0f));

                nightModeQuad.transform.DOMove(new Vector2(Mathf.Clamp(revealedItem.transform.position.x, camBoundsWorld.min.x + nightModeQuadBounds.extents.x, camBoundsWorld.max.x - nightModeQuadBounds.extents.x),
                    Mathf.Clamp(revealedItem.transform.position.y, camBoundsWorld.min.y + nightModeQuadBounds.extents.y, camBoundsWorld.max.y - nightModeQuadBounds.extents.y)), 0.5f).
                    OnUpdate(() => 
                    {
                        UpdateThermoPosition(nightModeQuad.transform);
                });
            }

            totalHintShowing++;
            // The magnet auto-clicks each revealed item, staggered 1.5 + 0.5·i seconds, and
            // releases its hint slot first so ClickedItem is not blocked.
            if (type == AmuletID.Magnet)
            {
                DOVirtual.DelayedCall(1.5f + 0.5f * i, () =>
                {
                    if (totalHintShowing > 0)
                    {
                        totalHintShowing--;
                    }

                    ClickedItem(revealedItem);
                }, false);
            }
            else
            {
                // The particle starts at the hint button whose index equals the type value.
                Vector2 hintFlashStartPos = hoSceneController.hintButtons[(int)type].transform.position;
                GameObject hintParticleGO;
                if (hintParticlePool.TryGetNextObject(hintFlashStartPos, Quaternion.identity, out hintParticleGO))
                {
                    revealedItem.hintPS = hintParticleGO.GetComponent<ParticleSystem>();
                }

                Vector2 itemPos = revealedItem.transform.position;

                // Flies over 2 seconds to just below the item, with each reveal delayed a further
                // 0.5 seconds, then starts circling.
                hintParticleGO.transform.DOPath(new Vector3[]
                {
                    new Vector2(hintFlashStartPos.x, hintFlashStartPos.y + Random.Range(0.2f, 0.5f)),
                    new Vector2(itemPos.x - Random.Range(0.5f, 1.5f), itemPos.y + (itemPos.y > 0 ? -0.5f : 0.5f)),
                    new Vector2(itemPos.x, itemPos.y - revealedItem.sprite.bounds.size.y),
                }, 2.0f, PathType.CatmullRom, PathMode.Full3D)
                .SetDelay(i * 0.5f)
                .OnComplete(() =>
                {
                    // The coroutine handle is stored so a click can stop the circling early.
                    revealedItem.hintCircleCor = StartCoroutine(HintCircleMovement(revealedItem, itemPos, revealedItem.sprite.bounds.size));
                });
            }
        }

        // The magnet also collects every loose coin and spawns its visual.
        if (type == AmuletID.Magnet)
        {
            StartCoroutine(CollectAllCoins());
            Instantiate(Resources.Load<GameObject>("HiddenObjectScene/Magnet"));
            Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.USE_MAGNET);
        }
        else if (type == AmuletID.Binoculars)
        {
            Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.USE_BINOCULARS);
        }
        else
        {
            Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.USE_MAGNIFIER);
        }

        available.Clear();
        // The sound name is "hint_" plus the type value plus one, e.g. value 0 plays "hint_1".
        SoundManager.PlaySFX(SoundManager.Load("hint_" + ((int)type + 1)));
    }

    /// <summary>
    /// After 1 second, clicks each active, unfound coin in turn with half a second between coins.
    /// </summary>
    IEnumerator CollectAllCoins()
    {
        yield return new WaitForSeconds(1f);

        if (hoItems.ContainsKey("coin") && hoItems["coin"] != null)
        {
            for (int i = 0; i < hoItems["coin"].items.Count; ++i)
            {
                // Null, hidden and already found coins are skipped, so coins clicked by the player
                // meanwhile are not counted twice.
                if (hoItems["coin"].items[i] != null && hoItems["coin"].items[i].gameObject.activeSelf && !hoItems["coin"].items[i].found)
                {
                    yield return new WaitForSeconds(0.5f);
                    ClickedItem(hoItems["coin"].items[i]);
                }
            }
        }

        yield break;
    }

    /// <summary>
    /// Moves the hint particle around an ellipse sized like the item's sprite, then stops it and
    /// releases one hint slot.
    /// </summary>
    IEnumerator HintCircleMovement(HOObject item, Vector2 center, Vector2 radius, float speed = 0.03f)
    {
        // Angles are in turns: from -0.25 to 1.75 is two full circles starting at the bottom of
        // the ellipse, where the particle's path ended. At 0.03 per 0.05 s step that is 67 steps,
        // about 3.35 seconds.
        float currentAngle = -0.25f;

        while (currentAngle < 1.75f)
        {
            currentAngle += speed;
            item.hintPS.transform.position = new Vector2(center.x + Mathf.Cos(twoPi * currentAngle) * radius.x, center.y + Mathf.Sin(twoPi * currentAngle) * radius.y);
            yield return new WaitForSeconds(0.05f);
        }

        // If the particle is still playing when the circling ends, the hint purchase tutorial is
        // checked, as in ClickedItem.
        if (item.hintPS.isPlaying)
        {
            hoSceneController.CheckForHintPurchaseTutorial();
        }

        item.hintPS.Stop();
        yield return new WaitForSeconds(1f);
        item.hintPS.transform.gameObject.SetActive(false);
        item.hintPS = null;

        if (totalHintShowing > 0)
        {
            totalHintShowing--;
        }
    }

    /// <summary>
    /// For a tap on an unwanted item, finds the first other child that is a wanted normal item or a
    /// coin, overlaps the tapped item, is active and unfound, and whose bounds contain the tap
    /// point, then clicks it.
    /// </summary>
    public bool GetAlternativeItem(HOObject item = null, Vector2 pos = new Vector2())
    {
        // A zero position means no tap point, so a real tap at exactly the world origin is not
        // rerouted.
        if (pos == Vector2.zero)
            return false;

        // The scan starts at child index 1, so the first child is never considered.
        for(int i = 1; i < transform.childCount; i++)
        {
            HOObject childHOObject = transform.GetChild(i).gameObject.GetComponent<HOObject>();

            if (item != null && childHOObject == item)
                continue;
            
            if(childHOObject == null)
                continue;

            if (childHOObject.type != HOObjectType.Normal && childHOObject.type != HOObjectType.Coin)
                continue;

            // Normal items qualify only while some customer is registered on them.
            if (childHOObject.type == HOObjectType.Normal && hoItems[childHOObject.itemName].custIndex.Count < 1)
                continue;

            // Without a tapped item, the overlap test is skipped and only the tap point decides.
            if (item != null)
            {
                if (!item.spriteRenderer.bounds.Intersects(childHOObject.spriteRenderer.bounds))
                    continue;
            }
            
            if (!childHOObject.gameObject.activeSelf || childHOObject.found)
                continue;

            if (!childHOObject.spriteRenderer.bounds.Contains(pos))
                continue;

            ClickedItem(childHOObject);
            return true;
        }

        return false;
    }
    #endregion

    /// <summary>
    /// Counts a miss and plays the error sound; 15 misses in a row show the penalty, but only when
    /// no dialogue is running (dialogue id below 0).
    /// </summary>
    private void WrongClick()
    {

        if (Debug.isDebugBuild)
        {
            Debug.Log("WRONG CLICK!");
        }

        hoSceneController.missClicks++;

        SoundManager.PlaySFX("HOG_wrong click");

        penaltyCounter++;

        if (penaltyCounter >= 15 && Core.Instance.dialogueManager.currentDialogueId < 0)
        {
            ShowPenalty();
        }
    }

    /// <summary>
    /// Shows the penalty text for 3 seconds. Invoke looks up HidePenalty by name, so renaming that
    /// method breaks the hide.
    /// </summary>
    public void ShowPenalty()
    {
        hoSceneController.ResetIdleTime();

        penaltyCounter = 0;
        penaltyText.SetActive(true);
        Invoke("HidePenalty", 3f);
    }

    public void HidePenalty()
    {
        penaltyText.SetActive(false);
    }

    /// <summary>
    /// The split is 512 XML pixels: left side rejects centres above 512, right side rejects centres
    /// below it. A centre of 600 is kept only for the right side, and exactly 512 is kept on both.
    /// </summary>
    private bool CheckDifferenceModePositionValidity(float x)
    {
        if (differenceModeLeftSide)
        {
            if (x > 512)
            {
                return false;
            }
        }
        else
        {
            if (x < 512)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Fades the white overlay in over 0.4 seconds, shows the first object of the first customer's
    /// first wanted item, then fades out. It needs the overlay built in MemoryFlash mode.
    /// </summary>
    public void FlashScene()
    {
        hoSceneController.ResetIdleTime();
        if (hoSceneController.customers[0].itemsWanted.Count > 0)
        {
            memoryFlashWhiteImg.DOFade(1f, 0.4f).OnComplete(() =>
            {
                // The item is shown at full overlay, so the player sees it appear.
                hoItems[hoSceneController.customers[0].itemsWanted[0]].items[0].gameObject.SetActive(true);
                memoryFlashWhiteImg.DOFade(0f, 0.4f);
            });
        }
    }

    /// <summary>
    /// Keeps the thermometer on a tweened lens or quad and refreshes its reading.
    /// </summary>
    void UpdateThermoPosition(Transform tr)
    {
        if (thermometerActivated)
        {
            thermometer.transform.position = tr.position;
            thermometerController.UpdateThermometer();
        }
    }

    /// <summary>
    /// Clicks one random available correct item; it passes no position, so an unwanted pick could
    /// never be rerouted, but the list holds only wanted items.
    /// </summary>
    public void AutoClickCorrectItem()
    {
        List<HOObject> items = GetAllAvailableCorrectItems();
        if (items.Count <= 0)
        {
            return;
        }

        hoSceneController.ResetIdleTime();

        int idx = Random.Range(0, items.Count);
        HOObject revealedItem = items[idx];
        items.RemoveAt(idx);

        ClickedItem(revealedItem);
    }
}
