// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security): there are no store
// keys here, so every receipt is refused with IAPSecurityException.
using System;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message)
		{
		}
	}

	public interface IPurchaseReceipt
	{
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	/// <summary>
	/// None of these receipt getters is ever assigned, so every receipt reads null strings, zero
	/// and DateTime.MinValue; Unity IAP fills them from the receipt it validated.
	/// </summary>
	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public string productID { get; }
		public DateTime purchaseDate { get; }
		public string transactionID { get; }
		public string purchaseToken { get; }
		public int purchaseState { get; }
	}

	public class UnityChannelReceipt : IPurchaseReceipt
	{
		public string productID { get; }
		public DateTime purchaseDate { get; }
		public string transactionID { get; }
	}

	public class AppleInAppPurchaseReceipt : IPurchaseReceipt
	{
		public string productID { get; }
		public DateTime purchaseDate { get; }
		public string transactionID { get; }
		public string originalTransactionIdentifier { get; }
		public DateTime originalPurchaseDate { get; }
		public DateTime subscriptionExpirationDate { get; }
		public DateTime cancellationDate { get; }
		public int quantity { get; }
	}

	public class AppleReceipt
	{
		public AppleInAppPurchaseReceipt[] inAppPurchaseReceipts { get; }
	}

	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
		}

		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			throw new IAPSecurityException("No store keys: the receipt cannot be validated");
		}
	}

	public class AppleValidator
	{
		public AppleValidator(byte[] appleRootCertificate)
		{
		}

		public AppleReceipt Validate(byte[] receiptData)
		{
			throw new IAPSecurityException("No store keys: the receipt cannot be validated");
		}
	}

	/// <summary>
	/// The store keys that Unity IAP would generate: none here.
	/// </summary>
	public static class GooglePlayTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}

	public static class AppleTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}
}
