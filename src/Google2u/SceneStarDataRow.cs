/*
 * Parses one row of scene settings from raw cell strings and exposes it through IGoogle2uRow. The
 * constructor splits '|' cells into string lists and parses two integers and a comma-separated
 * float list under the invariant culture. Each parse failure is logged to the Unity console.
 * Length, the indexer, GetStringDataByIndex and GetStringData read the same five columns,
 * HOGameMode through DropRegularChance, by position or by name.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Globalization;
using System.Xml.Serialization;

namespace Google2u
{
[Serializable]
public class SceneStarDataRow :IGoogle2uRow{
 		public List<string> _HOGameMode;
		public int _BonusModeEnergyCost;
		public int _ExpReward;
		public List<string> _DropRegular;
		/// <summary>
		/// Holds one value per comma-separated entry, with NaN where an entry fails to parse, so
		/// positions match the cell's entries.
		/// </summary>
		public List<float> _DropRegularChance;
		
		public SceneStarDataRow(string __STRING_ID, 
			string __HOGameMode, 
			string __BonusModeEnergyCost, 
			string __ExpReward, 
			string __DropRegular, 
			string __DropRegularChance)
		{
			// The lists are created first so an empty cell leaves an empty list, never null.
			this._HOGameMode = new List<string>();
		
			this._DropRegular = new List<string>();
		
			this._DropRegularChance = new List<float>();
		
		
		
			string[] __HOGameMode_Array = __HOGameMode.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__HOGameMode_Array.Length; i++)
			{
				this._HOGameMode.Add(__HOGameMode_Array[i].Trim());
			}
		
		
			// On failure the error is logged and the field stays 0; NumberStyles.Any reads "1,000"
			// as 1000.
			int _BonusModeEnergyCostNumber = 0;
			if( Int32.TryParse(__BonusModeEnergyCost, NumberStyles.Any, CultureInfo.InvariantCulture, out _BonusModeEnergyCostNumber) )
			{
				this._BonusModeEnergyCost = _BonusModeEnergyCostNumber;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _BonusModeEnergyCost string: " + __BonusModeEnergyCost + " to int");
			}
		
			int _ExpRewardNumber = 0;
			if( Int32.TryParse(__ExpReward, NumberStyles.Any, CultureInfo.InvariantCulture, out _ExpRewardNumber) )
			{
				this._ExpReward = _ExpRewardNumber;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _ExpReward string: " + __ExpReward + " to int");
			}
		
		
			string[] __DropRegular_Array = __DropRegular.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__DropRegular_Array.Length; i++)
			{
				this._DropRegular.Add(__DropRegular_Array[i].Trim());
			}
		
		
			// Commas are split out before parsing, so "10,2.5,x" gives [10, 2.5, NaN] and one
			// logged error.
			float _DropRegularChanceNumber = 0;
			string[] __DropRegularChance_Array = __DropRegularChance.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__DropRegularChance_Array.Length; i++)
			{
				if( float.TryParse(__DropRegularChance_Array[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _DropRegularChanceNumber) )
				{
					this._DropRegularChance.Add(_DropRegularChanceNumber);
				}
				else
				{
					this._DropRegularChance.Add(float.NaN);
					UnityEngine.Debug.LogError("Failed To Convert _DropRegularChance string: " + __DropRegularChance_Array[i] + " to float");
				}
			}
		
			
		}
		
	/// <summary>
	/// Has to match the five cases, 0 to 4, in GetStringDataByIndex.
	/// </summary>
	public int Length
	{
		get{ return 5;}
	}

	public string this[int i]
	{
		get
		{
			return GetStringDataByIndex(i);
		}
	}

	/// <summary>
	/// An index outside 0 to 4 returns an empty string; list columns give List&lt;T&gt;.ToString
	/// output, the type name.
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
		string colString = string.Empty;
		switch(index)
		{
			case 0:
				colString = this._HOGameMode.ToString(); break;
			case 1:
				colString = this._BonusModeEnergyCost.ToString(); break;
			case 2:
				colString = this._ExpReward.ToString(); break;
			case 3:
				colString = this._DropRegular.ToString(); break;
			case 4:
				colString = this._DropRegularChance.ToString(); break;
		}
		return colString;
	}

	/// <summary>
	/// The names are case-sensitive and lack the field's underscore; an unknown name returns an
	/// empty string.
	/// </summary>
	public string GetStringData(string colID)
	{
		string colString = string.Empty;
		switch(colID)
		{
			case "HOGameMode":
				colString = this._HOGameMode.ToString(); break;
			case "BonusModeEnergyCost":
				colString = this._BonusModeEnergyCost.ToString(); break;
			case "ExpReward":
				colString = this._ExpReward.ToString(); break;
			case "DropRegular":
				colString = this._DropRegular.ToString(); break;
			case "DropRegularChance":
				colString = this._DropRegularChance.ToString(); break;
		}
		return colString;
	}
	
	/// <summary>
	/// Joins "{Column : value} " pairs in column order, each followed by a space.
	/// </summary>
	public override string ToString ()
	{
		string rowDebugString = string.Empty;
		
		rowDebugString = rowDebugString + "{HOGameMode : " + this._HOGameMode.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{BonusModeEnergyCost : " + this._BonusModeEnergyCost.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{ExpReward : " + this._ExpReward.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{DropRegular : " + this._DropRegular.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{DropRegularChance : " + this._DropRegularChance.ToString() + "} ";
		
		return rowDebugString;
	}
}
}
