/*
 * Holds the shop package definitions in a lazily created static instance. InitDefault loads the
 * bundled JSON resource "G2U/PackageList". InitLocal swaps in the contents of the file "pl" under
 * Core.internalAndroidPath when that file exists. Both then call UpdatePlayerData, which pads the
 * saved packageOpenCount list so it has at least one counter per row, keeping counters aligned
 * with row positions.
 */
using AlveZo.Assets.Scripts.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

namespace AlveZo.Assets.Scripts.Model
{
    /// <summary>
    /// One package offer. It implements IDiscount with type "package" and its Id as text, so
    /// Discount.GetItemDiscount can match it against DiscountItem entries.
    /// </summary>
    public class PackageListRow : IDiscount
    {
        [JsonProperty(PropertyName = "Id")]
        public int _Id;
        [JsonProperty(PropertyName = "Sprite")]
        public string _Sprite;
        [JsonProperty(PropertyName = "Name")]
        public string _Name;
        [JsonProperty(PropertyName = "Info")]
        public string _Info;
        [JsonProperty(PropertyName = "Price")]
        public int _Price;

        [JsonProperty(PropertyName = "Rewards")]
        public List<string> _Rewards;
        //Value = chance in percent
        [JsonProperty(PropertyName = "RegularChance")]
        public List<int> _RegularChance;
        [JsonProperty(PropertyName = "RegularAmount")]
        public List<string> _RegularAmount;
        [JsonProperty(PropertyName = "RegularItem")]
        public List<string> _RegularItem;
        [JsonProperty(PropertyName = "Items")]
        public List<string> _Items;
        [JsonProperty(PropertyName = "RandomRarity")]
        public List<string> _RandomRarity;
        [JsonProperty(PropertyName = "RarityChance")]
        public List<int> _RarityChance;
        [JsonProperty(PropertyName = "RarityAmount")]
        public List<string> _RarityAmount;

        [JsonProperty(PropertyName = "AdsBonus")]
        public bool _AdsBonus;
        [JsonProperty(PropertyName = "Sticker")]
        public string _Sticker;
        [JsonProperty(PropertyName = "Description")]
        public string _Description;

        [JsonProperty(PropertyName = "Order")]
        public int _Order;
        [JsonProperty(PropertyName = "Offset")]
        public string _Offset;

        #region IAPDiscount
        public string type { get { return "package"; } }
        /// <summary>
        /// Concatenating with an empty string turns the int Id into text, for example 12 becomes
        /// "12".
        /// </summary>
        public string productID { get { return _Id + string.Empty; } }
        #endregion
    }
    [System.Serializable]
    public class PackageList
    {
        private static PackageList instance;

        [JsonProperty(PropertyName = "PackageListRow")]
        public List<PackageListRow> Rows;

        public static void InitDefault()
        {
            TextAsset textAsset = Resources.Load<TextAsset>("G2U/PackageList");
            // This replaces any existing instance without merging.
            instance = JsonConvert.DeserializeObject<PackageList>(textAsset.text);

            UpdatePlayerData();
        }

        public static void InitLocal()
        {
            if (System.IO.File.Exists(Core.internalAndroidPath + "/pl"))
            {
                string text = System.IO.File.ReadAllText(Core.internalAndroidPath + "/pl");
                // Only deserialization is inside the try. If parsing fails, the error is logged
                // and the previous instance stays in use.
                try
                {
                    SetData(JsonConvert.DeserializeObject<PackageList>(text));
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e.Message);
                }
            }

            // Runs even when no local file exists, so instance must already be set (for example by
            // InitDefault); otherwise instance.Rows is dereferenced on null.
            UpdatePlayerData();
        }

        public static void UpdatePlayerData()
        {
            // The list only grows, never shrinks. Example: 3 saved counters and 5 rows adds two
            // zeros, so indexes 3 and 4 start at 0.
            while (SaveManager.playerData.packageOpenCount.Count < instance.Rows.Count)
                SaveManager.playerData.packageOpenCount.Add(0);
        }

        /// <summary>
        /// Unlike the Init methods, SetData does not call UpdatePlayerData, so saved counters are
        /// not padded here.
        /// </summary>
        public static void SetData(PackageList data)
        {
            instance = data;
        }

        /// <summary>
        /// Creates an empty PackageList on first access if nothing was loaded; its Rows is then
        /// null.
        /// </summary>
        public static PackageList Instance
        {
            get
            {
                if (instance == null)
                    instance = new PackageList();

                return instance;
            }
        }
    }
}
