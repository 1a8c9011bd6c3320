using UnityEngine;
using DarkTonic.MasterAudio;
using Google2u;
using AlveZo.Assets.Scripts.Handler;

namespace Windows.Decor {
	/// <summary>
	/// Copying this struct copies the roomID value along with it.
	/// </summary>
	public struct NewRoomData
	{
		public RoomID roomID;
	}
}
