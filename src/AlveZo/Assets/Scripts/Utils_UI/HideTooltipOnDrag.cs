/*
 * Hides the shared tooltip once a drag has moved more than 10 pixels horizontally from where it
 * began. The distance is always measured from the drag's start point, and vertical movement alone
 * never hides the tooltip.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace AlveZo.Assets.Scripts.Utils_UI {
    public class HideTooltipOnDrag : MonoBehaviour, IBeginDragHandler, IDragHandler {
        /// <summary>
        /// X position of the pointer when the drag began; it is set only in OnBeginDrag.
        /// </summary>
        private float prevPosX;
        private float currentPosX;


        public void OnBeginDrag(PointerEventData eventData) {
            prevPosX = eventData.position.x;
        }

        public void OnDrag(PointerEventData eventData) {
            currentPosX = eventData.position.x;

            if (Mathf.Abs(currentPosX - prevPosX) > 10) {
                Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
            }
        }
    }
}
