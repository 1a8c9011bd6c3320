/*
 * Holds, in static members, the font asset that switched texts should use, starting from
 * TextMeshPro's default at Awake. The setter also caches the asset's name.
 */
using UnityEngine;
using TMPro;

public class FontSwitchManager : MonoBehaviour
{
	public static TMP_FontAsset CurrentFontAsset
	{
		get
		{
			return _currentFontAsset;
		}
		set
		{
			_currentFontAsset = value;
			currentFontName = value.name;
		}
	}
	void Awake()
	{
		CurrentFontAsset = TMP_Settings.defaultFontAsset;
	}
    public static string currentFontName;
    static private TMP_FontAsset _currentFontAsset;
}
