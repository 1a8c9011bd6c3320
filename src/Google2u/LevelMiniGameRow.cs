/*
 * Holds one row of level mini-game data. The constructor trims the four text columns and parses
 * the difficulty column with the invariant culture. The accessors then return each column as a
 * string, either by position from 0 to 4 (matching Length) or by column name. An unknown index or
 * name yields an empty string.
 */
using UnityEngine;
using Google2u;
using System;

namespace Google2u
{
	[System.Serializable]
	public class LevelMiniGameRow : IGoogle2uRow
	{
		public string _Game;
		public string _Mode;
		public int _Difficulty;
		public string _GoalItem;
		public string _Unlock;
		
		public LevelMiniGameRow(string __STRING_ID, string __Game, string __Mode, string __Difficulty, string __GoalItem, string __Unlock)
		{
			_Game = __Game.Trim();
			_Mode = __Mode.Trim();
			int _Difficulty_Int;
			// NumberStyles.Any accepts forms like "1,000" as 1000. If parsing fails, the error is
			// only logged and _Difficulty keeps its default of 0.
			if(int.TryParse(__Difficulty, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _Difficulty_Int))
			   _Difficulty = _Difficulty_Int;
			else
				Debug.LogError("Failed To Convert _Difficulty string: " + __Difficulty + " to int");
			_GoalItem = __GoalItem.Trim();
			_Unlock = __Unlock.Trim();
		}
		
		/// <summary>
		/// Must stay equal to the number of cases in GetStringDataByIndex, so indices 0 to Length-1
		/// all return data.
		/// </summary>
		public int Length
		{
			get{ return 5;}
		}
		
		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}
		
		public string GetStringDataByIndex(int index)
		{	
			
			string _Data = string.Empty;
			
			switch (index)
			{
			case 0:
				_Data = _Game.ToString();
				break;
			case 1:
				_Data = _Mode.ToString();
				break;
			case 2:
				_Data = _Difficulty.ToString();
				break;
			case 3:
				_Data = _GoalItem.ToString();
				break;
			case 4:
				_Data = _Unlock.ToString();
				break;
			}
			
			return _Data;
		}
		
		/// <summary>
		/// Names match case-sensitively, so "game" returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{	
			
			string _Data = string.Empty;
			
			switch (colID)
			{
			case "Game":
				_Data = _Game.ToString();
				break;
			case "Mode":
				_Data = _Mode.ToString();
				break;
			case "Difficulty":
				_Data = _Difficulty.ToString();
				break;
			case "GoalItem":
				_Data = _GoalItem.ToString();
				break;
			case "Unlock":
				_Data = _Unlock.ToString();
				break;
			}
			
			return _Data;
		}
		
		
		/// <summary>
		/// Output looks like "{Game : X} {Mode : Y} ..." and ends with a trailing space.
		/// </summary>
		public override string ToString()
		{            
			string _Data = string.Empty;
			
			_Data += "{Game : " + _Game.ToString() +"} ";
			_Data += "{Mode : " + _Mode.ToString() +"} ";
			_Data += "{Difficulty : " + _Difficulty.ToString() +"} ";
			_Data += "{GoalItem : " + _GoalItem.ToString() +"} ";
			_Data += "{Unlock : " + _Unlock.ToString() +"} ";
			
			return _Data;
			
		}
	}
}
