/*
 * Holds one parsed dialogue-event row. The constructor turns the table's raw strings into an int
 * id, a trimmed event name, a list of requirement entries, two dialogue bounds and two flags. A
 * failed number or flag conversion is logged and leaves that field at 0 or false instead of
 * throwing. The remaining members expose the same seven columns as strings, by position or by
 * column name.
 */
using System.Collections.Generic;
using UnityEngine;


using System.Globalization;

namespace Google2u {
    [System.SerializableAttribute()]
    public class DialogueEventDataRow : Google2u.IGoogle2uRow {
        
        public int _Id;
        public string _Events;
        /// <summary>
        /// Filled by splitting the requirement text on '|'. For example, "game_level:&gt;=
        /// 4|CurrentScene:DecorScene" becomes the two entries "game_level:&gt;= 4" and
        /// "CurrentScene:DecorScene".
        /// </summary>
        public List<string> _Requirement;
        public int _DialogueStart;
        public int _DialogueEnd;
        public bool _Skippable;
        public bool _IgnoreChallenge;
        private static Dictionary<string, int> tt;
        
        public DialogueEventDataRow(string __STRING_ID,  string __Id, string __Events, string __Requirement, string __DialogueStart, string __DialogueEnd, string __Skippable, string __IgnoreChallenge) {
            // Created before any parsing, so the list is non-null even when the requirement text
            // yields no entries.
            this._Requirement = new List<string>();
            int _outInt;
            // NumberStyles.Any with the invariant culture allows surrounding spaces and a sign,
            // and reads the same way on every device locale. On failure _outInt is not copied, so
            // _Id stays 0.
            if (int.TryParse(__Id, NumberStyles.Any,CultureInfo.InvariantCulture,out _outInt))
            {
                this._Id = _outInt;
            } else
            {
                Debug.LogError("Failed To Convert _Id string: " + __Id + " to int");
            }
            this._Events = __Events.Trim();
            // RemoveEmptyEntries drops the gap in "a||b" and gives an empty list for an empty
            // string. A blank segment such as " " survives the split, though, and is added as an
            // empty string after Trim.
            string[] splitString = __Requirement.Split("|".ToCharArray(),System.StringSplitOptions.RemoveEmptyEntries);
            foreach(string s in splitString)
            {
                this._Requirement.Add(s.Trim());
            }
            if (int.TryParse(__DialogueStart, NumberStyles.Any,CultureInfo.InvariantCulture,out _outInt))
            {
                this._DialogueStart = _outInt;
            } else
            {
                Debug.LogError("Failed To Convert _DialogueStart string: " + __DialogueStart + " to int");
            }
            if (int.TryParse(__DialogueEnd, NumberStyles.Any,CultureInfo.InvariantCulture,out _outInt))
            {
                this._DialogueEnd = _outInt;
            } else
            {
                Debug.LogError("Failed To Convert _DialogueEnd string: " + __DialogueEnd + " to int");
            }
            bool _outBool;
            // bool.TryParse ignores case and surrounding spaces, so the table's "FALSE" and "TRUE"
            // parse. Anything else, such as "0" or "yes", fails and the field keeps false.
            if (bool.TryParse(__Skippable, out _outBool))
            {
                this._Skippable = _outBool;
            } else
            {
                Debug.LogError("Failed To Convert _Skippable string: " + __Skippable + " to bool");
            }
            if (bool.TryParse(__IgnoreChallenge, out _outBool))
            {
                this._IgnoreChallenge = _outBool;
            } else
            {
                Debug.LogError("Failed To Convert _IgnoreChallenge string: " + __IgnoreChallenge + " to bool");
            }
        }
        
        /// <summary>
        /// Matches the seven cases 0 to 6 of GetStringDataByIndex.
        /// </summary>
        public int Length {
            get {
                return 7;
            }
        }
        public string this[int i] {
            get {
                return this.GetStringDataByIndex(i);
            }
        }
        
        /// <summary>
        /// An index outside 0 to 6 falls through the switch and returns an empty string. Case 2
        /// calls ToString on the List, which gives the list's type name rather than its entries.
        /// </summary>
        public string GetStringDataByIndex(int index)
                {
                    string retVal = string.Empty;
                    switch (index)
                    {
                        case 0: retVal = this._Id.ToString(); break;
                        case 1: retVal = this._Events.ToString(); break;
                        case 2: retVal = this._Requirement.ToString(); break;
                        case 3: retVal = this._DialogueStart.ToString(); break;
                        case 4: retVal = this._DialogueEnd.ToString(); break;
                        case 5: retVal = this._Skippable.ToString(); break;
                        case 6: retVal = this._IgnoreChallenge.ToString(); break;
                    }
                    return retVal;
                }
        /// <summary>
        /// Column names are matched exactly and case-sensitively; an unknown name returns an empty
        /// string.
        /// </summary>
        public string GetStringData(string colID)
                {
                    string retVal = string.Empty;
                    switch (colID)
                    {
                        case "Id": retVal = this._Id.ToString(); break;
                        case "Events": retVal = this._Events.ToString(); break;
                        case "Requirement": retVal = this._Requirement.ToString(); break;
                        case "DialogueStart": retVal = this._DialogueStart.ToString(); break;
                        case "DialogueEnd": retVal = this._DialogueEnd.ToString(); break;
                        case "Skippable": retVal = this._Skippable.ToString(); break;
                        case "IgnoreChallenge": retVal = this._IgnoreChallenge.ToString(); break;
                    }
                    return retVal;
                }

        /// <summary>
        /// Gives one braced pair per column, such as "{Id : 4} {Events : Decor_Tutorial_1} ".
        /// Requirement shows the same type-name output as the accessors.
        /// </summary>
        public override string ToString()
                {
                    string retVal = string.Empty;
                    retVal += "{Id : " + this._Id.ToString() + "} ";
                    retVal += "{Events : " + this._Events.ToString() + "} ";
                    retVal += "{Requirement : " + this._Requirement.ToString() + "} ";
                    retVal += "{DialogueStart : " + this._DialogueStart.ToString() + "} ";
                    retVal += "{DialogueEnd : " + this._DialogueEnd.ToString() + "} ";
                    retVal += "{Skippable : " + this._Skippable.ToString() + "} ";
                    retVal += "{IgnoreChallenge : " + this._IgnoreChallenge.ToString() + "} ";
                    return retVal;
                }
    }
}
