/*
 * Holds reward lines, a title, a description and a FreeGift kind as one struct; copies of it share
 * the same array.
 */
using UnityEngine;
using Google2u;

namespace Windows.Decor {
	public struct FreeGiftData
	{
		public string[] rewardString;
		public string titleString;
		public string descriptionString;
		public FreeGift freeGiftType;
	}
}
