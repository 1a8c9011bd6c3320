using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// One decor option of a room: category and option index, price in the row's currency
	/// ("money", "blueprint", "craft" or "event"), prestige, unlock requirements and, for
	/// blueprint rows, the blueprint it costs. Only the first row of a category names it.
	/// </summary>
	[Serializable]
	public class DecorDataRow : IGoogle2uRow
	{
		public int _Id;
		public int _CategoryIdx;
		public int _OptionsIdx;
		public string _Category;
		public string _Options;
		public float _Price;
		public int _Prestige;
		public string _RequirementsDisplayed;
		public List<string> _Requirements;
		public string _Currency;
		public string _Room;
		public int _RoomIdx;
		public List<string> _Blueprint;
		public List<int> _BluePrintIdx;
		public string _EventDescription;

		public DecorDataRow(string __STRING_ID, string __Id, string __CategoryIdx, string __OptionsIdx, string __Category, string __Options, string __Price, string __Prestige, string __RequirementsDisplayed, string __Requirements, string __Currency, string __Room, string __RoomIdx, string __Blueprint, string __BluePrintIdx, string __EventDescription)
		{
			_Id = RowParse.Int(__Id, "Id");
			_CategoryIdx = RowParse.Int(__CategoryIdx, "CategoryIdx");
			_OptionsIdx = RowParse.Int(__OptionsIdx, "OptionsIdx");
			_Category = __Category.Trim();
			_Options = __Options.Trim();
			_Price = RowParse.Float(__Price, "Price");
			_Prestige = RowParse.Int(__Prestige, "Prestige");
			_RequirementsDisplayed = __RequirementsDisplayed.Trim();
			_Requirements = RowParse.List(__Requirements);
			_Currency = __Currency.Trim();
			_Room = __Room.Trim();
			_RoomIdx = RowParse.Int(__RoomIdx, "RoomIdx");
			_Blueprint = RowParse.List(__Blueprint);
			_BluePrintIdx = RowParse.IntList(__BluePrintIdx, "BluePrintIdx");
			_EventDescription = __EventDescription.Trim();
		}
	}
}
