/*
 * Shows one special offer and handles buying it. Assigning data fills the UI. While the component
 * is enabled, it listens to the IAP manager's purchase-success event. Buy either goes through the
 * store or, in test mode, calls the success handler directly. On a matching purchase, the handler
 * records the spend, marks the offer bought, shows a success window that grants the rewards
 * through GetItems, and saves the game.
 */
using System;
using System.Linq;
using AlveZo.Assets.Scripts.Interfaces;
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Windows.Decor;

[Serializable]
public class SpecialOfferStandardData
{
    public Sprite iconSpr;
    public string titleStr;
    public string descStr;
    public string tagStr;
    public string priceNowStr;
    public string priceBeforeStr;

    public string purchaseID;
    public string[] rewardAr;
}

namespace AlveZo.Assets.Scripts.Model
{
    public class SpecialOffer : MonoBehaviour, ISpecialOffer, IBlockClick
    {
        public Image icon;
        public TextMeshProUGUI titleTxt;
        public TextMeshProUGUI descriptionTxt;
        public TextMeshProUGUI tagTxt;
        public TextMeshProUGUI priceNowTxt;
        public TextMeshProUGUI priceBeforeTxt;
        public string[] rewardAr;

        private SpecialOfferStandardData _data;
        public bool isBlockClick { get; set; }

        /// <summary>
        /// The setter copies the reward list and redraws at once, so the assigned value must have
        /// its sprite and strings filled in.
        /// </summary>
        public SpecialOfferStandardData data
        {
            get { return _data; }
            set
            {
                _data = value;
                rewardAr = value.rewardAr;
                UpdateLayout();
            }
        }

        private void OnEnable()
        {
            // Every enabled offer subscribes to the same event, which is why the handler filters
            // by product ID.
            Singleton<Core>.Instance.iapManager.OnProductPurchaseSuccess += ProductPurchaseSuccessHandler;
        }

        private void OnDisable()
        {
            // When Core.isQuitting is set, the method returns before unsubscribing, so shutdown
            // does not touch the IAP manager.
            if (Core.isQuitting)
                return;

            Singleton<Core>.Instance.iapManager.OnProductPurchaseSuccess -= ProductPurchaseSuccessHandler;
        }

        private void Start()
        {
            isBlockClick = false;
        }

        public void UpdateLayout()
        {
            icon.sprite = data.iconSpr;
            titleTxt.text = data.titleStr;
            // Turns literal backslash-n sequences in the data into real line breaks. descStr and
            // tagStr must be non-null for Replace.
            descriptionTxt.text = data.descStr.Replace("\\n", "\n");
            tagTxt.text = data.tagStr.Replace("\\n", "\n");
            // A dollar sign is always prefixed, whatever the data holds.
            priceNowTxt.text = "$" + data.priceNowStr;
            priceBeforeTxt.text = "$" + data.priceBeforeStr;
        }

        public void Buy()
        {
            // Test mode skips the store and stamps the purchase with server time, or with local
            // time converted to UTC when server time is unavailable.
            if (Settings.testIapAndAds)
            {
                DateTime datetime;
                if (Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
                {
                    datetime = Singleton<Core>.Instance.timeManager.serverTime;
                }
                else
                {
                    DateTime now = DateTime.Now;
                    datetime = TimeZoneInfo.ConvertTimeToUtc(now);
                }
                ProductPurchaseSuccessHandler(data.purchaseID, datetime);
            }
            else
            {
                Singleton<Core>.Instance.iapManager.BuyIAP(data.purchaseID, this);
            }
        }

        public void ProductPurchaseSuccessHandler(string productID, DateTime dateTime, bool alreadyPurchased = false)
        {
            if (data.purchaseID == productID)
            {
                Singleton<Core>.Instance.windowManager.CloseActiveWindow();

                // Looks up the table row by purchase ID to get the price and the offer record.
                SpecialOfferDataRow specialOfferDataRow = SpecialOfferData.Instance.Rows.FirstOrDefault(data => data._PurchaseID == productID);

                // The price is stored in hundredths, so 2.5 is recorded as 250.
                if (!Settings.cheatActivate)
                    Singleton<Core>.Instance.playfabManager.AddToStatistic(new System.Collections.Generic.List<string> {"moneySpent"}, new System.Collections.Generic.List<int> { (int)(specialOfferDataRow._Price * 100f)});

                Singleton<Core>.Instance.specialOfferManager.BoughtOffer(specialOfferDataRow);

                // GetItems is passed as PurchaseComplete, so the rewards are granted when the
                // success window calls it, not here.
                Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WPurchaseSuccess", new WPurchaseSuccessData
                {
                    iapSprite = data.iconSpr.name,
                    iapName = data.titleStr,
                    PurchaseComplete = GetItems,
                    alreadyPurchased = alreadyPurchased
                });

                SaveManager.SaveGame(true);
            }
        }

        public void GetItems()
        {
            // Each reward string is parsed with the amount-prefixed format and added to the
            // player.
            Utilities.AddRegular(Utilities.ParseRegular(rewardAr.ToList(), ParseRegularFormat.NormalWithAmount), true);
        }
    }
}
