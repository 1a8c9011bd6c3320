/*
 * Looks up a time-limited price discount for a product that implements IDiscount. The lookup
 * matches the static discountItems list by both type and productID. It returns the item's discount
 * only when server time is known and lies strictly between startDate and endDate; in every other
 * case it returns 0.
 */
using AlveZo.Assets.Scripts.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AlveZo.Assets.Scripts.Model
{
    public class DiscountItem
    {
        public string type;
        public string productID;
        public float discount;
        public DateTime startDate;
        public DateTime endDate;
    }

    public static class Discount
    {
        [JsonProperty(PropertyName = "DiscountItems")]
        public static List<DiscountItem> discountItems;

        public static float GetItemDiscount(IDiscount discount)
        {
            // A null list means no discounts are defined, so every product gets 0.
            if (discountItems == null)
                return 0;

            var item = discountItems.Find(data => data.type == discount.type && discount.productID == data.productID);
            if (item == null)
                return 0;

            // The discount only applies while server time is available; without a time manager or
            // server time the method returns 0, so the local clock never grants a discount. Both
            // bounds are exclusive.
            if (Singleton<Core>.Instance.timeManager != null && Singleton<Core>.Instance.timeManager.isServerTimeAvailable &&
                item.startDate < Singleton<Core>.Instance.timeManager.serverTime && item.endDate > Singleton<Core>.Instance.timeManager.serverTime)
                return item.discount;

            return 0;
        }
    }
}
