/*
 * Carries purchase details and a PurchaseComplete callback; in a default value the callback is
 * null and purchasedDate is DateTime.MinValue.
 */
using UnityEngine;
using System;
using Google2u;
using AlveZo.Assets.Scripts.Model;

namespace Windows.Decor {
	public struct WPurchaseSuccessData
	{
		public IAPDataRow iapData;
		public Action PurchaseComplete;
		public bool alreadyPurchased;
		public string iapSprite;
		public string iapName;
		public DateTime purchasedDate;
	}
}
