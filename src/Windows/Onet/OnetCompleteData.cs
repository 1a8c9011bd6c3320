/*
 * Has the same field types and order as JigSawCompleteData, with paired in place of pieces.
 */
using UnityEngine;

namespace Windows.Onet {
	public struct OnetCompleteData
	{
		public int paired;
		public double timeBonus;
		public float completeReward;
		public bool helperCalled;
		public int eventItemDrop;
	}
}
