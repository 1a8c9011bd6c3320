// Stand-in for Unity's engine (UnityEngine): Resources (data files from the Resources folder beside the
// program; blank placeholders for art and prefabs, a prefab holding the component it is named after) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data = new byte[0];

		public TextAsset() { }
		internal TextAsset(string name, byte[] data) { this.name = name; this.data = data; }

		public string text { get { return Encoding.UTF8.GetString(data); } }
	}

	public static class Resources
	{
		static readonly string[] DataExtensions = { ".json", ".xml", ".txt", ".bytes" };
		static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		static string FindFile(string path, string[] extensions)
		{
			foreach (var ext in extensions)
			{
				var file = Path.Combine(Root, path + ext);
				if (File.Exists(file)) return file;
			}
			return null;
		}

		static string LastPart(string path) { return path.Substring(path.LastIndexOf('/') + 1); }

		// A prefab named after one of the game's components holds it, as its prefab does: the path
		// names the namespace ("Windows/HO/WLevelComplete" is Windows.HO.WLevelComplete) or, for a
		// component of the global namespace, its last part ("Windows/Decor/WPackages" is WPackages),
		// else the one component of that name ("Windows/Decor/WSetting" is Windows.HO.WSetting).
		static Type ComponentNamed(string path)
		{
			foreach (var name in new[] { path.Replace('/', '.'), LastPart(path) })
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					var t = asm.GetType(name);
					if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t) && Placeholders.CanAdd(t)) return t;
				}
			var named = new List<Type>();
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
				if (Array.Exists(asm.GetReferencedAssemblies(), a => a.Name == typeof(Object).Assembly.GetName().Name))
					foreach (var t in asm.GetTypes())
						if (t.Name == LastPart(path) && typeof(MonoBehaviour).IsAssignableFrom(t) && Placeholders.CanAdd(t)) named.Add(t);
			return named.Count == 1 ? named[0] : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		// Without a type the asset's kind comes from the path: a material under "Materials/", a
		// TextMeshPro font named "... SDF", otherwise a prefab.
		public static Object Load(string path)
		{
			if (path.StartsWith("Materials/")) return Load(path, typeof(Material));
			if (path.EndsWith(" SDF")) return Load(path, typeof(TMPro.TMP_FontAsset));
			return Load(path, typeof(GameObject));
		}

		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
			{
				var file = FindFile(path, DataExtensions);
				return file == null ? null : new TextAsset(LastPart(path), File.ReadAllBytes(file));
			}
			// An image imports as a Texture2D, which is what a Texture asked for is.
			if (type == typeof(Texture)) type = typeof(Texture2D);
			bool prefab = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			var key = (prefab ? "prefab:" : type.FullName + ":") + path;
			if (!cache.TryGetValue(key, out var asset) || asset == null)
			{
				asset = prefab ? GameObject.NewPlaceholder(LastPart(path), null, true) : Object.CreatePlaceholder(type, LastPart(path));
				var named = prefab ? ComponentNamed(path) : null;
				if (named != null) ((GameObject)asset).AddComponent(named);
				if (prefab) PlayerHost.PrefabMade?.Invoke(path, (GameObject)asset);
				cache[key] = asset;
			}
			if (prefab && type != typeof(GameObject)) return ((GameObject)asset).GetComponent(type);
			return asset;
		}

		// One blank sprite per image file (one TextAsset per data file) in the folder and its subfolders.
		public static T[] LoadAll<T>(string path) where T : Object
		{
			var list = new List<T>();
			var dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return list.ToArray();
			var files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
			Array.Sort(files, StringComparer.Ordinal);
			bool text = typeof(T) == typeof(TextAsset);
			foreach (var file in files)
			{
				var ext = Path.GetExtension(file).ToLowerInvariant();
				if (Array.IndexOf(text ? DataExtensions : ImageExtensions, ext) < 0) continue;
				var rel = Path.GetRelativePath(Root, file).Replace('\\', '/');
				var asset = Load(rel.Substring(0, rel.Length - ext.Length), typeof(T)) as T;
				if (asset != null) list.Add(asset);
			}
			return list.ToArray();
		}

		// Every engine object, inactive ones and loaded prefabs and assets too.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return (T[])FindObjectsOfTypeAll(typeof(T)); }

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var found = PlayerLoop.FindAll(type, true);
			foreach (var asset in cache.Values)
			{
				if (asset == null) continue;
				if (asset is GameObject go)
				{
					foreach (var g in GameObject.Walk(go, true))
					{
						if (type.IsInstanceOfType(g)) found.Add(g);
						foreach (var c in g.components)
							if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
					}
				}
				else if (type.IsInstanceOfType(asset)) found.Add(asset);
			}
			var result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation().Complete();
		}
	}
}
