// Stand-in for Unity's engine (UnityEngine): GameObject, its components, activity, tags and look-ups.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal Transform tr;
		[NonSerialized] internal bool isPlaceholder;
		[NonSerialized] internal bool isAsset;
		[NonSerialized] internal bool isSceneRoot;
		[NonSerialized] internal SceneData sceneData;
		internal bool active = true;
		internal string tagName = "Untagged";
		internal int layerValue;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false, null) { }
		public GameObject(string name, params Type[] components) : this(name, false, null)
		{
			foreach (var t in components) AddComponent(t);
		}

		internal GameObject(string name, bool asset, Transform parent)
		{
			this.name = name;
			isAsset = asset || (parent != null && parent.gameObject.isAsset);
			sceneData = SceneManager.ActiveData;
			tr = new Transform { go = this };
			components.Add(tr);
			if (parent != null) tr.SetParent(parent, false);
			if (!isAsset) PlayerLoop.RegisterObject(this);
		}

		internal static GameObject NewPlaceholder(string name, Transform parent, bool asset = false)
		{
			var go = new GameObject(name, asset, parent);
			go.isPlaceholder = true;
			return go;
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isAsset) return false;
				for (var t = tr; t != null; t = t.parentTr)
					if (!t.gameObject.active) return false;
				return true;
			}
		}
		/// <summary>
		/// Any number is accepted here; Unity allows only layers 0 to 31 and reports an error for
		/// others.
		/// </summary>
		public int layer { get { return layerValue; } set { layerValue = value; } }

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if (was != now) Lifecycle.ActivationChanged(this, now);
		}

		// Components --------------------------------------------------------------------------

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform)) tr.MakeRect();
				return tr;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponentRaw(req.m_Type0) == null) AddComponent(req.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Placeholders.Fill(c, isPlaceholder);
			Lifecycle.Added(c);
			return c;
		}

		internal Component GetComponentRaw(Type type)
		{
			foreach (var c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			var c = GetComponentRaw(type);
			if (isPlaceholder)
			{
				// A scene root holds the game's components that the host gave it, and no others.
				bool given = isSceneRoot && type.Assembly != typeof(GameObject).Assembly;
				// A missing component is added to a placeholder on the spot, so the call gives a
				// component where Unity would give null.
				if (c == null && !given && Placeholders.CanAdd(type)) c = AddComponent(type);
				else if (c != null && !c.filled) Placeholders.Fill(c);
			}
			return c;
		}

		public Component GetComponent(string type)
		{
			foreach (var c in components)
				if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components.ToArray())
				if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			foreach (var go in Walk(this, includeInactive))
			{
				var c = go.GetComponentRaw(typeof(T));
				if (c != null) return (T)(object)c;
			}
			// A placeholder makes a blank engine part (a label, an image); the game's own components
			// under it (windows, controllers) are there or not.
			bool engine = typeof(T).Assembly == typeof(GameObject).Assembly;
			return (T)(object)(isPlaceholder && engine && Placeholders.CanAdd(typeof(T)) ? AddComponent(typeof(T)) : null);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (var go in Walk(this, includeInactive))
				foreach (var c in go.components)
					if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (var t = tr; t != null; t = t.parentTr)
			{
				var c = t.gameObject.GetComponentRaw(typeof(T));
				if (c != null) return (T)(object)c;
			}
			// As with GetComponent, a placeholder adds the component rather than giving null as
			// Unity would.
			return (T)(object)(isPlaceholder && Placeholders.CanAdd(typeof(T)) ? AddComponent(typeof(T)) : null);
		}

		// This object and its descendants, depth first; inactive branches only when asked.
		internal static List<GameObject> Walk(GameObject root, bool includeInactive)
		{
			if (root.destroyed || (!includeInactive && !root.activeInHierarchy)) return new List<GameObject>();
			return Branch(root, includeInactive);
		}

		// The same from an object whether it is active or not.
		internal static List<GameObject> Branch(GameObject root, bool includeInactive)
		{
			var list = new List<GameObject>();
			var stack = new Stack<Transform>();
			stack.Push(root.tr);
			while (stack.Count > 0)
			{
				var t = stack.Pop();
				list.Add(t.gameObject);
				for (int i = t.children.Count - 1; i >= 0; i--)
				{
					var ch = t.children[i];
					if (!ch.destroyed && (includeInactive || ch.gameObject.active)) stack.Push(ch);
				}
			}
			return list;
		}

		// Messages -----------------------------------------------------------------------------

		public void SendMessage(string methodName, object value) { Send(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, options); }

		void Send(string methodName, object value, SendMessageOptions options)
		{
			if (!Lifecycle.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// The message goes to this object and every active object under it.
		public void BroadcastMessage(string methodName)
		{
			bool any = false;
			foreach (var go in Walk(this, false)) any |= Lifecycle.Send(go, methodName, null);
			if (!any) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		// Look-ups -----------------------------------------------------------------------------

		// By name, or by a path "a/b/c" from a root ("/a/b" names a root); active objects only.
		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				var parts = name.TrimStart('/');
				int slash = parts.IndexOf('/');
				string rootName = slash < 0 ? parts : parts.Substring(0, slash);
				foreach (var go in PlayerLoop.LiveObjects())
					if (go.tr.parentTr == null && go.name == rootName && go.activeInHierarchy)
					{
						var t = slash < 0 ? go.tr : go.tr.FindRaw(parts.Substring(slash + 1));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (var go in PlayerLoop.LiveObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			var all = FindGameObjectsWithTag(tag);
			return all.Length == 0 ? null : all[0];
		}

		/// <summary>
		/// A tag that is not defined just gives an empty array in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (var go in PlayerLoop.LiveObjects())
				if (go.tagName == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
