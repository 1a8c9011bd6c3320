/*
 * Holds one path string; default(ScreenshotData) leaves filaPath null.
 */
using UnityEngine;
using Google2u;

namespace Windows.Decor {
	public struct ScreenshotData
	{
		public string filaPath;
	}
}
