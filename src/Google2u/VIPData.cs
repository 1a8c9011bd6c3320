/*
 * Turns rows of text cells into typed VIP level records and holds a fixed ten-row table of them.
 * VIPDataRow parses each numeric cell with the invariant culture and splits the reward cell on
 * '|'. VIPData fills Rows in its private constructor and exposes one lazily built instance through
 * a nested holder class. Its lookups turn a rowIds name or value into a position in Rows, so the
 * order of rowIds must match the order of the Add calls.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Google2u
{
[System.Serializable]
public class VIPDataRow : IGoogle2uRow
{

	public int _Level;	//level
	public float _SpendingNeeded;	//spending_needed
	public float _MaxEnergyAdd;	//max_energy_add
	public float _EnergyRestoreRate;	//energy_restore_rate
	public float _DropRareItemAdd;	//drop_rare_item_add
	public float _ExpAdd;	//exp_add
	public List<string> _Reward;	//reward

	/// <summary>
	/// When a cell fails to parse, an error is logged and the field keeps its default of 0. Because
	/// the culture is fixed, "5.99" reads as 5.99 whatever the device locale is.
	/// </summary>
	public VIPDataRow(string __STRING_ID, string __Level, string __SpendingNeeded, string __MaxEnergyAdd, string __EnergyRestoreRate, string __DropRareItemAdd, string __ExpAdd, string __Reward)
	{
		// Created before parsing starts and filled from the reward cell at the end.
		this._Reward = new List<string>();
		int __Level_parsedValue;
		if (int.TryParse(__Level, NumberStyles.Any, CultureInfo.InvariantCulture, out __Level_parsedValue)) 
		{
			this._Level = __Level_parsedValue;
		}
		else
		{
			UnityEngine.Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
		}
		float __SpendingNeeded_parsedValue;
		if (float.TryParse(__SpendingNeeded, NumberStyles.Any, CultureInfo.InvariantCulture, out __SpendingNeeded_parsedValue)) 
		{
			this._SpendingNeeded = __SpendingNeeded_parsedValue;
		}
		else
		{
			UnityEngine.Debug.LogError("Failed To Convert _SpendingNeeded string: " + __SpendingNeeded + " to float");
		}
		float __MaxEnergyAdd_parsedValue;
		if (float.TryParse(__MaxEnergyAdd, NumberStyles.Any, CultureInfo.InvariantCulture, out __MaxEnergyAdd_parsedValue)) 
		{
			this._MaxEnergyAdd = __MaxEnergyAdd_parsedValue;
		}
		else
		{
			UnityEngine.Debug.LogError("Failed To Convert _MaxEnergyAdd string: " + __MaxEnergyAdd + " to float");
		}
		float __EnergyRestoreRate_parsedValue;
		if (float.TryParse(__EnergyRestoreRate, NumberStyles.Any, CultureInfo.InvariantCulture, out __EnergyRestoreRate_parsedValue)) 
		{
			this._EnergyRestoreRate = __EnergyRestoreRate_parsedValue;
		}
		else
		{
			UnityEngine.Debug.LogError("Failed To Convert _EnergyRestoreRate string: " + __EnergyRestoreRate + " to float");
		}
		float __DropRareItemAdd_parsedValue;
		if (float.TryParse(__DropRareItemAdd, NumberStyles.Any, CultureInfo.InvariantCulture, out __DropRareItemAdd_parsedValue)) 
		{
			this._DropRareItemAdd = __DropRareItemAdd_parsedValue;
		}
		else
		{
			UnityEngine.Debug.LogError("Failed To Convert _DropRareItemAdd string: " + __DropRareItemAdd + " to float");
		}
		float __ExpAdd_parsedValue;
		if (float.TryParse(__ExpAdd, NumberStyles.Any, CultureInfo.InvariantCulture, out __ExpAdd_parsedValue)) 
		{
			this._ExpAdd = __ExpAdd_parsedValue;
		}
		else
		{
			UnityEngine.Debug.LogError("Failed To Convert _ExpAdd string: " + __ExpAdd + " to float");
		}
		// Splits on '|', drops empty pieces and trims each one. "5000 money|50 gem|500 materials"
		// gives three entries, and "a||b" gives two.
		var tempSplitReward = __Reward.Split("|".ToCharArray(),System.StringSplitOptions.RemoveEmptyEntries);
		for(int index = 0; index < tempSplitReward.Length;index++)
		{
			this._Reward.Add(tempSplitReward[index].Trim());
		}

	}
	
	/// <summary>
	/// Indices 0–6 follow the column order and match Length. Any other index returns an empty
	/// string.
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
		string rtn = string.Empty;
		switch(index)
		{
		case 0: rtn = this._Level.ToString();
			break;
		case 1: rtn = this._SpendingNeeded.ToString();
			break;
		case 2: rtn = this._MaxEnergyAdd.ToString();
			break;
		case 3: rtn = this._EnergyRestoreRate.ToString();
			break;
		case 4: rtn = this._DropRareItemAdd.ToString();
			break;
		case 5: rtn = this._ExpAdd.ToString();
			break;
		case 6: rtn = this._Reward.ToString();
			break;
		}
		return rtn;
	}

	/// <summary>
	/// Column names must match exactly, including case. An unknown name returns an empty string.
	/// </summary>
	public string GetStringData(string colID)
	{
		string rtn = string.Empty; 
		switch(colID)
		{
		case "Level": rtn = this._Level.ToString();
			break;
		case "SpendingNeeded": rtn = this._SpendingNeeded.ToString();
			break;
		case "MaxEnergyAdd": rtn = this._MaxEnergyAdd.ToString();
			break;
		case "EnergyRestoreRate": rtn = this._EnergyRestoreRate.ToString();
			break;
		case "DropRareItemAdd": rtn = this._DropRareItemAdd.ToString();
			break;
		case "ExpAdd": rtn = this._ExpAdd.ToString();
			break;
		case "Reward": rtn = this._Reward.ToString();
			break;
		}
		return rtn;
	}

	/// <summary>
	/// Joins one "{Name : value} " chunk per column, in column order.
	/// </summary>
	public override string ToString ()
	{
		string rtn = string.Empty;
		rtn += "{Level : " + this._Level.ToString() + "} ";
		rtn += "{SpendingNeeded : " + this._SpendingNeeded.ToString() + "} ";
		rtn += "{MaxEnergyAdd : " + this._MaxEnergyAdd.ToString() + "} ";
		rtn += "{EnergyRestoreRate : " + this._EnergyRestoreRate.ToString() + "} ";
		rtn += "{DropRareItemAdd : " + this._DropRareItemAdd.ToString() + "} ";
		rtn += "{ExpAdd : " + this._ExpAdd.ToString() + "} ";
		rtn += "{Reward : " + this._Reward.ToString() + "} ";

		return rtn;
	}

	/// <summary>
	/// Equal to the number of cases in GetStringDataByIndex, which the indexer relies on.
	/// </summary>
	public int Length {
		get {
			return 7;
		}
	}
	
	public string this[int i]
	{
		get {
			return GetStringDataByIndex(i);
		}
	}
}

public sealed class VIPData : IGoogle2uDB
{
	/// <summary>
	/// Each value is a position in Rows: row1 = 0 picks the first row added in the constructor.
	/// </summary>
	public enum rowIds {
		row1	= 0,	//row1
		row2	= 1,	//row2
		row3	= 2,	//row3
		row4	= 3,	//row4
		row5	= 4,	//row5
		row6	= 5,	//row6
		row7	= 6,	//row7
		row8	= 7,	//row8
		row9	= 8,	//row9
		row10	= 9,	//row10
	}
	
	/// <summary>
	/// Holds the same names, in the same order, as rowIds.
	/// </summary>
	public string[] rowNames = new string[]{ "row1", "row2", "row3", "row4", "row5", "row6", "row7", "row8", "row9", "row10", };

	/// <summary>
	/// Called only by NestedVIPData. The Add order here decides which row each rowIds value points
	/// to.
	/// </summary>
	private VIPData () 
	{
		Rows.Add(new VIPDataRow("row1", "1", "5.99", "0", "160", "0", "0.02", "1500 money"));
		Rows.Add(new VIPDataRow("row2", "2", "15.98", "0.05", "150", "0", "0.04", "2000 money"));
		Rows.Add(new VIPDataRow("row3", "3", "35.97", "0.05", "140", "0.025", "0.07", "100 materials"));
		Rows.Add(new VIPDataRow("row4", "4", "65.96", "0.1", "130", "0.025", "0.1", "25 gem"));
		Rows.Add(new VIPDataRow("row5", "5", "105.95", "0.1", "120", "0.05", "0.13", "2 tortoise token"));
		Rows.Add(new VIPDataRow("row6", "6", "155.94", "0.15", "110", "0.05", "0.16", "50 gem"));
		Rows.Add(new VIPDataRow("row7", "7", "215.93", "0.15", "100", "0.075", "0.19", "10 magnet"));
		Rows.Add(new VIPDataRow("row8", "8", "295.92", "0.2", "90", "0.075", "0.22", "2 sheep token"));
		Rows.Add(new VIPDataRow("row9", "9", "395.91", "0.2", "80", "0.1", "0.25", "3 express pass"));
		Rows.Add(new VIPDataRow("row10", "10", "595.9", "0.3", "50", "0.15", "0.3", "5000 money|50 gem|500 materials"));
	}

	public static VIPData Instance {
		get {
			return NestedVIPData.instance;
		}
	}

	/// <summary>
	/// The empty static constructor makes the CLR create instance when NestedVIPData is first used,
	/// which happens on the first read of Instance.
	/// </summary>
	private class NestedVIPData
	{
		static NestedVIPData () {}
		
		internal static readonly VIPData instance = new VIPData();
	}
	
	/// <summary>
	/// Field initializers run before the constructor body, so this list already exists when the Add
	/// calls run.
	/// </summary>
	public List<VIPDataRow> Rows = new List<VIPDataRow>();

	/// <summary>
	/// Enum.Parse takes a name such as "row3", giving 2 and so the third row. It also takes a
	/// numeric string. An unknown name is caught and logged and gives null. An out-of-range number
	/// is caught too, since ArgumentOutOfRangeException derives from ArgumentException.
	/// </summary>
	public IGoogle2uRow GetGenRow(string in_RowString)
	{
		IGoogle2uRow rtn = null;
		try
		{
			rtn = this.Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (System.ArgumentException)
		{
			UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}
		return rtn;
	}

	/// <summary>
	/// The enum value is used directly as the list index, so row10 maps to index 9.
	/// </summary>
	public IGoogle2uRow GetGenRow(rowIds in_RowID)
	{
		IGoogle2uRow rtn = null;
		try
		{
			rtn = this.Rows[(int) in_RowID];
		}
		catch (System.Collections.Generic.KeyNotFoundException e)
		{
			UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return rtn;
	}

	public VIPDataRow GetRow(rowIds in_RowID)
	{
		VIPDataRow rtn = null;
		try
		{
			rtn = this.Rows[(int) in_RowID];
		}
		catch (System.Collections.Generic.KeyNotFoundException e)
		{
			UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return rtn;
	}

	/// <summary>
	/// Same lookup as the string overload of GetGenRow, but it returns the concrete row type.
	/// </summary>
	public VIPDataRow GetRow(string in_RowString)
	{
		VIPDataRow rtn = null;
		try
		{
			rtn = this.Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString) ];
		}
		catch (System.ArgumentException)
		{
			UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}
		return rtn;
	}
}
}
