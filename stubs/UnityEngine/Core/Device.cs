// Stand-in for Unity's engine (UnityEngine): the device (a 1024x600 screen, no keyboard, mouse or touch),
// Random and JsonUtility.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 600;
		public static bool fullScreen { get; set; } = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public class Display
	{
		public static Display main { get; } = new Display();
		public int systemWidth { get { return 1024; } }
		public int systemHeight { get { return 600; } }
	}

	public enum CursorMode { Auto }

	public static class Cursor
	{
		/// <summary>
		/// Does nothing in this stub; Unity changes the cursor image.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	public enum KeyCode { Return = 13, Escape = 27, Space = 32, Tab = 9, A = 97, D = 100, S = 115, Z = 122 }

	public static class Input
	{
		/// <summary>
		/// Each query gives a fixed answer: position zero, no key or button down and a zero axis.
		/// Unity reads the device's actual input.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }

		// Made once and kept beside the save data, as a device keeps its id.
		public static string deviceUniqueIdentifier
		{
			get
			{
				var path = Path.Combine(Application.persistentDataPath, "device_id");
				if (!File.Exists(path)) File.WriteAllText(path, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(path).Trim();
			}
		}
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();

		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json); }
	}
}
