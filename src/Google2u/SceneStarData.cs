/*
 * Holds a fixed table of fourteen rows that is built once in code and handed out through one
 * lazily created instance. The private constructor appends rows to Rows in the same order as the
 * rowIds members and the rowNames array, so an enum value cast to int is the list index of its
 * row. Lookups take either an enum value or its name. The name forms parse it with Enum.Parse
 * first and return null after logging when it is not recognised.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Google2u
{
	public sealed class SceneStarData : IGoogle2uDB
	{
		/// <summary>
		/// Reached only through NestedSceneStarData. Row order here is the index contract: moving
		/// or inserting a row without changing rowIds and rowNames in step makes lookups return the
		/// wrong row.
		/// </summary>
		private SceneStarData()
		{

				// The last two arguments are pipe-separated entries and comma-separated numbers
				// with matching counts: two each here, nine each in the later star rows.
				Rows.Add(  new SceneStarDataRow("star0", "CP_10|CS_10|CW_16","20", "25", "10 money|5 energy", "50,50"));

				Rows.Add(  new SceneStarDataRow("star1", "Mr_20|Ne_20|A_16|D_20|Ni_25","30", "40", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star2", "Hi_25|L_25|Mr_25|E_30|CS_20|D_20|A_30","35", "45", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star3", "F_35|Hi_30|D_30|Ni_30|Mo_35|CW_30|MP_30","45", "50", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star4", "MW_40|Mr_45|F_35|CP_35|A_40|MP_40|My_45|Ni_50","55", "60", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star5", "-","0", "75", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star5lv2", "CW_20|CP_25|CW_20|CS_20","30", "40", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star6", "Ne_35|CP_30|Mr_35|D_35|A_40","45", "50", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star7", "CS_35|Hi_40|Ni_35|E_45|L_45|A_50","55", "65", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star8", "CW_40|F_40|L_45|Mr_45|E_50|MP_55|Ni_50","65", "75", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star9", "MW_40|Mr_45|F_55|CP_45|A_40|MP_40|My_45|Mo_60","80", "85", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("star10", "-","0", "120", "10 money|30 money|50 money|80 money|1 gem|2 gem|5 energy|10 energy|15 energy", "30,20,10,5,3,2,15,10,5"));

				Rows.Add(  new SceneStarDataRow("AllGameMode", "CP|MW|Mr|-|Ne|Hi|-|A|CS|-|L|MP|-|Ni|F|-|CW","0", "0", string.Empty, string.Empty));

				Rows.Add(  new SceneStarDataRow("BonusMode", "D|E|Mo|My|Cl","0", "0", string.Empty, string.Empty));
					
		}

		public enum rowIds
		{
			star0, 			star1, 			star2, 			star3, 			star4, 			star5, 			star5lv2, 			star6, 			star7, 			star8, 			star9, 			star10, 			AllGameMode, 			BonusMode, 		}

		public static SceneStarData Instance
		{
			get
			{
				return NestedSceneStarData.instance;
			}
		}

		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow result = null;
			try
			{
				// Enum.Parse is case-sensitive and also accepts numeric text, so "3" yields star3.
				// Unknown names, null, and numbers past the last row such as "99" all end in
				// exceptions derived from ArgumentException, which become a logged error and a
				// null result.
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

		public SceneStarDataRow GetRow( rowIds in_RowID )
		{
			SceneStarDataRow result = null;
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

		public SceneStarDataRow GetRow( string in_RowString )
		{
			SceneStarDataRow result = null;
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
		  "star0",		  "star1",		  "star2",		  "star3",		  "star4",		  "star5",		  "star5lv2",		  "star6",		  "star7",		  "star8",		  "star9",		  "star10",		  "AllGameMode",		  "BonusMode",		};

		private class NestedSceneStarData
		{
			/// <summary>
			/// An explicit static constructor keeps the runtime from creating the instance early,
			/// so the table is built on the first read of Instance.
			/// </summary>
			static NestedSceneStarData() {}
			internal static readonly SceneStarData instance = new SceneStarData();
		}
		/// <summary>
		/// As a field initializer, this list exists before the constructor body fills it. Changing
		/// its contents at run time shifts which row each rowIds value returns.
		/// </summary>
		public List<SceneStarDataRow> Rows = new List<SceneStarDataRow>();		
	} // class SceneStarData


} // namespace Google2u
