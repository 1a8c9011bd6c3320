/*
 * Jigsaw results; pieces and eventItemDrop are ints, timeBonus is a double and completeReward is a
 * float.
 */
using UnityEngine;

namespace Windows.JigSaw {
	public struct JigSawCompleteData
	{
		public int pieces;
		public double timeBonus;
		public float completeReward;
		public bool helperCalled;
		public int eventItemDrop;
	}
}
