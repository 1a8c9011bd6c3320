// Stand-in for Unity's engine (UnityEngine.SceneManagement): scenes built from PlayerHost's list, scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float prog;
		public bool isDone { get { return done; } }
		public float progress { get { return prog; } }
		public bool allowSceneActivation { get; set; } = true;

		internal void Complete()
		{
			prog = 1f;
			done = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	internal class SceneData
	{
		public string name;
		public int buildIndex;
		public bool isLoaded;
	}

	public struct Scene
	{
		readonly SceneData data;
		internal Scene(SceneData data) { this.data = data; }

		public string name { get { return data?.name; } }
		public int buildIndex { get { return data == null ? -1 : data.buildIndex; } }
		public bool isLoaded { get { return data != null && data.isLoaded; } }

		public GameObject[] GetRootGameObjects()
		{
			var list = new List<GameObject>();
			foreach (var go in PlayerLoop.Roots())
				if (go.sceneData == data) list.Add(go);
			return list.ToArray();
		}
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		internal static readonly SceneData DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1, isLoaded = true };
		internal static SceneData ActiveData = NewStartScene();
		static readonly List<(SceneSpec spec, int index, AsyncOperation op, int frames)> pending = new List<(SceneSpec, int, AsyncOperation, int)>();

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		static SceneData NewStartScene() { return new SceneData { name = "", buildIndex = -1, isLoaded = true }; }

		public static Scene GetActiveScene() { return new Scene(ActiveData); }

		public static void LoadScene(int sceneBuildIndex) { Queue(sceneBuildIndex, null); }
		public static void LoadScene(string sceneName) { Queue(IndexOf(sceneName), null); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Queue(sceneBuildIndex, new AsyncOperation()); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(IndexOf(sceneName), new AsyncOperation()); }

		static int IndexOf(string name)
		{
			int i = PlayerLoop.scenes.FindIndex(s => s.Name == name);
			if (i < 0) i = PlayerLoop.scenes.FindIndex(s => s.Name.EndsWith("/" + name));
			return i;
		}

		// LoadScene happens at the end of the frame (at once when no frame runs, as when the host
		// starts); LoadSceneAsync takes two frames, holding at 0.9 while allowSceneActivation is false.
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
				if (p.op != null && (p.frames == 0 || !p.op.allowSceneActivation))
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
			old.isLoaded = false;
			ActiveData = new SceneData { name = spec.Name, buildIndex = index, isLoaded = true };
			Building = true;
			try { spec.Build?.Invoke(); }
			finally { Building = false; }
			PlayerHost.SceneBuilt();
			activeSceneChanged?.Invoke(new Scene(old), new Scene(ActiveData));
			sceneLoaded?.Invoke(new Scene(ActiveData), LoadSceneMode.Single);
		}

		internal static bool Building;

		internal static void Clear()
		{
			pending.Clear();
			ActiveData = NewStartScene();
			sceneLoaded = null;
			activeSceneChanged = null;
		}
	}
}
