/*
 * Turns one tip's raw strings into four trimmed text fields and a list of requirements split on
 * the pipe character. It then serves them back as text by column index, column name or ToString in
 * the same five-column order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Google2u
{
	[Serializable]
	public class TipsAndFactsRow : IGoogle2uRow
	{
		/// <summary>
		/// Any null argument throws at its Trim or Split call.
		/// </summary>
		public TipsAndFactsRow(string __STRING_ID, string __Subject, string __Category, string __Text, string __Location, string __Requirements)
		{
			_Requirements = new List<string>();

			_Subject = __Subject.Trim();

			_Category = __Category.Trim();

			_Text = __Text.Trim();

			_Location = __Location.Trim();

			// Empty pieces are removed before trimming, so an empty string gives an empty list and
			// "a| b" gives "a" and "b".
			string[] _RequirementsArray = __Requirements.Split("|".ToCharArray() ,StringSplitOptions.RemoveEmptyEntries);
			for(int _RequirementsIndex=0; _RequirementsIndex<_RequirementsArray.Length;_RequirementsIndex++)
			{
				_Requirements.Add( _RequirementsArray[_RequirementsIndex].Trim() );
			}

		}


		public string _Subject;

		public string _Category;

		public string _Text;

		public string _Location;

		public List<string> _Requirements;


		/// <summary>
		/// Matches the five cases, 0 to 4, in GetStringDataByIndex.
		/// </summary>
		public int Length {
			get {
				return 5;
			}
		}

		public string this [int i] { 
			get { 
				return GetStringDataByIndex(i); 
			} 
		}

		/// <summary>
		/// Other indices return an empty string. Case 4 yields the list type's name, not the
		/// requirement text.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string result = string.Empty;

			switch(index)
			{
				case 0:
					result = _Subject.ToString();
					break;
				case 1:
					result = _Category.ToString();
					break;
				case 2:
					result = _Text.ToString();
					break;
				case 3:
					result = _Location.ToString();
					break;
				case 4:
					result = _Requirements.ToString();
					break;
			}

			return result;
		}

		/// <summary>
		/// Names are case-sensitive and have no underscores. Unknown names return an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string result = string.Empty;

			switch(colID)
			{
				case "Subject":
					result = _Subject.ToString();
					break;
				case "Category":
					result = _Category.ToString();
					break;
				case "Text":
					result = _Text.ToString();
					break;
				case "Location":
					result = _Location.ToString();
					break;
				case "Requirements":
					result = _Requirements.ToString();
					break;
			}
			return result;
		}

		public override string ToString()
		{
			string result = string.Empty;

			result +="{Subject : "+ _Subject.ToString()+"} ";
			result +="{Category : "+ _Category.ToString()+"} ";
			result +="{Text : "+ _Text.ToString()+"} ";
			result +="{Location : "+ _Location.ToString()+"} ";
			result +="{Requirements : "+ _Requirements.ToString()+"} ";

			return result; 

		}

	}	//End Class
}	//End NameSpace
