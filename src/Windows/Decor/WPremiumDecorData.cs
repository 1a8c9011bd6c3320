/*
 * Pairs a DecorDataRow with a Sprite, and both references are copied along with the struct.
 */
using UnityEngine;
using Google2u;
using AlveZo.Assets.Scripts.Model;

namespace Windows.Decor {
	public struct WPremiumDecorData
	{
		public DecorDataRow decorData;
		public Sprite sprite;
	}
}
