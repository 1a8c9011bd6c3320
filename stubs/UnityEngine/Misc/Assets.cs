// Stand-in for Unity's engine (UnityEngine): asset bundles and their cache; no bundle can be had here (they are downloaded).

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public bool Contains(string name) { return false; }
		public string[] GetAllAssetNames() { return new string[0]; }
		public Object LoadAsset(string name) { return null; }
		public T LoadAsset<T>(string name) where T : Object { return null; }
		public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static int expirationDelay { get; set; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
	}
}
