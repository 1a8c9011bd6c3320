// Stand-in for the demo script shipped with Unity IAP (IAPDemo): the two Unity Channel error types
// that the game reads from JSON.
using System;

public static class IAPDemo
{
	[Serializable]
	public class UnityChannelPurchaseError
	{
		public string error;
		public UnityChannelPurchaseInfo purchaseInfo;
	}

	[Serializable]
	public class UnityChannelPurchaseInfo
	{
		public string productCode;
		public string gameOrderId;
		public string orderQueryToken;
	}
}
