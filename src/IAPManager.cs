/*
 * Runs the app's in-app purchasing. At start it loads the product catalogs from files on the
 * device, or from bundled resources if those are missing or fail to parse. It registers every
 * catalog row, the special offers and a fixed set of bundles with Unity's purchasing builder, then
 * initializes the store with itself as listener. When the store is ready, OnInitialized reads
 * existing receipts to restore subscription state and re-applies owned non-consumables. BuyIAP
 * starts a purchase, and the store answers through ProcessPurchase or OnPurchaseFailed, which
 * clear the caller's click block, update save data and report the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using AlveZo.Assets.Scripts.Model;
using AlveZo.Assets.Scripts.Interfaces;
using System.Linq;
using Google2u;
using UnityEngine.Purchasing.Security;

public class IAPManager : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// These are static, so every instance shares the store connection set in OnInitialized;
    /// IsInitialized needs both the controller and the extension provider to be set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    private static IUnityChannelExtensions m_UnityChannelExtensions;

    /// <summary>
    /// Read by ProcessPurchase to find a product's catalog price by id; InitializePurchasing
    /// appends to it on every run.
    /// </summary>
    public static List<IAPDataRow> iapDataList = new List<IAPDataRow>();
    /// <summary>
    /// Receives the product id, the receipt time, and true only when OnPurchaseFailed recovers a
    /// duplicate transaction that has a valid receipt.
    /// </summary>
    public Action<string, DateTime, bool> OnProductPurchaseSuccess;
    /// <summary>
    /// Set by BuyIAP; every way a purchase can end sets its isBlockClick to false so the UI takes
    /// clicks again.
    /// </summary>
    private IBlockClick currentController = null;

    public static bool expirationChecking = false;

    /// <summary>
    /// Subscription product ids: their receipts are scanned in OnInitialized, and buying one
    /// updates PlayerStatus subscription fields instead of moneySpent.
    /// </summary>
    public static readonly List<string> SUBCRIBE_PRODUCTS = new List<string>() { "premium_pack", "half_annual_premium", "annual_premium" };

    private string iapJSONString;
    private string shopJSONString;

    /// <summary>
    /// Fallback catalog source: parses the bundled IAP and Shop text assets into WIAP's static
    /// catalogs, both as IAPData.
    /// </summary>
    public void SetDefaultIAP()
    {
        TextAsset iapAsset = Resources.Load<TextAsset>("G2U/IAP");
        iapJSONString = iapAsset.text;

        TextAsset shopAsset = Resources.Load<TextAsset>("G2U/Shop");
        shopJSONString = shopAsset.text;

        WIAP.iapData = JsonConvert.DeserializeObject<IAPData>(iapJSONString);
        WIAP.shopData = JsonConvert.DeserializeObject<IAPData>(shopJSONString);
    }

    void Start()
    {
        // In desktop mode the store is never initialized, so IsInitialized stays false and buy or
        // restore calls only log and release the caller.
        if(Core.Instance.desktopMode)
        {
            return;
        }

        // Catalog files under these two names are deleted if present; the catalog is read only
        // from the two files checked below.
        if (File.Exists(Core.internalAndroidPath + "IAP.json"))
        {
            File.Delete(Core.internalAndroidPath + "IAP.json");
        }

        if (File.Exists(Core.internalAndroidPath + "Shop.json"))
        {
            File.Delete(Core.internalAndroidPath + "Shop.json");
        }

        // Both files must exist, or both catalogs come from the bundled defaults. A parse error in
        // either file also resets both through SetDefaultIAP, so the two catalogs always come from
        // the same source.
        if (File.Exists(Core.internalAndroidPath + "/" + "pai") && File.Exists(Core.internalAndroidPath + "/" + "pohs"))
        {
            iapJSONString = File.ReadAllText(Core.internalAndroidPath + "/" + "pai");
            shopJSONString = File.ReadAllText(Core.internalAndroidPath + "/" + "pohs");

            try
            {
                WIAP.iapData = JsonConvert.DeserializeObject<IAPData>(iapJSONString);
                WIAP.shopData = JsonConvert.DeserializeObject<IAPData>(shopJSONString);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
                SetDefaultIAP();
            }
        }
        else
        {
            SetDefaultIAP();
        }

        // The store starts with the local catalog right away; the handler added next initializes
        // it again once playfabManager delivers its catalog.
        InitializePurchasing(WIAP.iapData);
        Core.Instance.playfabManager.GetIAPDataComplete += onGetIAPDataComplete;
    }

    private void onGetIAPDataComplete(IAPData iapData)
    {
        Debug.Log("Get IAP Data");
        // Unsubscribing first makes this handler run once per subscription before it rebuilds the
        // store configuration from the delivered catalog.
        Core.Instance.playfabManager.GetIAPDataComplete -= onGetIAPDataComplete;
        InitializePurchasing(iapData);
    }

    /// <summary>
    /// Builds a new configuration in a fixed order: each catalog row with the type parsed from its
    /// _ProductType text, each special offer as a consumable keyed by _PurchaseID, then six
    /// hard-coded consumable bundles. Each product also gets a row in iapDataList so
    /// ProcessPurchase can find its price. Initialization is asynchronous and ends in OnInitialized
    /// or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing(IAPData iapData)
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        for (var i = 0; i < iapData.Rows.Count; i++)
        {
            builder.AddProduct(iapData.Rows[i]._ProductID, Utilities.ParseEnum<ProductType>(iapData.Rows[i]._ProductType));

            iapDataList.Add(iapData.Rows[i]);
        }

        //Add on SpecialOfferData
        for (var i = 0; i < SpecialOfferData.Instance.Rows.Count; i++)
        {
            builder.AddProduct(SpecialOfferData.Instance.Rows[i]._PurchaseID, ProductType.Consumable);

            iapDataList.Add(new IAPDataRow
            {
                _ProductID = SpecialOfferData.Instance.Rows[i]._PurchaseID,
                _Sprite = SpecialOfferData.Instance.Rows[i]._TextureName,
                _ProductType = ProductType.Consumable.ToString(),
                _Price = SpecialOfferData.Instance.Rows[i]._Price,
                _Name = SpecialOfferData.Instance.Rows[i]._Name
            });
        }

        // These bundles are registered whatever the catalogs hold; their _Price values feed
        // moneySpent and the price-coded purchase event in ProcessPurchase.
        builder.AddProduct("modest_bundle", ProductType.Consumable);
        iapDataList.Add(new IAPDataRow
        {
            _ProductID = "modest_bundle",
            _Sprite = "modest_bundle",
            _ProductType = ProductType.Consumable.ToString(),
            _Price = 1.99f,
            _Name = "Modest Bundle"
        });

        builder.AddProduct("exclusive_bundle", ProductType.Consumable);
        iapDataList.Add(new IAPDataRow
        {
            _Sprite = "exclusive_bundle",
            _ProductID = "exclusive_bundle",
            _ProductType = ProductType.Consumable.ToString(),
            _Price = 2.99f,
            _Name = "Exclusive Bundle"
        });

        builder.AddProduct("ultimate_bundle", ProductType.Consumable);
        iapDataList.Add(new IAPDataRow
        {
            _ProductID = "ultimate_bundle",
            _Sprite = "ultimate_bundle",
            _ProductType = ProductType.Consumable.ToString(),
            _Price = 3.99f,
            _Name = "Ultimate Bundle"
        });

        builder.AddProduct("super_helpers", ProductType.Consumable);
        iapDataList.Add(new IAPDataRow
        {
            _ProductID = "super_helpers",
            _Sprite = "super_helpers",
            _ProductType = ProductType.Consumable.ToString(),
            _Price = 2.99f,
            _Name = "Super Helpers"
        });

        builder.AddProduct("fantastic_collectors", ProductType.Consumable);
        iapDataList.Add(new IAPDataRow
        {
            _Sprite = "fantastic_collectors",
            _ProductID = "fantastic_collectors",
            _ProductType = ProductType.Consumable.ToString(),
            _Price = 4.99f,
            _Name = "Fantastic Collectors"
        });

        builder.AddProduct("ultimate_fusions", ProductType.Consumable);
        iapDataList.Add(new IAPDataRow
        {
            _ProductID = "ultimate_fusions",
            _Sprite = "ultimate_fusions",
            _ProductType = ProductType.Consumable.ToString(),
            _Price = 4.99f,
            _Name = "Ultimate Fusions"
        });

        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // OnInitialized sets the controller first and the extension provider last, so this still
        // returns false while it checks receipts.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyIAP(string productID, IBlockClick blockClick = null)
    {
        currentController = blockClick;
        BuyProductID(productID);
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID returns null for an id the builder never registered; an unknown product and
            // an unavailable one both take the failure branch below.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The result arrives asynchronously in ProcessPurchase or OnPurchaseFailed, and
                // both clear the caller's click block.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                if (currentController != null)
                    currentController.isBlockClick = false;
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            if (currentController != null)
                currentController.isBlockClick = false;
        }
    }

    public void RestorePurchases()
    {
        // Unlike BuyProductID, this failure path leaves currentController untouched.
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Restored transactions reach ProcessPurchase like new purchases; this callback only
            // logs whether the restore call succeeded.
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        // Validate throws IAPSecurityException for a receipt that fails the check against the
        // tangle data and this app's identifier.
        CrossPlatformValidator validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);

        // On Android, every owned product's receipt is checked, and the subscription receipt with
        // the latest purchaseDate wins. For example, if premium_pack was bought before
        // annual_premium, the annual_premium token and id are kept.
        if (Application.platform == RuntimePlatform.Android)
        {
            string validToken = null;
            DateTime maxPurchaseDate = DateTime.MinValue;
            string productId = null;
            //Check is it subcribed status
            for (int i = 0; i < controller.products.all.Length; i++)
            {
                if (!controller.products.all[i].hasReceipt)
                {
                    continue;
                }

                //if the product got receipt, validate it
                IPurchaseReceipt[] googleReceipts = validator.Validate(controller.products.all[i].receipt);
                foreach (GooglePlayReceipt googleReceipt in googleReceipts)
                {
                    // A receipt for a product that is not a subscription ends the scan of that
                    // product's receipts, and the outer loop moves on to the next product.
                    if (!SUBCRIBE_PRODUCTS.Contains(googleReceipt.productID))
                    {
                        break;
                    }
                    if (googleReceipt.purchaseDate > maxPurchaseDate)
                    {
                        validToken = googleReceipt.purchaseToken;
                        maxPurchaseDate = googleReceipt.purchaseDate;
                        productId = googleReceipt.productID;
                    }
                }
            }

            //If there is valid product on purchaase then check the status
            if (!string.IsNullOrEmpty(validToken))
            {
                // These are set only when a subscription receipt was found. subscribeDetails
                // changes only when the expiry query returns a result; otherwise its earlier value
                // stays.
                PlayerStatus.Instance.subscribedProductId = productId;
                PlayerStatus.Instance.subscribeToken = validToken;
                StartCoroutine(Core.Instance.playfabManager.GetPlayerSubscriptionExpire(PlayerStatus.Instance, (res, error) =>
                {
                    // If result is null, it means the subscription token is faked.
                    if (res != null)
                    {
                        Debug.Log(JsonConvert.SerializeObject(res));
                        PlayerStatus.Instance.subscribeDetails = res;
                    }
                }));
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS, the app receipt is read from the Apple configuration of a new builder,
            // decoded from base64 and validated. The subscription entry with the latest expiration
            // date is kept: of two entries, the one that expires later wins.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            var config = builder.Configure<IAppleConfiguration>();
            byte[] receipt = Convert.FromBase64String(config.appReceipt);

            AppleReceipt appleReceipt = new UnityEngine.Purchasing.Security.AppleValidator(AppleTangle.Data()).Validate(receipt);
            PurchasesSubscription res = null;
            DateTime latestPurchaseDate = DateTime.MinValue;
            string productId = null;

            foreach (AppleInAppPurchaseReceipt iosReceipt in appleReceipt.inAppPurchaseReceipts)
            {
                if (SUBCRIBE_PRODUCTS.IndexOf(iosReceipt.productID) >= 0 && latestPurchaseDate < iosReceipt.subscriptionExpirationDate)
                {
                    res = new PurchasesSubscription
                    {
                        expiryTimeMillis = iosReceipt.subscriptionExpirationDate.Millisecond.ToString(),
                        startTimeMillis = iosReceipt.originalPurchaseDate.Millisecond.ToString()
                    };
                    productId = iosReceipt.productID;
                    latestPurchaseDate = iosReceipt.subscriptionExpirationDate;
                }
            }

            // Unlike the Android branch, both fields are always written here and become null when
            // no subscription entry is found.
            PlayerStatus.Instance.subscribeDetails = res;
            PlayerStatus.Instance.subscribedProductId = productId;
        }

        // Stored only after the receipt checks; OnPurchaseFailed uses m_UnityChannelExtensions to
        // read channel errors.
        m_StoreExtensionProvider = extensions;
        m_UnityChannelExtensions = extensions.GetExtension<IUnityChannelExtensions>();

        CheckPurchasedNonConsumableProduct();
    }

    public void CheckPurchasedNonConsumableProduct()
    {
        // If the store is not ready yet, this starts initialization and returns; OnInitialized
        // calls this method again once the store is up.
        if(m_StoreController == null || m_StoreController.products == null)
        {
            InitializePurchasing(WIAP.iapData);
            return;
        }
            

        for(int i = 0; i < IAPItemController.NONCONSUMABLE_PRODUCTS.Length; i++)
        {
            string productId = IAPItemController.NONCONSUMABLE_PRODUCTS[i];

            Product purchasedProduct = m_StoreController.products.WithID(productId);

            // Only no_ads and double_money set a player flag. Any other listed id that has a
            // receipt still triggers a save, and each owned product saves once.
            if (purchasedProduct != null && purchasedProduct.hasReceipt)
            {
                switch (productId)
                {
                    case "no_ads":
                        SaveManager.playerData.isFullVersion = true;
                        break;
                    case "double_money":
                        SaveManager.playerData.isDoubleMoney = true;
                        break;
                }

                SaveManager.SaveGame(forceSaveToCloud: true);
                
            }
        }
    }

    /// <summary>
    /// Only logs; the store stays uninitialized until CheckPurchasedNonConsumableProduct or a
    /// catalog delivery starts initialization again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.LogWarning("OnInitializeFailed InitializationFailureReason:" + error);

        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The click block is cleared first, before validation, so the UI is released whatever the
        // outcome.
        if (currentController != null)
            currentController.isBlockClick = false;

        bool validPurchase = true; // Presume valid for platforms with no R.V.

        string validToken = null;
        DateTime maxPurchaseDate = DateTime.MinValue;

        var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
        // Default receipt time in UTC, kept when validation throws or no known receipt type
        // matches; the matching receipt below replaces it.
        var receiptDate = TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);

        try
        {

            Debug.Log("Receipt : " + args.purchasedProduct.receipt);
            Debug.Log("Transaction : " + args.purchasedProduct.transactionID);
            // On Google Play, result has a single product ID.
            // On Apple stores, receipts contain multiple products.
            IPurchaseReceipt[] result = validator.Validate(args.purchasedProduct.receipt);
            // For informational purposes, we list the receipt(s)
            Debug.Log("Receipt is valid. Contents:");

            Debug.Log("Receipt contents." + JsonConvert.SerializeObject(result));
            // Each receipt type records different data: a Google receipt gives the token used for
            // the subscription query, and an Apple receipt gives the expiration date used for iOS
            // subscription details.
            foreach (IPurchaseReceipt receipt in result)
            {
                Debug.Log(receipt.productID);
                Debug.Log(receipt.purchaseDate);
                Debug.Log(receipt.transactionID);

                GooglePlayReceipt google = receipt as GooglePlayReceipt;
                if (null != google)
                {
                    Debug.Log(google.purchaseState);
                    Debug.Log(google.purchaseToken);
                    validToken = google.purchaseToken;
                    receiptDate = google.purchaseDate;
                }

                UnityChannelReceipt unityChannel = receipt as UnityChannelReceipt;
                if (null != unityChannel)
                {
                    Debug.Log(unityChannel.productID);
                    Debug.Log(unityChannel.purchaseDate);
                    Debug.Log(unityChannel.transactionID);

                    receiptDate = unityChannel.purchaseDate;
                }

                AppleInAppPurchaseReceipt apple = receipt as AppleInAppPurchaseReceipt;
                if (null != apple)
                {
                    Debug.Log(apple.originalTransactionIdentifier);
                    Debug.Log(apple.subscriptionExpirationDate);
                    Debug.Log(apple.cancellationDate);
                    Debug.Log(apple.quantity);
                    maxPurchaseDate = apple.subscriptionExpirationDate;
                    receiptDate = apple.purchaseDate;
                }
            }
        }
        catch (IAPSecurityException ex)
        {
            Debug.Log("Invalid receipt, not unlocking content. " + ex);
            validPurchase = false;

            if (currentController != null)
                currentController.isBlockClick = false;
        }
        Debug.Log("isValidPurchase " + validPurchase);

        // Unlock the appropriate content here.
        IAPDataRow iapData = iapDataList.FirstOrDefault(x => x._ProductID == args.purchasedProduct.definition.id);

        if (validPurchase)
        {
            SaveManager.playerData.IAPPurchased.Add(args.purchasedProduct.definition.id);

            // Subscriptions update PlayerStatus and skip moneySpent; all other products add their
            // catalog price to moneySpent instead.
            if (SUBCRIBE_PRODUCTS.IndexOf(args.purchasedProduct.definition.id) >= 0)
            {
                SaveManager.playerData.subscribeClaimDateTime = DateTime.MinValue;

                PlayerStatus.Instance.subscribedProductId = args.purchasedProduct.definition.id;

                if (Application.platform == RuntimePlatform.Android)
                {
                    // On Android, details are cleared and fetched again through
                    // DecorSceneController.GetSubscriptionStatus with the token from this receipt.
                    PlayerStatus.Instance.subscribeToken = validToken;

                    // Set subscribe details to null, must requery it seperately
                    PlayerStatus.Instance.subscribeDetails = null;


                    // Requery it seperately
                    var controllerGO = GameObject.FindGameObjectWithTag("GameController");
                    Action onCompleted = null;
                    // onCompleted stays null unless a GameController-tagged object with a
                    // DecorSceneController exists. Then, once the status arrives, it refreshes
                    // that controller's UI and daily gem check, and the WIAP window if one is
                    // open.
                    if (controllerGO != null && controllerGO.GetComponent<DecorSceneController>() != null)
                    {
                        onCompleted = () =>
                        {
                            controllerGO.GetComponent<DecorSceneController>().UpdateUIView();

                            controllerGO.GetComponent<DecorSceneController>().checkDailySubscribeGem();

                            if (GameObject.Find("WIAP"))
                            {
                                    // Update UI
                                    GameObject.Find("WIAP").GetComponent<WIAP>().UpdateGeneralText();
                                GameObject.Find("WIAP").GetComponent<WIAP>().UpdateView();
                            }
                        };
                    }
                    DecorSceneController.GetSubscriptionStatus(onCompleted);
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // On iOS, details come straight from the receipt values captured in the
                    // validation loop above.
                    PlayerStatus.Instance.subscribeDetails = new PurchasesSubscription
                    {
                        expiryTimeMillis = maxPurchaseDate.Millisecond.ToString(),
                        startTimeMillis = receiptDate.Millisecond.ToString()
                    };
                }

            }
            else
            {
                // For example, buying ultimate_bundle adds its catalog price of 3.99.
                SaveManager.playerData.moneySpent += iapData._Price;
            }
        }

        // The save and the analytics events below run for invalid purchases too; only the unlock
        // steps above and the success callback depend on validPurchase.
        SaveManager.SaveGame(forceSaveToCloud: true);

        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        // The first event carries the store's localized price and currency code; the second
        // encodes the catalog price times 100 as an int in its name, so 1.99 gives "purchase 199".
        eventValue.Add("af_currency", args.purchasedProduct.metadata.isoCurrencyCode);
        eventValue.Add("af_revenue", args.purchasedProduct.metadata.localizedPrice.ToString());
        eventValue.Add("af_content_id", args.purchasedProduct.definition.id);

        AppsFlyer.trackRichEvent("af_purchase", eventValue);
        AppsFlyer.trackRichEvent("purchase " + (int)(iapData._Price * 100), new Dictionary<string, string>());

        if (validPurchase && OnProductPurchaseSuccess != null)
            OnProductPurchaseSuccess(args.purchasedProduct.definition.id, receiptDate, false);

        // Complete is returned in every case, so the store treats the transaction as finished
        // whether or not the receipt passed validation.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // The failure message defaults to the reason's enum name and is shown in an info window
        // unless a duplicate transaction is recovered below.
        if (currentController != null)
            currentController.isBlockClick = false;

        string message = failureReason.ToString();

        //Handling Unity Channel Error
        if (IsInitialized())
        {
            // The store's last channel purchase error is parsed as JSON; purchase info is only
            // logged, while its error text replaces the message for UnknownError.
            string lastPurchaseError = m_UnityChannelExtensions.GetLastPurchaseError();
            IAPDemo.UnityChannelPurchaseError error = JsonUtility.FromJson<IAPDemo.UnityChannelPurchaseError>(lastPurchaseError);
            if (error != null && error.purchaseInfo != null)
            {
                IAPDemo.UnityChannelPurchaseInfo info = error.purchaseInfo;
                UnityEngine.Debug.LogFormat("UnityChannel purchaseInfo: productCode = {0}, gameOrderId = {1}, orderQueryToken = {2}",
                    info.productCode, info.gameOrderId, info.orderQueryToken);
            }

            if (failureReason == PurchaseFailureReason.UnknownError)
            {
                if (error != null && error.error != null)
                {
                    Debug.Log("Unknown");
                    message = error.error;
                }
            }
            else if (failureReason == PurchaseFailureReason.DuplicateTransaction)
            {
                Debug.Log("DuplicateTransaction:" + product.definition.id);
                // The pending duplicate is confirmed first; if its receipt then validates, the
                // purchase is reported as a success with the flag set to true, and no failure
                // window is shown.
                m_StoreController.ConfirmPendingPurchase(product);
                if (HasValidReceipt(product))
                {
                    OnProductPurchaseSuccess(product.definition.id, TimeZoneInfo.ConvertTimeToUtc(DateTime.Now), true);
                    return;
                }
                Debug.Log("Invalid receipt, not unlocking content.");
            }
        }

        Core.Instance.windowManager.ShowInfo(string.Format("Purchase Failure Reason: {0}", message), "Purchase Failed", true);
    }

    /// <summary>
    /// Returns false for a null product, a product without a receipt, or a receipt that makes
    /// Validate throw; otherwise returns true.
    /// </summary>
    private bool HasValidReceipt(Product product)
    {
        if (product == null || !product.hasReceipt)
            return false;

        try
        {
            var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
            validator.Validate(product.receipt);
            return true;
        }
        catch (IAPSecurityException ex)
        {
            Debug.Log("Invalid receipt: " + ex);
            return false;
        }
    }
}
