// Stand-in for Unity's engine (UnityEngine): the player loop (frames, destroys, scene loads) and PlayerHost,
// the entry that the host program and the tests call in place of the Unity player.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class SceneSpec
	{
		public string Name;
		public Action Build;
	}

	public static class PlayerHost
	{
		internal static event Action FrameTick;

		public static void SetScenes(params SceneSpec[] scenes) { PlayerLoop.scenes = new List<SceneSpec>(scenes); }

		// Gives a new placeholder prefab (by its Resources path) the content the game relies on.
		public static Action<string, GameObject> PrefabMade;

		// Gives a placeholder object all its children (paths "a/b"): Find on it then makes no more.
		public static void SetChildren(GameObject go, params string[] paths)
		{
			foreach (var path in paths) go.transform.Find(path);
			go.isPlaceholder = false;
		}

		// A root object of the scene being built: a placeholder with these components in order. The
		// scene's roots are filled and activated together once the scene is built, so that their
		// references to each other meet, as in a scene file.
		public static GameObject CreateRoot(string name, string tag, params Type[] components)
		{
			var go = GameObject.NewPlaceholder(name, null);
			go.isSceneRoot = true;
			if (tag != null) go.tagName = tag;
			go.active = false;
			go.isPlaceholder = false;
			foreach (var t in components) go.AddComponent(t);
			go.isPlaceholder = true;
			building.Add(go);
			if (!SceneManager.Building) SceneBuilt();
			return go;
		}

		static readonly List<GameObject> building = new List<GameObject>();

		internal static void SceneBuilt()
		{
			var roots = building.ToArray();
			building.Clear();
			foreach (var go in roots)
				foreach (var c in go.components.ToArray())
					if (!(c is Transform)) Placeholders.Fill(c);
			foreach (var go in roots) go.SetActive(true);
		}

		public static void LoadScene(int index) { SceneManager.LoadScene(index); }

		// Runs n frames; false once Application.Quit was called.
		public static bool RunFrames(int n)
		{
			for (int i = 0; i < n && !QuitRequested; i++) PlayerLoop.Frame();
			return !QuitRequested;
		}

		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				if (QuitRequested) return false;
				PlayerLoop.Frame();
			}
			return done();
		}

		// The app goes to the background (true) or comes back (false): the running behaviours get
		// OnApplicationPause, as Unity sends it.
		public static void Pause(bool paused)
		{
			foreach (var b in PlayerLoop.behaviours.ToArray())
				if (!b.destroyed && b.awoken) Lifecycle.Call(b, "OnApplicationPause", paused);
		}

		public static int FrameCount { get { return Time.frameCount; } }
		internal static bool QuitRequested;

		internal static void RaiseFrameTick() { FrameTick?.Invoke(); }
	}

	internal static class PlayerLoop
	{
		internal static List<SceneSpec> scenes = new List<SceneSpec>();
		static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static bool inFrame;

		internal static void RegisterObject(GameObject go) { objects.Add(go); }
		internal static void RegisterBehaviour(Behaviour b) { behaviours.Add(b); }

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (var go in objects.ToArray())
				if (!go.destroyed) yield return go;
		}

		internal static IEnumerable<GameObject> Roots()
		{
			foreach (var go in LiveObjects())
				if (go.tr.parentTr == null) yield return go;
		}

		internal static List<Object> FindAll(Type type, bool includeInactive)
		{
			var list = new List<Object>();
			foreach (var go in LiveObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (var c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list;
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.awoken && b.isActiveAndEnabled; }

		/// <summary>
		/// A frame here sends Start, Update and LateUpdate and runs coroutines, Invoke calls,
		/// pending destroys and scene loads; it never calls FixedUpdate, which Unity sends on its
		/// fixed time steps.
		/// </summary>
		internal static void Frame()
		{
			inFrame = true;
			try
			{
				Time.Advance();
				var now = behaviours.ToArray();
				foreach (var b in now)
					if (Runs(b)) Lifecycle.Start(b);
				foreach (var b in now)
					if (Runs(b)) { Lifecycle.Start(b); Lifecycle.Call(b, "Update"); }
				try { PlayerHost.RaiseFrameTick(); }
				catch (Exception e) { Debug.LogException(e); }
				foreach (var b in now)
					if (b is MonoBehaviour mb && !mb.destroyed)
					{
						foreach (var co in mb.coroutines.ToArray()) co.Tick(false);
						RunInvokes(mb);
					}
				foreach (var b in now)
					if (Runs(b)) Lifecycle.Call(b, "LateUpdate");
				foreach (var b in behaviours.ToArray())
					if (b is MonoBehaviour mb && !mb.destroyed)
						foreach (var co in mb.coroutines.ToArray()) co.Tick(true);
				RunDestroys();
				SceneManager.FrameEnd();
				objects.RemoveAll(o => o.destroyed);
				behaviours.RemoveAll(b => b.destroyed);
			}
			finally { inFrame = false; }
		}

		static void RunInvokes(MonoBehaviour mb)
		{
			foreach (var inv in mb.invocations.ToArray())
			{
				if (mb.destroyed || Time.time < inv.due || !mb.invocations.Contains(inv)) continue;
				if (inv.rate > 0f) inv.due += Math.Max(inv.rate, Time.deltaTime);
				else mb.invocations.Remove(inv);
				var m = MonoBehaviour.FindMethod(mb.GetType(), inv.methodName);
				if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + inv.methodName + " couldn't be called."); continue; }
				Lifecycle.Invoke(m, mb, null);
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add((obj, Time.time + t)); }

		static void RunDestroys()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				var due = destroys.FindAll(d => d.due <= Time.time);
				if (due.Count == 0) return;
				destroys.RemoveAll(d => d.due <= Time.time);
				foreach (var d in due) DestroyNow(d.obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) Lifecycle.ActivationChanged(go, false);
				var all = GameObject.Walk(go, true);
				foreach (var g in all)
				{
					foreach (var c in g.components.ToArray()) DestroyComponent(c);
					g.destroyed = true;
				}
				var p = go.tr.parentTr;
				if (p != null) p.children.Remove(go.tr);
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.go?.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is Behaviour b)
			{
				Lifecycle.Disable(b);
				if (b is MonoBehaviour mb)
				{
					mb.StopAllCoroutines();
					mb.CancelInvoke();
				}
				if (b.awoken) Lifecycle.Call(b, "OnDestroy");
			}
			c.destroyed = true;
		}

		internal static void Quit()
		{
			if (PlayerHost.QuitRequested) return;
			PlayerHost.QuitRequested = true;
			foreach (var b in behaviours.ToArray())
				if (!b.destroyed && b.awoken) Lifecycle.Call(b, "OnApplicationQuit");
		}
	}
}
