/*
 * Pairs an asset bundle's URL and version with its loaded bundle and name lists.
 */
using UnityEngine;

namespace AlveZo.Assets.Scripts.Model
{
	public class mAssetBundle
	{
		public string url;
		public uint version;
		public string[] variableName;

		public string name;
		public string[] type;
		public string[] scenes;
		public AssetBundle assetBundle;
	}
}
