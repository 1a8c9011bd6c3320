/*
 * Holds a table of rooms, built from string cells, and one shared instance that serves its rows.
 * The table's private constructor passes literal cells to each row's constructor. That constructor
 * parses the numbers, trims the text and splits the requirement cell on '|' into a list. Callers
 * reach rows through Instance, either by rowIds value or by enum name. They read cells back as
 * strings by column position or name, with the list rejoined by '|'.
 */
namespace Google2u
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    
    [Serializable]
    public class RoomsListRow : IGoogle2uRow
    {
        /// <summary>
        /// Row number parsed from the first cell; stays 0 if the cell is not an integer.
        /// </summary>
        public int _Idx;
        public string _Name;
        /// <summary>
        /// Pieces of the requirement cell; empty when the cell is empty, as for the first room.
        /// </summary>
        public List<string> _Requirement;
        public string _Req_Room;
        /// <summary>
        /// Level paired with the room named in _Req_Room; stays 0 when parsing fails.
        /// </summary>
        public int _Req_Level;
        
        /// <summary>
        /// Every cell string must be non-null, since Trim and Split are called on them directly.
        /// NumberStyles.Any with the invariant culture accepts forms such as " 12 " or "1,200"
        /// whatever the device locale.
        /// </summary>
        public RoomsListRow(string __STRING_ID, string __Idx, string __Name, string __Requirement, string __Req_Room, string __Req_Level)
        {
            _Requirement = new List<string>();
            int out_int;
            if( int.TryParse( __Idx, NumberStyles.Any, CultureInfo.InvariantCulture, out out_int) ){
               _Idx = out_int;
            } else {
               Debug.LogError("Failed To Convert _Idx string: " + __Idx + " to int" );
            }
            _Name = __Name.Trim();
            
            // For "a| b||c" the empty piece is dropped and the rest trimmed, giving ["a","b","c"].
            string[] _Requirement_values = __Requirement.Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries );
            for( int _Requirement_index = 0; _Requirement_index < _Requirement_values.Length; _Requirement_index++ )
            {
                _Requirement.Add( _Requirement_values[_Requirement_index].Trim());
            }
            _Req_Room = __Req_Room.Trim();
            if( int.TryParse( __Req_Level, NumberStyles.Any, CultureInfo.InvariantCulture, out out_int) ){
               _Req_Level = out_int;
            } else {
               Debug.LogError("Failed To Convert _Req_Level string: " + __Req_Level + " to int" );
            }
        }
        /// <summary>
        /// Number of readable columns, matching cases 0 to 4 in GetStringDataByIndex.
        /// </summary>
        public int Length
        {
            get{
               return 5;
            }
        }

        public string this[int i]
        {
            get{
                return this.GetStringDataByIndex( i );
            }
        }
        /// <summary>
        /// Index order is Idx, Name, Requirement, Req_Room, Req_Level; any other index returns an
        /// empty string.
        /// </summary>
        public string GetStringDataByIndex(int index)
        {
            string ret_val = string.Empty;
            switch(index)
            {
                case 0:
                ret_val = _Idx.ToString();
                break;
                case 1:
                ret_val = _Name.ToString();
                break;
                case 2:
                // Rejoining turns ["a","b","c"] into "a|b|c", so spaces and empty pieces from the
                // original cell do not come back.
                ret_val = string.Join( "|", _Requirement.ToArray() );
                break;
                case 3:
                ret_val = _Req_Room.ToString();
                break;
                case 4:
                ret_val = _Req_Level.ToString();
                break;
            }
            return ret_val;
        }
        
        /// <summary>
        /// Column names match exactly and case-sensitively; an unknown name returns an empty
        /// string.
        /// </summary>
        public string GetStringData( string colID)
        {
            string ret_val = string.Empty;
            switch(colID)
            {
                case "Idx":
                ret_val = _Idx.ToString();
                break;
                case "Name":
                ret_val = _Name.ToString();
                break;
                case "Requirement":
                ret_val = string.Join( "|", _Requirement.ToArray() );
                break;
                case "Req_Room":
                ret_val = _Req_Room.ToString();
                break;
                case "Req_Level":
                ret_val = _Req_Level.ToString();
                break;
            }
            return ret_val;
        }
        public override string ToString()
        {
            string ret_val = string.Empty;
            ret_val += "{Idx : " + _Idx.ToString() + "} ";
            ret_val += "{Name : " + _Name.ToString() + "} ";
            ret_val += "{Requirement : " + _Requirement.ToString() + "} ";
            ret_val += "{Req_Room : " + _Req_Room.ToString() + "} ";
            ret_val += "{Req_Level : " + _Req_Level.ToString() + "} ";
            return ret_val;
        }
    }
    
    public sealed class RoomsList : IGoogle2uDB 
    {
        /// <summary>
        /// Each value's integer is used as the index into Rows, so this order must match the Add
        /// order in the constructor.
        /// </summary>
        public enum rowIds
        {
            row1,
            row2,
            row3,
        }
        
        /// <summary>
        /// Names line up with rowIds and are passed as each row's first constructor argument.
        /// </summary>
        public string [] rowNames = {"row1","row2","row3"};
        public List < RoomsListRow > Rows = new List < RoomsListRow >();
        class NestedRoomsList 
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static NestedRoomsList()
            {}
            /// <summary>
            /// Created once, on the first read of Instance, which runs the constructor that fills
            /// Rows.
            /// </summary>
            internal static readonly RoomsList instance = new RoomsList ();
        }
        public static RoomsList Instance
        {
            get
            {
                return NestedRoomsList.instance;
            }
        }
        /// <summary>
        /// Private, so Instance is the only way to obtain the table.
        /// </summary>
        private RoomsList()
        {
           Rows.Add(new RoomsListRow(rowNames[ 0 ], "0", "Living Room", string.Empty, string.Empty, "0" )); 
           // Bedroom's requirement names LIVING_ROOM at 12, and the same pair sits in its Req_Room
           // and Req_Level cells; Study Room follows the pattern with BEDROOM.
           Rows.Add(new RoomsListRow(rowNames[ 1 ], "1", "Bedroom", "player_level:LIVING_ROOM >= 12", "LIVING_ROOM", "12" )); 
           Rows.Add(new RoomsListRow(rowNames[ 2 ], "2", "Study Room", "player_level:BEDROOM >= 12", "BEDROOM", "12" )); 
        }
        
        /// <summary>
        /// The name is parsed against rowIds, so "row2" gives index 1 and the Bedroom row; a name
        /// outside the enumeration is logged and null is returned.
        /// </summary>
        public IGoogle2uRow GetGenRow (string in_RowString)
        {
            IGoogle2uRow ret_row = null;
            try{
                ret_row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
            } catch(System.ArgumentException){
                UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return ret_row;
        }
        
        /// <summary>
        /// Looks up the same row as GetRow(rowIds) but returns it as the interface.
        /// </summary>
        public IGoogle2uRow GetGenRow (rowIds in_RowID)
        {
            IGoogle2uRow ret_row = null;
            try{
                ret_row = Rows[(int)in_RowID];
            } catch( System.Collections.Generic.KeyNotFoundException e){
                Debug.LogError( in_RowID.ToString() + " not found: " + e.Message);
            }
            return ret_row ;
        }
        
        public RoomsListRow GetRow (rowIds in_RowID)
        {
            RoomsListRow ret_row = null;
            try{
                ret_row = Rows[(int)in_RowID];
            } catch( System.Collections.Generic.KeyNotFoundException e){
                Debug.LogError( in_RowID.ToString() + " not found: " + e.Message);
            }
            return ret_row ;
        }
        
        /// <summary>
        /// Same name lookup as GetGenRow(string), returning the concrete row type.
        /// </summary>
        public RoomsListRow GetRow (string in_RowString)
        {
            RoomsListRow ret_row = null;
            try{
                ret_row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
            } catch(System.ArgumentException){
                UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return ret_row;
        }
        
        
    } // End Class
    
    
}
