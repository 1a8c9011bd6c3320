/*
 * Passes vertical drags on this element to the craft window's outer ScrollRect, so dragging an
 * inner control still scrolls the parent. Awake takes both the ScrollRect and the content rect
 * from the WCraft controller, so that window must exist when this wakes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChainVerticalScrollToParentScrollView : MonoBehaviour, IDragHandler
{
    public ScrollRect parentScrollView;
    public RectTransform scrollViewContent;

    void Awake()
    {
        WCraft craft = Core.Instance.windowManager.GetWindowController<WCraft>();
        parentScrollView = craft.scrollView.GetComponent<ScrollRect>();
        scrollViewContent = craft.scrollViewContent;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The pixel delta is divided by the content height. A 50 px upward drag on 1000 px content
        // lowers the position by 0.05. Only the top end is clamped, to 1.
        parentScrollView.verticalNormalizedPosition = System.Math.Min(1f, 
            parentScrollView.verticalNormalizedPosition - eventData.delta.y / scrollViewContent.rect.height);
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
