/*
 * Holds subscription purchase details bound from JSON. Times and prices are kept as the strings
 * the JSON carries, and paymentState is converted by enum name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AlveZo.Assets.Scripts.Model
{
    public class PurchasesSubscription
    {
        public string kind;
        public string startTimeMillis;
        public string expiryTimeMillis;
        public bool autoRenewing;
        public string priceCurrencyCode;
        public string priceAmountMicros;
        public string countryCode;
        public string developerPayload;

        /// <summary>
        /// StringEnumConverter writes this enum as its name rather than its number, and it reads
        /// either form.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public PaymentState paymentState;

        public int cancelReason;
        public string userCancellationTimeMillis;
        public string orderId;
        public string linkedPurchaseToken;
        public int purchaseType;
    }
}
