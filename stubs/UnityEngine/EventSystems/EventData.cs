// Stand-in for Unity's engine (UnityEngine.EventSystems): the UI event handler interfaces and their data; there is no
// pointer or selection here, so no handler is called.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IDeselectHandler { void OnDeselect(BaseEventData eventData); }
}
