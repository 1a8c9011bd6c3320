// Stand-in for Unity's engine (UnityEngine): WWW and WWWForm; there is no network here, so a form is never sent and a
// download is done at once and failed as offline.
namespace UnityEngine
{
	public class WWWForm
	{
		public void AddField(string fieldName, string value) { }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { }
	}

	public class WWW
	{
		WWW(string url) { this.url = url; }

		public string url { get; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return Networking.UnityWebRequest.Offline; } }
		public AssetBundle assetBundle { get { return null; } }

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
	}
}
