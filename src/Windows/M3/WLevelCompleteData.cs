/*
 * Results that include two lists; a default value leaves both lists null, and copies of the struct
 * share them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Windows.M3 {
	public struct WLevelCompleteData
	{
		public int itemsCollected;
		public double timeBonus;
		public double bombBonus;
		public bool helperCalled;
		public List<int> itemsDropAmount;
		public List<string> sprites;
	}
}
