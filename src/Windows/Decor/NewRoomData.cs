/*
 * Wraps a single RoomID in a struct so it can be passed around as one value.
 */
using UnityEngine;
using Google2u;

namespace Windows.Decor {
	public struct NewRoomData
	{
		public RoomID roomID;
	}
}
