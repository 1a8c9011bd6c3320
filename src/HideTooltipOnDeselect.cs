/*
 * Writes a log line each time this object loses selection, and does nothing else.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HideTooltipOnDeselect : MonoBehaviour, IDeselectHandler {
    public void OnDeselect(BaseEventData data) {
        Debug.Log("Deselected");
    }
}
