/*
 * Collects level results as counts, money amounts and flags; three structs share the name
 * WLevelCompleteData, so the Windows.HO namespace is what tells this one apart.
 */
using UnityEngine;

namespace Windows.HO {
	public struct WLevelCompleteData
	{
		public int custServed;
		public int goalTarget;
		public int satisfaction;
		public double timeBonus;
		public int itemsFound;
		public int totalCoinsScattered;
		public int coinsFound;
		public int logoFound;
		public double moneyGot;
		public double moneyFromItem;
		public bool decorOnly;
		public bool zoomUsed;
		public bool helperCalled;
		public int eventItemDrop;
	}
}
