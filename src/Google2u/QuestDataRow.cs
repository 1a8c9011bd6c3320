/*
 * Defines one row of a quest table whose constructor turns raw string cells into typed fields.
 * Integers and a bool are parsed, with a logged error on failure; text cells are trimmed; and the
 * requirement cell is split on '|' into a list. The values are read back as strings either by
 * column position (0 to 10) or by exact column name. On the way back, the list is joined again
 * with '|'.
 */
using UnityEngine; using System.Collections;
using System.Collections.Generic;
using System.Globalization;
 
namespace Google2u{
/// <summary>
/// The fields are public for Unity serialization. A field whose cell fails to parse keeps its
/// default value, 0 or false.
/// </summary>
[System.Serializable]
public class QuestDataRow : IGoogle2uRow {

	// Columns

	// questNo (int)
	public int _questNo;
	// description (string)
	public string _description;
	// requirementToClaim (List<string>)
	public List<string> _requirementToClaim;
	// Room (string)
	public string _Room;
	// target (int)
	public int _target;
	// showProgress (bool)
	public bool _showProgress;
	// reward (string)
	public string _reward;
	// requestText (string)
	public string _requestText;
	// completeText (string)
	public string _completeText;
	// Expression (string)
	public string _Expression;
	// RoomIdx (int)
	public int _RoomIdx;

	private static Dictionary<string, int> columnIndices;

	/// <summary>
	/// Arguments that are trimmed or split must be non-null, because calling Trim or Split on null
	/// throws. The numeric and bool cells only fail to parse and log an error.
	/// </summary>
	public QuestDataRow(string __STRING_ID, string __questNo, string __description, string __requirementToClaim, string __Room, string __target, string __showProgress, string __reward, string __requestText, string __completeText, string __Expression, string __RoomIdx) {

		// questNo (int)
		int temp_questNo;
		if (int.TryParse(__questNo, NumberStyles.Any, CultureInfo.InvariantCulture, out temp_questNo)) {
			this._questNo = temp_questNo;
		}
		else{
			Debug.LogError("Failed To Convert _questNo string: " + __questNo + " to int");
		}
		// description (string)
		this._description = __description.Trim();

		// requirementToClaim (List<string>)
		_requirementToClaim = new List<string>();
		// "a | b||c" splits into three pieces once the empty piece is dropped, and trimming yields
		// a, b and c.
		string[] temp_requirementToClaim = __requirementToClaim.Split("|".ToCharArray(),System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < temp_requirementToClaim.Length; ++i) {
			_requirementToClaim.Add(temp_requirementToClaim[i].Trim());
		}
		// Room (string)
		this._Room = __Room.Trim();

		// target (int)
		int temp_target;
		if (int.TryParse(__target, NumberStyles.Any, CultureInfo.InvariantCulture, out temp_target)) {
			this._target = temp_target;
		}
		else{
			Debug.LogError("Failed To Convert _target string: " + __target + " to int");
		}
		// showProgress (bool)
		bool temp_showProgress;
		// bool.TryParse accepts only true or false, in any letter case and with surrounding
		// whitespace. Values such as "1" or "yes" are logged and leave _showProgress false.
		if (bool.TryParse(__showProgress, out temp_showProgress)) {
			this._showProgress = temp_showProgress;
		}
		else{
			Debug.LogError("Failed To Convert _showProgress string: " + __showProgress + " to bool");
		}
		// reward (string)
		this._reward = __reward.Trim();

		// requestText (string)
		this._requestText = __requestText.Trim();

		// completeText (string)
		this._completeText = __completeText.Trim();

		// Expression (string)
		this._Expression = __Expression.Trim();

		// RoomIdx (int)
		int temp_RoomIdx;
		if (int.TryParse(__RoomIdx, NumberStyles.Any, CultureInfo.InvariantCulture, out temp_RoomIdx)) {
			this._RoomIdx = temp_RoomIdx;
		}
		else{
			Debug.LogError("Failed To Convert _RoomIdx string: " + __RoomIdx + " to int");
		}

		}

	// From the Google2uRow Interface
	public int Length {
		get{
			// Eleven columns, matching cases 0 to 10 in GetStringDataByIndex.
			return 11;
		}
	}

	// From the Google2uRow Interface
	public string this[int i]
	{
		get
        {
			return GetStringDataByIndex(i);
		}
	}

	// From the Google2uRow Interface
	public string GetStringDataByIndex(int index){	

		// Indices outside 0 to 10 fall through every case and return the empty string.
		string data = string.Empty;
		switch (index){

		case 0: {
			data = _questNo.ToString();
			break;
		}

		case 1: {
			data = _description.ToString();
			break;
		}

		case 2: {
			// Rejoins the list with '|' and no spaces, so a cell written as "a | b" comes back as
			// "a|b".
			data = string.Join("|", _requirementToClaim.ToArray());
			break;
		}

		case 3: {
			data = _Room.ToString();
			break;
		}

		case 4: {
			data = _target.ToString();
			break;
		}

		case 5: {
			data = _showProgress.ToString();
			break;
		}

		case 6: {
			data = _reward.ToString();
			break;
		}

		case 7: {
			data = _requestText.ToString();
			break;
		}

		case 8: {
			data = _completeText.ToString();
			break;
		}

		case 9: {
			data = _Expression.ToString();
			break;
		}

		case 10: {
			data = _RoomIdx.ToString();
			break;
		}
		}

		return data;
	}

	// From the Google2uRow Interface
	public string GetStringData(string colID){	
		string data = string.Empty;
		// Names must match exactly, including case ("Room" and "RoomIdx", but "questNo"). Any
		// other name returns the empty string.
		switch (colID){

		case "questNo": {
			data = _questNo.ToString();
			break;
		}

		case "description": {
			data = _description.ToString();
			break;
		}

		case "requirementToClaim": {
			data = string.Join("|", _requirementToClaim.ToArray());
			break;
		}

		case "Room": {
			data = _Room.ToString();
			break;
		}

		case "target": {
			data = _target.ToString();
			break;
		}

		case "showProgress": {
			data = _showProgress.ToString();
			break;
		}

		case "reward": {
			data = _reward.ToString();
			break;
		}

		case "requestText": {
			data = _requestText.ToString();
			break;
		}

		case "completeText": {
			data = _completeText.ToString();
			break;
		}

		case "Expression": {
			data = _Expression.ToString();
			break;
		}

		case "RoomIdx": {
			data = _RoomIdx.ToString();
			break;
		}
		}

		return data;
	}

	/// <summary>
	/// Concatenates each column as {name : value} in column order, separated by spaces.
	/// </summary>
	public override string ToString(){
		string temp = string.Empty;
		temp += "{questNo : " + _questNo.ToString() + "} ";
		temp += "{description : " + _description.ToString() + "} ";
		temp += "{requirementToClaim : " + _requirementToClaim.ToString() + "} ";
		temp += "{Room : " + _Room.ToString() + "} ";
		temp += "{target : " + _target.ToString() + "} ";
		temp += "{showProgress : " + _showProgress.ToString() + "} ";
		temp += "{reward : " + _reward.ToString() + "} ";
		temp += "{requestText : " + _requestText.ToString() + "} ";
		temp += "{completeText : " + _completeText.ToString() + "} ";
		temp += "{Expression : " + _Expression.ToString() + "} ";
		temp += "{RoomIdx : " + _RoomIdx.ToString() + "} ";
		return temp;
	}

} // Class
} // google2u
