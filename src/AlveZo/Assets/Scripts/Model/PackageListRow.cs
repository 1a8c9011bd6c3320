/*
 * Defines the store's in-app purchase rows as read from JSON, the IAPData wrapper holding a list
 * of them, and IAPDataOrder with the type order and sprites. IAPDataRow implements IDiscount with
 * type "store" and its product ID, so Discount.GetItemDiscount can find a matching discount entry
 * for it.
 */
using AlveZo.Assets.Scripts.Interfaces;
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

namespace AlveZo.Assets.Scripts.Model
{
    /// <summary>
    /// A store product. Purchase handlers record _Price times 100 as an integer statistic and grant
    /// the entries of _Item.
    /// </summary>
    public class IAPDataRow : IDiscount
    {
        [JsonProperty(PropertyName = "Sprite")]
        public string _Sprite;
        [JsonProperty(PropertyName = "ProductID")]
        public string _ProductID;
        [JsonProperty(PropertyName = "ProductType")]
        public string _ProductType;
        [JsonProperty(PropertyName = "Name")]
        public string _Name;
        [JsonProperty(PropertyName = "Info")]
        public List<string> _Info;
        [JsonProperty(PropertyName = "Price")]
        public float _Price;
        [JsonProperty(PropertyName = "Requirement")]
        public List<string> _Requirement;
        [JsonProperty(PropertyName = "Sticker")]
        public string _Sticker;
        [JsonProperty(PropertyName = "Type")]
        public string _Type;
        [JsonProperty(PropertyName = "Currency")]
        public string _Currency;
        /// <summary>
        /// Entries are "name:value" strings; PlayerStatus.GetVipBonusMoney splits one such entry,
        /// for example "bonus_money:1.5", on the colon.
        /// </summary>
        [JsonProperty(PropertyName = "Item")]
        public List<string> _Item;
        [JsonProperty(PropertyName = "Duration")]
        public int _Duration;

        [JsonProperty(PropertyName = "LockedRequirement")]
        public List<string> _LockedRequirement;
        [JsonProperty(PropertyName = "LockedText")]
        public string _LockedText;

        [JsonProperty(PropertyName = "TooltipInfo")]
        public string _TooltipInfo;

        #region IDiscount
        public string type { get { return "store"; } }
        public string productID { get { return _ProductID; } }
        #endregion
    }

    [System.Serializable]
    public class IAPData
    {
        [JsonProperty(PropertyName = "IAPDataRow")]
        public List<IAPDataRow> Rows;
        /// <summary>
        /// A null argument becomes an empty list, so Rows is non-null right after this constructor.
        /// </summary>
        public IAPData(List<IAPDataRow> Rows = null)
        {
            this.Rows = Rows == null ? new List<IAPDataRow>() : Rows;
        }
    }

    /// <summary>
    /// Ordering data with parallel string lists for product types and their sprites.
    /// </summary>
    public class IAPDataOrder
    {
        [JsonProperty(PropertyName = "type_order")]
        public List<string> type_order;
        [JsonProperty(PropertyName = "type_sprite")]
        public List<string> type_sprite;
    }
}
