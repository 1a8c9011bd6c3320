/*
 * Keeps the player's subscription and no-ads state in a lazily created singleton. The subscription
 * fields are JsonIgnore, so only playfabStatus with its noAdsEndDate is serialized. IsVipActive
 * converts the subscription expiry to a DateTime and compares it with server time. It also toggles
 * the VIP icon in the decor scene, records a renewal into save data and the moneySpent statistic,
 * and returns whether the subscription is still running. GetVipBonusMoney reads the money
 * multiplier from the subscribed product's item entries.
 */
using AlveZo.Assets.Scripts.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AlveZo.Assets.Scripts.Model
{
    /// <summary>
    /// Serialized status holding the end of the no-ads period, compared with server time in
    /// IsNoAdsActive.
    /// </summary>
    public class PlayerPlayfabStatus
    {
        public DateTime noAdsEndDate;
    }

    public class PlayerStatus
    {
        [JsonIgnore]
        public string subscribedProductId = null;
        [JsonIgnore]
        public PurchasesSubscription subscribeDetails = null;
        [JsonIgnore]
        public string subscribeToken = null;

        [JsonIgnore]
        private static PlayerStatus instance;


        /// <summary>
        /// Initialized here, so it is non-null unless replaced with null later.
        /// </summary>
        public PlayerPlayfabStatus playfabStatus = new PlayerPlayfabStatus();

        public PlayerStatus()
        {
            subscribeDetails = null;
            subscribedProductId = null;
            subscribeToken = null;
        }

        public static PlayerStatus Instance
        {
            get
            {
                if (instance == null)
                    instance = new PlayerStatus();
                return instance;
            }
        }

        public float GetVipBonusMoney()
        {
            // If no product has a matching ID, including when subscribedProductId is null and no
            // row ID is null, the multiplier is 1, meaning no bonus.
            IAPDataRow item = WIAP.iapData.Rows.Find(x => x._ProductID == subscribedProductId);
            if (item == null)
                return 1;
            // Takes the first entry containing "bonus_money" and parses the text after the first
            // colon with invariant culture, so "bonus_money:2" returns 2. If the text does not
            // parse, the result is 1.5.
            var row = item._Item.Find(x => x.IndexOf("bonus_money") >= 0);
            float bonus;
            if (float.TryParse(row.Split(':')[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out bonus))
                return bonus;
            return 1.5f;
        }

        /// <summary>
        /// Returns false without checking further when server time, subscription details or the
        /// expiry string are missing.
        /// </summary>
        public bool IsVipActive()
        {
            if (!Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
            {
                Debug.Log("no servertime");
                return false;
            }

            if (subscribeDetails == null)
            {
                Debug.Log("purchaseSubscribe object null");
                return false;
            }

            if (String.IsNullOrEmpty(subscribeDetails.expiryTimeMillis))
            {
                Debug.Log("expiry time null");
                return false;
            }

            // expiryTimeMillis counts milliseconds since the Unix epoch; for example, "86400000"
            // gives 2 January 1970 00:00.
            DateTime expiryDate = new DateTime(1970, 1, 1).AddMilliseconds(Double.Parse(subscribeDetails.expiryTimeMillis));

            Debug.Log("VIP expiry " + expiryDate.ToString("dd/MM/yyyy HH:mm"));
            Debug.Log("Server Time " + Singleton<Core>.Instance.timeManager.serverTime.ToString("dd/MM/yyyy HH:mm"));

            // On expiry the saved claim date is reset and the game saved, but the method continues
            // so the icon and renewal steps still run.
            if (expiryDate < Singleton<Core>.Instance.timeManager.serverTime)
            {
                Debug.Log("expire");
                SaveManager.playerData.subscribeClaimDateTime = DateTime.MinValue;
                SaveManager.SaveGame();

            }
            Debug.Log("VIP is" + (expiryDate > Singleton<Core>.Instance.timeManager.serverTime));
            {
                var gc = GameObject.FindGameObjectWithTag("GameController");

                if (gc != null)
                {
                    var dcs = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
                    if (dcs != null)
                    {
                        // The icon is shown only while expiry is after server time, the same test
                        // as the return value.
                        dcs.vipIcon.SetActive((expiryDate > Singleton<Core>.Instance.timeManager.serverTime));
                    }
                }
            }

            // A renewal is detected when the expiry is later than the saved one. The saved value
            // is then updated, so each new expiry is counted once. Free-trial periods are excluded
            // from money spent.
            if (expiryDate > SaveManager.playerData.subscribeExpiryDate //subcribption is renewed.. purchase date > last save
                  && subscribeDetails.paymentState != PaymentState.FREE_TRIAL)
            {
                //probably expire already, taken note of the purchase.
                SaveManager.playerData.subscribeExpiryDate = expiryDate;        //update save with new expiry date
                var iapData = IAPManager.iapDataList.Find(data => data._ProductID == subscribedProductId);
                SaveManager.playerData.moneySpent += iapData._Price;

                if (!Settings.cheatActivate)
                {
                    // The statistic stores the price times 100, truncated to an int; for example,
                    // 2.5 becomes 250.
                    Singleton<Core>.Instance.playfabManager.AddToStatistic(new List<string> { "moneySpent" }, new List<int> { (int)(iapData._Price * 100) });
                }

                SaveManager.SaveGame();
            }

            // Equal times count as expired.
            return expiryDate > Singleton<Core>.Instance.timeManager.serverTime;
        }

        /// <summary>
        /// Both conditions must hold: server time must be available and the no-ads end date must be
        /// strictly in the future.
        /// </summary>
        public bool IsNoAdsActive()
        {
            if (!Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
                return false;

            if (playfabStatus == null)
                return false;

            return playfabStatus.noAdsEndDate > Singleton<Core>.Instance.timeManager.serverTime;
        }
    }
}
