// Stand-in for Unity's engine (UnityEngine): Object, the base of every engine object and asset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;

		[NonSerialized] internal int instanceId = nextId++;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objName = "";

		public string name
		{
			get { return gameObjectName(); }
			set { setName(value); }
		}

		// A component shares its object's name, as in Unity.
		string gameObjectName()
		{
			var c = this as Component;
			if (c != null && c.go != null) return c.go.objName;
			return objName;
		}

		void setName(string value)
		{
			var c = this as Component;
			if (c != null && c.go != null) c.go.objName = value ?? "";
			else objName = value ?? "";
		}

		public int GetInstanceID() { return instanceId; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
		public override int GetHashCode() { return instanceId; }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// Destroy happens at the end of the frame (or after t seconds); the object is null afterwards.
		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsNull(obj)) return;
			PlayerLoop.ScheduleDestroy(obj, t);
		}

		/// <summary>
		/// The allowDestroyingAssets argument is ignored, so an asset is destroyed like any other
		/// object; Unity refuses to destroy an asset and logs an error unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
		{
			if (IsNull(obj)) return;
			PlayerLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target)) return;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go == null) return;
			if (go.tr.parentTr != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.sceneData = SceneManagement.SceneManager.DontDestroyScene;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Clone(original, parent, worldPositionStays, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, true, position, rotation); }

		// Active objects and their components only, as in Unity.
		public static T FindObjectOfType<T>() where T : Object
		{
			var all = FindObjectsOfType<T>();
			return all.Length == 0 ? null : all[0];
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return PlayerLoop.FindAll(typeof(T), false).ConvertAll(o => (T)o).ToArray();
		}

		// A blank stand-in for content that is not here: a placeholder object, a component on one,
		// or a blank asset (Sprite, Texture2D, Material ...).
		internal static Object CreatePlaceholder(Type t, string name)
		{
			if (t == typeof(GameObject) || t == typeof(Object))
				return GameObject.NewPlaceholder(name, null);
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (t.IsAbstract) return null;
				return GameObject.NewPlaceholder(name, null).GetComponent(t);
			}
			if (t.IsAbstract || !typeof(Object).IsAssignableFrom(t)) return null;
			var o = (Object)Activator.CreateInstance(t, true);
			o.objName = name ?? "";
			return o;
		}
	}
}
