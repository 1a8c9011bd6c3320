/*
 * Keeps a fixed table of daily-login rewards in memory. DailyLogin builds its five rows once, in a
 * private constructor that runs on the first read of Instance, and stores them in Rows. Each
 * DailyLoginRow parses its prize strings to ints as it is built. A lookup by rowIds value or by
 * row name becomes a list index, and the row's cells are then read by index, by column name or
 * through ToString.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;
using Google2u;

namespace Google2u
{
	[System.Serializable]
	public class DailyLoginRow : IGoogle2uRow
	{
		//members
		public string _Item;
		public int _Prize;
		public int _GrandPrize;
				
		//constructor
		public DailyLoginRow(
			string __STRING_ID		,
			string __Item		,
			string __Prize		,
			string __GrandPrize		 )
		{
			this._Item =		__Item.Trim();
			
			int out_Prize = 0;
			// NumberStyles.Any with the invariant culture accepts text such as "1,200" or " 200 "
			// whatever the device locale. A value that still fails only logs an error, so _Prize
			// stays at 0 and construction continues.
			if ( int.TryParse( __Prize, NumberStyles.Any, CultureInfo.InvariantCulture, out out_Prize ) )
			{
				this._Prize = out_Prize;
			}
			else
			{
				Debug.LogError("Failed To Convert _Prize string: "+ __Prize +" to int");
			} 
			
			int out_GrandPrize = 0;
			if ( int.TryParse( __GrandPrize, NumberStyles.Any, CultureInfo.InvariantCulture, out out_GrandPrize ) )
			{
				this._GrandPrize = out_GrandPrize;
			}
			else
			{
				Debug.LogError("Failed To Convert _GrandPrize string: "+ __GrandPrize +" to int");
			} 
					
		}

		#region Equality Members
		#endregion

		#region ToString
		public override string ToString()
		{
			string ret = string.Empty;
		
			ret += ("{Item : "+ this._Item.ToString() +"} ");
			ret += ("{Prize : "+ this._Prize.ToString() +"} ");
			ret += ("{GrandPrize : "+ this._GrandPrize.ToString() +"} ");
			
			return ret;
		}
		#endregion
		
		/// <summary>
		/// Column count, kept equal to the cases in GetStringDataByIndex so that indexes 0 to
		/// Length - 1 each return a cell.
		/// </summary>
		public int Length
		{
			 get
			 {
			 	return 3;
			 }
		}
		
		public string this[int i]
		{
			 get
			 {
			 	return this.GetStringDataByIndex(i);
			 }
		}
		
		/// <summary>
		/// Index 0 is Item, 1 is Prize and 2 is GrandPrize. Any other index falls through the
		/// switch and returns an empty string instead of throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string ret = string.Empty;

			switch(index){

			case 0:
				ret = this._Item.ToString();
				break;			
			case 1:
				ret = this._Prize.ToString();
				break;			
			case 2:
				ret = this._GrandPrize.ToString();
				break;							
			}

			return ret;
		}
		
		/// <summary>
		/// Names are the field names without the underscore, matched case-sensitively. An unknown
		/// name returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string ret = string.Empty;
			
			switch(colID){

				case "Item":
					ret = this._Item.ToString();
					break;			
	
				case "Prize":
					ret = this._Prize.ToString();
					break;			
	
				case "GrandPrize":
					ret = this._GrandPrize.ToString();
					break;			
							
			}

			return ret;
		}
	}

	
	public sealed class DailyLogin : IGoogle2uDB
	{
		#region enum definitions
		public enum rowIds
		{
			 row1 			// value = 0
			, row2 			// value = 1
			, row3 			// value = 2
			, row4 			// value = 3
			, row5 			// value = 4
		};
		#endregion
		
		#region Singleton implementation
		private class NestedDailyLogin 
		{
			/// <summary>
			/// The empty static constructor stops the runtime from initializing the nested class
			/// early, so the one DailyLogin is built on the first read of Instance.
			/// </summary>
			static NestedDailyLogin()
			{
			}
			internal static readonly DailyLogin instance = new DailyLogin();
		}
			
		private DailyLogin()
		{
			// The row does not store its first argument. Its position in this list decides which
			// rowIds value reaches it, so row1 must be added first.
			this.Rows.Add( new DailyLoginRow( "row1", "money", "200", "500") );
			this.Rows.Add( new DailyLoginRow( "row2", "magnifier", "4", "8") );
			this.Rows.Add( new DailyLoginRow( "row3", "binoculars", "2", "5") );
			this.Rows.Add( new DailyLoginRow( "row4", "magnet", "2", "5") );
			this.Rows.Add( new DailyLoginRow( "row5", "gem", "3", "5") );
		}
		
		public static DailyLogin Instance
		{
			get{ return NestedDailyLogin.instance;}		
		}

		
		
		
		#endregion
		
		//members
		public string[] rowNames = new string[]{
			 "row1"
			,"row2"
			,"row3"
			,"row4"
			,"row5"
			,}; 

		public System.Collections.Generic.List<DailyLoginRow> Rows = new System.Collections.Generic.List<DailyLoginRow>();	

		public IGoogle2uRow GetGenRow(string in_RowString)
		{	
			IGoogle2uRow ret = null;
			try
			{
				// Enum.Parse is case-sensitive and turns the name into its enum value, which is
				// used as the list index. For example, "row2" gives 1, the magnifier row with
				// Prize 4 and GrandPrize 8. An unknown or null name raises an ArgumentException or
				// a subclass, which is logged and gives null.
				ret = Rows[ (int)System.Enum.Parse(typeof(rowIds), in_RowString) ];
			}
			catch( System.ArgumentException )
			{
				Debug.LogError(in_RowString +" is not a member of the rowIds enumeration.");
			}
							
			return ret;
		}
		
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{	
			IGoogle2uRow ret = null;
			try
			{
				// The enum value is the list index directly, so row5 reads Rows[4], the gem row.
				ret = Rows[ (int)in_RowID ];
			}
			catch( System.Collections.Generic.KeyNotFoundException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return ret;
		}
		
		public DailyLoginRow GetRow(rowIds in_RowID)
		{	
			DailyLoginRow ret = null;
			try
			{
				ret = Rows[ (int)in_RowID ];
			}
			catch( System.Collections.Generic.KeyNotFoundException e)
			{
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return ret;
		}
		
		public DailyLoginRow GetRow(string in_RowString)
		{	
			DailyLoginRow ret = null;
			try
			{
				ret = Rows[ (int)System.Enum.Parse(typeof(rowIds), in_RowString) ];
			}
			catch( System.ArgumentException )
			{
				Debug.LogError(in_RowString +" is not a member of the rowIds enumeration.");
			}
							
			return ret;
		}
	}


}
