/*
 * Holds one dialogue row built from raw column strings. The constructor parses each column into a
 * typed field: trimmed strings, pipe-separated lists, an int, two bools and a comma-separated
 * Vector2. Bad input is reported through Debug.LogError instead of throwing, so a row is always
 * produced. Reading goes back to text: the indexer passes to GetStringDataByIndex, GetStringData
 * looks a column up by name, and ToString joins all sixteen columns. The index order 0–15 follows
 * the field declaration order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Google2u;
using UnityEngine;

namespace Google2u {
	[Serializable]
	public class DialogueDataRow : IGoogle2uRow {
		public int _No;
		public string  _Char;
		public string  _Expression;
		public string  _Type;
		public List<string>  _Button_1;
		public List<string>  _Button_2;
		public string  _Arrow;
		public string  _Text;
		public List<string>  _ForceClickObject;
		public string  _AppearTrigger;
		public string  _HideTrigger;
		public Vector2  _Position;
		public bool  _AboveWindow;
		public bool  _FlipDisplay;
		public string  _SFX;
		public string  _ArrowDirection;
		/// <summary>
		/// Every string argument must be non-null, since each is trimmed or split. When No,
		/// AboveWindow or FlipDisplay fail to parse, the error is logged and the field keeps its
		/// default (0 or false), and construction carries on with the remaining columns.
		/// </summary>
		public DialogueDataRow(string __STRING_ID, string __No, string __Char, string __Expression, string __Type, string __Button_1, string __Button_2, string __Arrow, string __Text, string __ForceClickObject, string __AppearTrigger, string __HideTrigger, string __Position, string __AboveWindow, string __FlipDisplay, string __SFX, string __ArrowDirection) {
			// The lists are created before any parsing so they exist, possibly empty, even when a
			// column is blank or holds only separators.
			_Button_1 = new List<string>();
			_Button_2 = new List<string>();
			_ForceClickObject = new List<string>();
			int No_temp;
			// NumberStyles.Any with the invariant culture allows surrounding spaces and thousands
			// separators, so "1,000" parses to 1000.
			if (int.TryParse(__No, NumberStyles.Any,CultureInfo.InvariantCulture,out No_temp)) {
				this._No = No_temp;
			} else {
				Debug.LogError("Failed To Convert _No string: " + __No + " to int");
			}
			_Char = __Char.Trim();
			_Expression = __Expression.Trim();
			_Type = __Type.Trim();
			// For example, "Yes | No||" splits on '|' with empty entries dropped to "Yes " and "
			// No", which are trimmed to "Yes" and "No". An entry of only spaces is not empty, so
			// it survives the split and is added as "".
			var __Button_1_Split = __Button_1.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0; i < __Button_1_Split.Length; i++) {
				_Button_1.Add (__Button_1_Split[i].Trim());
			}		
			var __Button_2_Split = __Button_2.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0; i < __Button_2_Split.Length; i++) {
				_Button_2.Add (__Button_2_Split[i].Trim());
			}		
			_Arrow = __Arrow.Trim();
			_Text = __Text.Trim();
			var __ForceClickObject_Split = __ForceClickObject.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i = 0; i < __ForceClickObject_Split.Length; i++) {
				_ForceClickObject.Add (__ForceClickObject_Split[i].Trim());
			}		
			_AppearTrigger = __AppearTrigger.Trim();
			_HideTrigger = __HideTrigger.Trim();
			// For example, "3.5,-2" gives (3.5, -2). Because the comma separates components, a
			// decimal comma can't be used: "1,5,2" has three parts, logs the count error, and uses
			// only 1 and 5.
			var __Position_Split = __Position.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			if(__Position_Split.Length != 2)
				Debug.LogError("Incorrect number of parameters for Vector2 in " + __Position);
			// The array starts zeroed, so missing or unparsable components stay 0. For example,
			// "4" logs the count error and yields (4, 0).
			var __Position_tempval = new float[2];
			// The i < 2 bound stops extra components from indexing past the two-slot array.
			for(int i = 0; i < __Position_Split.Length && i < 2; i++) {
				float __Position_tempval_temp;
				if (float.TryParse(__Position_Split[i], NumberStyles.Any,CultureInfo.InvariantCulture,out __Position_tempval_temp)) {
					__Position_tempval[i] = __Position_tempval_temp;
				}
				else {
					Debug.LogError("Error parsing " + __Position + " Component: " + __Position_Split[i] + " parameter " + i + " of variable _Position");
				}	
			}
			this._Position.x = __Position_tempval[0];
			this._Position.y = __Position_tempval[1];
			bool AboveWindow_temp;
			// bool.TryParse accepts "true" or "false" in any letter case, with surrounding
			// whitespace. Values such as "1" or "yes" fail and leave the field false.
			if (bool.TryParse(__AboveWindow,out AboveWindow_temp)) {
				this._AboveWindow = AboveWindow_temp;
			} else {
				Debug.LogError("Failed To Convert _AboveWindow string: " + __AboveWindow + " to bool");
			}
			bool FlipDisplay_temp;
			if (bool.TryParse(__FlipDisplay,out FlipDisplay_temp)) {
				this._FlipDisplay = FlipDisplay_temp;
			} else {
				Debug.LogError("Failed To Convert _FlipDisplay string: " + __FlipDisplay + " to bool");
			}
			_SFX = __SFX.Trim();
			_ArrowDirection = __ArrowDirection.Trim();
		}
		private static Dictionary<string, int> ts = null;
		/// <summary>
		/// The count of 16 matches the indexes 0–15 handled by GetStringDataByIndex. The first
		/// constructor argument is not one of these columns.
		/// </summary>
		public int Length {
			get {
				return 16;
			}
		}
		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// Any index outside 0–15 matches no case and returns an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index) {
			string result = string.Empty;
			switch(index) {
				case 0:
					result = _No.ToString();
					break;
				case 1:
					result = _Char.ToString();
					break;
				case 2:
					result = _Expression.ToString();
					break;
				case 3:
					result = _Type.ToString();
					break;
				case 4:
					result = _Button_1.ToString();
					break;
				case 5:
					result = _Button_2.ToString();
					break;
				case 6:
					result = _Arrow.ToString();
					break;
				case 7:
					result = _Text.ToString();
					break;
				case 8:
					result = _ForceClickObject.ToString();
					break;
				case 9:
					result = _AppearTrigger.ToString();
					break;
				case 10:
					result = _HideTrigger.ToString();
					break;
				case 11:
					result = _Position.ToString();
					break;
				case 12:
					result = _AboveWindow.ToString();
					break;
				case 13:
					result = _FlipDisplay.ToString();
					break;
				case 14:
					result = _SFX.ToString();
					break;
				case 15:
					result = _ArrowDirection.ToString();
					break;
			}
			return result;
		}
		/// <summary>
		/// Column names are the field names without the leading underscore, matched
		/// case-sensitively. An unknown name returns an empty string.
		/// </summary>
		public string GetStringData(string colID) {
			string result = string.Empty;
			switch(colID) {
				case "No":
					result = _No.ToString();
					break;
				case "Char":
					result = _Char.ToString();
					break;
				case "Expression":
					result = _Expression.ToString();
					break;
				case "Type":
					result = _Type.ToString();
					break;
				case "Button_1":
					result = _Button_1.ToString();
					break;
				case "Button_2":
					result = _Button_2.ToString();
					break;
				case "Arrow":
					result = _Arrow.ToString();
					break;
				case "Text":
					result = _Text.ToString();
					break;
				case "ForceClickObject":
					result = _ForceClickObject.ToString();
					break;
				case "AppearTrigger":
					result = _AppearTrigger.ToString();
					break;
				case "HideTrigger":
					result = _HideTrigger.ToString();
					break;
				case "Position":
					result = _Position.ToString();
					break;
				case "AboveWindow":
					result = _AboveWindow.ToString();
					break;
				case "FlipDisplay":
					result = _FlipDisplay.ToString();
					break;
				case "SFX":
					result = _SFX.ToString();
					break;
				case "ArrowDirection":
					result = _ArrowDirection.ToString();
					break;
			}
			return result;
		}
		/// <summary>
		/// Appends a "{Name : value} " pair for each column in index order, so the result ends with
		/// a trailing space.
		/// </summary>
		public override string ToString() {
			string result = string.Empty;
			result += "{No : " + _No.ToString() + "} ";
			result += "{Char : " + _Char.ToString() + "} ";
			result += "{Expression : " + _Expression.ToString() + "} ";
			result += "{Type : " + _Type.ToString() + "} ";
			result += "{Button_1 : " + _Button_1.ToString() + "} ";
			result += "{Button_2 : " + _Button_2.ToString() + "} ";
			result += "{Arrow : " + _Arrow.ToString() + "} ";
			result += "{Text : " + _Text.ToString() + "} ";
			result += "{ForceClickObject : " + _ForceClickObject.ToString() + "} ";
			result += "{AppearTrigger : " + _AppearTrigger.ToString() + "} ";
			result += "{HideTrigger : " + _HideTrigger.ToString() + "} ";
			result += "{Position : " + _Position.ToString() + "} ";
			result += "{AboveWindow : " + _AboveWindow.ToString() + "} ";
			result += "{FlipDisplay : " + _FlipDisplay.ToString() + "} ";
			result += "{SFX : " + _SFX.ToString() + "} ";
			result += "{ArrowDirection : " + _ArrowDirection.ToString() + "} ";
			return result;
		}
	}
}
