/*
 * Holds a fixed table of 60 player-level rows, each parsed from strings into typed fields, and
 * serves them by row id. PlayerLevelRow converts one row's text cells in its constructor and
 * exposes them again as strings by column position or by column name. PlayerLevel is a singleton
 * whose private constructor builds every row in order, so a row's position in Rows equals the
 * numeric value of its rowIds member. Lookups either cast the enum directly or parse a row-name
 * string with Enum.Parse, and both index into that shared list.
 */
using UnityEngine; using System.Collections;
using System.Collections.Generic;
using System.Globalization;
 
namespace Google2u{
/// <summary>
/// One row of the table. The fields are public so Unity can serialize them. Each int field holds 0
/// when its cell fails to parse, and _Reward is always a list, possibly empty.
/// </summary>
[System.Serializable]
public class PlayerLevelRow : IGoogle2uRow {

	// Columns

	// GoalPrestige (int)
	public int _GoalPrestige;
	// Reward (List<string>)
	public List<string> _Reward;
	// RoomIdx (int)
	public int _RoomIdx;
	// Level (int)
	public int _Level;
	// BonusGem (int)
	public int _BonusGem;

	/// <summary>
	/// Parses each cell in column order. A cell that int.TryParse rejects is logged with
	/// Debug.LogError and its field keeps the default 0, so bad numbers never make construction
	/// throw. NumberStyles.Any with the invariant culture accepts forms such as " 1,000 ", giving
	/// 1000. __Reward must be non-null, because Split is called on it.
	/// </summary>
	public PlayerLevelRow(string __STRING_ID, string __GoalPrestige, string __Reward, string __RoomIdx, string __Level, string __BonusGem) {

		// GoalPrestige (int)
		int tempGoalPrestige;
		if (int.TryParse(__GoalPrestige, NumberStyles.Any, CultureInfo.InvariantCulture, out tempGoalPrestige)) {
			this._GoalPrestige = tempGoalPrestige;
		} else {
			Debug.LogError("Failed To Convert _GoalPrestige string: " + __GoalPrestige + " to int");
		}

		// Reward (List<string>)
		_Reward = new List<string>();
		// Splits on '|' and drops empty pieces, then trims each piece. "60 gem|10 magnifier|1
		// large package" gives three entries. An empty cell, as in the Level 20 rows, gives an
		// empty list rather than null.
		string[] temp_Reward = __Reward.Split("|".ToCharArray(),System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < temp_Reward.Length; ++i) {
			_Reward.Add(temp_Reward[i].Trim());
		}

		// RoomIdx (int)
		int tempRoomIdx;
		if (int.TryParse(__RoomIdx, NumberStyles.Any, CultureInfo.InvariantCulture, out tempRoomIdx)) {
			this._RoomIdx = tempRoomIdx;
		} else {
			Debug.LogError("Failed To Convert _RoomIdx string: " + __RoomIdx + " to int");
		}

		// Level (int)
		int tempLevel;
		if (int.TryParse(__Level, NumberStyles.Any, CultureInfo.InvariantCulture, out tempLevel)) {
			this._Level = tempLevel;
		} else {
			Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
		}

		// BonusGem (int)
		int tempBonusGem;
		if (int.TryParse(__BonusGem, NumberStyles.Any, CultureInfo.InvariantCulture, out tempBonusGem)) {
			this._BonusGem = tempBonusGem;
		} else {
			Debug.LogError("Failed To Convert _BonusGem string: " + __BonusGem + " to int");
		}
	}

	// From the Google2uRow Interface
	public int Length {
		get{
			// Matches the five cases handled by GetStringDataByIndex, indices 0 to 4.
			return 5;
		}
	}

	// From the Google2uRow Interface
	public string this[int i]
	{
		get
		{
			// Delegates to GetStringDataByIndex, so row[2] and GetStringDataByIndex(2) both return
			// RoomIdx.
			return GetStringDataByIndex(i);
		}
	}

	// From the Google2uRow Interface
	public string GetStringDataByIndex(int index)
	{	
		// Any index outside 0 to 4 matches no case and returns this empty string instead of
		// throwing.
		string data = string.Empty;
		switch (index)
		{

		case 0: {
			data = _GoalPrestige.ToString();
			break;
		}

		case 1: {
			data = _Reward.ToString();
			break;
		}

		case 2: {
			data = _RoomIdx.ToString();
			break;
		}

		case 3: {
			data = _Level.ToString();
			break;
		}

		case 4: {
			data = _BonusGem.ToString();
			break;
		}
		}
		return data;
	}

	// From the Google2uRow Interface
	public string GetStringData(string colID)
	{	
		string data = string.Empty;
		// Column names are matched exactly and case-sensitively. "level" or an unknown name falls
		// through and yields the empty string.
		switch (colID)
		{

		case "GoalPrestige": {
			data = _GoalPrestige.ToString();
			break;
		}

		case "Reward": {
			data = _Reward.ToString();
			break;
		}

		case "RoomIdx": {
			data = _RoomIdx.ToString();
			break;
		}

		case "Level": {
			data = _Level.ToString();
			break;
		}

		case "BonusGem": {
			data = _BonusGem.ToString();
			break;
		}
		}
		return data;
	}

	/// <summary>
	/// Builds space-separated {Name : value} pairs in the same column order as the indexer.
	/// </summary>
	public override string ToString(){
		string temp = string.Empty;

		temp += "{GoalPrestige : " + _GoalPrestige.ToString() + "} ";
		temp += "{Reward : " + _Reward.ToString() + "} ";
		temp += "{RoomIdx : " + _RoomIdx.ToString() + "} ";
		temp += "{Level : " + _Level.ToString() + "} ";
		temp += "{BonusGem : " + _BonusGem.ToString() + "} ";
		return temp;
	}

} // Class


/// <summary>
/// Full table plus enum-based and name-based lookup. Because the constructor is private, callers
/// obtain it only through Instance.
/// </summary>
public sealed class PlayerLevel : IGoogle2uDB {
	/// <summary>
	/// Member rowN has the value N-1, and that value is used directly as an index into Rows. The
	/// enum order must therefore stay aligned with the order of the Rows.Add calls.
	/// </summary>
	public enum rowIds{
		row1,
		row2,
		row3,
		row4,
		row5,
		row6,
		row7,
		row8,
		row9,
		row10,
		row11,
		row12,
		row13,
		row14,
		row15,
		row16,
		row17,
		row18,
		row19,
		row20,
		row21,
		row22,
		row23,
		row24,
		row25,
		row26,
		row27,
		row28,
		row29,
		row30,
		row31,
		row32,
		row33,
		row34,
		row35,
		row36,
		row37,
		row38,
		row39,
		row40,
		row41,
		row42,
		row43,
		row44,
		row45,
		row46,
		row47,
		row48,
		row49,
		row50,
		row51,
		row52,
		row53,
		row54,
		row55,
		row56,
		row57,
		row58,
		row59,
		row60
	};

	/// <summary>
	/// Parallel to rowIds: rowNames[i] is the name of the enum member whose value is i.
	/// </summary>
	public string[] rowNames = new string[] {
		"row1",
		"row2",
		"row3",
		"row4",
		"row5",
		"row6",
		"row7",
		"row8",
		"row9",
		"row10",
		"row11",
		"row12",
		"row13",
		"row14",
		"row15",
		"row16",
		"row17",
		"row18",
		"row19",
		"row20",
		"row21",
		"row22",
		"row23",
		"row24",
		"row25",
		"row26",
		"row27",
		"row28",
		"row29",
		"row30",
		"row31",
		"row32",
		"row33",
		"row34",
		"row35",
		"row36",
		"row37",
		"row38",
		"row39",
		"row40",
		"row41",
		"row42",
		"row43",
		"row44",
		"row45",
		"row46",
		"row47",
		"row48",
		"row49",
		"row50",
		"row51",
		"row52",
		"row53",
		"row54",
		"row55",
		"row56",
		"row57",
		"row58",
		"row59",
		"row60"
};

	/// <summary>
	/// Filled once by the private constructor. Index i holds the row that the constructor was given
	/// the name rowNames[i] for.
	/// </summary>
	public List<PlayerLevelRow> Rows = new List<PlayerLevelRow>();

	public static PlayerLevel Instance
	{
		// Returns the single instance held by the nested class, so every caller shares the same
		// list of rows.
		get { return NestedPlayerLevel.instance; }
	}

	// hiding the constructor since we are supposed to use it as a Singleton
	private PlayerLevel()
	 {
		// Rows are grouped by RoomIdx in blocks of 20, with Level 1 to 20 inside each block. A
		// row's index is therefore RoomIdx * 20 + Level - 1; for example, row21 (RoomIdx 1, Level
		// 1) sits at index 20. The first argument repeats the row's enum name.
		Rows.Add(new PlayerLevelRow("row1","50","100 money|2 magnifier","0","1","5"));
		Rows.Add(new PlayerLevelRow("row2","100","200 money|2 binoculars","0","2","5"));
		Rows.Add(new PlayerLevelRow("row3","200","300 money|2 magnet","0","3","5"));
		Rows.Add(new PlayerLevelRow("row4","300","10 gem|3 magnifier","0","4","5"));
		Rows.Add(new PlayerLevelRow("row5","400","10 gem|3 binoculars","0","5","5"));
		Rows.Add(new PlayerLevelRow("row6","550","10 gem|3 magnet","0","6","10"));
		Rows.Add(new PlayerLevelRow("row7","700","500 money|3 magnifier","0","7","10"));
		Rows.Add(new PlayerLevelRow("row8","800","800 money|3 binoculars","0","8","10"));
		Rows.Add(new PlayerLevelRow("row9","900","1000 money|3 magnet","0","9","10"));
		Rows.Add(new PlayerLevelRow("row10","1000","1200 money|4 magnet","0","10","10"));
		Rows.Add(new PlayerLevelRow("row11","2000","30 gem|5 magnifier","0","11","15"));
		Rows.Add(new PlayerLevelRow("row12","3000","30 gem|5 binoculars","0","12","15"));
		Rows.Add(new PlayerLevelRow("row13","3000","30 gem|5 magnet","0","13","15"));
		Rows.Add(new PlayerLevelRow("row14","4000","40 gem|1 small package","0","14","15"));
		Rows.Add(new PlayerLevelRow("row15","3500","40 gem|1 medium package","0","15","15"));
		Rows.Add(new PlayerLevelRow("row16","4000","40 gem|1 medium package","0","16","20"));
		Rows.Add(new PlayerLevelRow("row17","4000","60 gem|10 magnifier|1 large package","0","17","20"));
		Rows.Add(new PlayerLevelRow("row18","4000","60 gem|10 binoculars|1 large package","0","18","20"));
		Rows.Add(new PlayerLevelRow("row19","4000","60 gem|10 magnet|1 large package","0","19","25"));
		// Each room's Level 20 row has GoalPrestige 0, no reward entries and BonusGem 0.
		Rows.Add(new PlayerLevelRow("row20","0","","0","20","0"));
		Rows.Add(new PlayerLevelRow("row21","150","200 money|2 magnifier","1","1","5"));
		Rows.Add(new PlayerLevelRow("row22","200","300 money|2 binoculars","1","2","5"));
		Rows.Add(new PlayerLevelRow("row23","350","400 money|2 magnet","1","3","5"));
		Rows.Add(new PlayerLevelRow("row24","500","15 gem|3 magnifier","1","4","5"));
		Rows.Add(new PlayerLevelRow("row25","700","15 gem|3 binoculars","1","5","5"));
		Rows.Add(new PlayerLevelRow("row26","900","15 gem|3 magnet","1","6","10"));
		Rows.Add(new PlayerLevelRow("row27","1100","600 money|3 magnifier","1","7","10"));
		Rows.Add(new PlayerLevelRow("row28","1300","800 money|3 binoculars","1","8","10"));
		Rows.Add(new PlayerLevelRow("row29","1300","1000 money|3 magnet","1","9","10"));
		Rows.Add(new PlayerLevelRow("row30","1500","1200 money|5 magnet","1","10","10"));
		Rows.Add(new PlayerLevelRow("row31","1500","40 gem|5 magnifier","1","11","15"));
		Rows.Add(new PlayerLevelRow("row32","1500","40 gem|5 binoculars","1","12","15"));
		Rows.Add(new PlayerLevelRow("row33","2000","40 gem|5 magnet","1","13","15"));
		Rows.Add(new PlayerLevelRow("row34","2000","50 gem|1 small package","1","14","15"));
		Rows.Add(new PlayerLevelRow("row35","2000","50 gem|1 medium package","1","15","15"));
		Rows.Add(new PlayerLevelRow("row36","2000","50 gem|1 medium package","1","16","20"));
		Rows.Add(new PlayerLevelRow("row37","2500","75 gem|10 magnifier|1 large package","1","17","20"));
		Rows.Add(new PlayerLevelRow("row38","3000","75 gem|10 binoculars|1 large package","1","18","20"));
		Rows.Add(new PlayerLevelRow("row39","3000","75 gem|10 magnet|1 large package","1","19","25"));
		Rows.Add(new PlayerLevelRow("row40","0","","1","20","0"));
		Rows.Add(new PlayerLevelRow("row41","500","200 money|3 magnifier","2","1","5"));
		Rows.Add(new PlayerLevelRow("row42","800","300 money|3 binoculars","2","2","5"));
		Rows.Add(new PlayerLevelRow("row43","800","400 money|3 magnet","2","3","5"));
		Rows.Add(new PlayerLevelRow("row44","1200","18 gem|4 magnifier","2","4","5"));
		Rows.Add(new PlayerLevelRow("row45","1700","18 gem|4 binoculars","2","5","5"));
		Rows.Add(new PlayerLevelRow("row46","2000","18 gem|4 magnet","2","6","10"));
		Rows.Add(new PlayerLevelRow("row47","2000","800 money|4 magnifier","2","7","10"));
		Rows.Add(new PlayerLevelRow("row48","2000","1000 money|4 binoculars","2","8","10"));
		Rows.Add(new PlayerLevelRow("row49","2000","1200 money|4 magnet","2","9","10"));
		Rows.Add(new PlayerLevelRow("row50","2000","1500 money|6 magnet","2","10","10"));
		Rows.Add(new PlayerLevelRow("row51","2000","40 gem|6 magnifier","2","11","15"));
		Rows.Add(new PlayerLevelRow("row52","2000","40 gem|6 binoculars","2","12","15"));
		Rows.Add(new PlayerLevelRow("row53","2000","40 gem|6 magnet","2","13","15"));
		Rows.Add(new PlayerLevelRow("row54","2000","50 gem|1 small package","2","14","15"));
		Rows.Add(new PlayerLevelRow("row55","3000","50 gem|1 medium package","2","15","15"));
		Rows.Add(new PlayerLevelRow("row56","4000","50 gem|1 medium package","2","16","20"));
		Rows.Add(new PlayerLevelRow("row57","4000","75 gem|10 magnifier|1 large package","2","17","20"));
		Rows.Add(new PlayerLevelRow("row58","5000","75 gem|10 binoculars|1 large package","2","18","20"));
		Rows.Add(new PlayerLevelRow("row59","5800","75 gem|10 magnet|1 giant package","2","19","25"));
		Rows.Add(new PlayerLevelRow("row60","0","","2","20","0"));
    }

	// Doing this to make the singleton thread safe
	private class NestedPlayerLevel{
		/// <summary>
		/// Static readonly field of a nested class. The runtime runs type initialization once and
		/// thread-safely, so the private constructor runs exactly once.
		/// </summary>
		internal static readonly PlayerLevel instance = new PlayerLevel();
	}

	// From the Google2uDB Interface
	public IGoogle2uRow GetGenRow(string in_RowString){
		IGoogle2uRow item = null;
		try {
			// Enum.Parse is case-sensitive, so "Row5" fails. A numeric string also parses: "4"
			// picks index 4, which is row5. An unknown name throws an ArgumentException. A number
			// past the last row, such as "99", makes the list indexer throw
			// ArgumentOutOfRangeException, a subclass of ArgumentException. Both are caught here,
			// logged, and null is returned.
			item = Rows[(int)System.Enum.Parse(typeof(PlayerLevel.rowIds), in_RowString)];
		} catch (System.ArgumentException){
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}
        return item;
	}

	// From the Google2uDB Interface
	public IGoogle2uRow GetGenRow(rowIds in_RowID){
		IGoogle2uRow item = null;
		try{
			// Casts the enum to its underlying int and uses it as the list index, so row1 returns
			// Rows[0].
			item = Rows[(int)in_RowID];
		}
		catch (System.Collections.Generic.KeyNotFoundException e) 
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
        return item;
	}
	
	// GetRow functions to remove casting of value.
	public PlayerLevelRow GetRow(rowIds in_RowID){
		PlayerLevelRow item = null;
		try{
			// Same lookup as the enum overload of GetGenRow, but typed as PlayerLevelRow so
			// callers need no cast.
			item = Rows[(int)in_RowID];
		}
		catch (System.Collections.Generic.KeyNotFoundException e) 
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
        return item;
	}

	public PlayerLevelRow GetRow(string in_RowString){
		PlayerLevelRow item = null;
		try{
			// Same parsing and error handling as the string overload of GetGenRow: a rejected name
			// is logged and null is returned.
			item = Rows[(int)System.Enum.Parse(typeof(PlayerLevel.rowIds), in_RowString)];
		}
		catch (System.ArgumentException){
			Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}

        return item;
	}

} // DB
} // google2u
