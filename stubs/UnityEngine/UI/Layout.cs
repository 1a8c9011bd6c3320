// Stand-in for Unity's engine (UnityEngine.UI): layout; the settings are kept and nothing is laid out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class HorizontalLayoutGroup : UIBehaviour
	{
		public float spacing { get; set; }
	}

	public static class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}
}
