using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// One cat outfit: its number (1-based), type ("Hat", "Bow" ...), category and option within
	/// the type, name, the places it can be found and its description.
	/// </summary>
	[Serializable]
	public class CatOutfitRow : IGoogle2uRow
	{
		public int _No;
		public string _Type;
		public int _CategoryIdx;
		public int _OptionsIdx;
		public string _Name;
		public List<string> _Location;
		public string _Description;

		// For JSON copies (Utilities.DeepCopy).
		public CatOutfitRow()
		{
		}

		public CatOutfitRow(string __STRING_ID, string __No, string __Type, string __CategoryIdx, string __OptionsIdx, string __Name, string __Location, string __Description)
		{
			_No = RowParse.Int(__No, "No");
			_Type = __Type.Trim();
			_CategoryIdx = RowParse.Int(__CategoryIdx, "CategoryIdx");
			_OptionsIdx = RowParse.Int(__OptionsIdx, "OptionsIdx");
			_Name = __Name.Trim();
			_Location = RowParse.List(__Location);
			_Description = __Description.Trim();
		}

		public int Length
		{
			get { return 7; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		public string GetStringDataByIndex(int index)
		{
			switch (index)
			{
			case 0: return _No.ToString();
			case 1: return _Type;
			case 2: return _CategoryIdx.ToString();
			case 3: return _OptionsIdx.ToString();
			case 4: return _Name;
			case 5: return _Location.ToString();
			case 6: return _Description;
			}
			return string.Empty;
		}

		public string GetStringData(string colID)
		{
			switch (colID)
			{
			case "No": return GetStringDataByIndex(0);
			case "Type": return GetStringDataByIndex(1);
			case "CategoryIdx": return GetStringDataByIndex(2);
			case "OptionsIdx": return GetStringDataByIndex(3);
			case "Name": return GetStringDataByIndex(4);
			case "Location": return GetStringDataByIndex(5);
			case "Description": return GetStringDataByIndex(6);
			}
			return string.Empty;
		}
	}
}
