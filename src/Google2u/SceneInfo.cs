/*
 * Holds a fixed table of sixteen scene rows built from string literals and serves it through a
 * lazily created singleton. SceneInfoRow turns each row's raw cell strings into typed fields:
 * integers and a boolean are parsed under the invariant culture, text is trimmed, and '|' or ','
 * separated cells are split into lists. SceneInfo's private constructor adds the rows in rowIds
 * order, so an enum member's ordinal is also its index in Rows. The string lookups log through the
 * Unity console and return null when the name is not a rowIds member.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Globalization;
using System.Xml.Serialization;

namespace Google2u
{
/// <summary>
/// One scene's column values, kept as public fields and also readable as strings by column position
/// (0 to 16) or by column name through IGoogle2uRow.
/// </summary>
[Serializable]
public class SceneInfoRow :IGoogle2uRow{
 		public int _No;
		public string _Type;
		public string _Name;
		public List<string> _ItemDrop;
		public List<string> _ItemDrop2;
		/// <summary>
		/// Each DropItemChance list holds one float per comma-separated entry of its cell; with the
		/// shown data, lists 1 to 5 get 4, 7, 10, 13 and 16 values.
		/// </summary>
		public List<float> _DropItemChance1;
		public List<float> _DropItemChance2;
		public List<float> _DropItemChance3;
		public List<float> _DropItemChance4;
		public List<float> _DropItemChance5;
		public int _UnlockStar;
		public int _PlayerLevel;
		/// <summary>
		/// Holds either "-" or the Name of another row, stored as given, so "-" is kept literally
		/// rather than mapped to null or empty.
		/// </summary>
		public string _UnlockScene;
		public string _SpecialRequirementsType;
		public List<string> _SpecialRequirements;
		public List<string> _CatPieces;
		public bool _ChallengingModeAvailable;
		
		/// <summary>
		/// Takes every cell as raw text and converts each one independently, so one bad cell logs
		/// an error without stopping the others.
		/// </summary>
		public SceneInfoRow(string __STRING_ID, 
			string __No, 
			string __Type, 
			string __Name, 
			string __ItemDrop, 
			string __ItemDrop2, 
			string __DropItemChance1, 
			string __DropItemChance2, 
			string __DropItemChance3, 
			string __DropItemChance4, 
			string __DropItemChance5, 
			string __UnlockStar, 
			string __PlayerLevel, 
			string __UnlockScene, 
			string __SpecialRequirementsType, 
			string __SpecialRequirements, 
			string __CatPieces, 
			string __ChallengingModeAvailable)
		{
			// The lists are created before any parsing so that a blank cell yields an empty list,
			// never a null field.
			this._ItemDrop = new List<string>();
		
			this._ItemDrop2 = new List<string>();
		
			this._DropItemChance1 = new List<float>();
		
			this._DropItemChance2 = new List<float>();
		
			this._DropItemChance3 = new List<float>();
		
			this._DropItemChance4 = new List<float>();
		
			this._DropItemChance5 = new List<float>();
		
			this._SpecialRequirements = new List<string>();
		
			this._CatPieces = new List<string>();
		
			// If __No fails to parse, the error is logged and _No keeps its default 0;
			// NumberStyles.Any also accepts text such as " 1 " or "1,000" (read as 1000).
			int _NoNumber = 0;
			if( Int32.TryParse(__No, NumberStyles.Any, CultureInfo.InvariantCulture, out _NoNumber) )
			{
				this._No = _NoNumber;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _No string: " + __No + " to int");
			}
		
			// Trim removes surrounding whitespace; Trim is called directly on the argument, so a
			// null cell throws here.
			this._Type = __Type.Trim();
		
			this._Name = __Name.Trim();
		
		
		
			// Splitting on '|' drops empty pieces before trimming, so "a||b" gives [a, b] while
			// "a| |b" keeps a blank entry that trims to ""; an empty cell gives an empty list.
			string[] __ItemDrop_Array = __ItemDrop.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__ItemDrop_Array.Length; i++)
			{
				this._ItemDrop.Add(__ItemDrop_Array[i].Trim());
			}
		
		
			string[] __ItemDrop2_Array = __ItemDrop2.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__ItemDrop2_Array.Length; i++)
			{
				this._ItemDrop2.Add(__ItemDrop2_Array[i].Trim());
			}
		
		
			// Entries are split on commas before parsing, so the thousands separator that
			// NumberStyles.Any allows never reaches float.TryParse; "85,65,5,75" becomes [85, 65,
			// 5, 75].
			float _DropItemChance1Number = 0;
			string[] __DropItemChance1_Array = __DropItemChance1.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__DropItemChance1_Array.Length; i++)
			{
				if( float.TryParse(__DropItemChance1_Array[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _DropItemChance1Number) )
				{
					this._DropItemChance1.Add(_DropItemChance1Number);
				}
				else
				{
					// A bad entry is stored as NaN instead of being skipped, so the list length
					// still equals the number of non-empty entries and each value stays at its
					// entry's position.
					this._DropItemChance1.Add(float.NaN);
					UnityEngine.Debug.LogError("Failed To Convert _DropItemChance1 string: " + __DropItemChance1_Array[i] + " to float");
				}
			}
		
		
			// Same loop as for _DropItemChance1; only the source cell and target list differ.
			float _DropItemChance2Number = 0;
			string[] __DropItemChance2_Array = __DropItemChance2.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__DropItemChance2_Array.Length; i++)
			{
				if( float.TryParse(__DropItemChance2_Array[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _DropItemChance2Number) )
				{
					this._DropItemChance2.Add(_DropItemChance2Number);
				}
				else
				{
					this._DropItemChance2.Add(float.NaN);
					UnityEngine.Debug.LogError("Failed To Convert _DropItemChance2 string: " + __DropItemChance2_Array[i] + " to float");
				}
			}
		
		
			float _DropItemChance3Number = 0;
			string[] __DropItemChance3_Array = __DropItemChance3.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__DropItemChance3_Array.Length; i++)
			{
				if( float.TryParse(__DropItemChance3_Array[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _DropItemChance3Number) )
				{
					this._DropItemChance3.Add(_DropItemChance3Number);
				}
				else
				{
					this._DropItemChance3.Add(float.NaN);
					UnityEngine.Debug.LogError("Failed To Convert _DropItemChance3 string: " + __DropItemChance3_Array[i] + " to float");
				}
			}
		
		
			float _DropItemChance4Number = 0;
			string[] __DropItemChance4_Array = __DropItemChance4.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__DropItemChance4_Array.Length; i++)
			{
				if( float.TryParse(__DropItemChance4_Array[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _DropItemChance4Number) )
				{
					this._DropItemChance4.Add(_DropItemChance4Number);
				}
				else
				{
					this._DropItemChance4.Add(float.NaN);
					UnityEngine.Debug.LogError("Failed To Convert _DropItemChance4 string: " + __DropItemChance4_Array[i] + " to float");
				}
			}
		
		
			// With the shown data this list gets 16 values, the same count as the names in row1's
			// ItemDrop cell.
			float _DropItemChance5Number = 0;
			string[] __DropItemChance5_Array = __DropItemChance5.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__DropItemChance5_Array.Length; i++)
			{
				if( float.TryParse(__DropItemChance5_Array[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _DropItemChance5Number) )
				{
					this._DropItemChance5.Add(_DropItemChance5Number);
				}
				else
				{
					this._DropItemChance5.Add(float.NaN);
					UnityEngine.Debug.LogError("Failed To Convert _DropItemChance5 string: " + __DropItemChance5_Array[i] + " to float");
				}
			}
		
		
			// On failure the error is logged and _UnlockStar stays 0.
			int _UnlockStarNumber = 0;
			if( Int32.TryParse(__UnlockStar, NumberStyles.Any, CultureInfo.InvariantCulture, out _UnlockStarNumber) )
			{
				this._UnlockStar = _UnlockStarNumber;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _UnlockStar string: " + __UnlockStar + " to int");
			}
		
			// On failure the error is logged and _PlayerLevel stays 0.
			int _PlayerLevelNumber = 0;
			if( Int32.TryParse(__PlayerLevel, NumberStyles.Any, CultureInfo.InvariantCulture, out _PlayerLevelNumber) )
			{
				this._PlayerLevel = _PlayerLevelNumber;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _PlayerLevel string: " + __PlayerLevel + " to int");
			}
		
			this._UnlockScene = __UnlockScene.Trim();
		
			// Holds "-" for most rows in the table, and a text such as "Collect Item" where the
			// row sets a requirement.
			this._SpecialRequirementsType = __SpecialRequirementsType.Trim();
		
		
		
			// A "-" cell survives the split as the single entry "-", so this list then has one
			// item, not zero.
			string[] __SpecialRequirements_Array = __SpecialRequirements.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__SpecialRequirements_Array.Length; i++)
			{
				this._SpecialRequirements.Add(__SpecialRequirements_Array[i].Trim());
			}
		
		
			// Names such as "Glasses 1" keep their inner space because only the ends of each piece
			// are trimmed.
			string[] __CatPieces_Array = __CatPieces.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i<__CatPieces_Array.Length; i++)
			{
				this._CatPieces.Add(__CatPieces_Array[i].Trim());
			}
		
		
			// Boolean.TryParse ignores case and surrounding whitespace, so the table's "TRUE" and
			// "FALSE" parse; other text such as "1" or "yes" is logged and leaves the field false.
			bool _ChallengingModeAvailableBoolean;
			if( Boolean.TryParse(__ChallengingModeAvailable, out _ChallengingModeAvailableBoolean) )
			{
				this._ChallengingModeAvailable = _ChallengingModeAvailableBoolean;
			}
			else
			{
				UnityEngine.Debug.LogError("Failed To Convert _ChallengingModeAvailable string: " + __ChallengingModeAvailable + " to bool");
			}
		
			
		}
		
	/// <summary>
	/// Column count; it has to equal the number of cases handled in GetStringDataByIndex, 0 to 16.
	/// </summary>
	public int Length
	{
		get{ return 17;}
	}

	public string this[int i]
	{
		get
		{
			return GetStringDataByIndex(i);
		}
	}

	/// <summary>
	/// Maps a column position to text; an index outside 0 to 16 falls through the switch and
	/// returns an empty string. List columns go through List&lt;T&gt;.ToString, which gives the
	/// list's type name, not its items.
	/// </summary>
	public string GetStringDataByIndex(int index)
	{
		string colString = string.Empty;
		switch(index)
		{
			case 0:
				colString = this._No.ToString(); break;
			case 1:
				colString = this._Type.ToString(); break;
			case 2:
				colString = this._Name.ToString(); break;
			case 3:
				colString = this._ItemDrop.ToString(); break;
			case 4:
				colString = this._ItemDrop2.ToString(); break;
			case 5:
				colString = this._DropItemChance1.ToString(); break;
			case 6:
				colString = this._DropItemChance2.ToString(); break;
			case 7:
				colString = this._DropItemChance3.ToString(); break;
			case 8:
				colString = this._DropItemChance4.ToString(); break;
			case 9:
				colString = this._DropItemChance5.ToString(); break;
			case 10:
				colString = this._UnlockStar.ToString(); break;
			case 11:
				colString = this._PlayerLevel.ToString(); break;
			case 12:
				colString = this._UnlockScene.ToString(); break;
			case 13:
				colString = this._SpecialRequirementsType.ToString(); break;
			case 14:
				colString = this._SpecialRequirements.ToString(); break;
			case 15:
				colString = this._CatPieces.ToString(); break;
			case 16:
				colString = this._ChallengingModeAvailable.ToString(); break;
		}
		return colString;
	}

	/// <summary>
	/// Same mapping keyed by the column name without the leading underscore; the switch is
	/// case-sensitive, and an unknown name returns an empty string.
	/// </summary>
	public string GetStringData(string colID)
	{
		string colString = string.Empty;
		switch(colID)
		{
			case "No":
				colString = this._No.ToString(); break;
			case "Type":
				colString = this._Type.ToString(); break;
			case "Name":
				colString = this._Name.ToString(); break;
			case "ItemDrop":
				colString = this._ItemDrop.ToString(); break;
			case "ItemDrop2":
				colString = this._ItemDrop2.ToString(); break;
			case "DropItemChance1":
				colString = this._DropItemChance1.ToString(); break;
			case "DropItemChance2":
				colString = this._DropItemChance2.ToString(); break;
			case "DropItemChance3":
				colString = this._DropItemChance3.ToString(); break;
			case "DropItemChance4":
				colString = this._DropItemChance4.ToString(); break;
			case "DropItemChance5":
				colString = this._DropItemChance5.ToString(); break;
			case "UnlockStar":
				colString = this._UnlockStar.ToString(); break;
			case "PlayerLevel":
				colString = this._PlayerLevel.ToString(); break;
			case "UnlockScene":
				colString = this._UnlockScene.ToString(); break;
			case "SpecialRequirementsType":
				colString = this._SpecialRequirementsType.ToString(); break;
			case "SpecialRequirements":
				colString = this._SpecialRequirements.ToString(); break;
			case "CatPieces":
				colString = this._CatPieces.ToString(); break;
			case "ChallengingModeAvailable":
				colString = this._ChallengingModeAvailable.ToString(); break;
		}
		return colString;
	}
	
	/// <summary>
	/// Builds text like "{No : 1} {Type : Normal} " with a trailing space after each pair, in
	/// column order.
	/// </summary>
	public override string ToString ()
	{
		string rowDebugString = string.Empty;
		
		rowDebugString = rowDebugString + "{No : " + this._No.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{Type : " + this._Type.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{Name : " + this._Name.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{ItemDrop : " + this._ItemDrop.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{ItemDrop2 : " + this._ItemDrop2.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{DropItemChance1 : " + this._DropItemChance1.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{DropItemChance2 : " + this._DropItemChance2.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{DropItemChance3 : " + this._DropItemChance3.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{DropItemChance4 : " + this._DropItemChance4.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{DropItemChance5 : " + this._DropItemChance5.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{UnlockStar : " + this._UnlockStar.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{PlayerLevel : " + this._PlayerLevel.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{UnlockScene : " + this._UnlockScene.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{SpecialRequirementsType : " + this._SpecialRequirementsType.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{SpecialRequirements : " + this._SpecialRequirements.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{CatPieces : " + this._CatPieces.ToString() + "} ";
		
		rowDebugString = rowDebugString + "{ChallengingModeAvailable : " + this._ChallengingModeAvailable.ToString() + "} ";
		
		return rowDebugString;
	}
}
}






namespace Google2u
{
/// <summary>
/// The constructor is private, so Instance is the only way to reach the table.
/// </summary>
public sealed class SceneInfo : IGoogle2uDB
{
	/// <summary>
	/// The explicit static constructor keeps the runtime from initializing this type early, so the
	/// table is built on the first read of Instance, and the CLR runs that type initialization
	/// once.
	/// </summary>
	private class NestedSceneInfo
	{
		static NestedSceneInfo() {}
		internal static readonly SceneInfo instance = new SceneInfo();
	}

	public static SceneInfo Instance
	{
	    get { return NestedSceneInfo.instance; }
	}
	
	/// <summary>
	/// Row keys in the same order as rowIds and the Rows.Add calls below.
	/// </summary>
	public string[] rowNames = new string[] {
			"row1","row2","row3","row4","row5","row6","row7","row8","row9","row10","row11","row12","row13","row14","row15","row16",
	};
	
	/// <summary>
	/// Index i holds the row whose rowIds ordinal is i; reordering the Add calls without the enum
	/// would make lookups return the wrong scene.
	/// </summary>
	public List<SceneInfoRow> Rows = new List<SceneInfoRow>();
	
	private SceneInfo()
	{
		// Arguments follow the SceneInfoRow constructor: key, No, Type, Name, ItemDrop, ItemDrop2,
		// five chance cells, UnlockStar, PlayerLevel, UnlockScene, SpecialRequirementsType,
		// SpecialRequirements, CatPieces, ChallengingModeAvailable.
		this.Rows.Add(new SceneInfoRow("row1","1","Normal","Living Room","knife|book|lemon slice|trousers|wire|spoon|cookies|discs|scarf|library card|tea|spare batteries|photo|cup|cat|pipe","gingerbread|candle|padlock|marbles|necklace|milk|sweets|perfume|locket|paper|golden bowl|spray|hammer|waterproof case|pillow|medal","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","0","-","-","-","Glasses 1|Necklace 1|Necklace 3","TRUE"));
		this.Rows.Add(new SceneInfoRow("row2","2","Normal","Garage","brush|saw|band aid|shoes|tripod|bamboo|wrench|weeds|horn|screwdriver|box|map|hammer|light bulb|cleaver|watch","marbles|dumbbell|wings|crystal|valentine card|pouch|smoking pipe|display case|sculpt knife|lamp|hat|stopwatch|wire|gears|napkin|glue","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","2","-","-","-","Hat 1","TRUE"));
		// The empty ItemDrop2 cell here yields an empty _ItemDrop2 list.
		this.Rows.Add(new SceneInfoRow("row3","3","Normal","Library","book|loupe|rubber band|ink|headphone|pickaxe|smoothie|bottle|cook hat|ore bucket|clay|paper|hoe|belt|scythe|recorder","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","3","-","-","-","Glasses 1|Necklace 3","FALSE"));
		this.Rows.Add(new SceneInfoRow("row4","4","Normal","Attic","dress|watering can|sandals|bracelet|papyrus|scissors|seed|plate|teapot|sword|glove|glasses|ribbon|monkey wrench|rake|drill bit","bottle|map|sculpt knife|stone|golden bowl|wine|lamp|shovel|towel|golden thread|pickaxe|stopwatch|necklace|bracelet|matchbox|gold chain","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","3","0","-","-","-","Hat 1|Glasses 1","TRUE"));
		this.Rows.Add(new SceneInfoRow("row5","5","Normal","Kitchen","timber|milk|headband|pot|shovel|toaster|sugar cube|hot dog|cook hat|cracker|stone|fork|colored beads|pizza|key lime pie|eraser","book|colored beads|locket|candle|belt|dragon|papyrus|egg|wings|decoder|lovely wrapper|bell|gold bar|notebook|recipe book|headband","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","7","-","-","-","Bow 1|Bell 3","TRUE"));
		// UnlockScene "Attic" matches the Name of row4, and UnlockStar is 3.
		this.Rows.Add(new SceneInfoRow("row6","6","Normal","Bedroom","pouch|pen|glue|ink|suitcase|sock|display case|waffle|stylus|scroll|tripod|magazine|smoothie|shades|action cam|pipe","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","3","0","Attic","-","-","Clothes 3","FALSE"));
		this.Rows.Add(new SceneInfoRow("row7","7","Normal","Bathroom","brush|ribbon|balloon|glove|old coins|coat|wrench|photo|cat ear|doll|flower|coffee|discs|pudding|beach ball|feather","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","4","0","Bedroom","-","-","Glasses 2|Bow 2","FALSE"));
		this.Rows.Add(new SceneInfoRow("row8","8","Normal","Barn","hoe|frame|duster|clay|hat|monocular|candle|album|padlock|golden thread|glasses|ship|bamboo|ginger tea|rigid foam|juice","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","20","-","-","-","Hat 2|Bow 1|Necklace 3","FALSE"));
		// One of two rows that set both special requirement cells; the others pass "-" for each.
		this.Rows.Add(new SceneInfoRow("row9","9","Normal","Roof Garden","crystal|plate|rabbit ear|notes|clay|ruler|notebook|lamp|pencil|soldering iron|bagel|gingerbread|microphone|helmet|jacket|balloon","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","0","-","Collect Item Collection","Exotic Plant Seeds","Hat 3|Glasses 3","FALSE"));
		this.Rows.Add(new SceneInfoRow("row10","10","Normal","Workshop","bottle|hoe|razor|candle|plant|rake|net|cereal|cat ear|cat|watering can|jade|passport|mixer|waterproof case|watch","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","30","-","-","-","Hat 3|Bell 2","FALSE"));
		this.Rows.Add(new SceneInfoRow("row11","11","Normal","Basement","tweezers|lamp|pasta|shovel|spoon|notebook|jacket|microscope|band aid|honeycomb|papyrus|glasses|umbrella|hanger|frying pan|eraser","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","5","58","Barn","-","-","Hat 2","FALSE"));
		this.Rows.Add(new SceneInfoRow("row12","12","Normal","Wine Cellar","spare batteries|milk|rubber band|hammer|flower|decoder|potato chips|binoculars|lemon slice|map|notes|toys|ship|cleaver|soldering iron|balloon","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","50","0","-","-","-","Necklace 2","FALSE"));
		this.Rows.Add(new SceneInfoRow("row13","13","Normal","Garden","saw|tea|stylus|wire|plate|sugar cube|bagel|bamboo|cook hat|shader|candle|paper|monocular|gramophone|brooch|scarf","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","5","0","Workshop","-","-","Clothes 1","FALSE"));
		this.Rows.Add(new SceneInfoRow("row14","14","Normal","Gazebo","bolt|hat|juice|tripod|coat|turkey|box|bottle|feather|pipe|waffle|ear muff|display case|bee|bell|recorder","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","5","0","Roof Garden","-","-","Bow 2|Bow 3","FALSE"));
		this.Rows.Add(new SceneInfoRow("row15","15","Normal","Stable","ribbon|coat|plier|tweezers|matchbox|oil|ladle|seed|eraser|dough|hot dog|microscope|hanger|bowl|sunblock|sandals","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","5","0","Gazebo","-","-","Clothes 2|Bell 3","FALSE"));
		// The requirements cell is '|' separated, so this row's _SpecialRequirements gets five
		// names.
		this.Rows.Add(new SceneInfoRow("row16","16","Normal","Backyard","toys|jacket|band aid|ear muff|pillow|bed linen|bolster|computer|pencil|microphone|scissors|map|mask|crystal|jade|feather","","85,65,5,75","85,65,5,75,50,30,30","85,65,5,75,50,30,30,60,3,5","85,65,5,75,50,30,30,60,3,5,65,25,50","85,65,5,75,50,30,30,60,3,5,65,25,50,5,3,2","0","0","-","Collect Item","Milk|Ear Muff|Ginger Tea|Magazine|Gramophone","Bow 3|Bell 1","FALSE"));
	}
	
	
	/// <summary>
	/// Each member's ordinal is its Rows index: row1 is 0, row16 is 15.
	/// </summary>
	public enum rowIds {
	row1,row2,row3,row4,row5,row6,row7,row8,row9,row10,row11,row12,row13,row14,row15,row16,
	};

	
	/// <summary>
	/// Enum.Parse maps a name like "row5" to ordinal 4, the Kitchen row; it is case-sensitive and
	/// also accepts numeric text, so "3" gives row4. An unknown name, null, or a number past 15
	/// raises ArgumentException or a subclass of it, which is logged, and null is returned.
	/// </summary>
	public IGoogle2uRow GetGenRow(string in_RowString)
	{
	    IGoogle2uRow row = null;
	
	    try
	    {
	        row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
	    }
	    catch (ArgumentException)
	    {
	        UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
	    }
	
	    return row;
	}
	
	/// <summary>
	/// Indexes Rows with the enum's ordinal, so any defined member reaches an existing row.
	/// </summary>
	public IGoogle2uRow GetGenRow(rowIds in_RowID)
	{
	    IGoogle2uRow row = null;
	
	    try
	    {
	        
	        row = Rows[(int)in_RowID];
	    }
	    catch (KeyNotFoundException keyNotFoundEx)
	    {
	        UnityEngine.Debug.LogError(in_RowID + " not found: " + keyNotFoundEx.Message);
	    }
	
	    return row;
	}
	/// <summary>
	/// Typed counterpart of GetGenRow(rowIds): the same index lookup, returned as SceneInfoRow so
	/// callers can read its fields without a cast.
	/// </summary>
	public SceneInfoRow GetRow(rowIds in_RowID)
	{
	    SceneInfoRow row = null;
	
	    try
	    {
	        
	        row = Rows[(int)in_RowID];
	    }
	    catch (KeyNotFoundException keyNotFoundEx)
	    {
	        UnityEngine.Debug.LogError(in_RowID + " not found: " + keyNotFoundEx.Message);
	    }
	
	    return row;
	}

	/// <summary>
	/// Typed counterpart of GetGenRow(string), with the same parsing and the same null result after
	/// a logged error.
	/// </summary>
	public SceneInfoRow GetRow(string in_RowString)
	{
	    SceneInfoRow row = null;
	
	    try
	    {
	        row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
	    }
	    catch (ArgumentException)
	    {
	        UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
	    }
	
	    return row;
	}
}
}
