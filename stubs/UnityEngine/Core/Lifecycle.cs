// Stand-in for Unity's engine (UnityEngine): the calls of the MonoBehaviour messages (Awake, OnEnable ...).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Lifecycle
	{
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		// While a hierarchy is being cloned its components wait for their Awake.
		internal static int suspended;

		static MethodInfo Find(Type type, string name, Type[] args)
		{
			if (cache.TryGetValue((type, name), out var found)) return found;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
			{
				found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
				if (found != null) break;
			}
			cache[(type, name)] = found;
			return found;
		}

		// Calls a message if the behaviour has it.
		internal static object Call(Behaviour b, string name, params object[] args)
		{
			var m = Find(b.GetType(), name, Array.ConvertAll(args, a => a.GetType()));
			return m == null ? null : Invoke(m, b, args);
		}

		// An exception of the called method is logged, as Unity does.
		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		internal static void Awake(Behaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void Enable(Behaviour b)
		{
			if (b.enableCalled || b.destroyed) return;
			b.enableCalled = true;
			Call(b, "OnEnable");
		}

		internal static void Disable(Behaviour b)
		{
			if (!b.enableCalled) return;
			b.enableCalled = false;
			Call(b, "OnDisable");
		}

		internal static void Start(Behaviour b)
		{
			if (b.started) return;
			b.started = true;
			var r = Call(b, "Start");
			if (r is System.Collections.IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
		}

		internal static void Added(Component c)
		{
			var b = c as Behaviour;
			if (b == null) return;
			if (!c.go.isAsset) PlayerLoop.RegisterBehaviour(b);
			if (suspended > 0 || !c.go.activeInHierarchy) return;
			Awake(b);
			if (b.enabled && !b.destroyed && c.go.activeInHierarchy) Enable(b);
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			if (value) Enable(b);
			else Disable(b);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset || suspended > 0) return;
			// The objects under go (itself included) that follow go's activity.
			foreach (var g in GameObject.Branch(go, false))
				foreach (var c in g.components.ToArray())
				{
					var b = c as Behaviour;
					if (b == null || b.destroyed) continue;
					if (nowActive)
					{
						if (!g.activeInHierarchy) break;
						Awake(b);
						if (b.enabled && g.activeInHierarchy) Enable(b);
					}
					else
					{
						Disable(b);
						if (b is MonoBehaviour mb) mb.StopAllCoroutines();
					}
				}
		}

		// SendMessage: every MonoBehaviour of the object that has the method gets the call.
		internal static bool Send(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (var c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				var m = MonoBehaviour.FindMethod(c.GetType(), name);
				if (m == null) continue;
				any = true;
				Invoke(m, c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			return any;
		}
	}
}
