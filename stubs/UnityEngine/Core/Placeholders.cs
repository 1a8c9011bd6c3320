// Stand-in for Unity's engine (UnityEngine): serialized fields, as Unity's deserializer fills them on
// placeholder objects, and Instantiate's copy of a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Placeholders
	{
		static int depth;

		internal static bool CanAdd(Type t)
		{
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters;
		}

		// Fields that Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized].
		internal static IEnumerable<FieldInfo> SerializedFields(Type type, bool allFields)
		{
			for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || (!allFields && f.IsDefined(typeof(CompilerGeneratedAttribute)))) continue;
					if (allFields || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
				}
		}

		// Types Unity's serializer keeps: primitives, strings, enums, engine objects, structs,
		// [Serializable] classes of the game, and arrays/lists of those.
		internal static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t == typeof(string) || t.IsEnum || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
		}

		// Gives the component's null serialized fields blank content; deeper than a few levels
		// it waits until the component is asked for. Without placeholders only arrays, lists and
		// serializable classes are made, as Unity does for any new component.
		internal static void Fill(Component c, bool placeholders = true)
		{
			if (depth > 3) return;
			c.filled = placeholders;
			depth++;
			try
			{
				foreach (var f in SerializedFields(c.GetType(), false))
				{
					if (f.GetValue(c) != null || !Serializable(f.FieldType)) continue;
					if (!placeholders && typeof(Object).IsAssignableFrom(f.FieldType)) continue;
					// A reference hidden from the inspector was never set there: it stays None.
					if (f.IsDefined(typeof(HideInInspector)) && typeof(Object).IsAssignableFrom(f.FieldType)) continue;
					var v = Blank(f.FieldType, f.Name, c.go);
					if (v != null) f.SetValue(c, v);
				}
			}
			finally { depth--; }
		}

		static object Blank(Type t, string name, GameObject owner)
		{
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType) return Activator.CreateInstance(t);
			// A field named as a prefab gets a prefab (an asset); any other a child object.
			bool prefab = name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
			if (t == typeof(GameObject)) return GameObject.NewPlaceholder(name, prefab ? null : owner.tr, prefab);
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (!CanAdd(t)) return null;
				// A reference to a controller that a root of the scene holds points at that one.
				// So does one to a game component that a placeholder of the scene made for a field of
				// the same name holds: several fields naming one controller are one object. A
				// Transform is any object's, so that field gets a child, as a GameObject field does.
				foreach (var go in PlayerLoop.LiveObjects())
					if (!typeof(Transform).IsAssignableFrom(t) && (go.isSceneRoot || (go.isPlaceholder && go.name == name && !owner.isAsset && t.Assembly != typeof(Object).Assembly))
						&& go.GetComponentRaw(t) != null) return go.GetComponentRaw(t);
				return GameObject.NewPlaceholder(name, prefab ? null : owner.tr, prefab).GetComponent(t);
			}
			if (typeof(Object).IsAssignableFrom(t)) return Object.CreatePlaceholder(t, name);
			if (t.IsClass && t.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(t);
			return null;
		}
	}

	// Instantiate: copies a hierarchy with its components; references inside it point at the copies.
	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null) return CloneAsset(original);

			var map = new Dictionary<Object, Object>();
			Lifecycle.suspended++;
			GameObject root;
			try
			{
				root = CopyTree(srcGo, null, map);
				foreach (var pair in map)
					if (pair.Key is Component c && !(pair.Key is Transform))
						CopyFields(c, (Component)pair.Value, map);
				var st = srcGo.tr;
				bool world = parent == null || worldSpace;
				root.tr.m_LocalScale = st.m_LocalScale;
				root.tr.m_LocalPosition = world ? st.position : st.m_LocalPosition;
				root.tr.m_LocalRotation = world ? st.rotation : st.m_LocalRotation;
				if (parent != null) root.tr.SetParent(parent, worldSpace);
				if (position.HasValue) root.tr.position = position.Value;
				if (rotation.HasValue) root.tr.rotation = rotation.Value;
			}
			finally { Lifecycle.suspended--; }
			root.name = srcGo.name + "(Clone)";
			if (root.activeInHierarchy) Lifecycle.ActivationChanged(root, true);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false, null);
			go.isPlaceholder = src.isPlaceholder;
			go.active = src.active;
			go.tagName = src.tagName;
			go.layerValue = src.layerValue;
			if (src.tr is RectTransform) go.tr.MakeRect();
			map[src] = go;
			map[src.tr] = go.tr;
			CopyFields(src.tr, go.tr, map);
			if (parent != null)
			{
				go.tr.parentTr = parent;
				parent.children.Add(go.tr);
			}
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				copy.filled = c.filled;
				go.components.Add(copy);
				map[c] = copy;
				Lifecycle.Added(copy);
			}
			foreach (var child in src.tr.children.ToArray())
				if (!child.destroyed) CopyTree(child.gameObject, go.tr, map);
			return go;
		}

		// Engine components keep all their state; the game's components their serialized fields.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			foreach (var f in Placeholders.SerializedFields(from.GetType(), engine))
				if (Placeholders.Serializable(f.FieldType) || (engine && !f.FieldType.IsClass))
					f.SetValue(to, Copy(f.GetValue(from), map, 0));
		}

		static object Copy(object v, Dictionary<Object, Object> map, int level)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) return map.TryGetValue(o, out var clone) ? clone : o;
			if (level > 7) return null;
			var t = v.GetType();
			if (v is Array a)
			{
				var copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map, level + 1), i);
				return copy;
			}
			if (v is IList list && t.IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(t);
				foreach (var item in list) copy.Add(Copy(item, map, level + 1));
				return copy;
			}
			if (t.IsValueType && t.Namespace == "UnityEngine") return v;
			var result = t.IsValueType ? v : RuntimeHelpers.GetUninitializedObject(t);
			if (!t.IsValueType && t.GetConstructor(Type.EmptyTypes) != null) result = Activator.CreateInstance(t);
			foreach (var f in Placeholders.SerializedFields(t, false))
				if (Placeholders.Serializable(f.FieldType)) f.SetValue(result, Copy(f.GetValue(v), map, level + 1));
			return result;
		}

		// An asset (Sprite, Material ...): a shallow copy.
		static Object CloneAsset(Object original)
		{
			var copy = (Object)Activator.CreateInstance(original.GetType(), true);
			foreach (var f in Placeholders.SerializedFields(original.GetType(), true))
				f.SetValue(copy, f.GetValue(original));
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}
}
