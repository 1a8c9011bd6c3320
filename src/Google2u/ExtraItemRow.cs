/*
 * Holds one parsed row with a trimmed name and an integer price. The constructor converts the raw
 * strings, logging and leaving _Price at 0 on a bad number. The accessors expose the two columns
 * as strings, by position or by name.
 */
using UnityEngine;


using System.Globalization;



namespace Google2u {
    [System.SerializableAttribute()]
    public class ExtraItemRow : Google2u.IGoogle2uRow {
        
        public string _Name;
        public int _Price;
        
        public ExtraItemRow(string __STRING_ID,  string __Name, string __Price) {
            // The name is trimmed before the price is parsed, so a null __Name throws here before
            // the price is read.
            this._Name = __Name.Trim();
            int _outInt;
            // Parsed with the invariant culture, so decimal and thousands separators do not depend
            // on the device locale.
            if (int.TryParse(__Price, NumberStyles.Any,CultureInfo.InvariantCulture,out _outInt))
            {
                this._Price = _outInt;
            } else
            {
                Debug.LogError("Failed To Convert _Price string: " + __Price + " to int");
            }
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
        /// Column order is Name then Price, the reverse of ExpandStoragePriceRow. Any other index
        /// returns an empty string.
        /// </summary>
        public string GetStringDataByIndex(int index)
                {
                    string retVal = string.Empty;
                    switch (index)
                    {
                        case 0: retVal = this._Name.ToString(); break;
                        case 1: retVal = this._Price.ToString(); break;
                    }
                    return retVal;
                }
        public string GetStringData(string colID)
                {
                    string retVal = string.Empty;
                    switch (colID)
                    {
                        case "Name": retVal = this._Name.ToString(); break;
                        case "Price": retVal = this._Price.ToString(); break;
                    }
                    return retVal;
                }

        public override string ToString()
                {
                    string retVal = string.Empty;
                    retVal += "{Name : " + this._Name.ToString() + "} ";
                    retVal += "{Price : " + this._Price.ToString() + "} ";
                    return retVal;
                }
    }
}
