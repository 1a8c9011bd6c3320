/*
 * Shows one decor collection: a row of required decor icons, the prize and a claim button. Init
 * builds or reuses one icon row per required decor, cloned from the template firstDecorItemGO,
 * then calls UpdateView. UpdateView greys out unowned decor, finds the collection's global index
 * in the DecorCollection table and sets the claim button from the saved claimed flag. Claim grants
 * the prize only when all decor is owned, stores the flag under that index and plays a badge
 * animation that ends with another UpdateView.
 */
using TMPro;
using Lean.Localization;
using System.Collections.Generic;
using DG.Tweening;
using Windows.Decor;
using UnityEngine;
using UnityEngine.UI;

public class ItemDecorCollectionController : MonoBehaviour {

    public TextMeshProUGUI decorCollectionText;
    public RectTransform container;
    public GameObject firstDecorItemGO;
    [HideInInspector]
    public List<GameObject> decorGOs = new List<GameObject>();
    public Button claimButton;
    public Image prizeImage;
    public TextMeshProUGUI prizeAmount;
    [HideInInspector]
    public ItemDecorCollectionData itemdecorCollectionData;
    public GameObject completeGO;

    void Start() {

    }

    /// <summary>
    /// Returns the sum of collection counts for all rooms before the current room, which is the
    /// global index of the current room's first collection. Example: if rooms 0 and 1 have 3 and 4
    /// collections, room 2 gets 7.
    /// </summary>
    public int incIndex() {
        int indexToStart = 0;
        for (int roomIdx = 0; roomIdx < SaveManager.playerData.currentRoom; roomIdx++) {
            int totalDecorCollection = DecorManager.GetTotalDecorCollection(roomIdx);
            indexToStart += totalDecorCollection;
        }
        return indexToStart;
    }

    public void UpdateView() {
        string strPrize = itemdecorCollectionData.decorCollectionRow._Prize;
        // The prize text is '<amount> <type>', split at the first space. Spaces inside the type
        // become underscores to form the atlas key: '5 a b' gives amount 5 and sprite a_b.
        string prizeValue = strPrize.Substring(0, strPrize.IndexOf(' '));
        string prizeType = strPrize.Substring(strPrize.IndexOf(' ') + 1).Replace(" ", "_");
        prizeImage.sprite = Core.Instance.windowAtlas[prizeType];
        prizeImage.SetNativeSize();
        Utilities.FitImageIntoRect(prizeImage, 70, 70);
        prizeAmount.text = prizeValue;

        bool canClaim = true;
        for (int i = 0; i < itemdecorCollectionData.decorCollectionRow._CategoryIdx.Count; i++) {
            Button showButton = decorGOs[i].transform.Find("Show Button").GetComponent<Button>();
            Utilities.FitImageIntoRect(decorGOs[i].transform.Find("Image").GetComponent<Image>(), 60, 60);
            // Unowned decor is drawn with the craft window's grayscale material and gets a show
            // button; any unowned item disables claiming.
            if (!Core.Instance.decorManager.IsOwned(itemdecorCollectionData.decorCollectionRow._CategoryIdx[i], itemdecorCollectionData.decorCollectionRow._OptionsIdx[i], (RoomID)itemdecorCollectionData.decorCollectionRow._RoomIdx)) {
                decorGOs[i].transform.Find("Image").GetComponent<Image>().material = Core.Instance.windowManager.GetWindowController<WCraft>().grayScaleMaterial;
                showButton.gameObject.SetActive(true);
                showButton.onClick.RemoveAllListeners();
                // The listener is rebuilt on each update so repeated calls do not stack handlers.
                // ShowDecor reads the row from its sibling index.
                showButton.onClick.AddListener(() => ShowDecor(showButton.transform.parent.gameObject));
                canClaim = false;
            } else {
                showButton.gameObject.SetActive(false);
                decorGOs[i].transform.Find("Image").GetComponent<Image>().material = null;
            }
        }

        //there is trouble with this since the orders in json for decorcollections must match with their indexes
        for (int i = incIndex(); i <= incIndex() - 1 + DecorManager.GetTotalDecorCollection(SaveManager.playerData.currentRoom); i++) {
            if (itemdecorCollectionData.decorCollectionRow._Decors == Google2u.DecorCollection.Instance.Rows[i]._Decors) {
                itemdecorCollectionData.index = i;
                break;
            }
        }
        // A claimed collection shows the complete badge and a disabled button; otherwise the
        // button is enabled only when all decor is owned.
        if (SaveManager.playerData.claimedDecorCollection[itemdecorCollectionData.index]) {

            completeGO.gameObject.SetActive(true);
            claimButton.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claimed");
            claimButton.image.sprite = Core.Instance.windowAtlas["red_button"];
            claimButton.interactable = false;
        } else {
            DecorSceneController decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
            completeGO.SetActive(false);
            claimButton.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("claim");
            if (canClaim) {
                claimButton.image.sprite = Core.Instance.windowAtlas["blue_button"];
                claimButton.interactable = true;
            } else {
                claimButton.image.sprite = Core.Instance.windowAtlas["red_button"];
                claimButton.interactable = false;
            }
        }
    }

    /// <summary>
    /// Uses the same ownership test as UpdateView and stops at the first missing item.
    /// </summary>
    public bool hasOwnedAllRequireDecor() {
        bool allOwned = true;
        for (int i = 0; i < itemdecorCollectionData.decorCollectionRow._CategoryIdx.Count; i++) {
            if (!Core.Instance.decorManager.IsOwned(itemdecorCollectionData.decorCollectionRow._CategoryIdx[i], itemdecorCollectionData.decorCollectionRow._OptionsIdx[i], (RoomID)itemdecorCollectionData.decorCollectionRow._RoomIdx)) {
                allOwned = false;
                break;
            }
        }
        return allOwned;
    }

    public void Init(ItemDecorCollectionData itemDecorCollectionData, int roomIdx = -1) {
        itemdecorCollectionData = itemDecorCollectionData;
        // Adds the template to the list once so it is reused as the first row.
        if (decorGOs.IndexOf(firstDecorItemGO) == -1) {
            decorGOs.Insert(0, firstDecorItemGO);
        }
        decorCollectionText.text = itemdecorCollectionData.decorCollectionRow._Name;
        for (int i = 0; i < itemdecorCollectionData.decorCollectionRow._CategoryIdx.Count; i++) {
            GameObject itemGO = null;

            //create it or get it from the list
            if (decorGOs.Count <= i) {
                // Extra rows are cloned and appended under the template's parent.
                itemGO = Instantiate(firstDecorItemGO, firstDecorItemGO.transform.parent);
                decorGOs.Add(itemGO);
            } else {
                itemGO = decorGOs[i];
            }
            itemGO.SetActive(true);

            //hide the last divider
            if (i == itemdecorCollectionData.decorCollectionRow._CategoryIdx.Count - 1) {
                itemGO.transform.Find("Divider").gameObject.SetActive(false);
            } else {
                itemGO.transform.Find("Divider").gameObject.SetActive(true);
            }

            //decor icon image & text
            DecorSceneController dsc = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
            Image decorImage = itemGO.transform.Find("Image").GetComponent<Image>();
            // The icon key combines the room's decor name for the category with the option index;
            // roomIdx picks the room in DECOR_NAMES.
            decorImage.sprite = dsc.decorSceneAtlas["icon-" + DecorManager.DECOR_NAMES[roomIdx][itemdecorCollectionData.decorCollectionRow._CategoryIdx[i]] + "_" + itemdecorCollectionData.decorCollectionRow._OptionsIdx[i] + "_icon"];
            decorImage.SetNativeSize();

            // Scales the native-size icon so its longer side is 80, with the required ratio being
            // integer 80/80, which is 1. Example: 160x100 gives a ratio of 0.5 and a size of
            // 80x50. The icon is then shifted to x = -10.
            float requiredAspectRatio = 80 / 80;
            float aspectRatio = decorImage.sprite.bounds.size.x / decorImage.sprite.bounds.size.y;
            float ratio = 1;
            if (aspectRatio >= requiredAspectRatio) {
                ratio = 80 / decorImage.rectTransform.sizeDelta.x;
            } else {
                ratio = 80 / decorImage.rectTransform.sizeDelta.y;
            }
            float x = decorImage.rectTransform.sizeDelta.x * ratio;
            float y = decorImage.rectTransform.sizeDelta.y * ratio;
            decorImage.rectTransform.sizeDelta = new Vector2(x, y);
            decorImage.rectTransform.localPosition = new Vector2(-10, decorImage.rectTransform.localPosition.y);
        }

        //disable other not using GO
        for (int j = itemdecorCollectionData.decorCollectionRow._CategoryIdx.Count; j < decorGOs.Count; j++) {
            decorGOs[j].SetActive(false);
        }

        UpdateView();
    }

    /// <summary>
    /// Closes the craft window, then uses the row's sibling index to pick the category and option.
    /// It scrolls the decor shop to that category and opens decorating once scrolling finishes.
    /// </summary>
    public void ShowDecor(GameObject go) {
        Core.Instance.windowManager.GetWindowController<WCraft>().GetComponent<WindowController>().CloseWindow();

        int i = go.transform.GetSiblingIndex();
        int category = itemdecorCollectionData.decorCollectionRow._CategoryIdx[i];
        int variant = itemdecorCollectionData.decorCollectionRow._OptionsIdx[i];
        DecorSceneController decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
        decorSceneController.decorShopManager.ScrollToCategory(category, () => {
            decorSceneController.decorShopManager.ClickedDecorateButton(category, variant);
        });
    }

    /// <summary>
    /// Ownership is checked again here, so a stale button cannot grant the prize. The game is saved
    /// before the animation starts.
    /// </summary>
    public void Claim() {
        if (hasOwnedAllRequireDecor()) {
            Utilities.AddRegular(Utilities.ParseRegular(itemdecorCollectionData.decorCollectionRow._Prize, ParseRegularFormat.NormalWithAmount));
            SaveManager.playerData.claimedDecorCollection[itemdecorCollectionData.index] = true;
            SaveManager.SaveGame();
            TweenCompleteDecorCollection();
        }
    }

    /// <summary>
    /// Blocks all input while the badge grows to double size over 0.5 s with just under three turns
    /// (1079 degrees, kept as full spins by FastBeyond360). It is then moved next to the prize and
    /// shrinks to normal size while moving onto the prize image. Input is released and the view
    /// refreshed at the end; the badge stays under the prize image's parent.
    /// </summary>
    public void TweenCompleteDecorCollection() {

        WCraft wCraft = Core.Instance.windowManager.GetWindowController<WCraft>();
        Core.Instance.blockInput = true;

        completeGO.SetActive(true);
        completeGO.transform.SetParent(wCraft.gameObject.transform.Find("Background"));
        // Puts the badge at the world origin with zero scale before it grows.
        completeGO.transform.position = Vector3.zero;
        completeGO.transform.localScale = Vector3.zero;
        completeGO.transform.eulerAngles = Vector3.zero;


        Sequence _sequence = DOTween.Sequence();
        _sequence.Append(completeGO.transform.DOScale(new Vector3(2f, 2f, 0f), 0.5f));
        // The rotation is inserted at time 0 and lasts as long as the scale step, so both finish
        // together.
        _sequence.Insert(0.0f, completeGO.transform.DORotate(new Vector3(0f, 0f, 3 * 360 - 1), _sequence.Duration(true), RotateMode.FastBeyond360));
        _sequence.Play().OnComplete(() => {
            _sequence = DOTween.Sequence();
            completeGO.transform.SetParent(prizeImage.transform.parent.transform);
            _sequence.Append(completeGO.transform.DOScale(new Vector3(1f, 1f, 0f), 0.5f));
            _sequence.Insert(0.0f, completeGO.transform.DOMove(prizeImage.transform.position, 0.5f).SetEase(Ease.OutFlash));
            _sequence.Play().OnComplete(() => {
                Core.Instance.blockInput = false;
                UpdateView();
            });
        });

    }

    void Update() {

    }
}
