using System;

namespace Google2u
{
	/// <summary>
	/// One cat outfit: its number (1-based), type ("Hat", "Bow" ...), option within the type and
	/// name. The category, places and description are not read.
	/// </summary>
	[Serializable]
	public class CatOutfitRow : IGoogle2uRow
	{
		public int _No;
		public string _Type;
		public int _OptionsIdx;
		public string _Name;

		public CatOutfitRow(string __STRING_ID, string __No, string __Type, string __CategoryIdx, string __OptionsIdx, string __Name, string __Location, string __Description)
		{
			_No = RowParse.Int(__No, "No");
			_Type = __Type.Trim();
			_OptionsIdx = RowParse.Int(__OptionsIdx, "OptionsIdx");
			_Name = __Name.Trim();
		}
	}
}
