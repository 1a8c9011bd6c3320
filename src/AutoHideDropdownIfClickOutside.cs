/*
 * While this object is active, holding the left mouse button anywhere outside its rectangle
 * (tested with the main camera) hides the assigned TMP dropdown.
 */
using UnityEngine;
using TMPro;

public class AutoHideDropdownIfClickOutside : MonoBehaviour {

    public TMP_Dropdown dropdown;
	void Update () {
	    if(Input.GetMouseButton(0) && gameObject.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(transform.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            dropdown.Hide();
        }
	}
}
