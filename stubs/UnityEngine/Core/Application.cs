// Stand-in for Unity's engine (UnityEngine): Application (a Linux player whose network reaches no
// outside host) and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceivedThreaded;

		// The URLs that the game asked to open, in order (nothing is opened here).
		public static readonly List<string> OpenedURLs = new List<string>();

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static string version { get { return "1.0.0"; } }
		public static string identifier { get { return "com.example.homedesigner"; } }
		public static string productName { get { return "Home Designer"; } }
		// The device has a network (PlayFab's stand-in answers on it); hosts beyond it fail as offline.
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = -1;

		// The folder named by GAME_DATA_DIR, default "save" in the current folder.
		public static string persistentDataPath
		{
			get
			{
				var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = "save";
				dir = Path.GetFullPath(dir);
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void OpenURL(string url) { OpenedURLs.Add(url); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			PlayerLoop.Quit();
		}

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		static void Write(LogType type, string message, string stackTrace)
		{
			string prefix = type == LogType.Log ? "" : type + ": ";
			Console.WriteLine(prefix + message + (type == LogType.Exception ? "\n" + stackTrace : ""));
			Application.Log(message, stackTrace ?? "", type);
		}

		public static void Log(object message) { Write(LogType.Log, Str(message), null); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
		public static void LogWarning(object message) { Write(LogType.Warning, Str(message), null); }
		public static void LogError(object message) { Write(LogType.Error, Str(message), null); }
		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
		}

		static string Str(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
