/*
 * Holds one parsed row with an integer price and a trimmed type string. The constructor converts
 * the raw strings, logging and leaving _Price at 0 when the price is not a number. The accessors
 * return both columns as strings, by position or by name.
 */
using UnityEngine;


using System.Globalization;


namespace Google2u {
    [System.SerializableAttribute()]
    public class ExpandStoragePriceRow : Google2u.IGoogle2uRow {
        
        public int _Price;
        public string _Type;
        
        public ExpandStoragePriceRow(string __STRING_ID,  string __Price, string __Type) {
            int _outInt;
            // With the invariant culture and NumberStyles.Any, "1,000" parses as 1000 on every
            // device locale.
            if (int.TryParse(__Price, NumberStyles.Any,CultureInfo.InvariantCulture,out _outInt))
            {
                this._Price = _outInt;
            } else
            {
                Debug.LogError("Failed To Convert _Price string: " + __Price + " to int");
            }
            // Trim throws NullReferenceException if __Type is null.
            this._Type = __Type.Trim();
        }
        
        public int Length {
            get {
                return 2;
            }
        }
        public string this[int i] {
            get {
                return this.GetStringDataByIndex(i);
            }
        }
        
        /// <summary>
        /// Index 0 is Price and 1 is Type, matching Length; any other index returns an empty
        /// string.
        /// </summary>
        public string GetStringDataByIndex(int index)
                {
                    string retVal = string.Empty;
                    switch (index)
                    {
                        case 0: retVal = this._Price.ToString(); break;
                        case 1: retVal = this._Type.ToString(); break;
                    }
                    return retVal;
                }
        /// <summary>
        /// Only the exact, case-sensitive names "Price" and "Type" match; any other name gives an
        /// empty string.
        /// </summary>
        public string GetStringData(string colID)
                {
                    string retVal = string.Empty;
                    switch (colID)
                    {
                        case "Price": retVal = this._Price.ToString(); break;
                        case "Type": retVal = this._Type.ToString(); break;
                    }
                    return retVal;
                }

        public override string ToString()
                {
                    string retVal = string.Empty;
                    retVal += "{Price : " + this._Price.ToString() + "} ";
                    retVal += "{Type : " + this._Type.ToString() + "} ";
                    return retVal;
                }
    }
}
