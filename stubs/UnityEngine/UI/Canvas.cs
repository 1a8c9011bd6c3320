// Stand-in for Unity's engine (UnityEngine.UI): CanvasScaler and GraphicRaycaster; they keep their settings.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class CanvasScaler : UIBehaviour
	{
		public float matchWidthOrHeight { get; set; }
	}

	public class GraphicRaycaster : UIBehaviour
	{
		public enum BlockingObjects { None }

		public BlockingObjects blockingObjects { get; set; }
	}
}
