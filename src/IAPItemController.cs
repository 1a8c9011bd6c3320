/*
 * Drives one shop row for a purchasable item. Init fills the icon, description, sticker ribbon and
 * owned count from an IAPDataRow. UpdateButton sets the price text, the button colour and the
 * click action the buy button sends. OnButtonClick then starts a store purchase, plays a rewarded
 * ad, or opens a confirmation window for gem and money items. Store results arrive through the
 * iapManager success event, which every enabled row listens to and filters by product id; the
 * success window then calls CompletePurchase, which hands off to BuyItem to grant the items
 * through the static AddBoughtItem and refresh this row and the open shop window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Lean.Localization;
using AlveZo.Assets.Scripts.Interfaces;
using AlveZo.Assets.Scripts.Model;
using DG.Tweening;
using Windows.Decor;
using UnityEngine;
using UnityEngine.UI;

public class IAPItemController : MonoBehaviour, IBlockClick {

    /// <summary>
    /// These names are compared with the row's _Type string through ToString(), so the data strings
    /// must match them exactly, in lower case.
    /// </summary>
    public enum IAPItemType {
        hint, gem, special
    };

    /// <summary>
    /// Compared with the row's _Currency string through ToString(), so currency strings in the data
    /// must match these lower-case names exactly.
    /// </summary>
    public enum IAPCurrency {
        iap, money, gem, ads
    };

    public AlveZo.Assets.Scripts.Model.IAPDataRow iapData;
    public Image icon;
    public TextMeshProUGUI descText;
    public Button buyBtn;
    public TextMeshProUGUI ownedText;
    /// <summary>
    /// Set true while a store purchase started from this row is pending; while true, OnButtonClick
    /// only hides the tooltip and returns. Awake clears it.
    /// </summary>
    public bool isBlockClick { get; set; }
    private int currentOwnedShowed;

    public GameObject ribbon;
    public Image discountImage;
    public RectTransform strikePriceContainer;
    /// <summary>
    /// Discounted price last computed by UpdateButton or CheckAbleToBuy; OnButtonClick checks the
    /// wallet against this value, so one of those must have run first. Example: _Price 200 with a
    /// 25 percent discount gives 200 * 0.75 = 150.
    /// </summary>
    public float price;
    public Button infoBtn;
    public GameObject limitGO;


    public static string[] NONCONSUMABLE_PRODUCTS = new string[] { "no_ads", "double_money" };

    void Awake() {
        isBlockClick = false;
    }

    /// <summary>
    /// Removing a handler that OnDisable already removed leaves the event unchanged. The quitting
    /// check keeps Core.Instance from being touched during shutdown.
    /// </summary>
    void OnDestroy() {
        if (Core.isQuitting) {
            return;
        }
        Core.Instance.iapManager.OnProductPurchaseSuccess -= ProductPurchaseSuccessHandler;
    }

    /// <summary>
    /// Hint items show an owned count for the amulet named by the first item entry; any other type
    /// shows the item name, centred. This type check lowercases both sides, unlike the type checks
    /// elsewhere.
    /// </summary>
    public void UpdateOwnedText(bool animate = true) {
        if (iapData._Type.ToLower() == IAPItemType.hint.ToString().ToLower()) {
            ownedText.alignment = TextAlignmentOptions.Left;
            AmuletID[] allAmuletIDs = (AmuletID[])Enum.GetValues(typeof(AmuletID));
            // Matches the key before ':' in the first item entry against each AmuletID name in
            // lower case, so the key in the data must be lower case to match.
            AmuletID targetAmulet = Array.Find(allAmuletIDs, x => iapData._Item[0].Split(':')[0] == x.ToString().ToLower());
            if (animate) {
                // Uses the string form of StartCoroutine, so the count is passed as the single
                // object argument.
                StartCoroutine("TweenOwned", (float)SaveManager.playerData.currentAmulet[(int)targetAmulet]);
            } else {
                ownedText.text = LeanLocalization.GetTranslationText("owned") + " " + SaveManager.playerData.currentAmulet[(int)targetAmulet];
            }
        } else {
            ownedText.text = iapData._Name;
            ownedText.alignment = TextAlignmentOptions.Center;
        }
    }

    /// <summary>
    /// Reads the previously shown count from the text after the first ':' (0 if there is none) and
    /// steps it toward num in 60 equal per-frame increments. Example: from 10 to 70 the increment
    /// is 1, so the label counts 11, 12 and so on for about 60 frames before the exact value is
    /// written. If num is below the shown count, the loop does not run and the final value is
    /// written at once.
    /// </summary>
    IEnumerator TweenOwned(float num) {
        string[] arr = ownedText.text.Split(':');
        float current = arr.Length > 1 && !string.IsNullOrEmpty(arr[1]) ? float.Parse(arr[1].Trim()) : 0f;
        if (current == num) {
            ownedText.text = LeanLocalization.GetTranslationText("owned") + " " + num;
            yield break;
        }
        float increment = (num - current) / 60f;
        while (current < num) {
            current += increment;
            ownedText.text = LeanLocalization.GetTranslationText("owned") + " " + (int)current;
            yield return null;
        }
        ownedText.text = LeanLocalization.GetTranslationText("owned") + " " + num;
        ownedText.ForceMeshUpdate();
    }

    /// <summary>
    /// Must run before UpdateButton or OnButtonClick read iapData. The icon atlas comes from the
    /// DecorSceneController on the object tagged GameController, so that object must exist in the
    /// scene.
    /// </summary>
    public void Init(AlveZo.Assets.Scripts.Model.IAPDataRow data, bool animate) {
        iapData = data;

        // set icon
        DecorSceneController dsc = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
        icon.sprite = dsc.iapAtlas[data._Sprite];
        icon.SetNativeSize();

        // The first _Info entry is the description line.
        string[] miscInfo = data._Info.ToArray();

        //Core Info        
        descText.text = miscInfo[0];
        // Items with a sticker get yellow description text; all others get white.
        if (!string.IsNullOrEmpty(data._Sticker)) {
            descText.color = new Color32(255, 255, 0, 255);
        } else {
            descText.color = new Color32(255, 255, 255, 255);
        }

        UpdateOwnedText(animate);
        UpdateButton();

        //display effect key
        transform.Find("Icon Container/Shadow").gameObject.SetActive(false);

        //info button
        infoBtn.gameObject.SetActive(!string.IsNullOrEmpty(data._TooltipInfo));
        //sticker available
        ribbon.SetActive(!string.Equals(data._Sticker, string.Empty));
        ribbon.GetComponentInChildren<TextMeshProUGUI>().text = data._Sticker;

        //if ads, show when to expire
        limitGO.SetActive(false);
        // For ad-rewarded items, the limit badge shows how many ad bonuses are left: the limit at
        // index 1 minus the counter at index 1.
        if (data._Currency == IAPCurrency.ads.ToString()) {
            limitGO.SetActive(true);
            limitGO.GetComponentInChildren<TextMeshProUGUI>().text = "" + (WrapperClass.ADS_BONUS_LIMIT[1] - SaveManager.playerData.limitAdsBonusCounter[1]);
        }
    }

    /// <summary>
    /// Clears old listeners first, so each call leaves at most one click action. States are checked
    /// in order: active subscription, active event booster, active mini-game booster, then lock
    /// requirements. The first three return with a red button and no listener, so clicks there do
    /// nothing.
    /// </summary>
    public void UpdateButton() {
        buyBtn.onClick.RemoveAllListeners();

        TextMeshProUGUI buyBtnText = buyBtn.transform.Find("Current Price Text").GetComponent<TextMeshProUGUI>();
        TextMeshProUGUI strikeBtnText = strikePriceContainer.transform.Find("Strike Price Text").GetComponent<TextMeshProUGUI>();
        discountImage.gameObject.SetActive(false);
        strikePriceContainer.gameObject.SetActive(false);


        //show activated if vip pass is active
        if (IAPManager.SUBCRIBE_PRODUCTS.IndexOf(iapData._ProductID) >= 0 && PlayerStatus.Instance.IsVipActive()) {
            buyBtnText.text = LeanLocalization.GetTranslationText("subscribed");
            buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
            return;
        }

        //show activated if booster is active
        if (iapData._ProductID == "energy_accelerator" && SaveManager.playerData.eventData.energyAcceleratorBooster) {
            buyBtnText.text = LeanLocalization.GetTranslationText("activated");
            buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
            return;
        }
        if (iapData._ProductID == "energy_max" && SaveManager.playerData.eventData.maxEnergyBooster) {
            buyBtnText.text = LeanLocalization.GetTranslationText("activated");
            buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
            return;
        }

        if (iapData._ProductID == "ticket_accelerator") {
            // Refreshes the stored mini-game booster data before asking whether a booster is
            // active.
            Utilities.UpdateMiniGameBoosterPlayerData();
            if (Utilities.GetActiveMiniGameBooster(BoosterID.ticket_accelerator) != null) {
                buyBtnText.text = LeanLocalization.GetTranslationText("activated");
                buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
                return;
            }
        } else if (iapData._ProductID == "ticket_max" || iapData._ProductID == "ticket_booster") {
            Utilities.UpdateMiniGameBoosterPlayerData();
            if (Utilities.GetActiveMiniGameBooster(BoosterID.increase_max_ticket) != null) {
                buyBtnText.text = LeanLocalization.GetTranslationText("activated");
                buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
                return;
            }
        }



        //lock requirement
        if (Utilities.CheckRequirements(SaveManager.playerData.currentRoom, iapData._LockedRequirement)) {
            //check discount
            float discount = Discount.GetItemDiscount(iapData);
            price = iapData._Price * (1f - discount / 100f);
            if (discount > 0) {
                strikePriceContainer.gameObject.SetActive(true);
                discountImage.gameObject.SetActive(true);
                TextMeshProUGUI discountText = discountImage.transform.Find("Text").GetComponent<TextMeshProUGUI>();
                discountText.text = "-" + discount + "%";
            }

            //update the buy button
            if (iapData._Currency == IAPCurrency.iap.ToString()) {
                strikeBtnText.text = "$" + Utilities.AddCommas(iapData._Price);
                buyBtnText.text = "$" + Utilities.AddCommas(price);
            } else if (iapData._Currency == IAPCurrency.gem.ToString()) {
                strikeBtnText.text = Utilities.GetIcon("gem") + " " + Utilities.AddCommas((int)iapData._Price);
                buyBtnText.text = Utilities.GetIcon("gem") + " " + Utilities.AddCommas((int)price);
            } else
            {
                strikeBtnText.text = Utilities.GetIcon("money") + " " + Utilities.AddCommas(iapData._Price);
                buyBtnText.text = Utilities.GetIcon("money") + " " + Utilities.AddCommas((int)price);
            }

            // Rows that pass CheckAbleToBuy get the buy action and a blue button; ad items replace
            // the price with the watch label.
            if (CheckAbleToBuy())
            //AvailableToBuy Status
            {
                buyBtn.onClick.AddListener(delegate {
                    OnButtonClick("buy");
                });

                if (iapData._Currency == IAPCurrency.ads.ToString())
                {
                    buyBtnText.text = LeanLocalization.GetTranslationText("watch");
                }

                buyBtn.image.sprite = Core.Instance.windowAtlas["blue_button"];
            } else
            //Out of Stock or not enough coins/gems Status
            {
                // Rows that fail CheckAbleToBuy get a listener with an empty name, which matches
                // no case in OnButtonClick, so a click only plays the sound. Only store items
                // switch their label to out of stock; gem and money rows keep showing the price.
                buyBtn.onClick.AddListener(delegate {
                    OnButtonClick(string.Empty);
                });

                if (iapData._Currency == IAPCurrency.iap.ToString()) {
                    buyBtnText.text = LeanLocalization.GetTranslationText("out_of_stock");
                }

                buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
            }
        } else
        //NOT Available to Buy Status
        {
            buyBtn.onClick.AddListener(delegate {
                OnButtonClick("locked");
            });

            // The _LockedText key is translated, falling back to the raw key when no translation
            // exists, and to the literal word locked when the row has no key.
            string temp = "locked";
            if (!string.IsNullOrEmpty(iapData._LockedText)) {
                temp = LeanLocalization.GetTranslationText(iapData._LockedText);
                if (string.IsNullOrEmpty(temp)) {
                    temp = iapData._LockedText;
                }
            }

            if (iapData._Currency == IAPCurrency.ads.ToString())
            {
                buyBtnText.text = temp;
            }else
            {
                buyBtnText.text = temp;
            }
            

            buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
        }
    }

    /// <summary>
    /// Every enabled row subscribes to the shared purchase event; the handler filters by product
    /// id.
    /// </summary>
    public void OnEnable() {
        Core.Instance.iapManager.OnProductPurchaseSuccess += ProductPurchaseSuccessHandler;
    }

    public void OnDisable() {
        if (Core.isQuitting) {
            return;
        }
        Core.Instance.iapManager.OnProductPurchaseSuccess -= ProductPurchaseSuccessHandler;
    }

    /// <summary>
    /// The tooltip is hidden even when clicks are blocked. Only the info and buy names act; any
    /// other name just plays the click sound.
    /// </summary>
    public void OnButtonClick(string btnName) {
        //force to hide tooltip first, otherwise the tooltip remains
        Core.Instance.tooltipManager.HideTooltipImmediately();

        if (isBlockClick) {
            return;
        }
        SoundManager.PlaySFX("button_click");

        switch (btnName) {
            case "info":
                Core.Instance.tooltipManager.ShowTooltip(string.Empty, iapData._TooltipInfo, new Vector2(infoBtn.transform.position.x, infoBtn.transform.position.y), TooltipArrow.BOTTOM, 300, 0.5f, 5f, TooltipTheme.Black);
                break;
            case "buy":
                if (iapData._Currency == IAPCurrency.iap.ToString()) {
                    //return immediately if already subscribed
                    if (IAPManager.SUBCRIBE_PRODUCTS.IndexOf(iapData._ProductID) >= 0 && PlayerStatus.Instance.IsVipActive()) {
                        return;
                    }

                    // Subscriptions re-query the status asynchronously and start the store
                    // purchase only if VIP is still inactive when the callback runs.
                    if (IAPManager.SUBCRIBE_PRODUCTS.IndexOf(iapData._ProductID) >= 0) {
                        DecorSceneController.GetSubscriptionStatus(() => {
                            if (!PlayerStatus.Instance.IsVipActive()) {
                                isBlockClick = true;
                                Core.Instance.iapManager.BuyIAP(iapData._ProductID, this);
                            }
                        });
                        break;
                    }

                    // Test mode skips the store and runs the success handler directly, stamped
                    // with server time when available, else the current UTC time.
                    if (Settings.testIapAndAds) {
                        DateTime purchasedDate = Core.Instance.timeManager.isServerTimeAvailable ? Core.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
                        ProductPurchaseSuccessHandler(iapData._ProductID, purchasedDate, false);
                        break;
                    }

                    // Clicks stay blocked while the store purchase is in progress.
                    isBlockClick = true;
                    Core.Instance.iapManager.BuyIAP(iapData._ProductID, this);
                } else {
                    if (iapData._Currency == IAPCurrency.ads.ToString()) {
                        WrapperClass.LogEvent("Watch FreeGem Ads");
                        // Clearing the delegate before adding keeps exactly one CompletePurchase
                        // attached and drops any other listener on the shared ad callback.
                        WrapperClass.OnRewardGranted = null;
                        WrapperClass.OnRewardGranted += CompletePurchase;
                        WrapperClass.ShowAd(AdsID.Neutral, AdsTarget.FreeGemNeutral);
                        break;
                    }
                    // Rechecks the balance against the last computed discounted price, with gems
                    // using the truncated value. The confirmation window receives this row.
                    if (iapData._Currency == IAPCurrency.gem.ToString()) {
                        if (!Core.Instance.gemsManager.HasAmount((int)price)) {
                            break;
                        }
                    } else {
                        if (!Core.Instance.coinsManager.HasAmount(price)) {
                            break;
                        }
                    }
                    Core.Instance.windowManager.ShowWindow("Decor/WPurchaseConfirmation", this);
                }
                break;
        }
    }

    /// <summary>
    /// Each item entry has the form name:value and must contain a ':'. Booster items are applied
    /// with an expiry of purchase time plus _Duration minutes and then skipped. The rest become
    /// 'amount name' strings, which are granted together and saved. Example: x:50 becomes '50 x'.
    /// </summary>
    public static void AddBoughtItem(AlveZo.Assets.Scripts.Model.IAPDataRow iapData, DateTime purchasedDate) {
        List<string> iaps = new List<string>();
        //batch process the amulet character to amulet but not hint
        for (int i = 0; i < iapData._Item.Count; i++) {
            string[] temp = iapData._Item[i].Split(':');
            string item = temp[0];
            float num = -1f;
            string itemType = temp[1];
            // Parsing with the invariant culture reads a decimal point the same way on every
            // device locale; a value that fails to parse leaves num at 0. The raw text is also
            // passed on as itemType for booster items.
            float.TryParse(temp[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num);
            DateTime expiredDate = purchasedDate.AddMinutes(iapData._Duration);

            //returns false if it is not a booster item
            if (Utilities.AddIapBoosterEffect(item, itemType, expiredDate)) {
                continue;
            }

            // Free-gift ad items take their amount from the number of times the free-gem ad has
            // been shown, plus one, instead of the parsed value.
            if (item.Contains("ads_free_gift")) {
                //item+ads watched (how many times watched for freegem)
                iaps.Add((WrapperClass.AdsShowedCount(AdsTarget.FreeGemNeutral) + 1) + " " + item);
            } else {
                iaps.Add((int)num + " " + item);
            }
        }

        // Refreshes the event window's view and timer when that window is open, before the regular
        // items are granted.
        WEvent weventWindow = Core.Instance.windowManager.GetWindowController<WEvent>();
        if (weventWindow != null) {
            weventWindow.UpdateView();
            weventWindow.RefreshTime();
        }

        Utilities.AddRegular(Utilities.ParseRegular(iaps, ParseRegularFormat.NormalWithAmount, null));
        SaveManager.SaveGame();
    }

    /// <summary>
    /// Only hint items animate the owned count, and this check is case-sensitive against hint. The
    /// shop window is found by the name WIAP and refreshed when present; non-consumable ownership
    /// is rechecked last.
    /// </summary>
    public void BuyItem(DateTime purchasedDate) {
        AddBoughtItem(iapData, purchasedDate);
        UpdateOwnedText(string.Equals(iapData._Type, IAPItemType.hint.ToString()));
        UpdateButton();

        if (GameObject.Find("WIAP")) {
            GameObject.Find("WIAP").GetComponent<WIAP>().UpdateGeneralText();
            GameObject.Find("WIAP").GetComponent<WIAP>().UpdateView(string.Equals(iapData._Type, IAPItemType.hint.ToString()));
        }
        Core.Instance.iapManager.CheckPurchasedNonConsumableProduct();
    }

    /// <summary>
    /// no_ads and double_money are buyable only while their flag is off; other special products
    /// fall through to the currency check. Gem and money items also refresh price as a side effect
    /// and need enough balance. Store and ad items always return true.
    /// </summary>
    public bool CheckAbleToBuy() {
        if (iapData._Type == IAPItemType.special.ToString()) {
            switch (iapData._ProductID) {
                case "no_ads":
                    return !Core.Instance.FullVersion;
                case "double_money":
                    return !Core.Instance.DoubleMoney;
            }
        }
        if (iapData._Currency == IAPCurrency.gem.ToString()) {
            float discount = Discount.GetItemDiscount(iapData);
            price = iapData._Price * (1f - discount / 100f);
            return Core.Instance.gemsManager.HasAmount((int)price);
        } else if (iapData._Currency == IAPCurrency.money.ToString()) {
            float discount = Discount.GetItemDiscount(iapData);
            price = iapData._Price * (1f - discount / 100f);
            return Core.Instance.coinsManager.HasAmount(price);
        }
        return true;
    }

    /// <summary>
    /// Ignores events for other products. Records the list price times 100 as the moneySpent
    /// statistic (2.5 becomes 250). Items are granted only when the success window invokes
    /// PurchaseComplete; the game is saved here either way.
    /// </summary>
    private void ProductPurchaseSuccessHandler(string productID, DateTime purchasedDate, bool alreadyPurchased = false) {
        if (iapData != null && productID == iapData._ProductID) {
            //Playfab Integration            
            Core.Instance.playfabManager.AddToStatistic(new List<string> { "moneySpent" }, new List<int> { (int)(iapData._Price * 100) });
            Core.Instance.windowManager.ShowWindow("Decor/WPurchaseSuccess", new WPurchaseSuccessData() {
                iapData = iapData,
                PurchaseComplete = () => {
                    CompletePurchase(purchasedDate);
                },
                alreadyPurchased = alreadyPurchased,
            });
            SaveManager.SaveGame();
        }
    }

    /// <summary>
    /// Detaches from the ad reward callback so a reward grants only once. It then grants with
    /// server time or the current UTC time and refreshes the scene UI.
    /// </summary>
    public void CompletePurchase() {
        WrapperClass.OnRewardGranted -= CompletePurchase;
        DateTime nowDateTime = Core.Instance.timeManager.isServerTimeAvailable ? Core.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
        BuyItem(nowDateTime);
        GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
    }

    /// <summary>
    /// Called from the success window with the purchase date, so booster expiry counts from that
    /// date.
    /// </summary>
    private void CompletePurchase(DateTime purchaseDateTime) {
        WrapperClass.OnRewardGranted -= CompletePurchase;
        BuyItem(purchaseDateTime);
        GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();
    }
}
