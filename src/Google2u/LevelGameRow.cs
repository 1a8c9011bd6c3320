/*
 * Holds one row of a per-level game table: the game and mode it uses, a difficulty number, and
 * text columns for goal item, background, mirrored and unlock. The constructor trims every text
 * column and parses the difficulty into an int. The accessors return each column as a string, by
 * position or by name, in the same seven-column order.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Google2u {
	[System.Serializable]
	public class LevelGameRow : IGoogle2uRow {
	
		
		//Constructor
		public LevelGameRow (string 
			__STRING_ID,string 
			__Game,string 
			__Mode,string 
			__Difficulty,string 
			__GoalItem,string 
			__Background,string 
			__Mirrored,string 
			__Unlock) 
		{
			// Every text argument must be non-null, since each one is trimmed without a check.
			_Game = __Game.Trim();
			_Mode = __Mode.Trim();
			int parsedDifficulty;
			// Parses the same way as the time columns of LevelDifficultyRow: on failure
			// _Difficulty stays 0 and an error is logged.
			bool canConvert_3 = int.TryParse(__Difficulty,NumberStyles.Any,CultureInfo.InvariantCulture,out parsedDifficulty);
			if(canConvert_3){
				_Difficulty = parsedDifficulty;
			}else{
				Debug.LogError("Failed To Convert _Difficulty string: "+ __Difficulty +" to int");
			}
			_GoalItem = __GoalItem.Trim();
			_Background = __Background.Trim();
			// _Mirrored and _Unlock are kept as trimmed text; nothing here converts them to other
			// types.
			_Mirrored = __Mirrored.Trim();
			_Unlock = __Unlock.Trim();
			
		}
		
		// Column variables/arrays
		public string _Game ;
		public string _Mode ;
		public int _Difficulty ;
		public string _GoalItem ;
		public string _Background ;
		public string _Mirrored ;
		public string _Unlock ;
		
	    //column count
	    public int Length{
	        get{
	            // Seven columns, reached by indexes 0 to 6 in GetStringDataByIndex.
	            return 7;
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
			// Index 2 returns the parsed difficulty as text; an index outside 0–6 returns an empty
			// string.
			string item = string.Empty;
			switch (index){
				case 0:
					item = _Game.ToString();
					break;
				case 1:
					item = _Mode.ToString();
					break;
				case 2:
					item = _Difficulty.ToString();
					break;
				case 3:
					item = _GoalItem.ToString();
					break;
				case 4:
					item = _Background.ToString();
					break;
				case 5:
					item = _Mirrored.ToString();
					break;
				case 6:
					item = _Unlock.ToString();
					break;
			}
			return item;
		}
		//===============================
		public string GetStringData(string colID)
		{
			// Column names are matched case-sensitively and without the underscore; an unknown
			// name returns an empty string.
			string item = string.Empty;
			switch (colID){
				case "Game":
					item = _Game.ToString();
					break;
				case "Mode":
					item = _Mode.ToString();
					break;
				case "Difficulty":
					item = _Difficulty.ToString();
					break;
				case "GoalItem":
					item = _GoalItem.ToString();
					break;
				case "Background":
					item = _Background.ToString();
					break;
				case "Mirrored":
					item = _Mirrored.ToString();
					break;
				case "Unlock":
					item = _Unlock.ToString();
					break;
			}
			return item;
		}
	
	      public override string ToString()
		  {
			// Produces {Name : value} pairs in column order, each followed by a space.
			string rowString = string.Empty;
			rowString += "{Game : "+_Game.ToString()+"} ";
			rowString += "{Mode : "+_Mode.ToString()+"} ";
			rowString += "{Difficulty : "+_Difficulty.ToString()+"} ";
			rowString += "{GoalItem : "+_GoalItem.ToString()+"} ";
			rowString += "{Background : "+_Background.ToString()+"} ";
			rowString += "{Mirrored : "+_Mirrored.ToString()+"} ";
			rowString += "{Unlock : "+_Unlock.ToString()+"} ";
			return rowString;
	      }
	  }
	
}
