using System;
using System.Collections.Generic;
using System.Globalization;

namespace Google2u
{
	// Cell parsing shared by the rows below: invariant culture, a cell that does not parse is
	// logged and gives 0, and lists are split at '|' with empty pieces dropped.
	static class RowParse
	{
		public static int Int(string cell, string column)
		{
			int value;
			if (!int.TryParse(cell, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
				UnityEngine.Debug.LogError("Failed To Convert _" + column + " string: " + cell + " to int");
			return value;
		}

		public static float Float(string cell, string column)
		{
			float value;
			if (!float.TryParse(cell, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
				UnityEngine.Debug.LogError("Failed To Convert _" + column + " string: " + cell + " to float");
			return value;
		}

		public static List<string> List(string cell)
		{
			List<string> list = new List<string>();
			foreach (string piece in cell.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
				list.Add(piece.Trim());
			return list;
		}

		public static List<int> IntList(string cell, string column)
		{
			List<int> list = new List<int>();
			foreach (string piece in List(cell))
				list.Add(Int(piece, column));
			return list;
		}
	}
}
