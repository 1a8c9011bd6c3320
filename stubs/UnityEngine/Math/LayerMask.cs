// Stand-in for Unity's engine (UnityEngine): layer names of the game's project settings.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		// Unity's built-in layers and the game's own: hidden objects are on 8 and touchable
		// unblockable objects on 31 (HOSystem tests those two numbers).
		static readonly string[] names = new string[32];

		static LayerMask()
		{
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			names[8] = "HiddenObjectContainer"; names[9] = "TouchBlocker"; names[31] = "Unblockable";
		}

		public int value;

		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}
}
