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

		// For JSON copies (Utilities.DeepCopy).
		public DecorDataRow()
		{
		}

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

		public int Length
		{
			get { return 15; }
		}

		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}

		public string GetStringDataByIndex(int index)
		{
			switch (index)
			{
			case 0: return _Id.ToString();
			case 1: return _CategoryIdx.ToString();
			case 2: return _OptionsIdx.ToString();
			case 3: return _Category;
			case 4: return _Options;
			case 5: return _Price.ToString();
			case 6: return _Prestige.ToString();
			case 7: return _RequirementsDisplayed;
			case 8: return _Requirements.ToString();
			case 9: return _Currency;
			case 10: return _Room;
			case 11: return _RoomIdx.ToString();
			case 12: return _Blueprint.ToString();
			case 13: return _BluePrintIdx.ToString();
			case 14: return _EventDescription;
			}
			return string.Empty;
		}

		public string GetStringData(string colID)
		{
			switch (colID)
			{
			case "Id": return GetStringDataByIndex(0);
			case "CategoryIdx": return GetStringDataByIndex(1);
			case "OptionsIdx": return GetStringDataByIndex(2);
			case "Category": return GetStringDataByIndex(3);
			case "Options": return GetStringDataByIndex(4);
			case "Price": return GetStringDataByIndex(5);
			case "Prestige": return GetStringDataByIndex(6);
			case "RequirementsDisplayed": return GetStringDataByIndex(7);
			case "Requirements": return GetStringDataByIndex(8);
			case "Currency": return GetStringDataByIndex(9);
			case "Room": return GetStringDataByIndex(10);
			case "RoomIdx": return GetStringDataByIndex(11);
			case "Blueprint": return GetStringDataByIndex(12);
			case "BluePrintIdx": return GetStringDataByIndex(13);
			case "EventDescription": return GetStringDataByIndex(14);
			}
			return string.Empty;
		}
	}
}
