/*
 * Holds a fixed table of goal and time settings for each game type, with four goal/time pairs per
 * game, built in code on first use. LevelDifficulty builds one LevelDifficultyRow per game in its
 * private constructor, in the same order as the rowIds enum. A row is fetched by turning a name or
 * enum value into its integer and indexing Rows with it. Each row keeps its goals as trimmed
 * strings, parses its times into ints, and returns any column as a string by position or by column
 * name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u {
	/// <summary>
	/// Goal columns stay strings because some goals, such as "20 x 3", are not single integers;
	/// each time column is parsed once, in the constructor.
	/// </summary>
	[System.Serializable]
	public class LevelDifficultyRow : IGoogle2uRow {
	
		
		//Constructor
		public LevelDifficultyRow (string 
			__STRING_ID,string 
			__Goal_1,string 
			__Time_1,string 
			__Goal_2,string 
			__Time_2,string 
			__Goal_3,string 
			__Time_3,string 
			__Goal_4,string 
			__Time_4) 
		{
			// Each goal argument must be non-null, since Trim is called on it directly.
			_Goal_1 = __Goal_1.Trim();
			int parsedTime_1;
			// NumberStyles.Any with the invariant culture accepts a leading sign, so "-1" becomes
			// -1. On failure the field keeps its default of 0, an error is logged, and
			// construction carries on.
			bool canConvert_1 = int.TryParse(__Time_1,NumberStyles.Any,CultureInfo.InvariantCulture,out parsedTime_1);
			if(canConvert_1){
				_Time_1 = parsedTime_1;
			}else{
				Debug.LogError("Failed To Convert _Time_1 string: "+ __Time_1 +" to int");
			}
			_Goal_2 = __Goal_2.Trim();
			int parsedTime_2;
			bool canConvert_2 = int.TryParse(__Time_2,NumberStyles.Any,CultureInfo.InvariantCulture,out parsedTime_2);
			if(canConvert_2){
				_Time_2 = parsedTime_2;
			}else{
				Debug.LogError("Failed To Convert _Time_2 string: "+ __Time_2 +" to int");
			}
			_Goal_3 = __Goal_3.Trim();
			int parsedTime_3;
			bool canConvert_3 = int.TryParse(__Time_3,NumberStyles.Any,CultureInfo.InvariantCulture,out parsedTime_3);
			if(canConvert_3){
				_Time_3 = parsedTime_3;
			}else{
				Debug.LogError("Failed To Convert _Time_3 string: "+ __Time_3 +" to int");
			}
			_Goal_4 = __Goal_4.Trim();
			int parsedTime_4;
			bool canConvert_4 = int.TryParse(__Time_4,NumberStyles.Any,CultureInfo.InvariantCulture,out parsedTime_4);
			if(canConvert_4){
				_Time_4 = parsedTime_4;
			}else{
				Debug.LogError("Failed To Convert _Time_4 string: "+ __Time_4 +" to int");
			}
			
		}
		
		// Column variables/arrays
		public string _Goal_1 ;
		public int _Time_1 ;
		public string _Goal_2 ;
		public int _Time_2 ;
		public string _Goal_3 ;
		public int _Time_3 ;
		public string _Goal_4 ;
		public int _Time_4 ;
		
	    //column count
	    public int Length{
	        get{
	            // Matches the eight cases in GetStringDataByIndex, with goal and time alternating
	            // for each of the four pairs.
	            return 8;
	        }
	    }
	
	    //column indexer[i]
	    public string this[ int i ]{
	        get{
				return GetStringDataByIndex(i);
	        }
	    }
		//===============================
		/////////////////////////////////////////////////////////////////////////////////////
		//===============================
		public string GetStringDataByIndex(int index)
		{
			// Even indexes map to goals and odd indexes to times: index 3 gives _Time_2, so the
			// Memory_HO row returns "65". Any index outside 0–7 returns an empty string.
			string item = string.Empty;
			switch (index){
				case 0:
					item = _Goal_1.ToString();
					break;
				case 1:
					item = _Time_1.ToString();
					break;
				case 2:
					item = _Goal_2.ToString();
					break;
				case 3:
					item = _Time_2.ToString();
					break;
				case 4:
					item = _Goal_3.ToString();
					break;
				case 5:
					item = _Time_3.ToString();
					break;
				case 6:
					item = _Goal_4.ToString();
					break;
				case 7:
					item = _Time_4.ToString();
					break;
			}
			return item;
		}
		//===============================
		public string GetStringData(string colID)
		{
			// Names are matched exactly and case-sensitively, without the leading underscore; an
			// unknown name returns an empty string.
			string item = string.Empty;
			switch (colID){
				case "Goal_1":
					item = _Goal_1.ToString();
					break;
				case "Time_1":
					item = _Time_1.ToString();
					break;
				case "Goal_2":
					item = _Goal_2.ToString();
					break;
				case "Time_2":
					item = _Time_2.ToString();
					break;
				case "Goal_3":
					item = _Goal_3.ToString();
					break;
				case "Time_3":
					item = _Time_3.ToString();
					break;
				case "Goal_4":
					item = _Goal_4.ToString();
					break;
				case "Time_4":
					item = _Time_4.ToString();
					break;
			}
			return item;
		}
	
	      public override string ToString()
		  {
			// Builds the text by repeated concatenation in column order, wrapping each field as
			// {Name : value} followed by a space.
			string rowString = string.Empty;
			rowString += "{Goal_1 : "+_Goal_1.ToString()+"} ";
			rowString += "{Time_1 : "+_Time_1.ToString()+"} ";
			rowString += "{Goal_2 : "+_Goal_2.ToString()+"} ";
			rowString += "{Time_2 : "+_Time_2.ToString()+"} ";
			rowString += "{Goal_3 : "+_Goal_3.ToString()+"} ";
			rowString += "{Time_3 : "+_Time_3.ToString()+"} ";
			rowString += "{Goal_4 : "+_Goal_4.ToString()+"} ";
			rowString += "{Time_4 : "+_Time_4.ToString()+"} ";
			return rowString;
	      }
	  }
	///////////////
	// SINGLETON
	///////////////
	public sealed class LevelDifficulty : IGoogle2uDB {
		/// <summary>
		/// Names are listed in the same order as rowIds and the Add calls in the constructor.
		/// </summary>
		public string[] rowNames = new string[]{"Item_Hunt","Memory_HO","Memory_Flash","Clue_Search","Other_HO","Collect","Drop_Mode","Difference","Pairs","Word_Search","Jigsaw_Puzzle","Square_Puzzle","Onet"};
		
		// SINGLETON
		public static LevelDifficulty Instance{
			get {return Nested.instance;}
		}
		class Nested
		{
			/// <summary>
			/// The explicit static constructor keeps the instance from being created before Nested
			/// is first touched, so the table is built on the first read of Instance and only once.
			/// </summary>
			static Nested(){}
			internal static readonly LevelDifficulty instance = new LevelDifficulty();
		}
		/// <summary>
		/// Rows is already an empty list here, because field initializers run before the
		/// constructor body. The Add order is the lookup key: Rows[i] must be the row named by
		/// rowIds value i.
		/// </summary>
		private LevelDifficulty()
		{
			Rows.Add(new LevelDifficultyRow("Item_Hunt","20","-1","","-1","","-1","","-1"));
			Rows.Add(new LevelDifficultyRow("Memory_HO","4","60","5","65","6","70","7","80"));
			Rows.Add(new LevelDifficultyRow("Memory_Flash","6","60","7","70","8","80","9","90"));
			Rows.Add(new LevelDifficultyRow("Clue_Search","6","60","7","70","8","80","9","90"));
			Rows.Add(new LevelDifficultyRow("Other_HO","6","60","7","70","8","80","9","90"));
			Rows.Add(new LevelDifficultyRow("Collect","20 x 3","160","25 x 3","190","35 x 3","270","45 x 3","340"));
			Rows.Add(new LevelDifficultyRow("Drop_Mode","3","170","3","195","3","220","3","245"));
			Rows.Add(new LevelDifficultyRow("Difference","6","50","7","60","8","70","9","80"));
			Rows.Add(new LevelDifficultyRow("Pairs","6 x 3","80","5 x 4","90","6 x 4","110","6 x 4","100"));
			Rows.Add(new LevelDifficultyRow("Word_Search","7","120","9","120","10","120","11","140"));
			Rows.Add(new LevelDifficultyRow("Jigsaw_Puzzle","4 x 3","120","6 x 4","140","6 x 5","180","6 x 5","160"));
			Rows.Add(new LevelDifficultyRow("Square_Puzzle","4 x 3","100","6 x 4","120","6 x 5","160","6 x 5","140"));
			Rows.Add(new LevelDifficultyRow("Onet","8 x 6","100","9 x 6","120","10 x 6","150","12 x 6","180"));
		}


		public List<LevelDifficultyRow> Rows = new List<LevelDifficultyRow> ();
		public enum rowIds {
			Item_Hunt,
			Memory_HO,
			Memory_Flash,
			Clue_Search,
			Other_HO,
			Collect,
			Drop_Mode,
			Difference,
			Pairs,
			Word_Search,
			Jigsaw_Puzzle,
			Square_Puzzle,
			Onet};
		//========================================
		//method to get IGoogle2uRow by rowId string
		public IGoogle2uRow GetGenRow (string in_RowString)
		{

			IGoogle2uRow resultRow = null;
			try {
				// Enum.Parse is case-sensitive; for "Collect" it yields 5, and Rows[5] is the
				// sixth row added. Unknown, empty or null names throw an ArgumentException, which
				// is logged and leaves null as the result.
				resultRow = Rows [ (int)(Enum.Parse (typeof(rowIds), in_RowString))];
			} catch (ArgumentException) {
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}
			return resultRow;
		}
		//========================================
		//method to get IGoogle2uRow by rowId IDs
		public IGoogle2uRow GetGenRow (rowIds in_RowID)
		{
			IGoogle2uRow resultRow = null;
			try {
				// The enum value's integer is the list index; for example, rowIds.Onet is 12, the
				// last of the thirteen rows.
				resultRow = Rows [ (int)in_RowID];
			} catch (KeyNotFoundException err) {
				Debug.LogError (in_RowID + " not found: " + err.Message);
			}
			return resultRow;
		}
		//========================================
		//method to get LevelDifficultyRow by rowId IDs
		public LevelDifficultyRow GetRow (rowIds in_RowID)
		{
			// Uses the same lookup as GetGenRow(rowIds) but returns the concrete row type, so its
			// fields can be read without a cast.
			LevelDifficultyRow resultRow = null;
			try {
				resultRow = Rows [ (int)in_RowID];
			} catch (KeyNotFoundException err) {
				Debug.LogError (in_RowID + " not found: " + err.Message);
			}
			return resultRow;
		}
		//========================================
		//method to get LevelDifficultyRow by rowId string
		public LevelDifficultyRow GetRow (string in_RowString)
		{
			LevelDifficultyRow resultRow = null;
			try {
				// Parses the name the same way as GetGenRow(string); a name outside rowIds gives
				// null and a logged error.
				resultRow = Rows [ (int)(Enum.Parse (typeof(rowIds), in_RowString))];
			} catch (ArgumentException) {
				Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}
			return resultRow;
		}
		
	}
}
