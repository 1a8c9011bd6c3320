/*
 * Five sound actions with None first at 0, so an unset field reads as None.
 */
using UnityEngine;

namespace antilunchbox{
	public enum AudioSourceAction {
		None, 
		Play, 
		PlayLoop, 
		PlayCapped, 
		Stop
	}
}
