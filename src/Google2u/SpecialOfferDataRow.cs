/*
 * Turns one offer's raw strings into typed fields: numbers are parsed with invariant culture,
 * pipe-separated lists are split and trimmed, and other text is trimmed. A parsing failure is
 * logged and leaves that field at zero rather than stopping construction. After that, the row is
 * read either through the public fields or as text through the column index, the indexer, the
 * column name or ToString, which follow the same fourteen-column order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Google2u
{
	[Serializable]
	public class SpecialOfferDataRow : IGoogle2uRow
	{
		/// <summary>
		/// Requirement and Rewards are the only list columns. A null argument throws at its Trim or
		/// Split call.
		/// </summary>
		public SpecialOfferDataRow(string __STRING_ID, string __OfferID, string __ButtonID, string __Requirement, string __Duration, string __Description, string __Headline, string __RestockDuration, string __PurchaseID, string __Name, string __TextureName, string __Price, string __PriceBefore, string __Rewards, string __Tag)
		{
			_Requirement = new List<string>();

			_Rewards = new List<string>();

		// With NumberStyles.Any and invariant culture, "10" gives 10 and "1,000" gives 1000. On
		// failure TryParse sets the field to 0, and only an error is logged.
		if(int.TryParse(__OfferID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _OfferID)==false)
		{
			UnityEngine.Debug.LogError("Failed To Convert _OfferID string: " + __OfferID + " to int");
		}

			_ButtonID = __ButtonID.Trim();

			// Empty entries are dropped before trimming, so "a||b" gives two entries and "" gives
			// an empty list, but a whitespace-only entry such as " " survives as an empty string.
			string[] _RequirementArray = __Requirement.Split("|".ToCharArray() ,StringSplitOptions.RemoveEmptyEntries);
			for(int _RequirementIndex=0; _RequirementIndex<_RequirementArray.Length;_RequirementIndex++)
			{
				_Requirement.Add( _RequirementArray[_RequirementIndex].Trim() );
			}

		// In the offers table "24" becomes 24f, and rows without a timer pass "0".
		if(float.TryParse(__Duration, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _Duration)==false)
		{
			UnityEngine.Debug.LogError("Failed To Convert _Duration string: " + __Duration + " to float");
		}

			_Description = __Description.Trim();

			_Headline = __Headline.Trim();

		if(float.TryParse(__RestockDuration, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _RestockDuration)==false)
		{
			UnityEngine.Debug.LogError("Failed To Convert _RestockDuration string: " + __RestockDuration + " to float");
		}

			_PurchaseID = __PurchaseID.Trim();

			_Name = __Name.Trim();

			_TextureName = __TextureName.Trim();

		// Parsed with a period as the decimal separator regardless of device culture, so "1.99" is
		// 1.99f and "10.49" is 10.49f.
		if(float.TryParse(__Price, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _Price)==false)
		{
			UnityEngine.Debug.LogError("Failed To Convert _Price string: " + __Price + " to float");
		}

		if(float.TryParse(__PriceBefore, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out _PriceBefore)==false)
		{
			UnityEngine.Debug.LogError("Failed To Convert _PriceBefore string: " + __PriceBefore + " to float");
		}

			string[] _RewardsArray = __Rewards.Split("|".ToCharArray() ,StringSplitOptions.RemoveEmptyEntries);
			for(int _RewardsIndex=0; _RewardsIndex<_RewardsArray.Length;_RewardsIndex++)
			{
				_Rewards.Add( _RewardsArray[_RewardsIndex].Trim() );
			}

			_Tag = __Tag.Trim();

		}


		public int _OfferID;

		public string _ButtonID;

		public List<string> _Requirement;

		public float _Duration;

		public string _Description;

		public string _Headline;

		public float _RestockDuration;

		public string _PurchaseID;

		public string _Name;

		public string _TextureName;

		public float _Price;

		public float _PriceBefore;

		public List<string> _Rewards;

		public string _Tag;


		static private Dictionary<string,Int32> tz;

		/// <summary>
		/// Counts the fourteen columns served by GetStringDataByIndex, indices 0 to 13. It must
		/// change together with that switch.
		/// </summary>
		public int Length {
			get {
				return 14;
			}
		}

		public string this [int i] { 
			get { 
				return GetStringDataByIndex(i); 
			} 
		}

		/// <summary>
		/// Indices outside 0 to 13 fall through the switch and return an empty string. Numbers are
		/// formatted with the current culture, so a price parsed as 1.99 may read "1,99" on some
		/// devices. The two list columns give the list type's name rather than their entries.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string result = string.Empty;

			switch(index)
			{
				case 0:
					result = _OfferID.ToString();
					break;
				case 1:
					result = _ButtonID.ToString();
					break;
				case 2:
					result = _Requirement.ToString();
					break;
				case 3:
					result = _Duration.ToString();
					break;
				case 4:
					result = _Description.ToString();
					break;
				case 5:
					result = _Headline.ToString();
					break;
				case 6:
					result = _RestockDuration.ToString();
					break;
				case 7:
					result = _PurchaseID.ToString();
					break;
				case 8:
					result = _Name.ToString();
					break;
				case 9:
					result = _TextureName.ToString();
					break;
				case 10:
					result = _Price.ToString();
					break;
				case 11:
					result = _PriceBefore.ToString();
					break;
				case 12:
					result = _Rewards.ToString();
					break;
				case 13:
					result = _Tag.ToString();
					break;
			}

			return result;
		}

		/// <summary>
		/// Column names match the constructor parameters without underscores and are
		/// case-sensitive. Any other name returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string result = string.Empty;

			switch(colID)
			{
				case "OfferID":
					result = _OfferID.ToString();
					break;
				case "ButtonID":
					result = _ButtonID.ToString();
					break;
				case "Requirement":
					result = _Requirement.ToString();
					break;
				case "Duration":
					result = _Duration.ToString();
					break;
				case "Description":
					result = _Description.ToString();
					break;
				case "Headline":
					result = _Headline.ToString();
					break;
				case "RestockDuration":
					result = _RestockDuration.ToString();
					break;
				case "PurchaseID":
					result = _PurchaseID.ToString();
					break;
				case "Name":
					result = _Name.ToString();
					break;
				case "TextureName":
					result = _TextureName.ToString();
					break;
				case "Price":
					result = _Price.ToString();
					break;
				case "PriceBefore":
					result = _PriceBefore.ToString();
					break;
				case "Rewards":
					result = _Rewards.ToString();
					break;
				case "Tag":
					result = _Tag.ToString();
					break;
			}
			return result;
		}

		/// <summary>
		/// Each column becomes "{Name : value} " with a trailing space, using the same formatting
		/// as GetStringData.
		/// </summary>
		public override string ToString()
		{
			string result = string.Empty;

			result +="{OfferID : "+ _OfferID.ToString()+"} ";
			result +="{ButtonID : "+ _ButtonID.ToString()+"} ";
			result +="{Requirement : "+ _Requirement.ToString()+"} ";
			result +="{Duration : "+ _Duration.ToString()+"} ";
			result +="{Description : "+ _Description.ToString()+"} ";
			result +="{Headline : "+ _Headline.ToString()+"} ";
			result +="{RestockDuration : "+ _RestockDuration.ToString()+"} ";
			result +="{PurchaseID : "+ _PurchaseID.ToString()+"} ";
			result +="{Name : "+ _Name.ToString()+"} ";
			result +="{TextureName : "+ _TextureName.ToString()+"} ";
			result +="{Price : "+ _Price.ToString()+"} ";
			result +="{PriceBefore : "+ _PriceBefore.ToString()+"} ";
			result +="{Rewards : "+ _Rewards.ToString()+"} ";
			result +="{Tag : "+ _Tag.ToString()+"} ";

			return result; 

		}

	}	//End Class
}	//End NameSpace
