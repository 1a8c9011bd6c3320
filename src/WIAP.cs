/*
 * Builds a tabbed store window. Rows from the static iapData and shopData tables are merged once
 * into store, filtered by the current tab type, and shown as pooled item controllers inside
 * itemsContainer. Assigning a different currentTab triggers each refresh, so InitWithData,
 * MoveToTab and tab button clicks all reach UpdateView through it. Pooled items are detached on
 * every refresh, reattached as needed, and destroyed explicitly when the window is destroyed. A
 * tweened selector marks the active tab, and the "special" tab is tinted while a qualifying event
 * offer passes its requirements.
 */
using DG.Tweening;
using AlveZo.Assets.Scripts.Model;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WIAP : MonoBehaviour
{
    public Transform itemsContainer;

    public TextMeshProUGUI coinText;

    public TextMeshProUGUI gemText;

    public GameObject selector;

    public GameObject IAPScrollbar;

    /// <summary>
    /// Pool of spawned item controllers: row j of the filtered list reuses entry j, and the pool
    /// grows only through GetNewShopItemGO.
    /// </summary>
    private List<IAPItemController> itemControllers = new List<IAPItemController>();

    private const float leftBarWidth = 433f;

    private const float spaceBetweenLeftAndRightBar = 5f;

    /// <summary>
    /// Static tables shared by every window instance; store appends their rows, iapData first and
    /// then shopData.
    /// </summary>
    public static IAPData iapData;

    public static IAPData shopData;

    public static IAPDataOrder storeOrder;

    public TextMeshProUGUI noIAPText;

    private ScrollRect scrollRect;

    /// <summary>
    /// Merged rows, built once by whichever of InitWithData, UpdateView or UpdateHintOwnedItem runs
    /// first while it is null.
    /// </summary>
    private IAPData store;

    private DecorSceneController decorSceneController;

    private WIAPData wIAPData;

    public RectTransform rightBar;

    public List<GameObject> IAPTabs;

    private string _currentTab;

    public string currentTab
    {
        get
        {
            return this._currentTab;
        }
        set
        {
            // Refreshes only on an actual change, so assigning the same tab again neither rebuilds
            // the list nor resets the scroll position.
            bool tabChanged = this._currentTab != value;
            this._currentTab = value;
            if (tabChanged)
            {
                this.UpdateView(false);
                this.UpdateGeneralText();
            }
        }
    }

    public WIAP()
    {
    }

    private void Start()
    {
    }

    private void OnWindowOpened()
    {
        // Snaps the selector to the first tab, then animates it to the saved tab when one was
        // passed in.
        this.selector.transform.position = this.IAPTabs[0].transform.position;
        if (!string.IsNullOrEmpty(this.wIAPData.currentTab))
        {
            this.MoveToTab(this.wIAPData.currentTab);
        }
    }

    private void InitWithData(WIAPData data)
    {
        RectTransform component = this.selector.GetComponent<RectTransform>();
        // Widens the window and the right bar by one selector width per tab type; e.g. 3 types
        // with a 100-wide selector give a 738-wide window and a 300-wide bar.
        if (WIAP.storeOrder != null && WIAP.storeOrder.type_order.Count > 0)
        {
            RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
            rectTransform.sizeDelta = new Vector2(438f + component.rect.width * (float)WIAP.storeOrder.type_order.Count, rectTransform.sizeDelta.y);
            this.rightBar.sizeDelta = new Vector2(component.rect.width * (float)WIAP.storeOrder.type_order.Count, this.rightBar.sizeDelta.y);
        }
        this.decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
        this.scrollRect = this.IAPScrollbar.GetComponent<ScrollRect>();
        this.wIAPData = data;
        // The first assignment changes currentTab from unset, so it runs UpdateView, which already
        // builds store; the store block below then normally finds it built.
        if (!string.IsNullOrEmpty(this.wIAPData.currentTab))
        {
            this.currentTab = data.currentTab;
        }
        else
        {
            this.currentTab = this.IAPTabs[0].name.ToLower();
        }
        if (this.store == null)
        {
            this.store = new IAPData(null);
            if (WIAP.iapData == null)
            {
                Singleton<Core>.Instance.iapManager.SetDefaultIAP();
            }
            this.store.Rows.AddRange(WIAP.iapData.Rows);
            this.store.Rows.AddRange(WIAP.shopData.Rows);
        }
    }

    public void UpdateGeneralText()
    {
        this.coinText.text = Singleton<Core>.Instance.coinsManager.GetValueText();
        this.gemText.text = Singleton<Core>.Instance.gemsManager.GetValueText();
    }

    private void OnDestroy()
    {
        // Detached items have no parent, so destroying the window would not take them with it;
        // each pooled item is destroyed here instead.
        Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
        for (int i = 0; i < this.itemControllers.Count; i++)
        {
            if (this.itemControllers[i] != null)
            {
                UnityEngine.Object.Destroy(this.itemControllers[i].gameObject);
            }
        }
    }

    public void UpdateView(bool animateOwned = false)
    {
        this.decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
        this.scrollRect = this.IAPScrollbar.GetComponent<ScrollRect>();
        if (this.store == null)
        {
            this.store = new IAPData(null);
            if (WIAP.iapData == null)
            {
                Singleton<Core>.Instance.iapManager.SetDefaultIAP();
            }
            this.store.Rows.AddRange(WIAP.iapData.Rows);
            this.store.Rows.AddRange(WIAP.shopData.Rows);
        }
        // Only rows whose _Type equals currentTab exactly, with case counting, are candidates for
        // display.
        List<IAPDataRow> list = this.store.Rows.FindAll((IAPDataRow x) => x._Type == this.currentTab);
        // Detach every pooled item first, so only the items reattached below end up visible in
        // itemsContainer.
        for (int i = 0; i < this.itemControllers.Count; i++)
        {
            this.itemControllers[i].gameObject.transform.SetParent(null);
        }
        this.noIAPText.gameObject.SetActive(false);
        // With no rows for this tab, show the empty text and return early, leaving the scroll
        // position and the tab tint unchanged.
        if (list.Count == 0)
        {
            this.noIAPText.gameObject.SetActive(true);
            return;
        }
        for (int j = 0; j < list.Count; j++)
        {
            // Rows whose sprite key is missing from the scene's iapAtlas are logged and skipped.
            if (!this.decorSceneController.iapAtlas.ContainsKey(list[j]._Sprite))
            {
                UnityEngine.Debug.Log("No asset found");
            }
            else
            {
                // All requirements must pass: &= still checks every entry, and an empty
                // requirement list passes.
                bool requirementsPassed = true;
                for (int k = 0; k < list[j]._Requirement.Count; k++)
                {
                    requirementsPassed &= Utilities.CheckRequirements(SaveManager.playerData.currentRoom, list[j]._Requirement[k]);
                }
                // A row is shown only if its requirements pass and, when its currency is ads, an
                // ad is ready for the free-gem placement.
                if (!requirementsPassed)
                {
                    UnityEngine.Debug.Log(string.Concat(new string[]
                    {
                        "IAP ",
                        list[j]._ProductID,
                        " not passed requirements",
                        Utilities.GetNotPassedRequirement(list[j]._Requirement, SaveManager.playerData.currentRoom)
                    }));
                }
                else if (!(list[j]._Currency == IAPItemController.IAPCurrency.ads.ToString()) || WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.FreeGemNeutral))
                {
                    GameObject gameObject;
                    // Reuse the pooled item at index j, or spawn a new one when the pool is
                    // shorter; a skipped row leaves its pooled entry detached.
                    if (j >= this.itemControllers.Count)
                    {
                        gameObject = this.GetNewShopItemGO();
                    }
                    else
                    {
                        gameObject = this.itemControllers[j].gameObject;
                        gameObject.transform.SetParent(this.itemsContainer);
                    }
                    IAPItemController component = gameObject.GetComponent<IAPItemController>();
                    // Outside owned-item animation, any coroutines still running on a reused item
                    // are stopped before it is reinitialized.
                    if (!animateOwned)
                    {
                        component.StopAllCoroutines();
                    }
                    component.Init(list[j], animateOwned);
                }
                else
                {
                    UnityEngine.Debug.Log("Ads is not ready");
                }
            }
        }
        // If an event is active and some iapData row carrying an EVENT_ACTIVE requirement passes
        // all of its requirements, the special tab is tinted yellow.
        if (WEvent.isEventActive() && WIAP.iapData.Rows.Find((IAPDataRow iapdata) =>
        {
            if (!iapdata._Requirement.Contains("EVENT_ACTIVE"))
            {
                return false;
            }
            bool passed = true;
            for (int k = 0; k < iapdata._Requirement.Count; k++)
            {
                passed &= Utilities.CheckRequirements(SaveManager.playerData.currentRoom, iapdata._Requirement[k]);
            }
            return passed;
        }) != null)
        {
            GameObject gameObject2 = this.IAPTabs.Find((GameObject x) => x.name.ToLower() == "special");
            gameObject2.GetComponent<Image>().color = new Color32(byte.MaxValue, 249, 28, byte.MaxValue);
        }
        // A normal refresh scrolls back to the start, while an animated refresh keeps the player's
        // scroll position.
        if (!animateOwned)
        {
            this.scrollRect.horizontalNormalizedPosition = 0f;
        }
    }

    public void UpdateHintOwnedItem(string type, string name)
    {
        if (this.store == null)
        {
            this.store = new IAPData(null);
            if (WIAP.iapData == null)
            {
                Singleton<Core>.Instance.iapManager.SetDefaultIAP();
            }
            this.store.Rows.AddRange(WIAP.iapData.Rows);
            this.store.Rows.AddRange(WIAP.shopData.Rows);
        }
        List<IAPDataRow> list = this.store.Rows.FindAll((IAPDataRow x) => x._Type == type);
        // Refreshes the owned label and the button of every pooled item whose row _Name equals
        // name.
        var controllerObjects = this.itemControllers.FindAll((IAPItemController x) => x.iapData._Name ==name);
        for (int i = 0; i < controllerObjects.Count; i++)
        {
            controllerObjects[i].UpdateOwnedText(true);
            controllerObjects[i].UpdateButton();
        }
    }

    private GameObject GetNewShopItemGO()
    {
        // Parents the new item to itemsContainer without keeping its world position, and registers
        // it in the pool for later reuse.
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("DecorScene/Shop Item"), this.itemsContainer, false);
        this.itemControllers.Add(gameObject.GetComponent<IAPItemController>());
        return gameObject;
    }

    private void MoveToTab(string tabName)
    {
        // tabName must equal a tab object's lowercased name; otherwise Find returns null.
        GameObject gameObject = this.IAPTabs.Find((GameObject x) => x.name.ToLower() == tabName);
        // Tweens the selector over 0.5 seconds; the tab switch below happens at once, not after
        // the tween.
        ShortcutExtensions.DOMove(this.selector.transform, gameObject.transform.position, 0.5f, false);
        this.currentTab = tabName;
    }

    public void OnButtonClick(string btnName)
    {
        // Any click hides an open tooltip first, and names other than those handled below do
        // nothing more.
        Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
        if (btnName != null && btnName == "close")
        {
            Singleton<Core>.Instance.windowManager.CloseActiveWindow(true, null);
        }
        else if (btnName == "hint" || btnName == "gem" || btnName == "special")
        {
            this.MoveToTab(btnName);
        }
    }
}
