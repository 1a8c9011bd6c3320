// Stand-in for Unity's engine (UnityEngine): Canvas and CanvasGroup; they keep the values set on them.
namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public string sortingLayerName { get; set; } = "Default";

		// A canvas with no canvas above it.
		public bool isRootCanvas
		{
			get
			{
				for (var t = transform.parent; t != null; t = t.parent)
					if (t.gameObject.GetComponents<Canvas>().Length > 0) return false;
				return true;
			}
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool blocksRaycasts { get; set; } = true;
	}
}
