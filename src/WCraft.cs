/*
 * Runs a two-tab list window, one tab for craft recipes and one for decor collections, filtered by
 * a room dropdown and a category dropdown. Start calls Init. On its first pass Init fills the room
 * dropdown and calls OnRoomChanged, which rebuilds the categories and calls OnCategoryChange to
 * refill craftRows or decorCollectionRows before UpdateView binds them to tiles. Each tab keeps a
 * small pool of tile objects, just enough to fill the viewport, and onScrolling recycles them as
 * the content moves, using listCounter as the data index of the top tile. Static helpers compute
 * completed or nearly completed entries from save data, and TweenCompleteCraft plays the craft
 * reward animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Google2u;
using System.Linq;
using DG.Tweening;
using System;
using TMPro;
using Lean.Localization;

public class WCraft : MonoBehaviour
{
    /// <summary>
    /// The first two options are always "All" and "Complete". On the craft tab, later options are
    /// decor categories, and option value minus 2 is the category index used in OnCategoryChange.
    /// </summary>
    public TMP_Dropdown DropdownCategory = null;
    /// <summary>
    /// Options are built in Init from the RoomID enum, and the selected value is used directly as
    /// the room index (currentSelectedRoom).
    /// </summary>
    public TMP_Dropdown DropdownDecor;
    public GameObject itemCollectionTemplate;
    public GameObject decorCollectionTemplate;
    public GameObject completeGO;

    public GameObject blockPanel;
    public RectTransform scrollViewContent;
    public GameObject scrollView;
    public TextMeshProUGUI contentDesc;

    private int spacing = 20;
    /// <summary>
    /// Stays -1 until OnRoomChanged copies DropdownDecor.value. It is then used for room filtering,
    /// offsets and tile Init calls.
    /// </summary>
    private int currentSelectedRoom = -1;
    /// <summary>
    /// Data row index shown by the first tile in the active pool. UpdateView resets it to 0, and
    /// onScrolling moves it by one per call.
    /// </summary>
    private int listCounter = 0;
    /// <summary>
    /// The dropdown's "Dropdown List" child as seen in the previous Update, compared each frame to
    /// detect the list opening or closing.
    /// </summary>
    private Transform dropDownTransform = null;
    private bool isDropDown = false;
    private int _currentTab;

    public List<Button> tabs;
    /// <summary>
    /// The selected tab sits at x 3 and unselected tabs at x 13, so the active tab is drawn 10
    /// units further left.
    /// </summary>
    const int offX = 13;
    const int onX = 3;

    Color32 offTabColor = new Color32 (200, 200, 200, 255);
    Color32 onTabColor = new Color32 (255, 255, 255, 255);

    /// <summary>
    /// Working lists for the current filter. They are rebuilt by OnCategoryChange and read by index
    /// in UpdateView and onScrolling.
    /// </summary>
    List<Google2u.CraftRow> craftRows;
    List<DecorCollectionRow> decorCollectionRows;
    /// <summary>
    /// Tile pools kept in on-screen order from top to bottom. onScrolling rotates tiles between the
    /// front and the back of these lists.
    /// </summary>
    List<RectTransform> craftItemGO = new List<RectTransform>();
    List<RectTransform> decorCollectionItemGO = new List<RectTransform>();

    /// <summary>
    /// Each tab remembers its own category dropdown value, so switching tabs restores the previous
    /// filter.
    /// </summary>
    int craftLastCategoryDropdownIndex;
    int decorCollectionLastCategoryDropdownIndex;

    /// <summary>
    /// Loaded from Resources during Init's first pass and null before that.
    /// </summary>
    [HideInInspector] public Material grayScaleMaterial = null;
    [SerializeField]
    public TextMeshProUGUI windowTitleText;

    [SerializeField]
    public GameObject tabContainer;

    void Start()
    {
        // The tab bar stays hidden unless dialogue 18 has already been shown or is currently
        // running.
        if (SaveManager.playerData.dialogueShowed[18] == false && Singleton<Core>.Instance.dialogueManager.currentDialogueId != 18) {
            tabContainer.SetActive (false);
        }

        // The deep copy makes these rows distinct objects from the table's rows.
        // DecorCollectionGlobalIndex's IndexOf therefore only finds them if the row type compares
        // by value.
        decorCollectionRows = Utilities.DeepCopy<List<DecorCollectionRow>>(DecorCollection.Instance.Rows);
        decorCollectionRows = decorCollectionRows.FindAll(x => x._RoomIdx == SaveManager.playerData.currentRoom);

        // A room with no decor collection rows never shows the decor tab.
        if (decorCollectionRows.Count <= 0) {
            tabs[CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()].gameObject.SetActive (false);
        }

        Init ();

        // While dialogue 13 is running, vertical scrolling of the list is turned off.
        if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 13) {
            scrollView.GetComponent<ScrollRect> ().vertical = false;
        }
    }

    /// <summary>
    /// Sums the collection totals of every room before the selected one, giving the table offset of
    /// that room's first row if rows are grouped by room in that order. For example, if rooms 0 and
    /// 1 have 4 and 6 rows, room 2 starts at 10. A room of 0 or -1 gives 0.
    /// </summary>
    public int incIndex() {
        int a = 0;
        for (int i = 0; i < currentSelectedRoom; i++) {
            a += DecorManager.GetTotalDecorCollection (i);
        }
        return a;
    }

    /// <summary>
    /// Converts a position in the filtered list to an index into the full DecorCollection table. It
    /// tries a direct lookup first, then falls back to position plus the room offset; for example,
    /// list index 2 in room 2 above gives 12.
    /// </summary>
    private int DecorCollectionGlobalIndex(int listIdx) {
        int idx = DecorCollection.Instance.Rows.IndexOf (decorCollectionRows [listIdx]);
        return idx >= 0 ? idx : listIdx + incIndex ();
    }

    public int currentTab {
        get {
            return _currentTab;
        }

        set {
            // Selecting the already active tab does nothing, so there is no rebuild and no
            // dropdown save.
            if (_currentTab == value) return;

            // Set current tab off
            tabs [_currentTab].image.color = offTabColor;
            // The old tab is restyled before _currentTab changes, since after the assignment it
            // can no longer be reached.
            tabs [_currentTab].transform.localPosition = new Vector2 (offX, tabs [_currentTab].transform.localPosition.y);
            
            // Assign new value
            _currentTab = value;

            // Set new tab on
            tabs [_currentTab].image.color = onTabColor;
            tabs [_currentTab].transform.localPosition = new Vector2 (onX, tabs [_currentTab].transform.localPosition.y);
            // Moving the selected tab to the end of its parent makes it render on top of the other
            // tabs.
            tabs [_currentTab].transform.SetAsLastSibling ();

            // The value is saved for the tab being left: entering craft saves the decor tab's
            // value, and entering decor saves craft's. This must happen before UpdateCategoryList
            // clears the options.
            if (value == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                decorCollectionLastCategoryDropdownIndex = DropdownCategory.value;
            }

            if (value == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                craftLastCategoryDropdownIndex = DropdownCategory.value;
            }

            // The options are rebuilt from the saved current room rather than the dropdown's room.
            // On the decor tab only "All" and "Complete" are added.
            UpdateCategoryList (SaveManager.playerData.currentRoom);

            if (value == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                // The saved value is restored only after the options list matches the new tab, so
                // the index points at the intended entry.
                DropdownCategory.value = craftLastCategoryDropdownIndex;
                windowTitleText.text = LeanLocalization.GetTranslationText ("craft");
            }

            if (value == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                DropdownCategory.value = decorCollectionLastCategoryDropdownIndex;
                windowTitleText.text = LeanLocalization.GetTranslationText ("decor_collection");
            }

            OnCategoryChange (); // Update content list.
            // On the first visit to a tab its pool is still empty, so Init creates tiles for it.
            // Init always ends with another UpdateView.
            Init();
        }
    }

    public void OnTabClick(int tabIndex) {
        // The setter runs first, so the dialogue event fires after the decor list is built. It
        // fires even when the tab was already selected.
        currentTab = tabIndex;

        if (tabIndex== CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
            Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("on_decor_tab_click");
        }
    }

    void Init() {
        int temp;
        // This block runs only while both pools are empty, which is Init's first call from Start.
        // Its OnRoomChanged call fills the row list that the count checks below read.
        if (craftItemGO.Count <= 0 && decorCollectionItemGO.Count <= 0) {
            grayScaleMaterial = Resources.Load ("Materials/Grayscale Image") as Material;

            DropdownDecor.options.Clear ();
            Array roomIDArray = Enum.GetValues (typeof(RoomID));
            // Option i is the i-th RoomID from Enum.GetValues, which is ordered by underlying
            // value. That ordering is why the dropdown value can stand for a room index.
            for (int i = 0; i < roomIDArray.Length; i++) {
                RoomID id = (RoomID)roomIDArray.GetValue (i);
                string temp3 = Utilities.AddSpacesToSentence (id.ToString ());
                if (i >= DropdownDecor.options.Count) {
                    DropdownDecor.options.Add (new TMP_Dropdown.OptionData (temp3));
                } else {
                    DropdownDecor.options [i].text = temp3;
                }
            }
            // The room dropdown opens on the room saved as current.
            DropdownDecor.value = SaveManager.playerData.currentRoom;
            OnRoomChanged ();
        }

        if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt() && craftItemGO.Count <= 0) {
            if (craftRows.Count > 0) {
                // The pool holds as many tiles as fit in the viewport plus two spares, so a tile
                // is ready above or below while scrolling. For example, a 650 high view with 150
                // high tiles truncates 4.33 to 4 and creates 6 tiles.
                int c = (int) ((scrollView.GetComponent<RectTransform> ().rect.height / itemCollectionTemplate.GetComponent<RectTransform> ().rect.height)) + 2;
                // Resize Scroll View content
                RectTransform contentRectTransform = scrollViewContent.GetComponent<RectTransform> ();
                // Content is sized for every row, not just the pooled tiles, so the scroll range
                // covers the whole list. For example, 30 rows of 150 give 4500.
                contentRectTransform.sizeDelta = new Vector2 (contentRectTransform.rect.width, craftRows.Count * itemCollectionTemplate.GetComponent<RectTransform> ().sizeDelta.y);

                //Create items and init
                isDropDown = false;
                for (int i = 0; i < c; i++) {
                    GameObject go = Instantiate (itemCollectionTemplate, Vector3.zero, Quaternion.identity, scrollViewContent.transform) as GameObject;

                    contentRectTransform = go.GetComponent<RectTransform> ();
                    // Tiles stack downward from the top of the content, one tile height apart.
                    contentRectTransform.localPosition = new Vector3 (contentRectTransform.localPosition.x, (-1) * i * contentRectTransform.rect.height);
                    craftItemGO.Add (contentRectTransform);
                }
            } 
        } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt() && decorCollectionItemGO.Count <= 0) {
            // Unlike the craft branch, the decor pool is created even when decorCollectionRows is
            // empty.
            temp = (int) ((scrollView.GetComponent<RectTransform> ().rect.height / decorCollectionTemplate.GetComponent<RectTransform> ().rect.height)) + 2;

            // Resize Scroll View content
            RectTransform contentRectTransform = scrollViewContent.GetComponent<RectTransform> ();
            contentRectTransform.sizeDelta = new Vector2 (contentRectTransform.rect.width, decorCollectionRows.Count * decorCollectionTemplate.GetComponent<RectTransform> ().sizeDelta.y);

            isDropDown = false;
            for (int i = 0; i < temp; i++) {
                GameObject go = Instantiate (decorCollectionTemplate, Vector3.zero, Quaternion.identity, scrollViewContent.transform) as GameObject;

                contentRectTransform = go.GetComponent<RectTransform> ();
                contentRectTransform.localPosition = new Vector3 (contentRectTransform.localPosition.x, (-1) * i * contentRectTransform.rect.height);
                decorCollectionItemGO.Add (contentRectTransform);
            }
        } 

        UpdateView ();
    }

    /// <summary>
    /// Each category entry takes its label from the DecorData row for that room and category index,
    /// and DECOR_NAMES sets how many categories there are.
    /// </summary>
    public void UpdateCategoryList(int roomIdx) {
        DropdownCategory.options.Clear ();
        DropdownCategory.options.Add (new TMP_Dropdown.OptionData ("All"));
        DropdownCategory.options.Add (new TMP_Dropdown.OptionData ("Complete"));

        if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
            for (int i = 0; i < DecorManager.DECOR_NAMES [roomIdx].Count; i++) {
                string name = DecorManager.DECOR_NAMES [roomIdx] [i];
                DecorDataRow row = DecorData.Instance.Rows.FirstOrDefault (x => x._RoomIdx == roomIdx && x._CategoryIdx == i);
                DropdownCategory.options.Add (new TMP_Dropdown.OptionData (row._Category));
            }
        }
    }

    /// <summary>
    /// A normalized position of 1 is the top of a ScrollRect. Resetting the list to top and the
    /// filter to All keeps listCounter, which UpdateView resets to 0, in step with the scroll.
    /// </summary>
    public void OnRoomChanged() {
        scrollView.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;

        DropdownCategory.Hide ();
        DropdownCategory.value = DecorCollectionDropdownIndex.ALL.toInt ();

        // The room index is read only after the category value is reset, so the rebuilt categories
        // and rows use the newly chosen room.
        currentSelectedRoom = DropdownDecor.value;

        UpdateCategoryList (currentSelectedRoom);
        OnCategoryChange ();
    }

    /// <summary>
    /// Scanning starts at the first table row for roomNow and runs to the end of the table, so
    /// later rooms' rows can be returned. OnCategoryChange then filters them by room. Claimed rows
    /// are skipped, and claimedDecorCollection is indexed by table row.
    /// </summary>
    public static List<DecorCollectionRow> GetCompletedDecorCollection(int roomNow) {
        int numOfDecorAllBefore = 0;
        for (int i = 0; i < roomNow; i++) {
            numOfDecorAllBefore += DecorManager.GetTotalDecorCollection (i);
        }

        List<DecorCollectionRow> rows = new List<DecorCollectionRow> ();

        for (int i = numOfDecorAllBefore; i < DecorCollection.Instance.Rows.Count; i++) {
            bool ok = true;

            if (SaveManager.playerData.claimedDecorCollection [i])
                continue;

            // A row qualifies only if every pair of _CategoryIdx[j] and _OptionsIdx[j] is owned.
            // For example, categories [0, 2] with options [1, 3] need option 1 of category 0 and
            // option 3 of category 2. A row with no pairs counts as complete.
            for (int j = 0; j < DecorCollection.Instance.Rows [i]._CategoryIdx.Count; j++) {
                // Ownership is checked in roomNow, the room shown in the room dropdown.
                if (!Singleton<Core>.Instance.decorManager.IsOwned (DecorCollection.Instance.Rows [i]._CategoryIdx [j], DecorCollection.Instance.Rows [i]._OptionsIdx [j], (RoomID)roomNow)) {
                    ok = false;
                    break;
                }
            }

            if (ok) {
                rows.Add (DecorCollection.Instance.Rows [i]);
            }
        }

        return rows;
    }

    /// <summary>
    /// Covers all rooms, and OnCategoryChange narrows the result to the selected room. A recipe
    /// with no materials counts as complete.
    /// </summary>
    public static List<CraftRow> GetCompletedCraftDecor() {
        List<CraftRow> rows = new List<CraftRow>();

        for (int i = 0; i < Craft.Instance.Rows.Count; i++) {
            bool ok = true;

            for (int j = 0; j < Craft.Instance.Rows[i]._Material_Idx.Count; j++) {
                // Each material is written as "itemIndex:amount". For example, "5:3" needs at
                // least 3 of item 5 in itemCollection. An entry that is not two integers makes
                // int.Parse throw.
                string[] county = Craft.Instance.Rows [i]._Material_Idx [j].Split (new char[]{ ':' });
                int idx = int.Parse (county [0]);
                int amount = int.Parse (county [1]);

                if (SaveManager.playerData.itemCollection [idx] < amount) {
                    ok = false;
                    break;
                }
            }
             
            if (ok) {
                rows.Add (Craft.Instance.Rows [i]);
            }
        }

        return rows;
    }

    public void OnCategoryChange()
    {
        DropdownDecor.Hide ();
        contentDesc.gameObject.SetActive (false);

        // Resetting the scroll to the top keeps the top tile in line with row 0, which UpdateView
        // binds.
        scrollView.GetComponent<ScrollRect> ().verticalNormalizedPosition = 1;

        if (DropdownCategory.value == DecorCollectionDropdownIndex.ALL.toInt ()) //All
        {
            if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                // Both the All filter and the decor tab get deep copies of the tables, while the
                // category branch below adds the table's own row objects.
                craftRows = Utilities.DeepCopy<List<CraftRow>> (Craft.Instance.Rows);
            } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                decorCollectionRows = Utilities.DeepCopy<List<DecorCollectionRow>> (DecorCollection.Instance.Rows);
            }
        } else if (DropdownCategory.value == DecorCollectionDropdownIndex.COMPLETED.toInt()) { // Completed
            if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                craftRows = GetCompletedCraftDecor ();
            } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                decorCollectionRows = GetCompletedDecorCollection (currentSelectedRoom);
            }
        } else {
            if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                // The category branch exists only for the craft tab, since the decor tab has no
                // category options. For example, option 4 selects craft rows with _CategoryIdx 2.
                craftRows.RemoveRange (0, craftRows.Count);
                for (int i = 0; i < Craft.Instance.Rows.Count; i++) {
                     // -1 for ALl - 1 for completed
                    if (Craft.Instance.Rows [i]._CategoryIdx == DropdownCategory.value - 2) {
                        craftRows.Add (Craft.Instance.Rows [i]);
                    }
                }
            }
        }

        // Every filter ends with this room filter, which also trims the completed decor scan down
        // to the selected room.
        if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
            craftRows = craftRows.FindAll (x => x._RoomIdx == currentSelectedRoom);
        } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
            decorCollectionRows = decorCollectionRows.FindAll (x => x._RoomIdx == currentSelectedRoom);
        }

        UpdateView ();
    }

    /// <summary>
    /// Scrolls the open category list so the selected item is at the top, clamped so the list never
    /// scrolls past its end. For example, value 8 with 40 high items gives 320, and with 600 high
    /// content in a 400 high view that is capped at 200.
    /// </summary>
    public void SnapTo(RectTransform target)
    {
        RectTransform viewRectTransform = DropdownCategory.transform.FindChild("Dropdown List").GetComponent<RectTransform>();
        RectTransform contentRectTransform = DropdownCategory.transform.Find("Dropdown List/Viewport/Content").GetComponent<RectTransform>();

        RectTransform content = DropdownCategory.transform.Find("Dropdown List/Viewport/Content/Item").GetComponent<RectTransform>();

        float pos = Mathf.Min(DropdownCategory.value * content.rect.height, contentRectTransform.rect.height - viewRectTransform.rect.height);

        contentRectTransform.localPosition = new Vector3 (contentRectTransform.localPosition.x, pos);
    }

    /// <summary>
    /// Moves at most one tile per call. A large jump in scroll position is caught up over later
    /// calls, one row each time.
    /// </summary>
    public void onScrolling() {
        bool ok = false;
        int count = 0;

        if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt() && craftItemGO.Count > 0) {
            if (craftRows.Count <= 0) {
                return;
            }

            ok = true;
            count = craftItemGO.Count;
        } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt() && decorCollectionItemGO.Count > 0) {
            if (decorCollectionRows.Count <= 0) {
                return;
            }

            ok = true;
            count = decorCollectionItemGO.Count;
        }

        if (ok) {
            // Content y divided by tile height is the index of the row now at the top. For
            // example, y 460 with 150 high tiles gives row 3.
            int b = (int)(scrollViewContent.transform.localPosition.y / (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt() ? craftItemGO[0].sizeDelta.y : decorCollectionItemGO[0].sizeDelta.y));

            int max = currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt() ? craftRows.Count : decorCollectionRows.Count;

            // Scrolling down recycles the top tile to the slot just below the pool only while rows
            // remain past the pool's last tile. With 10 rows and 6 tiles, listCounter stops at 4,
            // and the last tile then shows row 9.
            if (b > listCounter && listCounter + count < max) {
                listCounter ++;
                RectTransform contentRectTransform = null;

                if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                    contentRectTransform = craftItemGO [0];
                } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                    contentRectTransform = decorCollectionItemGO [0];
                }

                // The new slot index is listCounter + count - 1. For example, with listCounter 1
                // and 6 tiles that is row 6, placed at y -900 for 150 high tiles.
                contentRectTransform.localPosition = new Vector3 (contentRectTransform.localPosition.x, (-1) * (listCounter + count - 1) * contentRectTransform.sizeDelta.y);

                if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                    craftItemGO.Remove (contentRectTransform);
                    craftItemGO.Add (contentRectTransform);
                    contentRectTransform.GetComponent<CraftItemTileController> ().Init (craftRows [listCounter + count - 1], currentSelectedRoom);
                } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                    decorCollectionItemGO.Remove (contentRectTransform);
                    decorCollectionItemGO.Add (contentRectTransform);
                    ItemDecorCollectionData data = new ItemDecorCollectionData () {
                        decorCollectionRow = decorCollectionRows [listCounter + count - 1],
                        index = DecorCollectionGlobalIndex (listCounter + count - 1)
                    };
                    contentRectTransform.GetComponent<ItemDecorCollectionController> ().Init (data, currentSelectedRoom);
                }
            } else if (b < listCounter && listCounter - 1 >= 0) {
                listCounter--;

                RectTransform contentRectTransform = null;
                if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                    contentRectTransform = craftItemGO [craftItemGO.Count - 1];
                } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                    contentRectTransform = decorCollectionItemGO [decorCollectionItemGO.Count - 1];
                }

                contentRectTransform.localPosition = new Vector3 (contentRectTransform.localPosition.x, (-1) * listCounter * contentRectTransform.sizeDelta.y);

                if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
                    craftItemGO.Remove (contentRectTransform);
                    craftItemGO.Insert (0, contentRectTransform);
                    contentRectTransform.GetComponent<CraftItemTileController> ().Init (craftRows [listCounter], currentSelectedRoom);
                } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
                    decorCollectionItemGO.Remove (contentRectTransform);
                    decorCollectionItemGO.Insert (0, contentRectTransform);
                    ItemDecorCollectionData data = new ItemDecorCollectionData () {
                        decorCollectionRow = decorCollectionRows [listCounter],
                        index = DecorCollectionGlobalIndex (listCounter)
                    };
                    contentRectTransform.GetComponent<ItemDecorCollectionController> ().Init (data, currentSelectedRoom);
                }
            }
        }
    }

    /// <summary>
    /// Rebinds every tile of the active tab to rows 0 and up from the top slot, hides tiles beyond
    /// the row count, and hides the other tab's pool. listCounter is reset to match.
    /// </summary>
    public void UpdateView() {
        if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
            
            //if list is empty then display none
            if (craftRows.Count == 0) {
                contentDesc.gameObject.SetActive (true);
                // On the craft tab, an empty Completed filter gets its own message instead of the
                // generic "none".
                if (DropdownCategory.value == DecorCollectionDropdownIndex.COMPLETED.toInt()) {
                    contentDesc.text = LeanLocalization.GetTranslationText ("no_craft_complete_text");
                } else {
                    contentDesc.text = LeanLocalization.GetTranslationText ("none_caps");
                }
            } else {
                contentDesc.gameObject.SetActive (false);
            }

            // Hide all decor
            for (int i = 0; i < decorCollectionItemGO.Count; i++) {
                decorCollectionItemGO [i].gameObject.SetActive (false);
            }

            // Update each item view
            for (int i = 0; i < craftItemGO.Count; i++) {
                craftItemGO [i].localPosition = new Vector3 (craftItemGO [i].localPosition.x, (-1) * i * craftItemGO [i].rect.height);

                if (i < craftRows.Count) {
                    Google2u.CraftRow row1 = craftRows [i];
                    craftItemGO [i].GetComponent<CraftItemTileController> ().Init (row1, currentSelectedRoom);
                    craftItemGO [i].gameObject.SetActive (true);
                } else
                    craftItemGO [i].gameObject.SetActive (false);
            }

            //Init again
            listCounter = 0;

            RectTransform contentRectTransform = scrollViewContent.GetComponent<RectTransform> (); 
            // Content height is recomputed because the filtered row count may have changed since
            // the content was last sized.
            contentRectTransform.sizeDelta = new Vector2 (contentRectTransform.rect.width, craftRows.Count * itemCollectionTemplate.GetComponent<RectTransform> ().sizeDelta.y);
        } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
            if (decorCollectionRows.Count == 0) {
                contentDesc.gameObject.SetActive (true);
                contentDesc.text = LeanLocalization.GetTranslationText ("none_caps");
            } else {
                contentDesc.gameObject.SetActive (false);
            }

            // Hide all decor
            for (int i = 0; i < craftItemGO.Count; i++) {
                craftItemGO [i].gameObject.SetActive (false);
            }

            // Update each item view
            for (int i = 0; i < decorCollectionItemGO.Count; i++) {
                decorCollectionItemGO [i].localPosition = new Vector3 (decorCollectionItemGO [i].localPosition.x, (-1) * i * decorCollectionItemGO [i].rect.height);

                if (i < decorCollectionRows.Count) {
                    DecorCollectionRow row1 = decorCollectionRows [i];
                    ItemDecorCollectionData data = new ItemDecorCollectionData () {
                        decorCollectionRow = row1,
                        index = DecorCollectionGlobalIndex (i)
                    };
                    ItemDecorCollectionController ctrl = decorCollectionItemGO [i].GetComponent<ItemDecorCollectionController> ();
                    ctrl.Init (data, currentSelectedRoom);
                    ctrl.decorCollectionText.gameObject.name = ctrl.decorCollectionText.text;
                    decorCollectionItemGO [i].gameObject.SetActive (true);
                } else
                    decorCollectionItemGO [i].gameObject.SetActive (false);
            }

            //Init again
            listCounter = 0;

            RectTransform contentRectTransform = scrollViewContent.GetComponent<RectTransform> ();
            contentRectTransform.sizeDelta = new Vector2 (contentRectTransform.rect.width, decorCollectionRows.Count * decorCollectionTemplate.GetComponent<RectTransform> ().sizeDelta.y);
        }
    }

    /// <summary>
    /// Refreshes the tiles' displayed state in place, without rebinding rows or changing their
    /// order. The craft animation uses this once it finishes.
    /// </summary>
    public void UpdateContentView() {
        if (currentTab == CraftTabIndex.CRAFT_TAB_INDEX.toInt()) {
            for (int i = 0; i < craftItemGO.Count; i++) {
                craftItemGO [i].GetComponent<CraftItemTileController> ().UpdateView (currentSelectedRoom);
            }
        } else if (currentTab == CraftTabIndex.DECOR_COLLECTION_TAB_INDEX.toInt()) {
            for (int i = 0; i < decorCollectionItemGO.Count; i++) {
                decorCollectionItemGO [i].GetComponent<ItemDecorCollectionController> ().UpdateView ();
            }
        }
    }

    /// <summary>
    /// For each recipe in an unlocked room, gathers the material indices the player still lacks,
    /// marking satisfied ones with -1. A recipe missing exactly one material contributes that item
    /// once. For example, "2:5" and "7:1" with 5 of item 2 and none of item 7 adds item 7.
    /// </summary>
    public static List<Google2u.ItemCollectionRow> GetNeededItemMaterial() {
        List<Google2u.ItemCollectionRow> list = new List<ItemCollectionRow> ();
        List<int> exceptItemCollectionIdx = new List<int> ();

        for (int i = 0; i < Craft.Instance.Rows.Count; i++) {
            Google2u.CraftRow row = Craft.Instance.Rows [i];

            if (!SaveManager.playerData.roomUnlocked [row._RoomIdx])
                continue;
            
            List<int> tempList = new List<int> ();
            for (int j = 0; j < row._Material_Idx.Count; j++) {
                string[] temp2 = row._Material_Idx [j].Split (new char[] { ':' });
                int b2 = int.Parse (temp2 [0]);
                int b3 = int.Parse (temp2 [1]);

                if (SaveManager.playerData.itemCollection [b2] >= b3) {
                    tempList.Add (-1);
                } else {
                    tempList.Add (b2);
                }
            }

            var temp = tempList.FindAll (x => x != -1);

            if (temp.Count == 1) {
                // exceptItemCollectionIdx keeps an item from being added twice when several
                // recipes are short of the same single material.
                if (exceptItemCollectionIdx.IndexOf (temp [0]) < 0) {
                    exceptItemCollectionIdx.Add (temp [0]);
                    list.Add (ItemCollection.Instance.Rows.Find (x => x._Id == temp [0]));
                }
            }
        }

        return list;
    }

    public void TweenCompleteCraft(CraftItemTileController craftItemTileController, DecorDataRow decorData, Action onComplete = null) {
        // Input stays blocked for both animation stages and is released only in the final
        // callback.
        Singleton<Core>.Instance.blockInput = true;

        GameObject prizeTile = craftItemTileController.prize.transform.parent.gameObject;
        completeGO.SetActive (true);
        completeGO.transform.SetParent (transform.Find("Background"));
        completeGO.transform.localPosition = Vector3.zero;
        completeGO.transform.localScale = Vector3.zero;
        completeGO.transform.eulerAngles = Vector3.zero;
        CanvasGroup completeGOCanvasGroup = completeGO.GetComponent<CanvasGroup> ();
        completeGOCanvasGroup.alpha = 1f;
        CanvasGroup prizeTileCanvasGroup = prizeTile.GetComponent<CanvasGroup> ();
        prizeTileCanvasGroup.alpha = 1f;
        // The target is the prize tile child named category plus " #" plus the 1-based option. For
        // example, option index 2 of "Chair" finds "Chair #3".
        Transform target = prizeTile.transform.Find (craftItemTileController.craftData._Category + " #" + (craftItemTileController.craftData._OptionIdx + 1));

        Sequence sequence = DOTween.Sequence ();
        sequence.Append (completeGO.transform.DOScale (new Vector3 (2f, 2f, 0f), 0.5f));
        // Duration() is read after the 0.5 s scale is appended, so the spin runs for the same 0.5
        // s. FastBeyond360 lets 1079 degrees play as just under three full turns.
        sequence.Insert (0f, completeGO.transform.DORotate (new Vector3 (0f, 0f, 1079f), sequence.Duration (), RotateMode.FastBeyond360));
        sequence.Play ().OnComplete (
            delegate {
                sequence = DOTween.Sequence ();
                // Stage two reparents the effect onto the prize tile, shrinks it to normal size
                // and moves it onto the target over 0.5 s. From 0.5 s both the effect and the tile
                // fade out over 1 s, so this stage lasts 1.5 s.
                completeGO.transform.SetParent (prizeTileCanvasGroup.transform);
                sequence.Append (completeGO.transform.DOScale (new Vector3 (1f, 1f, 0f), 0.5f));
                sequence.Insert (0f, completeGO.transform.DOMove (target.position, 0.5f).SetEase (Ease.OutFlash));
                sequence.Insert (0.5f, completeGOCanvasGroup.DOFade (0f, 1f));
                sequence.Insert (0.5f, prizeTileCanvasGroup.DOFade (0f, 1f));
                sequence.Play ().OnComplete (
                    delegate {
                        Singleton<Core>.Instance.blockInput = false;
                        completeGO.SetActive (false);
                        // Tiles refresh only after the animation, then the prize tile fades back
                        // in. The optional premium window and the onComplete callback come last.
                        UpdateContentView ();
                        craftItemTileController.UpdateView (currentSelectedRoom);
                        prizeTileCanvasGroup.DOFade (1f, 1f);

                        Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("craft_completed");
                        if (decorData != null) {
                            Singleton<Core> .Instance.windowManager.ShowWindow ("Decor/WPremiumDecor", new Windows.Decor.WPremiumDecorData () {
                                decorData = decorData
                            });
                        }

                        if (onComplete != null)
                            onComplete ();
                    }
                );
            }
        );
    }

    private void OnWindowOpened ()
    {
        Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("decor_collection_window_openned");
    }

    /// <summary>
    /// Polls each frame for the dropdown's "Dropdown List" child to tell when the category list
    /// opens, and highlights and snaps to the selected option at that moment.
    /// </summary>
    void Update ()
    {
        Transform child = DropdownCategory.transform.FindChild ("Dropdown List");

        if (child != dropDownTransform) {
            isDropDown = child != null;

            if (isDropDown) {
                Transform parent = DropdownCategory.transform.Find ("Dropdown List/Viewport/Content");
                // The +1 skips the first child of Content, so option N is child N+1.
                GameObject child1 = parent.GetChild (DropdownCategory.value + 1).Find ("Highlight").gameObject;
                child1.SetActive (true);
                SnapTo (child1.GetComponent<RectTransform> ());
            }
        }

        // Storing the child every frame makes the change check above fire only once per open or
        // close.
        dropDownTransform = child;
    }

    /// <summary>
    /// Only "close" is handled. Both dropdown lists are hidden before the window closes, and then
    /// the decor shop's coin display is refreshed if the GameController object has a
    /// DecorSceneController.
    /// </summary>
    public void OnButtonClick (string btnName)
    {
        switch (btnName) {
            case ("close"):
                DropdownCategory.Hide ();
                DropdownDecor.Hide ();
                Singleton<Core>.Instance.windowManager.CloseActiveWindow(true, null);
                DecorSceneController ctrl = GameObject.FindGameObjectWithTag ("GameController").GetComponent<DecorSceneController> ();
                if (ctrl != null)
                    ctrl.decorShopManager.OnCoinsUpdated ();
                break;
        }
    }
}
