using System;
using UnityEngine.Purchasing.Security;

namespace AlveZo.Assets.Scripts.Model
{
    /// <summary>
    /// Parsed representation of the recommended-by-Apple Receipt validation format
    ///
    /// Apple's Receipt format is a legacy PKCS#7 structure, containing an
    /// embedded ASN.1 blob.Unfortunately, it uses a custom schema, which
    /// requires greater processing than most standardized ASN.1 / PKCS#7 / X.690
    /// libraries support.
    /// 
    /// As a result, for Apple, this receipt is actually an iTunes Connect
    /// InApp Receipt.The schema for this InApp Receipt can be located at
    /// Table 4-5 on https://developer.apple.com/library/ios/releasenotes/General/ValidateAppStoreReceipt/Chapters/ReceiptFields.html
    /// </summary>
    public class AppleInAppReceipt : IPurchaseReceipt
    {
        /// <summary>
        /// The Item quantity.
        /// </summary>
        public int quantity { get; }

        /// <summary>
        /// The Product ID corresponding to what was submitted in App Store Connect.
        /// </summary>
        public string productID { get; }

        /// <summary>
        /// The transaction identifier.
        /// </summary>
        public string transactionID { get; }

        /// <summary>
        /// For a transaction that restores a previous transaction, the transaction 
        /// identifier of the original transaction.
        /// 
        /// Otherwise, in an original transaction, this field is not set.
        /// </summary>
        public string originalTransactionIdentifier { get; }

        /// <summary>
        /// The date the transaction was added to the app's transaction queue.
        /// </summary>
        public DateTime purchaseDate { get; }

        /// <summary>
        /// For a transaction that restores a previous transaction, the purchase date of the
        /// original transaction.
        /// 
        /// Otherwise, in an original transaction, this corresponds to the <i>purchaseDate</i>
        /// </summary>
        public DateTime originalPurchaseDate { get; }

        /// <summary>
        /// The expiration date of the subscription.
        /// </summary>
        public DateTime subscriptionExpirationDate { get; }

        /// <summary>
        /// For a transaction that was cancelled by Apple Customer Support, the time and
        /// date of the cancellation.
        /// 
        /// Only present when the ItemType is IAP
        /// </summary>
        public DateTime cancellationDate { get; }

        /// <summary>
        /// For an auto-renewable subscription, whether or not it is in the Free Trial period.
        /// </summary>
        public bool isTrialPeriod { get; }
    }
}
