// Stand-in for Unity's engine (UnityEngine.UI): ScrollRect; setting a normalized position moves the content inside the
// viewport as Unity does.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		RectTransform m_Content;
		RectTransform m_Viewport;

		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;

		// A scroll view of content we do not have (a placeholder) has Unity's usual Viewport/Content children.
		public RectTransform content
		{
			get { if (m_Content == null && gameObject.isPlaceholder) m_Content = Blank("Viewport/Content"); return m_Content; }
		}

		public RectTransform viewport
		{
			get { if (m_Viewport == null && gameObject.isPlaceholder) m_Viewport = Blank("Viewport"); return m_Viewport; }
		}

		RectTransform Blank(string path) { var t = transform.Find(path); return t == null ? null : t.gameObject.AddComponent<RectTransform>(); }

		RectTransform View { get { return viewport != null ? viewport : transform as RectTransform; } }

		public float horizontalNormalizedPosition { get { return Get(0); } set { Set(0, value); } }
		public float verticalNormalizedPosition { get { return Get(1); } set { Set(1, value); } }

		// The content's edges in the view's space (the content sits directly in the view, unrotated and unscaled).
		void Edges(int axis, out float viewMin, out float viewSize, out float contentMin, out float contentSize)
		{
			Rect v = View.rect, c = content.rect;
			Vector3 at = View.InverseTransformPoint(content.TransformPoint(Vector3.zero));
			viewMin = axis == 0 ? v.xMin : v.yMin;
			viewSize = axis == 0 ? v.width : v.height;
			contentMin = (axis == 0 ? c.xMin + at.x : c.yMin + at.y);
			contentSize = axis == 0 ? c.width : c.height;
		}

		float Get(int axis)
		{
			if (content == null) return 0f;
			Edges(axis, out float viewMin, out float viewSize, out float contentMin, out float contentSize);
			if (contentSize <= viewSize) return viewMin > contentMin ? 1f : 0f;
			return (viewMin - contentMin) / (contentSize - viewSize);
		}

		void Set(int axis, float value)
		{
			if (content == null) return;
			Edges(axis, out float viewMin, out float viewSize, out float contentMin, out float contentSize);
			float delta = viewMin - value * (contentSize - viewSize) - contentMin;
			if (Mathf.Abs(delta) < 0.001f) return;
			Vector3 p = content.localPosition;
			if (axis == 0) p.x += delta; else p.y += delta;
			content.localPosition = p;
		}
	}
}
