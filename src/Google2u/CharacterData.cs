using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// A hidden-object customer: its CharacterID value and its patience, the seconds each of its
	/// hearts lasts.
	/// </summary>
	[Serializable]
	public class CharacterDataRow
	{
		public int _ID;
		public float _Patience;

		public CharacterDataRow(string __STRING_ID, string __ID, string __Patience)
		{
			_ID = RowParse.Int(__ID, "ID");
			_Patience = RowParse.Float(__Patience, "Patience");
		}
	}

	/// <summary>
	/// Customer characters, found by _ID (HOCustomer): the customers 1 to 12 and the VIPs 20 to 24.
	/// </summary>
	public sealed class CharacterData
	{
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
	}
}
