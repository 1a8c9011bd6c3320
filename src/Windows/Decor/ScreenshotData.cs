using UnityEngine;
using DarkTonic.MasterAudio;
using Google2u;
using AlveZo.Assets.Scripts.Handler;

namespace Windows.Decor {
	/// <summary>
	/// The path defaults to null, so readers should check it before loading the file.
	/// </summary>
	public struct ScreenshotData
	{
		public string filaPath;
	}
}
