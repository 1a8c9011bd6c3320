/*
 * Holds one crafting-table row built from string cells. The constructor trims the text cells,
 * splits the two pipe-separated material cells into lists, and parses three integer cells with the
 * invariant culture. The __STRING_ID argument is accepted but not stored. Length, the indexer,
 * GetStringDataByIndex and GetStringData read the eight fields back as strings by position 0–7 or
 * by column name, and ToString joins all eight.
 */
using System;
using System.Collections.Generic;

namespace Google2u {
 [Serializable]
 public class CraftRow : IGoogle2uRow {

  public string _Name;
  public List<string> _Material;
  public List<string> _Material_Idx;
  public string _Reward;
  public string _Category;
  /// <summary>
  /// These three ints stay at their default 0 whenever the constructor fails to parse their cell.
  /// </summary>
  public int _CategoryIdx;
  public int _OptionIdx;
  public int _RoomIdx;

  // For JSON copies (Utilities.DeepCopy, used by WCraft).
  public CraftRow () {
  }

  //Constructor to auto generate all
  public CraftRow ( string __STRING_ID , 
		string __Name ,
		string __Material ,
		string __Material_Idx ,
		string __Reward ,
		string __Category ,
		string __CategoryIdx ,
		string __OptionIdx ,
		string __RoomIdx		) {
   //{Name : System.String} 
   _Name = __Name.Trim();

   //{Material : List<System.String>} 
   _Material = new List<string>();
   // RemoveEmptyEntries drops empty pieces before trimming, so "Wood||Iron" gives [Wood, Iron] and
   // an empty cell gives an empty list, but " Wood | " gives [Wood, ""] because the blank piece is
   // only emptied by Trim.
   string[] __MaterialVal = __Material.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
   for ( int __i = 0 ; __i < __MaterialVal.Length ; __i ++ ) {
    _Material.Add( __MaterialVal[__i].Trim());
   }

   //{Material_Idx : List<System.String>} 
   _Material_Idx = new List<string>();
   // Split independently of _Material, so the two lists' counts are not tied together here.
   string[] __Material_IdxVal = __Material_Idx.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
   for ( int __i = 0 ; __i < __Material_IdxVal.Length ; __i ++ ) {
    _Material_Idx.Add( __Material_IdxVal[__i].Trim());
   }

   //{Reward : System.String} 
   _Reward = __Reward.Trim();

   //{Category : System.String} 
   _Category = __Category.Trim();

   //{CategoryIdx : System.Int32} ==> int.TryParse 
   int CategoryIdxParserInt;
   // NumberStyles.Any allows surrounding spaces, thousands separators and parentheses, so " 1,200
   // " parses to 1200 and "(5)" to -5.
   if( int.TryParse( __CategoryIdx , System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out CategoryIdxParserInt ) ) {
    _CategoryIdx = CategoryIdxParserInt;
   } else {
    // A failed parse only logs, so construction continues and the field keeps 0.
    UnityEngine.Debug.LogError("Failed To Convert _CategoryIdx string: " + __CategoryIdx + " to int" );
   }

   //{OptionIdx : System.Int32} ==> int.TryParse 
   int OptionIdxParserInt;
   if( int.TryParse( __OptionIdx , System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out OptionIdxParserInt ) ) {
    _OptionIdx = OptionIdxParserInt;
   } else {
    UnityEngine.Debug.LogError("Failed To Convert _OptionIdx string: " + __OptionIdx + " to int" );
   }

   //{RoomIdx : System.Int32} ==> int.TryParse 
   int RoomIdxParserInt;
   if( int.TryParse( __RoomIdx , System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out RoomIdxParserInt ) ) {
    _RoomIdx = RoomIdxParserInt;
   } else {
    UnityEngine.Debug.LogError("Failed To Convert _RoomIdx string: " + __RoomIdx + " to int" );
   }
  }
  /// <summary>
  /// Fixed at 8 to match the index cases 0–7 in GetStringDataByIndex.
  /// </summary>
  public int Length {
   get {
    return 8;
   }
  }
  public string this[ int i ] {
   get {
    return GetStringDataByIndex(i);
   }
  }

  /// <summary>
  /// Any index outside 0–7 falls through the switch and returns the empty string.
  /// </summary>
  public string GetStringDataByIndex(int index) {
   string result = string.Empty;
   switch ( index ) {
    case 0:
     result = _Name.ToString();
     break;
    case 1:
     // List<string>.ToString gives the list's type name, not its items.
     result = _Material.ToString();
     break;
    case 2:
     result = _Material_Idx.ToString();
     break;
    case 3:
     result = _Reward.ToString();
     break;
    case 4:
     result = _Category.ToString();
     break;
    case 5:
     result = _CategoryIdx.ToString();
     break;
    case 6:
     result = _OptionIdx.ToString();
     break;
    case 7:
     result = _RoomIdx.ToString();
     break;
   }
   return result;
  }
  public string GetStringData( string colID ) {
   string result = string.Empty;
   // Names match case-sensitively and without the leading underscore; an unknown name returns the
   // empty string.
   switch ( colID ) {
    case "Name":
     result = _Name.ToString();
     break;
    case "Material":
     result = _Material.ToString();
     break;
    case "Material_Idx":
     result = _Material_Idx.ToString();
     break;
    case "Reward":
     result = _Reward.ToString();
     break;
    case "Category":
     result = _Category.ToString();
     break;
    case "CategoryIdx":
     result = _CategoryIdx.ToString();
     break;
    case "OptionIdx":
     result = _OptionIdx.ToString();
     break;
    case "RoomIdx":
     result = _RoomIdx.ToString();
     break;
   }
   return result;
  }

  /// <summary>
  /// Fields appear in index order, each as "{Column : value} " with a trailing space; the two lists
  /// print their type name.
  /// </summary>
  public override string ToString () {
   string result = string.Empty;
   result += "{Name : " + _Name.ToString() + "} ";
   result += "{Material : " + _Material.ToString() + "} ";
   result += "{Material_Idx : " + _Material_Idx.ToString() + "} ";
   result += "{Reward : " + _Reward.ToString() + "} ";
   result += "{Category : " + _Category.ToString() + "} ";
   result += "{CategoryIdx : " + _CategoryIdx.ToString() + "} ";
   result += "{OptionIdx : " + _OptionIdx.ToString() + "} ";
   result += "{RoomIdx : " + _RoomIdx.ToString() + "} ";
   return result;
  }
 }
 
}
