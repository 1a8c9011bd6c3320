/*
 * Animated counters for coins, gems, experience and similar values: Add and Subtract change the
 * saved balance, or a local totalValue when isGlobal is false, then drive an on-screen
 * GlobalPanelController. When no panel is bound, or the bound one sits below an open window, a
 * temporary panel prefab is spawned on the top canvas and forced in through SetPanel, which keeps
 * the replaced permanent panel as fallbackPanel. Added amounts fly as pooled icons toward the
 * panel, and each finished icon calls TweenObjComplete to refresh the displayed value. Init must
 * run first, since it creates the icon pool and the list of flying icons.
 */
using DG.Tweening;

public class GlobalPanelBase : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The three name tables are indexed by (int)type, so their entries must stay in the same order
    /// as the GlobalPanelType values they serve.
    /// </summary>
    public static string[] objectPoolingNames = new string[] { "Coin Image", "Experience Image", "Gem Image" };
    public static string[] prefabNames = new string[] { "Coins Panel", "Experience Panel", "Gems Panel" };
    public static string[] iconNames = new string[] { "money", "prestige", "gem" };
    public GlobalPanelType type;
    public UnityEngine.GameObject panel;
    public bool isGlobal = true;
    public string customIconName = string.Empty;
    public EZObjectPools.EZObjectPool imagePool;
    /// <summary>
    /// Running balance for non-global panels; global ones keep their value in
    /// SaveManager.playerData instead.
    /// </summary>
    public double totalValue;
    public UnityEngine.Events.UnityAction OnDisplayUpdated;
    public UnityEngine.Events.UnityAction OnValueUpdated;
    /// <summary>
    /// Panel passed to SetPanel without force while another was bound; SetPanelToNull clears it.
    /// </summary>
    public UnityEngine.GameObject newPanelToSet;
    /// <summary>
    /// Permanent panel pushed aside by a forced SetPanel; SetPanelToNull restores it.
    /// </summary>
    public UnityEngine.GameObject fallbackPanel;
    /// <summary>
    /// Set by SetPanelToNull when the panel still has icons or a text tween in flight, instead of
    /// unbinding it then.
    /// </summary>
    public bool setToNull;
    /// <summary>
    /// Icons in flight, in launch order; TweenObjComplete removes them from the front.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.GameObject> tweenedImages;
    public GlobalPanelBase() {
    }
    /// <summary>
    /// Builds one sprite template at half scale on the overlay sorting layer at order 100 and wraps
    /// it in an object pool; the pool's parent is marked DontDestroyOnLoad so the icons outlive
    /// scene changes.
    /// </summary>
    public void Init () {
        int typeIndex = (int)type;
        UnityEngine.GameObject template = new UnityEngine.GameObject(objectPoolingNames[typeIndex]);
        UnityEngine.SpriteRenderer spriteRenderer = template.AddComponent<UnityEngine.SpriteRenderer>();
        string iconName = iconNames[typeIndex];
        if (!iconName.Equals("CUSTOM")) {
            spriteRenderer.sprite = Singleton<Core>.Instance.iconsAtlas[iconNames[typeIndex]];
        }
        spriteRenderer.sortingLayerName = "Overlay Canvas";
        spriteRenderer.sortingOrder = 100;
        template.transform.localScale = new UnityEngine.Vector2(0.5f, 0.5f);
        template.transform.SetParent(Singleton<Core>.Instance.templatesContainer);
        imagePool = EZObjectPools.EZObjectPool.CreateObjectPool(template, objectPoolingNames[typeIndex] + " Pool", 1, true, true, true);
        template.SetActive(false);
        tweenedImages = new System.Collections.Generic.List<UnityEngine.GameObject>();
        UnityEngine.Object.DontDestroyOnLoad(imagePool.transform.parent);
    }
    public virtual void Add (double amount, bool useAnimation = true, UnityEngine.Vector2 fromPosition = default(UnityEngine.Vector2)) {
        // Amounts within 0.001 of zero return at once, so neither the balance, the panel nor
        // OnValueUpdated is touched.
        if (Utilities.Approximately(amount, 0d, 0.001f)) {
            return;
        }
        UnityEngine.Vector3 targetPosition = UnityEngine.Vector3.zero;
        GlobalPanelController panelWC = null;
        if (useAnimation) {
            // A new panel is needed when none is bound, or when the bound one is not drawn above
            // the black background while a window is open and would be hidden.
            if (panel == null || !panel.GetComponent<GlobalPanelController>().isAboveBlackBG && Singleton<Core>.Instance.windowManager.currentActiveWindow != null) {
                UnityEngine.GameObject newPanelObj = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("AllScene/" + prefabNames[(int)type]), Singleton<Core>.Instance.topLayerCanvas.transform, false) as UnityEngine.GameObject;
                newPanelObj.transform.SetAsFirstSibling();
                // Forcing replaces the current panel, destroying it if it is itself temporary or
                // keeping it as fallbackPanel otherwise.
                SetPanel(newPanelObj, true, true);
                targetPosition = panel.transform.position;
                PanelController panelController = panel.AddComponent<PanelController>();
                panelController.isGlobal = true;
                panelController.TweenIn(null);
                panelWC = panel.GetComponent<GlobalPanelController>();
                panelWC.isTemporaryWidget = true;
                panelWC.isAboveBlackBG = true;
                panelWC.globalPanelBase = this;
                if (type == GlobalPanelType.Experience && Singleton<Core>.Instance.facebookManager.IsLoggedIn) {
                    newPanelObj.transform.Find("Profile Bg/Profile").gameObject.SetActive(true);
                    newPanelObj.transform.Find("Profile Bg/Profile").GetComponent<UnityEngine.UI.Image>().sprite = Singleton<Core>.Instance.facebookManager.displayPicSprite;
                }
            } else {
                targetPosition = panel.transform.position;
                panelWC = panel.GetComponent<GlobalPanelController>();
                panelWC.globalPanelBase = this;
                // Stops any running tween on the reused panel's text and drops it from the shared
                // globalTweens list, so a stale animation does not overwrite the new value.
                int killedCount = DOTween.Kill(panelWC.text, false);
                if (killedCount > 0) {
                    Singleton<Core>.Instance.globalTweens.Remove(panelWC.text);
                }
            }
            if (isGlobal) {
                string iconName = iconNames[(int)type];
                if (iconName.Equals("CUSTOM")) {
                    iconName = customIconName;
                }
                // Floating-point panels show the exact amount; others truncate, so 12.7 shows as +
                // 12.
                if (panelWC.useFloatingPoint) {
                    Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText("+ " + Utilities.AddCommas(amount) + " " + Utilities.GetIcon(iconName), fromPosition, UnityEngine.Color.green, 24, 2f);
                } else {
                    Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText("+ " + Utilities.AddCommas((int)amount) + " " + Utilities.GetIcon(iconName), fromPosition, UnityEngine.Color.green, 24, 2f);
                }
                int killedTextCount = DOTween.Kill(panelWC.text, false);
                if (killedTextCount > 0) {
                    Singleton<Core>.Instance.globalTweens.Remove(panelWC.text);
                }
            }
        }
        bool canAdd = true;
        // Storage panels only animate; their balance is never changed here.
        if (type == GlobalPanelType.Storage) {
            canAdd = false;
        }
        double originalAmount = amount;
        if (canAdd) {
            if (type == GlobalPanelType.Experience) {
                int expNeeded = Singleton<Core>.Instance.expManager.GetExpNeeded();
                // At the last level below the room's cap, experience is trimmed to reach exactly
                // the amount needed: with 100 needed, 90 held and 25 added, only 10 is added. At
                // max level nothing is added.
                if (SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom] == Singleton<Core>.Instance.expManager.MaxLevelCap(SaveManager.playerData.currentRoom) - 1 && SaveManager.playerData.experience[SaveManager.playerData.currentRoom] + (int)amount > expNeeded) {
                    amount = expNeeded - SaveManager.playerData.experience[SaveManager.playerData.currentRoom];
                } else if (Singleton<Core>.Instance.expManager.IsMaxLevel()) {
                    amount = 0d;
                }
            }
            if (isGlobal) {
                if (type == GlobalPanelType.Coin) {
                    SaveManager.playerData.totalCoins += amount;
                } else if (type == GlobalPanelType.Gem) {
                    SaveManager.playerData.totalGems += (int)amount;
                } else if (type == GlobalPanelType.Experience) {
                    SaveManager.playerData.experience[SaveManager.playerData.currentRoom] += (int)amount;
                }
                // Every global change is written to the save at once.
                SaveManager.SaveGame(true, false, false);
            } else {
                totalValue += amount;
            }
        }
        if (useAnimation) {
            if (isGlobal) {
                try {
                    UnityEngine.GameObject image;
                    // Icon count follows the untrimmed amount, capped at three: 1.5 gives one
                    // icon, 0.5 gives none, 40 gives three.
                    int imageCount = originalAmount > 2d ? 3 : (int)originalAmount;
                    for (int index = 0; index < imageCount; index++) {
                        imagePool.TryGetNextObject(fromPosition, UnityEngine.Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f)), out image);
                        image.SetActive(true);
                        // Tagging the icon with its panel's instance id lets TweenObjComplete skip
                        // icons whose panel has since been replaced.
                        image.name = panelWC.gameObject.GetInstanceID().ToString();
                        if (iconNames[(int)type].Equals("CUSTOM")) {
                            image.GetComponent<UnityEngine.SpriteRenderer>().sprite = Singleton<Core>.Instance.iconsAtlas[customIconName];
                        }
                        // SetUpdate(true) makes the 0.8 second flight ignore the time scale, so
                        // icons still arrive while the game is paused.
                        Tweener tween = image.transform.DOMove(targetPosition, 0.8f, false).SetEase(Ease.InQuart).SetUpdate(true);
                        tween.SetId("global");
                        tween.OnComplete(() => {
                            panelWC.TweenIconComplete();
                            TweenObjComplete();
                        });
                        tweenedImages.Add(image);
                        // Counts icons still heading for this panel; SetPanelToNull keeps the
                        // panel bound while it is above zero.
                        panelWC.objTweenedToThisWidget++;
                        // Each following icon starts up to 0.3 units away on each axis from the
                        // previous start, scattering the burst.
                        fromPosition.x = fromPosition.x - 0.3f + UnityEngine.Random.Range(0f, 0.6f);
                        fromPosition.y = fromPosition.y - 0.3f + UnityEngine.Random.Range(0f, 0.6f);
                    }
                } catch (System.Exception) {
                    // On an exception while spawning icons, one completion still runs so the panel
                    // can catch up with the new value.
                    TweenObjComplete();
                }
            } else {
                TweenObjComplete();
            }
        } else if (panel != null) {
            panelWC = panel.GetComponent<GlobalPanelController>();
            // If the panel's number is mid-tween it is flagged for a refresh afterwards rather
            // than updated now.
            if (panelWC.tweeningValue) {
                panelWC.needUpdateAfterTween = true;
            } else {
                panelWC.UpdateValue();
            }
        }
        if (OnValueUpdated != null) {
            OnValueUpdated();
        }
    }
    public virtual void Subtract (double amount, bool useAnimation = true) {
        if (Utilities.Approximately(amount, 0d, 0.001f)) {
            return;
        }
        GlobalPanelController panelWC = null;
        bool panelAlreadyShown = false;
        if (useAnimation) {
            if (panel == null || !panel.GetComponent<GlobalPanelController>().isAboveBlackBG && Singleton<Core>.Instance.windowManager.currentActiveWindow != null) {
                UnityEngine.GameObject newPanelObj = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("AllScene/" + prefabNames[(int)type]), Singleton<Core>.Instance.topLayerCanvas.transform, false) as UnityEngine.GameObject;
                newPanelObj.transform.SetAsFirstSibling();
                SetPanel(newPanelObj, true, true);
                PanelController panelController = panel.AddComponent<PanelController>();
                panelController.isGlobal = true;
                panelController.TweenIn(null);
                panelWC = panel.GetComponent<GlobalPanelController>();
                panelWC.isTemporaryWidget = true;
                panelWC.isAboveBlackBG = true;
                panelWC.globalPanelBase = this;
            } else {
                panelWC = panel.GetComponent<GlobalPanelController>();
                panelWC.globalPanelBase = this;
                panelAlreadyShown = true;
            }
        }
        if (isGlobal) {
            if (type == GlobalPanelType.Coin) {
                // Each balance is reduced by at most what it holds, so it never goes below zero:
                // 30 coins minus 50 leaves 0.
                SaveManager.playerData.totalCoins -= SaveManager.playerData.totalCoins < amount ? SaveManager.playerData.totalCoins : amount;
            } else if (type == GlobalPanelType.Gem) {
                SaveManager.playerData.totalGems -= SaveManager.playerData.totalGems < (int)amount ? SaveManager.playerData.totalGems : (int)amount;
            } else if (type == GlobalPanelType.Energy) {
                SaveManager.playerData.energy -= SaveManager.playerData.energy < (int)amount ? SaveManager.playerData.energy : (int)amount;
            }
            SaveManager.SaveGame(true, false, false);
        } else {
            // Same floor for the local total: 20 minus 35 subtracts 20, leaving 0.
            totalValue -= totalValue - amount < 0d ? totalValue : amount;
        }
        if (useAnimation) {
            // A freshly spawned panel gets half a second to tween in before its value updates,
            // while an already visible one updates at once; the delay ignores time scale unless
            // the panel is timeScaleDependent. The floating text shows the requested amount, even
            // when less was taken.
            DOVirtual.DelayedCall(panelAlreadyShown ? 0f : 0.5f, () => {
                panelWC.UpdateValue();
                if (panelWC.useFloatingPoint) {
                    Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText("- " + Utilities.AddCommas(amount) + " " + Utilities.GetIcon(iconNames[(int)type]), panel.transform.position, UnityEngine.Color.red, 24, 2f);
                } else {
                    Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText("- " + Utilities.AddCommas((int)amount) + " " + Utilities.GetIcon(iconNames[(int)type]), panel.transform.position, UnityEngine.Color.red, 24, 2f);
                }
            }, !panelWC.timeScaleDependent).SetId("global");
            int killedCount = DOTween.Kill(panelWC.text, false);
            if (killedCount > 0) {
                Singleton<Core>.Instance.globalTweens.Remove(panelWC.text);
            }
        }
        if (OnValueUpdated != null) {
            OnValueUpdated();
        }
    }
    public virtual int GetMaxValue () {
        return int.MaxValue;
    }
    /// <summary>
    /// Hides and removes the oldest tracked icon, reading its panel tag.
    /// </summary>
    private void TweenObjComplete () {
        string imageName = string.Empty;
        if (isGlobal) {
            tweenedImages[0].SetActive(false);
            imageName = tweenedImages[0].name;
            tweenedImages.RemoveAt(0);
        }
        // Icons aimed at a panel that has since been replaced or removed leave the current panel's
        // counter and display alone.
        if (panel == null || isGlobal && panel.GetInstanceID().ToString() != imageName) {
            return;
        }
        GlobalPanelController controller = panel.GetComponent<GlobalPanelController>();
        if (isGlobal) {
            controller.objTweenedToThisWidget--;
        }
        controller.UpdateValue();
    }
    /// <summary>
    /// Without force an existing panel stays bound and the new one is only stored in newPanelToSet.
    /// With force a temporary current panel is destroyed, a permanent one different from the new
    /// panel is kept as fallbackPanel when setFallbackPanelIfForce is true, and the new panel's
    /// display is synced to the actual total.
    /// </summary>
    public void SetPanel (UnityEngine.GameObject newPanel, bool force = false, bool setFallbackPanelIfForce = true) {
        if (panel != null && !force) {
            newPanelToSet = newPanel;
        } else {
            if (panel != null && force && panel.GetComponent<GlobalPanelController>().isTemporaryWidget) {
                UnityEngine.Object.Destroy(panel);
            }
            if (panel != null && force && !panel.GetComponent<GlobalPanelController>().isTemporaryWidget && setFallbackPanelIfForce && newPanel != panel) {
                fallbackPanel = panel;
            }
            panel = newPanel;
            GlobalPanelController controller = panel.GetComponent<GlobalPanelController>();
            controller.UpdateValueToActualTotalValue();
        }
    }
    public void SetPanelToNull (bool force = false) {
        GlobalPanelController controller = null;
        if (panel != null) {
            controller = panel.GetComponent<GlobalPanelController>();
        }
        // Unbinding is postponed while icons are still flying to the panel or its text is
        // tweening, unless force is set.
        bool stillTweening = controller != null && controller.text != null && (controller.objTweenedToThisWidget > 0 || DOTween.IsTweening(controller.text, false));
        if (stillTweening && !force) {
            setToNull = true;
        } else if (fallbackPanel != null) {
            SetPanel(fallbackPanel, true, true);
            fallbackPanel = null;
        } else {
            panel = null;
        }
        if (newPanelToSet != null) {
            newPanelToSet = null;
        }
    }
}
