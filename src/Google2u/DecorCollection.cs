using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// A set of decor options of one room; owning them all lets the player claim _Prize ("amount
	/// type"). _Decors names the pieces and tells the sets apart.
	/// </summary>
	[Serializable]
	public class DecorCollectionRow : IGoogle2uRow
	{
		public int _RoomIdx;
		public string _Name;
		public string _Decors;
		public List<int> _CategoryIdx;
		public List<int> _OptionsIdx;
		public string _Prize;

		// For JSON copies (Utilities.DeepCopy, used by WCraft).
		public DecorCollectionRow()
		{
		}

		public DecorCollectionRow(string __STRING_ID, string __RoomIdx, string __Name, string __Decors, string __CategoryIdx, string __OptionsIdx, string __Prize)
		{
			_RoomIdx = RowParse.Int(__RoomIdx, "RoomIdx");
			_Name = __Name.Trim();
			_Decors = __Decors.Trim();
			_CategoryIdx = RowParse.IntList(__CategoryIdx, "CategoryIdx");
			_OptionsIdx = RowParse.IntList(__OptionsIdx, "OptionsIdx");
			_Prize = __Prize.Trim();
		}

		public int Length
		{
			get { return 6; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		public string GetStringDataByIndex(int index)
		{
			switch (index)
			{
			case 0: return _RoomIdx.ToString();
			case 1: return _Name;
			case 2: return _Decors;
			case 3: return _CategoryIdx.ToString();
			case 4: return _OptionsIdx.ToString();
			case 5: return _Prize;
			}
			return string.Empty;
		}

		public string GetStringData(string colID)
		{
			switch (colID)
			{
			case "RoomIdx": return GetStringDataByIndex(0);
			case "Name": return GetStringDataByIndex(1);
			case "Decors": return GetStringDataByIndex(2);
			case "CategoryIdx": return GetStringDataByIndex(3);
			case "OptionsIdx": return GetStringDataByIndex(4);
			case "Prize": return GetStringDataByIndex(5);
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// Decor collections, grouped by room in room order: WCraft and ItemDecorCollectionController
	/// find a room's rows by counting the rows of the rooms before it, and
	/// playerData.claimedDecorCollection is indexed by row.
	/// </summary>
	public sealed class DecorCollection : IGoogle2uDB
	{
		// The value of each member is its index in Rows.
		public enum rowIds
		{
			row1, row2, row3, row4, row5, row6, row7
		}

		public string[] rowNames = {
			"row1", "row2", "row3", "row4", "row5", "row6", "row7"
		};

		public List<DecorCollectionRow> Rows = new List<DecorCollectionRow>();

		private DecorCollection()
		{
			// Living Room
			Rows.Add(new DecorCollectionRow("row1", "0", "Basic Lamp Collection", "Wall Lamp #1|Cabinet Lamps #1|Art Lamp #1|Hanging Lamp #1", "0|6|7|11", "0|0|0|0", "500 money"));
			Rows.Add(new DecorCollectionRow("row2", "0", "Cozy Lounge Collection", "Armchairs #2|Coffee Table #2|Sofa #2|Side Table #2", "1|2|3|4", "1|1|1|1", "10 gem"));
			Rows.Add(new DecorCollectionRow("row3", "0", "Premium Lamp Collection", "Wall Lamp #8|Cabinet Lamps #8|Art Lamp #8|Hanging Lamp #8", "0|6|7|11", "7|7|7|7", "30 gem"));
			// Bedroom
			Rows.Add(new DecorCollectionRow("row4", "1", "Basic Bedroom Collection", "Bed #1|Chair #1|Rugs #1|Side Table #1", "0|1|2|3", "0|0|0|0", "500 money"));
			Rows.Add(new DecorCollectionRow("row5", "1", "Bright Night Collection", "Side Lamp #2|Standing Lamp #2", "4|5", "1|1", "10 gem"));
			// Study Room
			Rows.Add(new DecorCollectionRow("row6", "2", "Basic Study Collection", "Table #1|Chair #1|Bookcase #1|Small Table #1", "0|1|2|3", "0|0|0|0", "500 money"));
			Rows.Add(new DecorCollectionRow("row7", "2", "Reading Corner Collection", "Desk Lamp #2|Armchairs #2|Standing Lamp #2", "4|8|9", "1|1|1", "10 gem"));
		}

		public static DecorCollection Instance
		{
			get { return NestedDecorCollection.instance; }
		}

		class NestedDecorCollection
		{
			// The explicit static constructor builds the table on the first read of Instance.
			static NestedDecorCollection()
			{
			}

			internal static readonly DecorCollection instance = new DecorCollection();
		}

		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			return GetRow(in_RowString);
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			return GetRow(in_RowID);
		}

		public DecorCollectionRow GetRow(rowIds in_RowID)
		{
			DecorCollectionRow row = null;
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

		public DecorCollectionRow GetRow(string in_RowString)
		{
			DecorCollectionRow row = null;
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
