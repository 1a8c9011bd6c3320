/*
 * Bundles reward text lists, a package id, queued ids and preset items in one struct; a copy
 * shares the lists but gets its own copy of the nested RegularData.
 */
using UnityEngine;
using System.Collections.Generic;
using Google2u;
using AlveZo.Assets.Scripts.Model;
using UnityEngine.UI;

namespace Windows.Decor {
	public struct PackageRewardData
	{
		public List<string> regularString;
		public List<string> rarityString;
		public string packageString;
		public RegularData bonusReward;
		public string bonusRewardRarity;
		public List<int> queuedPackageID;
		public int packageID;
		public List<PresetPackageItem> queuedpackagePresetList;
	}
}
