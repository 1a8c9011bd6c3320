using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// A set of decor options of one room; owning them all lets the player claim _Prize ("amount
	/// type"). _Decors names the pieces and tells the sets apart.
	/// </summary>
	[Serializable]
	public class DecorCollectionRow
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
	}

	/// <summary>
	/// Decor collections, grouped by room in room order: WCraft and ItemDecorCollectionController
	/// find a room's rows by counting the rows of the rooms before it, and
	/// playerData.claimedDecorCollection is indexed by row.
	/// </summary>
	public sealed class DecorCollection
	{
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
	}
}
