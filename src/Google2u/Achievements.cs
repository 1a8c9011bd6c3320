using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// One achievement: its name (also its icon, lower-cased with '_'), a description that formats
	/// the current target, and per tier a target and a reward ("type:amount").
	/// </summary>
	[Serializable]
	public class AchievementsRow
	{
		public string _TextureName;
		public string _Description;
		public List<int> _Target;
		public List<string> _Reward;

		public AchievementsRow(string __STRING_ID, string __TextureName, string __Description, string __Target, string __Reward)
		{
			_TextureName = __TextureName.Trim();
			_Description = __Description.Trim();
			_Target = RowParse.IntList(__Target, "Target");
			_Reward = RowParse.List(__Reward);
		}
	}

	/// <summary>
	/// One row per AchievementID, in its order (the id is the row index and the index of
	/// playerData.achievementCounter and achievementState). Three tiers each.
	/// </summary>
	public sealed class Achievements
	{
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
	}
}
