/*
 * Pairs two strings in a struct; a default value leaves both of them null.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using Google2u;
using AlveZo.Assets.Scripts.Handler;

namespace Windows.Decor {
	public struct RegularData{
		public string regularString;
		public string rarityString;
	}
}
