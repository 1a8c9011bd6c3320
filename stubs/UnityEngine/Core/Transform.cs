// Stand-in for Unity's engine (UnityEngine): Transform and RectTransform, the object hierarchy and its maths.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentTr;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		internal Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 position
		{
			get { return parentTr == null ? m_LocalPosition : parentTr.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTr == null ? m_LocalRotation : parentTr.rotation * m_LocalRotation; }
			set { m_LocalRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } }

		public Vector3 lossyScale
		{
			get { return parentTr == null ? m_LocalScale : Vector3.Scale(parentTr.lossyScale, m_LocalScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			var local = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
			return parentTr == null ? local : parentTr.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var local = parentTr == null ? p : parentTr.InverseTransformPoint(p);
			var v = Quaternion.Inverse(m_LocalRotation) * (local - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		// A flat box of this size around a local point, in world space (position and scale).
		internal Bounds WorldBounds(Vector3 center, Vector3 size)
		{
			Vector3 s = lossyScale;
			return new Bounds(TransformPoint(center), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		// Turns about the object's own axes.
		public void Rotate(Vector3 eulers) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		// Hierarchy ----------------------------------------------------------------------------

		public Transform parent { get { return parentTr; } }

		public Transform root
		{
			get
			{
				var t = this;
				while (t.parentTr != null) t = t.parentTr;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
		/// throws its own "Transform child out of bounds" exception.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTr || p == this) return;
			bool wasActive = go.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			var oldRoot = root.gameObject;
			if (parentTr != null) parentTr.children.Remove(this);
			parentTr = p;
			if (p != null) p.children.Add(this);
			else go.sceneData = oldRoot.sceneData;
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				var ps = p == null ? Vector3.one : p.lossyScale;
				m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool nowActive = go.activeInHierarchy;
			if (wasActive != nowActive) Lifecycle.ActivationChanged(go, nowActive);
		}

		/// <summary>
		/// A root object always gives 0 here, and SetSiblingIndex does nothing on one; in Unity a
		/// root's sibling index is its place among the scene's root objects, and setting it
		/// reorders them.
		/// </summary>
		public int GetSiblingIndex() { return parentTr == null ? 0 : parentTr.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (parentTr == null) return;
			var list = parentTr.children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		// A child by name or by a path "a/b/c" (inactive children too); a placeholder makes
		// blank children for the parts that are missing, but not one that a component makes.
		public Transform Find(string n)
		{
			var t = FindRaw(n);
			if (t != null || !go.isPlaceholder || n == null || go.components.Exists(c => c.MakesChild(n.Split('/')[0]))) return t;
			t = this;
			foreach (var part in n.Split('/'))
				t = t.FindRaw(part) ?? GameObject.NewPlaceholder(part, t).tr;
			return t;
		}

		public Transform FindChild(string n) { return Find(n); }

		internal Transform FindRaw(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				Transform found = null;
				foreach (var c in t.children)
					if (!c.destroyed && c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// A UI component's object gets a RectTransform in place of its Transform.
		internal void MakeRect()
		{
			if (this is RectTransform) return;
			var rt = new RectTransform { go = go };
			rt.m_LocalPosition = m_LocalPosition;
			rt.m_LocalRotation = m_LocalRotation;
			rt.m_LocalScale = m_LocalScale;
			rt.parentTr = parentTr;
			if (parentTr != null) parentTr.children[parentTr.children.IndexOf(this)] = rt;
			foreach (var c in children) { c.parentTr = rt; rt.children.Add(c); }
			children.Clear();
			go.components[go.components.IndexOf(this)] = rt;
			go.tr = rt;
			rt.filled = filled;
		}
	}

	public class RectTransform : Transform
	{
		internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		internal Vector2 m_SizeDelta = new Vector2(100f, 100f);

		internal RectTransform() { }

		public Vector2 anchorMin { get { return m_AnchorMin; } set { var a = anchoredPosition; m_AnchorMin = value; anchoredPosition = a; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { var a = anchoredPosition; m_AnchorMax = value; anchoredPosition = a; } }
		public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; } }
		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

		Rect ParentRect
		{
			get { var p = parentTr as RectTransform; return p == null ? new Rect(0f, 0f, 0f, 0f) : p.rect; }
		}

		// Where the anchors put the pivot when anchoredPosition is zero, in the parent's space.
		Vector2 AnchorReference
		{
			get
			{
				var pr = ParentRect;
				var a = new Vector2(m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x,
					m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y);
				return new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
			}
		}

		public Vector2 anchoredPosition
		{
			get { var r = AnchorReference; return new Vector2(m_LocalPosition.x - r.x, m_LocalPosition.y - r.y); }
			set { var r = AnchorReference; m_LocalPosition = new Vector3(value.x + r.x, value.y + r.y, m_LocalPosition.z); }
		}

		public Rect rect
		{
			get
			{
				var pr = ParentRect;
				float w = pr.width * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
				float h = pr.height * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}
	}
}
