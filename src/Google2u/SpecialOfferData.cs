/*
 * Builds a fixed table of six special-offer rows once and serves them through a lazily created
 * single instance, indexing Rows by the integer value of rowIds. Each row's raw strings are parsed
 * by SpecialOfferDataRow as the row is added, so a bad number in this table shows up as a logged
 * error when Instance is first read. String lookups go through Enum.Parse and yield null with a
 * logged error for unrecognised names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Google2u
{
	public sealed class SpecialOfferData : IGoogle2uDB
	{
		private SpecialOfferData()
		{

				// The "\\n" in these strings is a backslash followed by n, not a line break, and
				// trimming in the row class leaves it in place.
				Rows.Add(  new SpecialOfferDataRow("row1", "1", "Special", "game_level:>= 30", "24", "Get\\n1,000 Money + 30 Gems + 20 Magnifiers", "Special Offer", "10", "newbie_bundle", "Newbie Bundle", "newbie_bundle", "1.99", "4.99", "1000 money|30 gem|20 magnifier", "60%\\nOFF"));

				Rows.Add(  new SpecialOfferDataRow("row2", "2", "Special", "game_level:>= 30|one_of_hint_owned:= 0", "24", "Get\\n30 Magnifiers\\n15 Binoculars\\n1,000 Money", "Special Offer", "10", "hint_bundle_1", "Newbie Hints", "hint_bundle_1", "1.99", "5.99", "1000 money|30 magnifier|15 binoculars", "70%\\nOFF"));

				// This row and row5 have an empty button and requirement and zero durations, and
				// each shares the offer number of the row above it. OfferID is therefore not
				// unique, and lookups go by row id.
				Rows.Add(  new SpecialOfferDataRow("row3", "2", string.Empty, string.Empty, "0", "Get\\n30 Binoculars\\n15 Magnet\\n30 Gems", string.Empty, "0", "hint_bundle_2", "Expert Hints", "hint_bundle_2", "3.99", "12.99", "30 gem|30 binoculars|15 magnet", "70%\\nOFF"));

				Rows.Add(  new SpecialOfferDataRow("row4", "3", "Special", "game_level:>= 50|dialogue_shown:= 13|gem_package_opened:>= 5", "24", "Get\\n1 Small Packages\\n2 Medium Packages", "Special Offer", "10", "package_bundle_1", "Premium Pack", "package_bundle_1", "2.99", "6.99", "1 small_package|2 medium_package", "Save\\n$4"));

				Rows.Add(  new SpecialOfferDataRow("row5", "3", string.Empty, string.Empty, "0", "Get\\n1 Medium Packages\\n2 Large Packages", string.Empty, "0", "package_bundle_2", "Exclusive Pack", "package_bundle_2", "4.99", "10.99", "1 medium_package|2 large_package", "Save\\n$6"));

				Rows.Add(  new SpecialOfferDataRow("row6", "4", "Special", "chained_specialoffer:= 1", "24", "Get\\n1,500 Money + 10 Magnet + 1 Large Packages", "Special Offer", "10", "starter_bundle", "Starter Bundle", "starter_bundle", "2.99", "10.49", "1500 money|10 magnet|1 large_package", "70%\\nOFF"));
					
		}

		public enum rowIds
		{
			row1, 			row2, 			row3, 			row4, 			row5, 			row6, 		}

		public static SpecialOfferData Instance
		{
			get
			{
				return NestedSpecialOfferData.instance;
			}
		}

		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow result = null;
			try
			{
				// Also catches null and numeric text past row6, since ArgumentNullException and
				// ArgumentOutOfRangeException derive from ArgumentException.
				result = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch(ArgumentException)
			{
				UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return result;
		}

		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow result = null;
			try
			{
				result= Rows[(int)in_RowID];
			}
			catch(KeyNotFoundException e)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return result;
		}

		public SpecialOfferDataRow GetRow( rowIds in_RowID )
		{
			SpecialOfferDataRow result = null;
			try
			{
				result= Rows[(int)in_RowID];
			}
			catch(KeyNotFoundException e)
			{
				UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return result;
		}

		public SpecialOfferDataRow GetRow( string in_RowString )
		{
			SpecialOfferDataRow result = null;
			try
			{
				result = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch(ArgumentException)
			{
				UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			return result;
		}
		
		public string[] rowNames = {
		  "row1",		  "row2",		  "row3",		  "row4",		  "row5",		  "row6",		};

		private class NestedSpecialOfferData
		{
			/// <summary>
			/// Keeps the instance from being created before Instance is first read.
			/// </summary>
			static NestedSpecialOfferData() {}
			internal static readonly SpecialOfferData instance = new SpecialOfferData();
		}
		/// <summary>
		/// Assigned before the constructor body runs. Changing its order or contents at run time
		/// shifts which row each rowIds value returns.
		/// </summary>
		public List<SpecialOfferDataRow> Rows = new List<SpecialOfferDataRow>();		
	} // class SpecialOfferData


} // namespace Google2u
