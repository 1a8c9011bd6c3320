using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// A hidden-object customer: its CharacterID value and its patience, the seconds each of its
	/// hearts lasts.
	/// </summary>
	[Serializable]
	public class CharacterDataRow : IGoogle2uRow
	{
		public int _ID;
		public float _Patience;

		// For JSON copies (Utilities.DeepCopy).
		public CharacterDataRow()
		{
		}

		public CharacterDataRow(string __STRING_ID, string __ID, string __Patience)
		{
			_ID = RowParse.Int(__ID, "ID");
			_Patience = RowParse.Float(__Patience, "Patience");
		}

		public int Length
		{
			get { return 2; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		public string GetStringDataByIndex(int index)
		{
			switch (index)
			{
			case 0: return _ID.ToString();
			case 1: return _Patience.ToString();
			}
			return string.Empty;
		}

		public string GetStringData(string colID)
		{
			switch (colID)
			{
			case "ID": return GetStringDataByIndex(0);
			case "Patience": return GetStringDataByIndex(1);
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// Customer characters, found by _ID (HOCustomer): the customers 1 to 12 and the VIPs 20 to 24.
	/// </summary>
	public sealed class CharacterData : IGoogle2uDB
	{
		// The value of each member is its index in Rows.
		public enum rowIds
		{
			row1, row2, row3, row4, row5, row6, row7, row8, row9, row10,
			row11, row12, row13, row14, row15, row16, row17
		}

		public string[] rowNames = {
			"row1", "row2", "row3", "row4", "row5", "row6", "row7", "row8", "row9", "row10",
			"row11", "row12", "row13", "row14", "row15", "row16", "row17"
		};

		public List<CharacterDataRow> Rows = new List<CharacterDataRow>();

		private CharacterData()
		{
			// Customers (CharacterID 1 to 12)
			Rows.Add(new CharacterDataRow("row1", "1", "10"));
			Rows.Add(new CharacterDataRow("row2", "2", "10"));
			Rows.Add(new CharacterDataRow("row3", "3", "10"));
			Rows.Add(new CharacterDataRow("row4", "4", "10"));
			Rows.Add(new CharacterDataRow("row5", "5", "10"));
			Rows.Add(new CharacterDataRow("row6", "6", "10"));
			Rows.Add(new CharacterDataRow("row7", "7", "10"));
			Rows.Add(new CharacterDataRow("row8", "8", "10"));
			Rows.Add(new CharacterDataRow("row9", "9", "10"));
			Rows.Add(new CharacterDataRow("row10", "10", "10"));
			Rows.Add(new CharacterDataRow("row11", "11", "10"));
			Rows.Add(new CharacterDataRow("row12", "12", "10"));
			// VIP customers
			Rows.Add(new CharacterDataRow("row13", "20", "8"));
			Rows.Add(new CharacterDataRow("row14", "21", "8"));
			Rows.Add(new CharacterDataRow("row15", "22", "8"));
			Rows.Add(new CharacterDataRow("row16", "23", "8"));
			Rows.Add(new CharacterDataRow("row17", "24", "8"));
		}

		public static CharacterData Instance
		{
			get { return NestedCharacterData.instance; }
		}

		class NestedCharacterData
		{
			// The explicit static constructor builds the table on the first read of Instance.
			static NestedCharacterData()
			{
			}

			internal static readonly CharacterData instance = new CharacterData();
		}

		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			return GetRow(in_RowString);
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			return GetRow(in_RowID);
		}

		public CharacterDataRow GetRow(rowIds in_RowID)
		{
			CharacterDataRow row = null;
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

		public CharacterDataRow GetRow(string in_RowString)
		{
			CharacterDataRow row = null;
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
