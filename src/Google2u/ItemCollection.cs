/*
 * Defines two row types and one table of material items, all filled from literal strings in code.
 * ItemCollection's private constructor parses 54 ItemCollectionRow entries into Rows. Its lazily
 * built Instance answers lookups by rowIds value or row name, with each enum ordinal equal to a
 * list index. Each row converts its text columns to typed fields when constructed and serves them
 * back as strings by column position or column name. ItemCollectionDataRow follows the same access
 * pattern but splits three columns on '|' into lists of strings.
 */
namespace Google2u
{
	using System;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using UnityEngine;

	/// <summary>
	/// One item: a rarity level, a display name, a numeric id and a required room number, each
	/// parsed once in the constructor.
	/// </summary>
	[System.Serializable]
	public class ItemCollectionRow : IGoogle2uRow
	{
		public int _Rarity;
		public string _Name;
		public int _Id;
		public int _ReqRoom;

		/// <summary>
		/// Each numeric column is parsed with NumberStyles.Any under InvariantCulture, so
		/// surrounding spaces, a sign, thousands separators or a decimal point with a zero fraction
		/// are accepted. Text that fails to parse is logged and leaves the field at its default of
		/// 0 instead of throwing. The name is trimmed of outer whitespace.
		/// </summary>
		public ItemCollectionRow(string __STRING_ID, string __Rarity, string __Name ,string __Id ,string __ReqRoom)
			{
				int _Rarity_Out;
				if (int.TryParse(__Rarity, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _Rarity_Out))
				{
					this._Rarity = _Rarity_Out;
				}
				else
				{
					Debug.LogError("Failed To Convert _Rarity string: " + __Rarity + " to int");
				}
				this._Name = __Name.Trim();
				int _Id_Out;
				if (int.TryParse(__Id, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _Id_Out))
				{
					this._Id = _Id_Out;
				}
				else
				{
					Debug.LogError("Failed To Convert _Id string: " + __Id + " to int");
				}
				int _ReqRoom_Out;
				if (int.TryParse(__ReqRoom, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _ReqRoom_Out))
				{
					this._ReqRoom = _ReqRoom_Out;
				}
				else
				{
					Debug.LogError("Failed To Convert _ReqRoom string: " + __ReqRoom + " to int");
				}
			}

		/// <summary>
		/// Column count for indexed access; it has to match cases 0 to 3 in GetStringDataByIndex.
		/// </summary>
		public int Length
        {
            get
            {
                return 4;
            }
        }

        public string this[int i]
        {
            get
            {
                return GetStringDataByIndex(i);
            }
        }

        /// <summary>
        /// Maps a column position to its value as text, in the order Rarity, Name, Id, ReqRoom. Any
        /// other index returns an empty string rather than throwing.
        /// </summary>
        public string GetStringDataByIndex(int index)
		{
			string result = string.Empty;  
			switch (index)
			{
				case 0:
					result = _Rarity.ToString();
					break;
				case 1:
					result = _Name.ToString();
					break;
				case 2:
					result = _Id.ToString();
					break;
				case 3:
					result = _ReqRoom.ToString();
					break;
			} 
			return result;
		}

		/// <summary>
		/// Column names are matched exactly and case-sensitively, so "name" or "Name " gives an
		/// empty string, the same result as an unknown column.
		/// </summary>
		public string GetStringData(string colID)
		{
			string result = string.Empty;  
			switch (colID)
			{
				case "Rarity":
					result = _Rarity.ToString();
					break;
				case "Name":
					result = _Name.ToString();
					break;
				case "Id":
					result = _Id.ToString();
					break;
				case "ReqRoom":
					result = _ReqRoom.ToString();
					break;
			}
			return result; 
		}	

	    /// <summary>
	    /// Every field is wrapped in braces and followed by a space, so row1 prints as {Rarity : 0}
	    /// {Name : Glass} {Id : 0} {ReqRoom : 0} with a space at the end.
	    /// </summary>
	    public override string ToString()
		{
			string result = string.Empty;
			result += "{Rarity : " + _Rarity.ToString() + "} ";
			result += "{Name : " + _Name.ToString() + "} ";
			result += "{Id : " + _Id.ToString() + "} ";
			result += "{ReqRoom : " + _ReqRoom.ToString() + "} ";
			return result;
		}

	}

	public sealed class ItemCollection : IGoogle2uDB
	{
		/// <summary>
		/// Follows the order of rowIds and of the Add calls in the constructor, so index i names
		/// Rows[i].
		/// </summary>
		public string[] rowNames = new string[]{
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
			"row54"
		};

		public List<ItemCollectionRow> Rows = new List<ItemCollectionRow>();

		/// <summary>
		/// Ordinals run from 0 to 53, matching the positions of the 54 rows added in the
		/// constructor. Lookups rely on this to index Rows directly.
		/// </summary>
		public enum rowIds
		{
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
			row54
		}
		/// <summary>
		/// The Id column runs from 0 to 53 in add order, so an item's Id equals both its index in
		/// Rows and its rowIds ordinal. ReqRoom groups the rows: 0 for row1–row38, 1 for
		/// row39–row46 and 2 for row47–row54. Within each group, Rarity climbs from 0 to 3.
		/// Inserting a row anywhere but the end shifts every later index.
		/// </summary>
		private ItemCollection()
		{
			Rows.Add(new ItemCollectionRow("row1","0","Glass","0","0"));
			Rows.Add(new ItemCollectionRow("row2","0","Glue","1","0"));
			Rows.Add(new ItemCollectionRow("row3","0","Nut and Bolt","2","0"));
			Rows.Add(new ItemCollectionRow("row4","0","Polyurethane Foam","3","0"));
			Rows.Add(new ItemCollectionRow("row5","0","Balsa Foam","4","0"));
			Rows.Add(new ItemCollectionRow("row6","0","Stone","5","0"));
			Rows.Add(new ItemCollectionRow("row7","0","Glue Foam","6","0"));
			Rows.Add(new ItemCollectionRow("row8","0","Cotton","7","0"));
			Rows.Add(new ItemCollectionRow("row9","0","Faux Metal","8","0"));
			Rows.Add(new ItemCollectionRow("row10","0","Plywood","9","0"));
			Rows.Add(new ItemCollectionRow("row11","0","Maplewood","10","0"));
			Rows.Add(new ItemCollectionRow("row12","0","Clay","11","0"));
			Rows.Add(new ItemCollectionRow("row13","1","Aluminum","12","0"));
			Rows.Add(new ItemCollectionRow("row14","1","Iron","13","0"));
			Rows.Add(new ItemCollectionRow("row15","1","Bronze","14","0"));
			Rows.Add(new ItemCollectionRow("row16","1","Classic Edison Bulb","15","0"));
			Rows.Add(new ItemCollectionRow("row17","1","Oakwood","16","0"));
			Rows.Add(new ItemCollectionRow("row18","1","Faux Leather","17","0"));
			Rows.Add(new ItemCollectionRow("row19","1","Leather","18","0"));
			Rows.Add(new ItemCollectionRow("row20","1","Granite","19","0"));
			Rows.Add(new ItemCollectionRow("row21","1","Crystal","20","0"));
			Rows.Add(new ItemCollectionRow("row22","2","Melamine Paint","21","0"));
			Rows.Add(new ItemCollectionRow("row23","2","Steel","22","0"));
			Rows.Add(new ItemCollectionRow("row24","2","Super Glue","23","0"));
			Rows.Add(new ItemCollectionRow("row25","2","Varnish Paint","24","0"));
			Rows.Add(new ItemCollectionRow("row26","2","Gold Paint","25","0"));
			Rows.Add(new ItemCollectionRow("row27","2","Brilliance Glass","26","0"));
			Rows.Add(new ItemCollectionRow("row28","2","LED Bulb","27","0"));
			Rows.Add(new ItemCollectionRow("row29","2","Oil Paper","28","0"));
			Rows.Add(new ItemCollectionRow("row30","2","Ceramic","29","0"));
			Rows.Add(new ItemCollectionRow("row31","2","Fabric","30","0"));
			Rows.Add(new ItemCollectionRow("row32","2","Ink","31","0"));
			Rows.Add(new ItemCollectionRow("row33","2","Beads","32","0"));
			Rows.Add(new ItemCollectionRow("row34","3","Blackwood","33","0"));
			Rows.Add(new ItemCollectionRow("row35","3","Marble Stone","34","0"));
			Rows.Add(new ItemCollectionRow("row36","3","Silk","35","0"));
			Rows.Add(new ItemCollectionRow("row37","3","Titanium","36","0"));
			Rows.Add(new ItemCollectionRow("row38","3","Gold Metal","37","0"));
			Rows.Add(new ItemCollectionRow("row39","0","Polycarbonate Resin","38","1"));
			Rows.Add(new ItemCollectionRow("row40","0","Poliester","39","1"));
			Rows.Add(new ItemCollectionRow("row41","1","Faux Hide","40","1"));
			Rows.Add(new ItemCollectionRow("row42","1","Rubber","41","1"));
			Rows.Add(new ItemCollectionRow("row43","2","Wool","42","1"));
			Rows.Add(new ItemCollectionRow("row44","2","Basalt Stone","43","1"));
			Rows.Add(new ItemCollectionRow("row45","3","Faux Fur","44","1"));
			Rows.Add(new ItemCollectionRow("row46","3","Amber","45","1"));
			Rows.Add(new ItemCollectionRow("row47","0","Paper","46","2"));
			Rows.Add(new ItemCollectionRow("row48","0","Soil","47","2"));
			Rows.Add(new ItemCollectionRow("row49","1","Flowers","48","2"));
			Rows.Add(new ItemCollectionRow("row50","1","Stick","49","2"));
			Rows.Add(new ItemCollectionRow("row51","2","Spandex","50","2"));
			Rows.Add(new ItemCollectionRow("row52","2","Thread","51","2"));
			Rows.Add(new ItemCollectionRow("row53","3","Canvas","52","2"));
			Rows.Add(new ItemCollectionRow("row54","3","Melamine Resin","53","2"));
		}


		/// <summary>
		/// Holding the instance in a nested class delays building the 54 rows until Instance is
		/// first read. The runtime runs the type initializer once and thread-safely.
		/// </summary>
		private class NestedItemCollection
		{
			// Explicit static constructor to tell C# compiler
			// not to mark type as beforefieldinit
			static NestedItemCollection()
			{
			}

			internal static readonly ItemCollection instance = new ItemCollection();
		}

		public static ItemCollection Instance
		{
			get
			{
				return NestedItemCollection.instance;
			}
		}

		public IGoogle2uRow GetGenRow(string in_RowString)
        {
            IGoogle2uRow result = null;
            try
            {
                // Enum.Parse turns a name such as "row10" into ordinal 9, which indexes Rows. It
                // also accepts numbers, and an out-of-range value like "60" raises
                // ArgumentOutOfRangeException, a subclass of ArgumentException. Both failures
                // therefore reach the catch and yield null.
                result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return result;
        }

        public IGoogle2uRow GetGenRow(rowIds in_RowID)
        {
            IGoogle2uRow result = null;
            try
            {
                // The enum value is cast straight to a list index, with no name parsing; row54
                // gives index 53, the last row.
                result = Rows[(int)in_RowID];
            }
            catch (KeyNotFoundException e)
            {
                Debug.LogError(in_RowID + " not found: " + e.Message);
            }
            return result;
        }

        /// <summary>
        /// Same lookup as GetGenRow(rowIds), but typed as ItemCollectionRow so callers reach the
        /// fields without casting.
        /// </summary>
        public ItemCollectionRow GetRow(rowIds in_RowID)
		{
			ItemCollectionRow result = null; 
			try {
				result = Rows [(int)in_RowID];
			} catch (KeyNotFoundException e) {
				Debug.LogError(in_RowID+" not found: "+e.Message);
			}
			return result;
		}

		/// <summary>
		/// Same string lookup as GetGenRow(string); it logs and returns null when the name cannot
		/// be parsed or is out of range.
		/// </summary>
		public ItemCollectionRow GetRow(string in_RowString)
        {
            ItemCollectionRow result = null;
            try
            {
                result = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
            }
            catch (System.ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return result;
        }
    }

    /// <summary>
    /// A row whose Items, ExtraItems and Reward columns each hold several '|'-separated entries,
    /// stored as lists; the No column is a plain integer.
    /// </summary>
    [System.Serializable]
	public class ItemCollectionDataRow : IGoogle2uRow
	{
		public int _No;
		public string _Name;
		public System.Collections.Generic.List<string> _Items;
		public System.Collections.Generic.List<string> _ExtraItems;
		public System.Collections.Generic.List<string> _Reward;

		/// <summary>
		/// The lists are created before any parsing, so they exist even when a column yields no
		/// entries. No is parsed with NumberStyles.Integer, which allows only outer whitespace and
		/// a leading sign; a failure is logged and leaves 0.
		/// </summary>
		public ItemCollectionDataRow(string __STRING_ID, string __No, string __Name ,string __Items ,string __ExtraItems ,string __Reward)
			{
				this._Items = new System.Collections.Generic.List<string>();
				this._ExtraItems = new System.Collections.Generic.List<string>();
				this._Reward = new System.Collections.Generic.List<string>();
				int _No_Out;
				if (int.TryParse(__No, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out _No_Out))
				{
					this._No = _No_Out;
				}
				else
				{
					Debug.LogError("Failed To Convert _No string: " + __No + " to int");
				}
				this._Name = __Name.Trim();
				// Splitting drops empty pieces before trimming. So "A| B||C " gives A, B, C, but
				// "A| |B" keeps the lone space and trims it to an empty entry.
				string[] _Items_Split = __Items.Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
				for(int i = 0; i < _Items_Split.Length; i++)
				{
					this._Items.Add(_Items_Split[i].Trim());
				}
				string[] _ExtraItems_Split = __ExtraItems.Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
				for(int i = 0; i < _ExtraItems_Split.Length; i++)
				{
					this._ExtraItems.Add(_ExtraItems_Split[i].Trim());
				}
				string[] _Reward_Split = __Reward.Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
				for(int i = 0; i < _Reward_Split.Length; i++)
				{
					this._Reward.Add(_Reward_Split[i].Trim());
				}
			}

		/// <summary>
		/// Five columns, matching indices 0 to 4 in GetStringDataByIndex.
		/// </summary>
		public int Length
        {
            get
            {
                return 5;
            }
        }

        public string this[int i]
        {
            get
            {
                return GetStringDataByIndex(i);
            }
        }

        /// <summary>
        /// The order is No, Name, Items, ExtraItems, Reward; other indices give an empty string.
        /// For the list columns the text is List&lt;string&gt;.ToString(), which is the type name
        /// rather than the entries, so read the list fields for their contents.
        /// </summary>
        public string GetStringDataByIndex(int index)
		{
			string result = string.Empty;  
			switch (index)
			{
				case 0:
					result = _No.ToString();
					break;
				case 1:
					result = _Name.ToString();
					break;
				case 2:
					result = _Items.ToString();
					break;
				case 3:
					result = _ExtraItems.ToString();
					break;
				case 4:
					result = _Reward.ToString();
					break;
			} 
			return result;
		}

		/// <summary>
		/// Column names are exact and case-sensitive; anything else yields an empty string. List
		/// columns give the same type-name text as GetStringDataByIndex.
		/// </summary>
		public string GetStringData(string colID)
		{
			string result = string.Empty;  
			switch (colID)
			{
				case "No":
					result = _No.ToString();
					break;
				case "Name":
					result = _Name.ToString();
					break;
				case "Items":
					result = _Items.ToString();
					break;
				case "ExtraItems":
					result = _ExtraItems.ToString();
					break;
				case "Reward":
					result = _Reward.ToString();
					break;
			}
			return result; 
		}	

	    /// <summary>
	    /// Builds brace-wrapped name : value pairs, each followed by a space; list fields appear as
	    /// their type name, not their items.
	    /// </summary>
	    public override string ToString()
		{
			string result = string.Empty;
			result += "{No : " + _No.ToString() + "} ";
			result += "{Name : " + _Name.ToString() + "} ";
			result += "{Items : " + _Items.ToString() + "} ";
			result += "{ExtraItems : " + _ExtraItems.ToString() + "} ";
			result += "{Reward : " + _Reward.ToString() + "} ";
			return result;
		}

	}
}
