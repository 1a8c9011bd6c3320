/*
 * Matches OnetCompleteData field for field, except that wordFound takes the place of paired.
 */
using UnityEngine;

namespace Windows.WordSearch {
	public struct WordSearchCompleteData
	{
		public int wordFound;
		public double timeBonus;
		public float completeReward;
		public bool helperCalled;
		public int eventItemDrop;
	}
}
