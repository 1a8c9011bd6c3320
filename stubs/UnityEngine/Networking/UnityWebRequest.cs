// Stand-in for Unity's engine (UnityEngine.Networking): web requests; there is no network here, so every request fails
// at once as offline, with the error Unity gives when the host cannot be resolved.
using System;

namespace UnityEngine.Networking
{
	public class UploadHandler
	{
		public string contentType { get; set; }
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { }
	}

	public class DownloadHandler
	{
		// Nothing is ever received.
		public string text { get { return ""; } }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler
	{
	}

	public class UnityWebRequest : IDisposable
	{
		internal const string Offline = "Cannot resolve destination host";

		bool sent;

		public UnityWebRequest(string url, string method) { }

		public UploadHandler uploadHandler { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public bool isError { get { return sent; } }
		public string error { get { return sent ? Offline : null; } }

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
		}

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			return new UnityWebRequest(uri, "POST") { downloadHandler = new DownloadHandlerBuffer() };
		}

		public void SetRequestHeader(string name, string value) { }
		public string GetResponseHeader(string name) { return null; }

		// The request fails before it leaves: the operation is done at once.
		public AsyncOperation Send()
		{
			sent = true;
			return new AsyncOperation().Complete();
		}

		public void Dispose() { }
	}
}
