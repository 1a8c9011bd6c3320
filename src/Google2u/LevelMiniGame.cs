/*
 * Holds a fixed table of 33 rows with six string values each, built once and reached through the
 * shared Instance. The private constructor fills Rows in the order of the rowIds enumeration, so
 * each enum value's number is also that row's index in the list. Callers look up a row either by
 * enum value or by its name as a string. String lookups parse the name into the enum first, then
 * index the list the same way. A failed string lookup writes an error to the Unity log and returns
 * null.
 */
namespace Google2u {
	/// <summary>
	/// This class represents the DB table for Level MiniGame and
	/// manages the rows for it.
	/// </summary>
	public sealed class LevelMiniGame : IGoogle2uDB {
	
		/// ENUMS
		public enum rowIds {
			/// <summary>
			/// Values run from row1 = 0 to row33 = 32 and are used directly as list indices. Adding
			/// a row means adding a matching enum entry, rowNames entry and Rows.Add call, all at
			/// the same position.
			/// </summary>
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
			row33
		}

		/// <summary>
		/// This is for the Editor interface to populate the dropdown box.
		/// </summary>
		public string[]	rowNames = new string[]{"row1", "row2", "row3", "row4", "row5", "row6", "row7", "row8", "row9", "row10", "row11", "row12", "row13", "row14", "row15", "row16", "row17", "row18", "row19", "row20", "row21", "row22", "row23", "row24", "row25", "row26", "row27", "row28", "row29", "row30", "row31", "row32", "row33"};
	
		/// ATTRIBUTES
		public System.Collections.Generic.List<LevelMiniGameRow> Rows;
	
		/// <summary>
		/// Every caller gets the same object. Because the constructor is private, this property is
		/// the only way to get an instance.
		/// </summary>
		public static LevelMiniGame Instance
		{
			get
			{
				return NestedLevelMiniGame.instance;
			}
		}
	
		/// <summary>
		/// The single instance is created by this nested class's static field initializer, which
		/// the runtime runs only once.
		/// </summary>
		private class NestedLevelMiniGame
		{
			internal static readonly LevelMiniGame instance = new LevelMiniGame();
		}
	
		/// <summary>
		/// Constructor
		/// </summary>
		private LevelMiniGame() {
			 // Rows are added in enum order so that Rows[(int)rowIds.rowN] is the row named
			 // "rowN".
			 Rows = new System.Collections.Generic.List<LevelMiniGameRow>();

		// Odd-numbered rows use "Collect" and even-numbered rows use "Drop Mode" with "blueprint".
		// Only row1 and row2 have a non-empty last value. The fourth value rises 1, 2, 3, 4 and
		// stays "4" from row11 onward.
		Rows.Add( new LevelMiniGameRow (
"row1", "M3", "Collect", "1", "", "power_up:1"
		) );
		Rows.Add( new LevelMiniGameRow (
"row2", "M3", "Drop Mode", "1", "blueprint", "power_up:2"
		) );
		Rows.Add( new LevelMiniGameRow (
"row3", "M3", "Collect", "2", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row4", "M3", "Drop Mode", "2", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row5", "M3", "Collect", "2", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row6", "M3", "Drop Mode", "3", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row7", "M3", "Collect", "3", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row8", "M3", "Drop Mode", "3", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row9", "M3", "Collect", "3", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row10", "M3", "Drop Mode", "3", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row11", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row12", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row13", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row14", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row15", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row16", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row17", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row18", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row19", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row20", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row21", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row22", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row23", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row24", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row25", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row26", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row27", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row28", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row29", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row30", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row31", "M3", "Collect", "4", "", ""
		) );
		Rows.Add( new LevelMiniGameRow (
"row32", "M3", "Drop Mode", "4", "blueprint", ""
		) );
		// This is the last row, at index 32, matching rowIds.row33.
		Rows.Add( new LevelMiniGameRow (
"row33", "M3", "Collect", "4", "", ""
		) );
	
		}


		/// <summary>
		/// 	This method return element containing the element in the given row.
		/// </summary>
		/// <returns>The gen.</returns>
		/// <param name="in_RowString">In_ row string.</param>
		public IGoogle2uRow GetGenRow(string in_RowString) {
			IGoogle2uRow returnElement = null;
			try {
				// Enum.Parse is case-sensitive, so "row5" gives 4 and Rows[4], while "Row5"
				// throws. A numeric string such as "5" parses to the value 5 and returns Rows[5],
				// the row named "row6".
				returnElement = Rows[(int)System.Enum.Parse (typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException) {
				// Unknown names, null input and out-of-range numbers all end up here, because
				// their exceptions derive from ArgumentException. In each case the method returns
				// null.
				UnityEngine.Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnElement;
		}
	
		/// <summary>
		/// 	This method return element containing the element in the given row.
		/// </summary>
		/// <returns>The gen.</returns>
		/// <param name="in_RowID">In_ row I.</param>
		public IGoogle2uRow GetGenRow(rowIds in_RowID) {
			IGoogle2uRow returnElement = null;
			try {
				// The enum's numeric value is the list index. For example, rowIds.row33 gives 32,
				// which is the last row.
				returnElement = Rows[(int) in_RowID];
			} catch (System.Collections.Generic.KeyNotFoundException keyNotFound) {
				UnityEngine.Debug.LogError (in_RowID + " not found: " + keyNotFound.Message);
			}
			return returnElement;
		}
	
		/// <summary>
		/// 	This method return element containing the element in the given row.
		/// </summary>
		/// <returns>The Level MiniGame Row.</returns>
		/// <param name="in_RowID">In_ row I.</param>
		public LevelMiniGameRow GetRow(rowIds in_RowID) {
			LevelMiniGameRow returnElement = null;
			try {
				// This does the same lookup as GetGenRow(rowIds) but returns the concrete row
				// type, so callers don't need a cast.
				returnElement = Rows[(int) in_RowID];
			} catch (System.Collections.Generic.KeyNotFoundException keyNotFound) {
				UnityEngine.Debug.LogError (in_RowID + " not found: " + keyNotFound.Message);
			}
			return returnElement;
		}
	
		/// <summary>
		/// 	This method returns element containing the element in the given row.
		/// </summary>
		/// <returns>The Level MiniGame Row.</returns>
		/// <param name="in_RowString">In_ row string.</param>
		public LevelMiniGameRow GetRow(string in_RowString) {
			LevelMiniGameRow returnElement = null;
			try {
				// This works like the string GetGenRow overload. For example, "row1" parses to 0
				// and returns Rows[0].
				returnElement = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException) {
				UnityEngine.Debug.LogError (in_RowString + " is not a member of the rowIds enumeration.");
			}
			return returnElement;
		}
	}
}
