/*
 * Sets the canvas scaler to match height on screens wider than the 1.7066667 ratio, and width
 * otherwise. invert swaps the two.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
public class CanvasMatchScreen : MonoBehaviour
{
	public bool invert;
	// Use this for initialization
	void Start()
	{
		UpdateSize();
	}

	public void UpdateSize()
	{
		// For example, 1920x1080 gives a ratio of about 1.78, so the result is 1 (height), or 0 if
		// invert is set.
		GetComponent<CanvasScaler>().matchWidthOrHeight = (float)Screen.width / (float)Screen.height > 1.7066667f ? invert ? 0 : 1 : invert ? 1 : 0;
	}
}
