using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// One achievement: its name (also its icon, lower-cased with '_'), a description that formats
	/// the current target, and per tier a target and a reward ("type:amount").
	/// </summary>
	[Serializable]
	public class AchievementsRow : IGoogle2uRow
	{
		public string _TextureName;
		public string _Description;
		public List<int> _Target;
		public List<string> _Reward;

		// For JSON copies (Utilities.DeepCopy).
		public AchievementsRow()
		{
		}

		public AchievementsRow(string __STRING_ID, string __TextureName, string __Description, string __Target, string __Reward)
		{
			_TextureName = __TextureName.Trim();
			_Description = __Description.Trim();
			_Target = RowParse.IntList(__Target, "Target");
			_Reward = RowParse.List(__Reward);
		}

		public int Length
		{
			get { return 4; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		public string GetStringDataByIndex(int index)
		{
			switch (index)
			{
			case 0: return _TextureName;
			case 1: return _Description;
			case 2: return _Target.ToString();
			case 3: return _Reward.ToString();
			}
			return string.Empty;
		}

		public string GetStringData(string colID)
		{
			switch (colID)
			{
			case "TextureName": return GetStringDataByIndex(0);
			case "Description": return GetStringDataByIndex(1);
			case "Target": return GetStringDataByIndex(2);
			case "Reward": return GetStringDataByIndex(3);
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// One row per AchievementID, in its order (the id is the row index and the index of
	/// playerData.achievementCounter and achievementState). Three tiers each.
	/// </summary>
	public sealed class Achievements : IGoogle2uDB
	{
		// The value of each member is its index in Rows.
		public enum rowIds
		{
			row1, row2, row3, row4, row5, row6
		}

		public string[] rowNames = {
			"row1", "row2", "row3", "row4", "row5", "row6"
		};

		public List<AchievementsRow> Rows = new List<AchievementsRow>();

		private Achievements()
		{
			Rows.Add(new AchievementsRow("row1", "Trusted Seller", "Complete {0} levels", "10|50|200", "money:500|gem:10|gem:30"));
			Rows.Add(new AchievementsRow("row2", "Decor Collector", "Buy {0} decors", "10|50|150", "money:500|gem:10|gem:30"));
			Rows.Add(new AchievementsRow("row3", "Gold Digger", "Earn {0} Coins", "1000|10000|100000", "money:500|gem:10|gem:30"));
			Rows.Add(new AchievementsRow("row4", "Elvevan Fan", "Find {0} Elvevan logos", "10|50|200", "money:500|gem:10|gem:30"));
			Rows.Add(new AchievementsRow("row5", "Coin Collector", "Find {0} loose coins", "20|100|500", "money:500|gem:10|gem:30"));
			Rows.Add(new AchievementsRow("row6", "Master Trader", "Serve {0} customers", "50|250|1000", "money:500|gem:10|gem:30"));
		}

		public static Achievements Instance
		{
			get { return NestedAchievements.instance; }
		}

		class NestedAchievements
		{
			// The explicit static constructor builds the table on the first read of Instance.
			static NestedAchievements()
			{
			}

			internal static readonly Achievements instance = new Achievements();
		}

		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			return GetRow(in_RowString);
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			return GetRow(in_RowID);
		}

		public AchievementsRow GetRow(rowIds in_RowID)
		{
			AchievementsRow row = null;
			try
			{
				row = Rows[(int)in_RowID];
			}
			catch (ArgumentOutOfRangeException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return row;
		}

		public AchievementsRow GetRow(string in_RowString)
		{
			AchievementsRow row = null;
			try
			{
				// Enum.Parse is case-sensitive; an unknown name, null or a number past the last row
				// is logged and gives null.
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
	}
}
