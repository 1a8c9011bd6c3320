/*
 * Results with no reward field; the name WLevelCompleteData needs Windows.SquarePuzzle to be
 * unambiguous.
 */
using UnityEngine;

namespace Windows.SquarePuzzle {
	public struct WLevelCompleteData
	{
		public int piecesSolved;
		public double timeBonus;
		public bool helperCalled;
		public int eventItemDrop;
	}
}
