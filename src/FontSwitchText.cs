/*
 * At Start, applies FontSwitchManager's current font and its material to every TextMeshProUGUI on
 * this object and its children, inactive ones included.
 */
using UnityEngine;
using TMPro;

public class FontSwitchText : MonoBehaviour
{
	void Start()
	{
		TextMeshProUGUI[] allTextsGO = gameObject.GetComponentsInChildren<TextMeshProUGUI>(true);
		for(int indexText = 0; indexText < allTextsGO.Length; ++indexText)
		{
			allTextsGO[indexText].font = FontSwitchManager.CurrentFontAsset;
			allTextsGO[indexText].material = FontSwitchManager.CurrentFontAsset.material; 
		}
	}
}
