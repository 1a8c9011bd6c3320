/*
 * Holds a fixed table of eight daily-quest rows built in code and exposes it through one lazily
 * created shared instance. The private constructor fills Rows in enum order, so each rowIds
 * value's ordinal is its list index. Lookups take either a rowIds value or its name as text and
 * turn it into that index. They return the row, or log an error and return null when a name cannot
 * be parsed.
 */
namespace Google2u
{
	using System;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using UnityEngine;

	public sealed class FirstDailyQuest : IGoogle2uDB
	{
		/// <summary>
		/// Listed in the same order as rowIds and Rows, so position i here, the enum value with
		/// ordinal i and Rows[i] all describe one row.
		/// </summary>
		public string[] rowNames = new string[]{
			"row1",
			"row2",
			"row3",
			"row4",
			"row5",
			"row6",
			"row7",
			"row8"
		};

		public List<FirstDailyQuestRow> Rows = new List<FirstDailyQuestRow>();

		public enum rowIds
		{
			row1,
			row2,
			row3,
			row4,
			row5,
			row6,
			row7,
			row8
		}
		/// <summary>
		/// The order of these Add calls must match rowIds, because lookups index Rows by enum
		/// ordinal. For example, row3 (ordinal 2) reads the third row added.
		/// </summary>
		private FirstDailyQuest()
		{
			Rows.Add(new FirstDailyQuestRow("row1","Complete 1 Hidden Object level","Money","75","PLAY_HO","1"));
			Rows.Add(new FirstDailyQuestRow("row2","Use 1 hint","Magnifier","1","USE_HINT","1"));
			Rows.Add(new FirstDailyQuestRow("row3","Earn 300 money","Money","100","EARN_MONEY","300"));
			Rows.Add(new FirstDailyQuestRow("row4","Complete 1 Minigame level","Binoculars","1","PLAY_MINIGAME","1"));
			Rows.Add(new FirstDailyQuestRow("row5","Complete 3 Hidden Object levels","Money","150","PLAY_HO","3"));
			Rows.Add(new FirstDailyQuestRow("row6","Complete 2 Minigame levels","Magnet ","1","PLAY_MINIGAME","2"));
			Rows.Add(new FirstDailyQuestRow("row7","Complete 3 Hidden Object levels without using any hint","Gem","1","COMPLETE_HO_NOHINT","3"));
			Rows.Add(new FirstDailyQuestRow("row8","Find 3 loose coins","Magnifier","2","FIND_LOOSE_COIN","3"));
		}


		/// <summary>
		/// The type initializer runs once, on first use, and the runtime makes it thread-safe. The
		/// instance is therefore created the first time Instance is read.
		/// </summary>
		private class NestedFirstDailyQuest
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedFirstDailyQuest()
			{
			}

			internal static readonly FirstDailyQuest instance = new FirstDailyQuest();
		}

		public static FirstDailyQuest Instance
		{
			get
			{
				return NestedFirstDailyQuest.instance;
			}
		}

		public IGoogle2uRow GetGenRow(string in_RowString)
        {
            IGoogle2uRow result = null;
            try
            {
                // Enum.Parse also accepts digit strings: "2" gives index 2, which is row3. "20"
                // parses but lies past the end of Rows, and the resulting
                // ArgumentOutOfRangeException is an ArgumentException, so it lands in the catch
                // below.
                result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return result;
        }

        public IGoogle2uRow GetGenRow(rowIds in_RowID)
        {
            IGoogle2uRow result = null;
            try
            {
                result = Rows[(int)in_RowID];
            }
            catch (KeyNotFoundException e)
            {
                Debug.LogError(in_RowID + " not found: " + e.Message);
            }
            return result;
        }

        public FirstDailyQuestRow GetRow(rowIds in_RowID)
		{
			FirstDailyQuestRow result = null; 
			try {
				result = Rows [(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID+" not found: "+e.Message);
			}
			return result;
		}

		public FirstDailyQuestRow GetRow(string in_RowString)
        {
            FirstDailyQuestRow result = null;
            try
            {
                result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return result;
        }
    }
}
