/*
 * Holds a fixed table of booster items built from text columns and hands out its rows by name or
 * by enum id. BoosterDataRow parses each column string into a typed field, logging an error and
 * keeping the default when a number or flag does not parse, and gives every column back as text by
 * position or by column name. BoosterData is a lazily created singleton whose constructor adds
 * three rows in the same order as rowIds and rowNames. Because of that shared order, an enum value
 * doubles as the list index used by GetRow and GetGenRow.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
  #region Classes
	/// <summary>
	/// One instance per table row, with one public field per column, declared in the same order as
	/// the positions used by GetStringDataByIndex.
	/// </summary>
	[System.Serializable]
	public class BoosterDataRow: IGoogle2uRow
	{
		public int _Idx ;
		public string _Name ;
		public string _Type ;
		public bool _HasCooldown ;
		public string _Description ;
		public int _Price ;
		public int _Amount ;
		public string _PriceType ;
		public bool _IsVariation ;
		/// <summary>
		/// Created here so the constructor can append to it; it stays empty when the source column
		/// is empty.
		/// </summary>
		public List<string> _ShopRequirement = new List<string>();
		/// <summary>
		/// Every argument arrives as text. Number and flag columns go through TryParse, and a
		/// failed parse only logs an error, leaving that field at 0 or false while construction
		/// carries on. Text columns are trimmed, so Name, Type, Description, PriceType and
		/// ShopRequirement must not be null.
		/// </summary>
		public BoosterDataRow( string __STRING_ID, string __Idx, string __Name, string __Type, string __HasCooldown, string __Description, string __Price, string __Amount, string __PriceType, string __IsVariation, string __ShopRequirement )
		{

			int idx ;
			// NumberStyles.Any with the invariant culture accepts surrounding whitespace, a sign
			// and group separators, so "1500" and " 1,500 " both give 1500 on any device locale.
			if( Int32.TryParse( __Idx, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out idx ) )
			{
				_Idx = idx ;
			}
			else
			{
				Debug.LogError( "Failed To Convert _Idx string: " + __Idx + " to int") ;
			}
			_Name = __Name.Trim() ;
			_Type = __Type.Trim() ;
			bool hasCooldown ;
			// Boolean.TryParse ignores case and surrounding whitespace, so the "FALSE" passed by
			// the rows below parses to false; any text other than true or false is logged.
			if( Boolean.TryParse( __HasCooldown, out hasCooldown ) )
			{
				_HasCooldown = hasCooldown ;
			}
			else
			{
				Debug.LogError( "Failed To Convert _HasCooldown string: " + __HasCooldown + " to bool") ;
			}
			_Description = __Description.Trim() ;
			int price ;
			if( Int32.TryParse( __Price, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out price ) )
			{
				_Price = price ;
			}
			else
			{
				Debug.LogError( "Failed To Convert _Price string: " + __Price + " to int") ;
			}
			int amount ;
			if( Int32.TryParse( __Amount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out amount ) )
			{
				_Amount = amount ;
			}
			else
			{
				Debug.LogError( "Failed To Convert _Amount string: " + __Amount + " to int") ;
			}
			_PriceType = __PriceType.Trim() ;
			bool isVariation ;
			if( Boolean.TryParse( __IsVariation, out isVariation ) )
			{
				_IsVariation = isVariation ;
			}
			else
			{
				Debug.LogError( "Failed To Convert _IsVariation string: " + __IsVariation + " to bool") ;
			}

			// Empty pieces are dropped before trimming. "a||b" gives two entries and an empty
			// column gives none, but a piece made only of spaces survives the split and is stored
			// as an empty string.
			string[] element = __ShopRequirement.Split( "|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries ) ;

			for( int i = 0; i < element.Length; i++ )
			{
				_ShopRequirement.Add( element[ i ].Trim() ) ;
			}
		}

		/// <summary>
		/// Column count reported through IGoogle2uRow; it matches cases 0 to 9 below, so both must
		/// change together when a column is added.
		/// </summary>
		public int Length{ get { return 10; } }

		/// <summary>
		/// Indexer form of GetStringDataByIndex, so row[5] gives the price as text, for example
		/// "1500" for the Magnifier row.
		/// </summary>
		public string this[ int i ]
		{
			get{ return GetStringDataByIndex( i ) ; }
		}

		/// <summary>
		/// Maps a column position to its value as text, in field order; any index outside 0 to 9
		/// matches no case and returns an empty string.
		/// </summary>
		public string GetStringDataByIndex( int index )
		{
			string returnString = string.Empty ;

			switch( index )
			{
			case 0 :
				returnString = _Idx.ToString() ;
				break ;
			case 1 :
				returnString = _Name.ToString() ;
				break ;
			case 2 :
				returnString = _Type.ToString() ;
				break ;
			case 3 :
				returnString = _HasCooldown.ToString() ;
				break ;
			case 4 :
				returnString = _Description.ToString() ;
				break ;
			case 5 :
				returnString = _Price.ToString() ;
				break ;
			case 6 :
				returnString = _Amount.ToString() ;
				break ;
			case 7 :
				returnString = _PriceType.ToString() ;
				break ;
			case 8 :
				returnString = _IsVariation.ToString() ;
				break ;
			case 9 :
				returnString = _ShopRequirement.ToString() ;
				break ;
			}
			return returnString;
		}

		/// <summary>
		/// Same lookup keyed by column header; the match is exact and case-sensitive, and an
		/// unknown name returns an empty string instead of throwing.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;
			switch (colID)
			{
			case "Idx" :
				returnString = _Idx.ToString();
				break ;
			case "Name" :
				returnString = _Name.ToString();
				break ;
			case "Type" :
				returnString = _Type.ToString();
				break ;
			case "HasCooldown" :
				returnString = _HasCooldown.ToString();
				break ;
			case "Description" :
				returnString = _Description.ToString();
				break ;
			case "Price" :
				returnString = _Price.ToString();
				break ;
			case "Amount" :
				returnString = _Amount.ToString();
				break ;
			case "PriceType" :
				returnString = _PriceType.ToString();
				break ;
			case "IsVariation" :
				returnString = _IsVariation.ToString();
				break ;
			case "ShopRequirement" :
				returnString = _ShopRequirement.ToString();
				break ;
			}
			return returnString;
		}

		/// <summary>
		/// Builds a dump of every column as "{Column : value} " pairs, for example "{Idx : 0} {Name
		/// : Magnifier} ..." for the first row, with a trailing space after the last pair.
		/// </summary>
		public override string ToString()
		{
			string outputString = string.Empty ;
			outputString += "{Idx : " + _Idx.ToString() + "} " ;
			outputString += "{Name : " + _Name.ToString() + "} " ;
			outputString += "{Type : " + _Type.ToString() + "} " ;
			outputString += "{HasCooldown : " + _HasCooldown.ToString() + "} " ;
			outputString += "{Description : " + _Description.ToString() + "} " ;
			outputString += "{Price : " + _Price.ToString() + "} " ;
			outputString += "{Amount : " + _Amount.ToString() + "} " ;
			outputString += "{PriceType : " + _PriceType.ToString() + "} " ;
			outputString += "{IsVariation : " + _IsVariation.ToString() + "} " ;
			outputString += "{ShopRequirement : " + _ShopRequirement.ToString() + "} " ;
			return outputString ;
		}
	}

  #endregion

  #region BoosterData

  public sealed class BoosterData : IGoogle2uDB
  {
    #region IGoogle2uDB
    /// <summary>
    /// Row keys in table order, kept parallel to rowIds and to the Add calls in the constructor.
    /// </summary>
    public string[]         rowNames = new string[]{ "Magnifier", "Binoculars", "Magnet"  };
    public List<BoosterDataRow>            Rows      = new List<BoosterDataRow>();
    #endregion

    #region Enumerations
    /// <summary>
    /// The values 0, 1 and 2 are used directly as indexes into Rows, so this order must match the
    /// Add calls.
    /// </summary>
    public enum rowIds
    {
     Magnifier ,Binoculars ,Magnet 
    }
    #endregion

    /// <summary>
    /// Private, so it runs once through the nested holder. Each row passes its key and then the ten
    /// column values in column order; Idx "0" to "2" equals each row's list position.
    /// </summary>
    BoosterData()
    {
      Rows.Add( new BoosterDataRow( "Magnifier","0","Magnifier","helper","FALSE","Shows you the location of one item","1500","10","money","false","" ) );
      Rows.Add( new BoosterDataRow( "Binoculars","1","Binoculars","helper","FALSE","Helps you find items by pointing you their location","3500","10","money","false","" ) );
      Rows.Add( new BoosterDataRow( "Magnet","2","Magnet","helper","FALSE","Picks up all items (up to 6) and any visible coins in the room!","6500","10","money","false","" ) );
    }
    public static BoosterData Instance
    {
      get
      {
        return NestedBoosterData.instance;
      }
    }
	  /// <summary>
	  /// The explicit static constructor delays creating the instance until Instance is first read,
	  /// and type initialization runs that creation only once.
	  /// </summary>
	  class NestedBoosterData
	  {
		  static NestedBoosterData(){} // empty static constructor
		  internal static readonly BoosterData instance = new BoosterData();
	  }    

    /// <summary>
    /// Parses the name into rowIds and uses it as the index. The parse is case-sensitive, so
    /// "magnet" is logged and gives null. A numeric string such as "1" also parses and selects the
    /// row at that position.
    /// </summary>
    public IGoogle2uRow GetGenRow(string in_RowString)
    {
      IGoogle2uRow row = null ;
      try
      {
        row = Rows[(int) (rowIds) Enum.Parse( typeof( rowIds ), in_RowString)];
      }
      catch( System.ArgumentException )
      {
        Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
      }
      return row ;
    }

    /// <summary>
    /// Indexes Rows directly by the enum value, so rowIds.Binoculars (1) returns the second row,
    /// typed as IGoogle2uRow.
    /// </summary>
    public IGoogle2uRow GetGenRow(rowIds in_RowID)
    {
      IGoogle2uRow row = null ;
      try
      {
        row = Rows[(int) in_RowID];
      }
      catch (KeyNotFoundException e)
      {
        Debug.LogError( in_RowID + " not found: " + e.Message);
      }
      return row ;
    }
   
    /// <summary>
    /// Typed form of GetGenRow(rowIds), so callers can read fields such as _Price without a cast.
    /// </summary>
    public BoosterDataRow GetRow(rowIds in_RowID)
    {
      BoosterDataRow row = null ;
      try
      {
        row = Rows[(int) in_RowID];
      }
      catch (KeyNotFoundException e)
      {
        Debug.LogError( in_RowID + " not found: " + e.Message);
      }
      return row ;
    }

    /// <summary>
    /// Typed form of GetGenRow(string), with the same parsing and logging; it returns null for a
    /// name not in rowIds.
    /// </summary>
    public BoosterDataRow GetRow(string in_RowString)
    {
      BoosterDataRow row = null ;
      try
      {
        row = Rows[(int) (rowIds) Enum.Parse( typeof( rowIds ), in_RowString)];
      }
      catch( System.ArgumentException )
      {
        Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
      }
      return row ;
    }

   }//END BoosterData Class

  #endregion
}//END namespace
