/*
 * Keeps a fixed table of 60 daily quests in memory, in the same shape as the daily-login table.
 * DailyQuest's private constructor runs once, on the first read of Instance, and builds every
 * DailyQuestRow. Each row trims its text cells and parses PrizeAmount, TaskTarget and Category to
 * ints. Callers fetch a row by rowIds value or by row name, both of which resolve to a list index,
 * and read its cells by position, by column name or through ToString.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using Google2u;

namespace Google2u
{
	[System.Serializable]
	public class DailyQuestRow : IGoogle2uRow
	{
		//members
		public string _Description;
		/// <summary>
		/// Reward kind as text, such as "Money" or "Gem". It is trimmed but not parsed or checked
		/// here.
		/// </summary>
		public string _PrizeType;
		public int _PrizeAmount;
		/// <summary>
		/// Task key. Several rows share one key and differ only in TaskTarget; for example, PLAY_M3
		/// appears with targets 1, 2, 3 and 5.
		/// </summary>
		public string _Task;
		/// <summary>
		/// Amount the task must reach. For the time-remaining tasks it is the same number as the
		/// percentage in the description, 25 or 50.
		/// </summary>
		public int _TaskTarget;
		/// <summary>
		/// Group number from the last cell: 1 for rows 1 to 30 and 2 for rows 31 to 60.
		/// </summary>
		public int _Category;
				
		//constructor
		public DailyQuestRow(
			string __STRING_ID		,
			string __Description		,
			string __PrizeType		,
			string __PrizeAmount		,
			string __Task		,
			string __TaskTarget		,
			string __Category		 )
		{
			// Text cells are only trimmed, so a null argument throws at the Trim call. The string
			// id is not stored.
			this._Description =		__Description.Trim();
			this._PrizeType =		__PrizeType.Trim();
			
			int out_PrizeAmount = 0;
			// Each numeric cell is parsed with NumberStyles.Any and the invariant culture, so
			// "1,200" reads as 1200 on any device locale. On failure the error is logged and the
			// field keeps 0, so a bad cell yields a quest with a zero amount rather than an
			// exception.
			if ( int.TryParse( __PrizeAmount, NumberStyles.Any, CultureInfo.InvariantCulture, out out_PrizeAmount ) )
			{
				this._PrizeAmount = out_PrizeAmount;
			}
			else
			{
				Debug.LogError("Failed To Convert _PrizeAmount string: "+ __PrizeAmount +" to int");
			} 
			
			this._Task =		__Task.Trim();
			
			int out_TaskTarget = 0;
			if ( int.TryParse( __TaskTarget, NumberStyles.Any, CultureInfo.InvariantCulture, out out_TaskTarget ) )
			{
				this._TaskTarget = out_TaskTarget;
			}
			else
			{
				Debug.LogError("Failed To Convert _TaskTarget string: "+ __TaskTarget +" to int");
			} 
			
			int out_Category = 0;
			if ( int.TryParse( __Category, NumberStyles.Any, CultureInfo.InvariantCulture, out out_Category ) )
			{
				this._Category = out_Category;
			}
			else
			{
				Debug.LogError("Failed To Convert _Category string: "+ __Category +" to int");
			} 
					
		}

		#region Equality Members
		#endregion

		#region ToString
		/// <summary>
		/// Builds "{Name : value} " pairs in column order, with a trailing space. For row17 it
		/// begins "{Description : Earn 1200 money} {PrizeType : Money} {PrizeAmount : 65} ".
		/// </summary>
		public override string ToString()
		{
			string ret = string.Empty;
		
			ret += ("{Description : "+ this._Description.ToString() +"} ");
			ret += ("{PrizeType : "+ this._PrizeType.ToString() +"} ");
			ret += ("{PrizeAmount : "+ this._PrizeAmount.ToString() +"} ");
			ret += ("{Task : "+ this._Task.ToString() +"} ");
			ret += ("{TaskTarget : "+ this._TaskTarget.ToString() +"} ");
			ret += ("{Category : "+ this._Category.ToString() +"} ");
			
			return ret;
		}
		#endregion
		
		public int Length
		{
			 get
			 {
			 	// Six columns, matching cases 0 to 5 of GetStringDataByIndex.
			 	return 6;
			 }
		}
		
		public string this[int i]
		{
			 get
			 {
			 	return this.GetStringDataByIndex(i);
			 }
		}
		
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;

			// Positions follow the constructor parameters, from 0 for Description to 5 for
			// Category. An index outside 0 to 5 returns an empty string instead of throwing.
			switch(index){

			case 0:
				ret = this._Description.ToString();
				break;			
			case 1:
				ret = this._PrizeType.ToString();
				break;			
			case 2:
				ret = this._PrizeAmount.ToString();
				break;			
			case 3:
				ret = this._Task.ToString();
				break;			
			case 4:
				ret = this._TaskTarget.ToString();
				break;			
			case 5:
				ret = this._Category.ToString();
				break;							
			}

			return ret;
		}
		
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			
			// Keys are the field names without the leading underscore, matched case-sensitively.
			// For example, "Task" on row17 returns "EARN_MONEY", while "task" or an unknown name
			// returns an empty string. Int cells come back as their ToString text.
			switch(colID){

				case "Description":
					ret = this._Description.ToString();
					break;			
	
				case "PrizeType":
					ret = this._PrizeType.ToString();
					break;			
	
				case "PrizeAmount":
					ret = this._PrizeAmount.ToString();
					break;			
	
				case "Task":
					ret = this._Task.ToString();
					break;			
	
				case "TaskTarget":
					ret = this._TaskTarget.ToString();
					break;			
	
				case "Category":
					ret = this._Category.ToString();
					break;			
							
			}

			return ret;
		}
	}

	
	public sealed class DailyQuest : IGoogle2uDB
	{
		#region enum definitions
		/// <summary>
		/// Each member's value equals its row's index in Rows, from row1 = 0 to row60 = 59, and the
		/// names match rowNames. Adding or reordering rows therefore means changing the
		/// constructor, this enum and rowNames together.
		/// </summary>
		public enum rowIds
		{
			 row1 			// value = 0
			, row2 			// value = 1
			, row3 			// value = 2
			, row4 			// value = 3
			, row5 			// value = 4
			, row6 			// value = 5
			, row7 			// value = 6
			, row8 			// value = 7
			, row9 			// value = 8
			, row10 			// value = 9
			, row11 			// value = 10
			, row12 			// value = 11
			, row13 			// value = 12
			, row14 			// value = 13
			, row15 			// value = 14
			, row16 			// value = 15
			, row17 			// value = 16
			, row18 			// value = 17
			, row19 			// value = 18
			, row20 			// value = 19
			, row21 			// value = 20
			, row22 			// value = 21
			, row23 			// value = 22
			, row24 			// value = 23
			, row25 			// value = 24
			, row26 			// value = 25
			, row27 			// value = 26
			, row28 			// value = 27
			, row29 			// value = 28
			, row30 			// value = 29
			, row31 			// value = 30
			, row32 			// value = 31
			, row33 			// value = 32
			, row34 			// value = 33
			, row35 			// value = 34
			, row36 			// value = 35
			, row37 			// value = 36
			, row38 			// value = 37
			, row39 			// value = 38
			, row40 			// value = 39
			, row41 			// value = 40
			, row42 			// value = 41
			, row43 			// value = 42
			, row44 			// value = 43
			, row45 			// value = 44
			, row46 			// value = 45
			, row47 			// value = 46
			, row48 			// value = 47
			, row49 			// value = 48
			, row50 			// value = 49
			, row51 			// value = 50
			, row52 			// value = 51
			, row53 			// value = 52
			, row54 			// value = 53
			, row55 			// value = 54
			, row56 			// value = 55
			, row57 			// value = 56
			, row58 			// value = 57
			, row59 			// value = 58
			, row60 			// value = 59
		};
		#endregion
		
		#region Singleton implementation
		private class NestedDailyQuest 
		{
			/// <summary>
			/// The empty static constructor stops the runtime from running the nested class's
			/// initializer early, so the DailyQuest instance and its 60 rows are created once, on
			/// the first read of Instance.
			/// </summary>
			static NestedDailyQuest()
			{
			}
			internal static readonly DailyQuest instance = new DailyQuest();
		}
			
		private DailyQuest()
		{
			// Rows must be added in rowIds order because lookups index Rows by enum value.
			// DailyQuestRow ignores the first argument, so only the position decides which rowIds
			// value reaches each row.
			this.Rows.Add( new DailyQuestRow( "row1", "Play Hidden Object - Memory once", "Money", "35", "PLAY_HO_MEMORY", "1", "1") );
			this.Rows.Add( new DailyQuestRow( "row2", "Play Hidden Object - Anagram once", "Money", "35", "PLAY_HO_ANAGRAM", "1", "1") );
			this.Rows.Add( new DailyQuestRow( "row3", "Play Hidden Object - Memory Flash once", "Money", "35", "PLAY_HO_MEMORYFLASH", "1", "1") );
			this.Rows.Add( new DailyQuestRow( "row4", "Play Hidden Object - Clue Search once", "Money", "35", "PLAY_HO_CLUESEARCH", "1", "1") );
			this.Rows.Add( new DailyQuestRow( "row5", "Play Hidden Object - Memory twice", "Money", "50", "PLAY_HO_MEMORY", "2", "1") );
			this.Rows.Add( new DailyQuestRow( "row6", "Play Hidden Object - Anagram twice", "Money", "50", "PLAY_HO_ANAGRAM", "2", "1") );
			this.Rows.Add( new DailyQuestRow( "row7", "Play Hidden Object - Memory Flash twice", "Money", "50", "PLAY_HO_MEMORYFLASH", "2", "1") );
			this.Rows.Add( new DailyQuestRow( "row8", "Play Hidden Object - Clue Search twice", "Money", "50", "PLAY_HO_CLUESEARCH", "2", "1") );
			this.Rows.Add( new DailyQuestRow( "row9", "Complete 10 Hidden Object levels", "Magnifier", "2", "PLAY_HO", "10", "1") );
			this.Rows.Add( new DailyQuestRow( "row10", "Complete 10 Hidden Object in a single session", "Magnifier", "3", "PLAY_HO_SINGLE_SESSION", "10", "1") );
			this.Rows.Add( new DailyQuestRow( "row11", "Complete 20 Hidden Object levels", "Binoculars", "2", "PLAY_HO", "20", "1") );
			this.Rows.Add( new DailyQuestRow( "row12", "Complete 20 Hidden Object in a single session", "Binoculars", "3", "PLAY_HO_SINGLE_SESSION", "20", "1") );
			this.Rows.Add( new DailyQuestRow( "row13", "Find 12 loose coins", "Magnifier", "1", "FIND_LOOSE_COIN", "12", "1") );
			this.Rows.Add( new DailyQuestRow( "row14", "Find 20 loose coins", "Binoculars", "1", "FIND_LOOSE_COIN", "20", "1") );
			this.Rows.Add( new DailyQuestRow( "row15", "Find 30 loose coins", "Magnet", "1", "FIND_LOOSE_COIN", "30", "1") );
			this.Rows.Add( new DailyQuestRow( "row16", "Complete 15 Hidden Object levels without using any hint", "Magnet", "2", "COMPLETE_HO_NOHINT", "15", "1") );
			this.Rows.Add( new DailyQuestRow( "row17", "Earn 1200 money", "Money", "65", "EARN_MONEY", "1200", "1") );
			this.Rows.Add( new DailyQuestRow( "row18", "Earn 2500 money", "Gem", "2", "EARN_MONEY", "2500", "1") );
			this.Rows.Add( new DailyQuestRow( "row19", "Use 3 hints (any kind)", "Money", "65", "USE_HINT", "3", "1") );
			this.Rows.Add( new DailyQuestRow( "row20", "Use 6 hints (any kind)", "Money", "120", "USE_HINT", "6", "1") );
			this.Rows.Add( new DailyQuestRow( "row21", "Use 5 Magnifiers", "Binoculars", "2", "USE_MAGNIFIER", "5", "1") );
			this.Rows.Add( new DailyQuestRow( "row22", "Use 5 Binoculars", "Magnet", "2", "USE_BINOCULARS", "5", "1") );
			this.Rows.Add( new DailyQuestRow( "row23", "Use 3 Magnets", "Gem", "2", "USE_MAGNET", "3", "1") );
			this.Rows.Add( new DailyQuestRow( "row24", "Find 3 Elvevan Logos", "Magnifier", "1", "FIND_LOGO", "3", "1") );
			this.Rows.Add( new DailyQuestRow( "row25", "Find 9 Elvevan Logos", "Binoculars", "2", "FIND_LOGO", "9", "1") );
			this.Rows.Add( new DailyQuestRow( "row26", "Find 12 Elvevan Logos", "Gem", "3", "FIND_LOGO", "12", "1") );
			this.Rows.Add( new DailyQuestRow( "row27", "Spend 1000 money", "Magnifier", "1", "SPEND_MONEY", "1000", "1") );
			this.Rows.Add( new DailyQuestRow( "row28", "Spend 2500 money", "Gem", "3", "SPEND_MONEY", "2500", "1") );
			this.Rows.Add( new DailyQuestRow( "row29", "Find 40 Items at Hidden Object", "Magnifier", "1", "SELL_ITEMS", "40", "1") );
			this.Rows.Add( new DailyQuestRow( "row30", "Find 100 Items at Hidden Object", "Gem", "2", "SELL_ITEMS", "100", "1") );
			this.Rows.Add( new DailyQuestRow( "row31", "Complete Pairs Minigame once", "Money", "35", "PLAY_PAIRS", "1", "2") );
			this.Rows.Add( new DailyQuestRow( "row32", "Complete Wordsearch Minigame once", "Money", "35", "PLAY_WORDSEARCH", "1", "2") );
			this.Rows.Add( new DailyQuestRow( "row33", "Complete Jigsaw Minigame once", "Money", "35", "PLAY_JIGSAW", "1", "2") );
			this.Rows.Add( new DailyQuestRow( "row34", "Complete Square Puzzle Minigame once", "Money", "35", "PLAY_SQUAREPUZZLE", "1", "2") );
			this.Rows.Add( new DailyQuestRow( "row35", "Complete Mahjong Match Minigame once", "Money", "35", "PLAY_ONET", "1", "2") );
			this.Rows.Add( new DailyQuestRow( "row36", "Complete Match 3 Minigame once", "Money", "35", "PLAY_M3", "1", "2") );
			this.Rows.Add( new DailyQuestRow( "row37", "Complete Pairs Minigame twice", "Money", "150", "PLAY_PAIRS", "2", "2") );
			this.Rows.Add( new DailyQuestRow( "row38", "Complete Wordsearch Minigame twice", "Money", "150", "PLAY_WORDSEARCH", "2", "2") );
			this.Rows.Add( new DailyQuestRow( "row39", "Complete Jigsaw Minigame twice", "Money", "150", "PLAY_JIGSAW", "2", "2") );
			this.Rows.Add( new DailyQuestRow( "row40", "Complete Mahjong Match Minigame twice", "Money", "65", "PLAY_ONET", "2", "2") );
			this.Rows.Add( new DailyQuestRow( "row41", "Complete Match 3 Minigame twice", "Money", "65", "PLAY_M3", "2", "2") );
			this.Rows.Add( new DailyQuestRow( "row42", "Complete Match 3 Minigame 3 times", "Magnet", "1", "PLAY_M3", "3", "2") );
			this.Rows.Add( new DailyQuestRow( "row43", "Complete Match 3 Minigame 5 times", "Gem", "2", "PLAY_M3", "5", "2") );
			// In the FINISH_..._WITH_TIMEREMAIN rows, TaskTarget holds 25 or 50, the same number
			// as the percentage in each description.
			this.Rows.Add( new DailyQuestRow( "row44", "Complete Pairs Minigame with at least 25% time remaining", "Money", "50", "FINISH_PAIRS_WITH_TIMEREMAIN", "25", "2") );
			this.Rows.Add( new DailyQuestRow( "row45", "Complete Wordsearch Minigame with at least 25% time remaining", "Money", "50", "FINISH_WORDSEARCH_WITH_TIMEREMAIN", "25", "2") );
			this.Rows.Add( new DailyQuestRow( "row46", "Complete Jigsaw Minigame with at least 25% time remaining", "Money", "50", "FINISH_JIGSAW_WITH_TIMEREMAIN", "25", "2") );
			this.Rows.Add( new DailyQuestRow( "row47", "Complete Square Puzzle Minigame with at least 25% time remaining", "Money", "50", "FINISH_SQUAREPUZZLE_WITH_TIMEREMAIN", "25", "2") );
			this.Rows.Add( new DailyQuestRow( "row48", "Complete Mahjong Match Minigame with at least 25% time remaining", "Money", "50", "FINISH_ONET_WITH_TIMEREMAIN", "25", "2") );
			this.Rows.Add( new DailyQuestRow( "row49", "Complete Pairs Minigame with at least 50% time remaining", "Magnifier", "1", "FINISH_PAIRS_WITH_TIMEREMAIN", "50", "2") );
			this.Rows.Add( new DailyQuestRow( "row50", "Complete Wordsearch Minigame with at least 50% time remaining", "Binoculars", "1", "FINISH_WORDSEARCH_WITH_TIMEREMAIN", "50", "2") );
			this.Rows.Add( new DailyQuestRow( "row51", "Complete Match 3 Minigame with at least 50% time remaining", "Money", "50", "FINISH_M3_WITH_TIMEREMAIN", "50", "2") );
			// The M3_MATCH, M3_COLLECT and M3_DROP groups each come as three rows sharing one task
			// key with rising targets, such as M3_DROP at 5, 10 and 15.
			this.Rows.Add( new DailyQuestRow( "row52", "Match 200 Items in Match 3 Minigames", "Magnifier", "1", "M3_MATCH", "200", "2") );
			this.Rows.Add( new DailyQuestRow( "row53", "Match 400 Items in Match 3 Minigames", "Binoculars", "1", "M3_MATCH", "400", "2") );
			this.Rows.Add( new DailyQuestRow( "row54", "Match 600 Items in Match 3 Minigames", "Gem", "2", "M3_MATCH", "600", "2") );
			this.Rows.Add( new DailyQuestRow( "row55", "Collect 200 Items in Match 3 - Collect minigame", "Magnifier", "1", "M3_COLLECT", "200", "2") );
			this.Rows.Add( new DailyQuestRow( "row56", "Collect 300 Items in Match 3 - Collect minigame", "Binoculars", "1", "M3_COLLECT", "300", "2") );
			this.Rows.Add( new DailyQuestRow( "row57", "Collect 650 Items in Match 3 - Collect minigame", "Gem", "2", "M3_COLLECT", "650", "2") );
			this.Rows.Add( new DailyQuestRow( "row58", "Drop 5 rare Items in Match 3 - Drop minigame", "Money", "65", "M3_DROP", "5", "2") );
			this.Rows.Add( new DailyQuestRow( "row59", "Drop 10 rare Items in Match 3 - Drop minigame", "Magnet", "1", "M3_DROP", "10", "2") );
			this.Rows.Add( new DailyQuestRow( "row60", "Drop 15 rare Items in Match 3 - Drop minigame", "Gem", "2", "M3_DROP", "15", "2") );
		}
		
		public static DailyQuest Instance
		{
			get{ return NestedDailyQuest.instance;}		
		}

		
		
		
		#endregion
		
		//members
		public string[] rowNames = new string[]{
			 "row1"
			,"row2"
			,"row3"
			,"row4"
			,"row5"
			,"row6"
			,"row7"
			,"row8"
			,"row9"
			,"row10"
			,"row11"
			,"row12"
			,"row13"
			,"row14"
			,"row15"
			,"row16"
			,"row17"
			,"row18"
			,"row19"
			,"row20"
			,"row21"
			,"row22"
			,"row23"
			,"row24"
			,"row25"
			,"row26"
			,"row27"
			,"row28"
			,"row29"
			,"row30"
			,"row31"
			,"row32"
			,"row33"
			,"row34"
			,"row35"
			,"row36"
			,"row37"
			,"row38"
			,"row39"
			,"row40"
			,"row41"
			,"row42"
			,"row43"
			,"row44"
			,"row45"
			,"row46"
			,"row47"
			,"row48"
			,"row49"
			,"row50"
			,"row51"
			,"row52"
			,"row53"
			,"row54"
			,"row55"
			,"row56"
			,"row57"
			,"row58"
			,"row59"
			,"row60"
			,}; 

		/// <summary>
		/// Only the private constructor fills this list, with 60 rows. It is a public field, so any
		/// change a caller makes to it shifts what each rowIds value returns.
		/// </summary>
		public System.Collections.Generic.List<DailyQuestRow> Rows = new System.Collections.Generic.List<DailyQuestRow>();	

		public IGoogle2uRow GetGenRow(string in_RowString)
		{	
			IGoogle2uRow ret = null;
			try
			{
				// The name is parsed case-sensitively to its rowIds value, which serves as the
				// list index. For example, "row17" gives 16, the EARN_MONEY quest with target 1200
				// and a prize of 65 Money. A numeric string such as "16" is also accepted. A
				// numeric string past 59 makes the indexer throw ArgumentOutOfRangeException,
				// which is also an ArgumentException. That exception and unknown or null names are
				// all logged and give null.
				ret = Rows[ (int)System.Enum.Parse(typeof(rowIds), in_RowString) ];
			}
			catch( System.ArgumentException )
			{
				Debug.LogError(in_RowString +" is not a member of the rowIds enumeration.");
			}
							
			return ret;
		}
		
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{	
			IGoogle2uRow ret = null;
			try
			{
				// The enum value is the index directly, so row1 reads Rows[0] and row60 reads
				// Rows[59]. The row is returned as the row interface type.
				ret = Rows[ (int)in_RowID ];
			}
			catch( System.Collections.Generic.KeyNotFoundException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return ret;
		}
		
		public DailyQuestRow GetRow(rowIds in_RowID)
		{	
			DailyQuestRow ret = null;
			try
			{
				// Same lookup as GetGenRow(rowIds) but typed as DailyQuestRow, so fields such as
				// _TaskTarget can be read without a cast.
				ret = Rows[ (int)in_RowID ];
			}
			catch( System.Collections.Generic.KeyNotFoundException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return ret;
		}
		
		public DailyQuestRow GetRow(string in_RowString)
		{	
			DailyQuestRow ret = null;
			try
			{
				// Typed twin of GetGenRow(string), with the same case-sensitive parse, the same
				// index and the same null result on an ArgumentException.
				ret = Rows[ (int)System.Enum.Parse(typeof(rowIds), in_RowString) ];
			}
			catch( System.ArgumentException )
			{
				Debug.LogError(in_RowString +" is not a member of the rowIds enumeration.");
			}
							
			return ret;
		}
	}


}
