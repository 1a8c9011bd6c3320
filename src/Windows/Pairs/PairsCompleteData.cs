/*
 * Unlike the similar result structs, completeReward here is an int and comes before timeBonus.
 */
using UnityEngine;

namespace Windows.Pairs {
	public struct PairsCompleteData
	{
		public int paired;
		public int completeReward;
		public double timeBonus;
		public bool helperCalled;
		public int eventItemDrop;
	}
}
