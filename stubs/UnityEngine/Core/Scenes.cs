// Stand-in for Unity's engine (UnityEngine.SceneManagement): scenes built from PlayerHost's list, scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// This AsyncOperation has no allowSceneActivation, so an async scene load always finishes on
	/// its second frame end; Unity's can be held at progress 0.9 by setting that property to false.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float prog;
		public bool isDone { get { return done; } }
		public float progress { get { return prog; } }

		internal AsyncOperation Complete()
		{
			prog = 1f;
			done = true;
			return this;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	internal class SceneData
	{
		public string name;
		public int buildIndex;
	}

	public struct Scene
	{
		readonly SceneData data;
		internal Scene(SceneData data) { this.data = data; }

		public string name { get { return data?.name; } }
		public int buildIndex { get { return data == null ? -1 : data.buildIndex; } }
	}

	public static class SceneManager
	{
		internal static readonly SceneData DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1 };
		internal static SceneData ActiveData = new SceneData { name = "", buildIndex = -1 };
		static readonly List<(SceneSpec spec, int index, AsyncOperation op, int frames)> pending = new List<(SceneSpec, int, AsyncOperation, int)>();

		public static event Action<Scene, Scene> activeSceneChanged;

		public static Scene GetActiveScene() { return new Scene(ActiveData); }

		public static void LoadScene(int sceneBuildIndex) { Queue(sceneBuildIndex, null); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Queue(sceneBuildIndex, new AsyncOperation()); }

		// LoadScene happens at the end of the frame (at once when no frame runs, as when the host
		// starts); LoadSceneAsync takes two frames, at 0.9 after the first.
		static AsyncOperation Queue(int index, AsyncOperation op)
		{
			if (index < 0 || index >= PlayerLoop.scenes.Count)
			{
				Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
				return null;
			}
			var spec = PlayerLoop.scenes[index];
			if (op == null && !PlayerLoop.inFrame) Load(spec, index);
			else pending.Add((spec, index, op, 0));
			return op;
		}

		internal static void FrameEnd()
		{
			foreach (var p in pending.ToArray())
			{
				if (p.op != null && p.frames == 0)
				{
					p.op.prog = 0.9f;
					pending[pending.IndexOf(p)] = (p.spec, p.index, p.op, p.frames + 1);
					continue;
				}
				pending.Remove(p);
				Load(p.spec, p.index);
				p.op?.Complete();
			}
		}

		static void Load(SceneSpec spec, int index)
		{
			foreach (var go in PlayerLoop.Roots())
				if (go.sceneData != DontDestroyScene) PlayerLoop.DestroyNow(go);
			var old = ActiveData;
			ActiveData = new SceneData { name = spec.Name, buildIndex = index };
			Building = true;
			try { spec.Build?.Invoke(); }
			finally { Building = false; }
			PlayerHost.SceneBuilt();
			activeSceneChanged?.Invoke(new Scene(old), new Scene(ActiveData));
		}

		internal static bool Building;
	}
}
