// Stand-in for Unity's engine (UnityEngine): what only a device gives (Android's Java bridge, remote settings, the
// immediate-mode GUI); there is no Android here, no server to fetch settings from and no click on a GUI button.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject() { }

		internal static Exception NoAndroid() { return new PlatformNotSupportedException("AndroidJavaObject: there is no Android Java runtime on this platform."); }

		public void Call(string methodName, params object[] args) { throw NoAndroid(); }
		public T Call<T>(string methodName, params object[] args) { throw NoAndroid(); }
		public T GetStatic<T>(string fieldName) { throw NoAndroid(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NoAndroid(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw NoAndroid(); }
	}

	public static class RemoteSettings
	{
		public delegate void UpdatedEventHandler();

		// Never raised: the settings are never fetched.
		public static event UpdatedEventHandler Updated;

		public static string GetString(string key, string defaultValue = "") { return defaultValue; }
	}

	public class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class MissingReferenceException : Exception
	{
	}
}
