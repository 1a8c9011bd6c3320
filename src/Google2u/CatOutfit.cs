/*
 * Holds a fixed table of thirty cat outfit entries and returns them by row name or by enum id. A
 * lazily created singleton builds every CatOutfitRow from text columns in its constructor. It adds
 * them in the same order as rowNames and rowIds. Each lookup casts a rowIds value to int and
 * indexes Rows with it, so the Add order is what ties a key like row7 to its data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Google2u
{
 #region CatOutfit

  public sealed class CatOutfit : IGoogle2uDB
  {
    #region IGoogle2uDB
    /// <summary>
    /// Keys row1 to row30 in table order; position 0 holds "row1", so each key's number is one more
    /// than its list position.
    /// </summary>
    public string[]         rowNames = new string[]{ "row1", "row2", "row3", "row4", "row5", "row6", "row7", "row8", "row9", "row10", "row11", "row12", "row13", "row14", "row15", "row16", "row17", "row18", "row19", "row20", "row21", "row22", "row23", "row24", "row25", "row26", "row27", "row28", "row29", "row30"  };
    public List<CatOutfitRow>            Rows      = new List<CatOutfitRow>();
    #endregion

    #region Enumerations
    /// <summary>
    /// row1 is 0 and row30 is 29, matching the positions of the Add calls below; reordering either
    /// side makes every lookup return the wrong row.
    /// </summary>
    public enum rowIds
    {
     row1 ,row2 ,row3 ,row4 ,row5 ,row6 ,row7 ,row8 ,row9 ,row10 ,row11 ,row12 ,row13 ,row14 ,row15 ,row16 ,row17 ,row18 ,row19 ,row20 ,row21 ,row22 ,row23 ,row24 ,row25 ,row26 ,row27 ,row28 ,row29 ,row30 
    }
    #endregion

    /// <summary>
    /// Private, so it runs once through the nested holder. Each call passes eight strings in this
    /// order: the row key, a count from 1 to 30, a category label, a number 1 to 6 that changes
    /// with the label, a number 1 to 5 counting within that label, a display name, a pipe-separated
    /// list, and a line of text.
    /// </summary>
    CatOutfit()
    {
      // Lists may repeat a value, as garage does three times here; the string is passed as written
      // to CatOutfitRow.
      Rows.Add( new CatOutfitRow( "row1","1","Hat","1","1","Flap Cap","garage|chest|garage|garage|attic","This hat will surely look good on you. Now let's try it!" ) );
      Rows.Add( new CatOutfitRow( "row2","2","Hat","1","2","Top Hat","basement|barn|npc|barn|chest","Such a great hat! Makes you look like a proper gentleman, or maybe a magician." ) );
      Rows.Add( new CatOutfitRow( "row3","3","Hat","1","3","Lady's Pork-pie Hat","chest|workshop|roof garden|chest|npc","Hmm, the kitty will look even cuter with this hat." ) );
      // In every group of five, the fourth and fifth rows pass an empty string where the first
      // three pass a five-entry list.
      Rows.Add( new CatOutfitRow( "row4","4","Hat","1","4","Moon Witch Hat","","Look! The moon on the hat glows in the dark.." ) );
      // The text holds the literal "(cat_name)"; nothing in this file replaces it.
      Rows.Add( new CatOutfitRow( "row5","5","Hat","1","5","Reindeer Hat","","This reindeer hat looks so good for (cat_name)." ) );
      Rows.Add( new CatOutfitRow( "row6","6","Glasses","2","1","Normal Glasses","library|quest|living room|chest|library","These glasses don't have a lens so they won't affect the kitty's sight." ) );
      Rows.Add( new CatOutfitRow( "row7","7","Glasses","2","2","Sunglasses","chest|bathroom|attic|chest|npc","Oh my, the kitty looks so cool with these glasses." ) );
      Rows.Add( new CatOutfitRow( "row8","8","Glasses","2","3","Celebrity Glasses","roof garden|roof garden|chest|roof garden|chest","Hahaha, you look quite the celebrity cat with those glasses you know. Very glamorous!" ) );
      Rows.Add( new CatOutfitRow( "row9","9","Glasses","2","4","Round Glasses","","This round-shaped glasses looks like the famous British wizard's." ) );
      Rows.Add( new CatOutfitRow( "row10","10","Glasses","2","5","Red Nose Glasses","","Oh the glasses with a red nose attached to it is quite cute." ) );
      Rows.Add( new CatOutfitRow( "row11","11","Bow","3","1","Parakeet Green Bow","npc|chest|kitchen|kitchen|barn","Let's put this ribbon on you. It will looks nice." ) );
      Rows.Add( new CatOutfitRow( "row12","12","Bow","3","2","Arctic Blue Bow","bathroom|npc|quest|bathroom|gazebo","The blue color of this ribbon looks good on you kitty." ) );
      Rows.Add( new CatOutfitRow( "row13","13","Bow","3","3","Vermilion Bow","chest|gazebo|gazebo|npc|backyard","You seem to like the red color of this ribbon, eh?" ) );
      Rows.Add( new CatOutfitRow( "row14","14","Bow","3","4","Mystical Bow","","Well, you look like an elegant wizard with that pinky bow!" ) );
      Rows.Add( new CatOutfitRow( "row15","15","Bow","3","5","Leather Bow","","This cute bow is the best one and i bet you will like it." ) );
      Rows.Add( new CatOutfitRow( "row16","16","Necklace","4","1","Taffy Pink Necklace","chest|chest|living room|living room|npc","Let's find you a collar so people don't think you are a stray cat." ) );
      Rows.Add( new CatOutfitRow( "row17","17","Necklace","4","2","Vermilion Necklace","wine cellar|wine cellar|npc|chest|wine cellar","You really seem to like the red color, even though you're a cat." ) );
      Rows.Add( new CatOutfitRow( "row18","18","Necklace","4","3","Arctic Blue Necklace","barn|library|chest|living room|chest","I've found the best model collar for you!" ) );
      Rows.Add( new CatOutfitRow( "row19","19","Necklace","4","4","Majestic Necklace","","This kind of necklace makes you looks like a royal cat." ) );
      Rows.Add( new CatOutfitRow( "row20","20","Necklace","4","5","Velvet Necklace","","Hmm a velvet collar with some carving on it? That looks warm!" ) );
      Rows.Add( new CatOutfitRow( "row21","21","Clothes","5","1","Sweater","garden|npc|garden|npc|quest","This sweater makes you look even more cute." ) );
      Rows.Add( new CatOutfitRow( "row22","22","Clothes","5","2","Leather Jackets","stable|chest|npc|chest|stable","Wow, what a cool appearance you got there!" ) );
      Rows.Add( new CatOutfitRow( "row23","23","Clothes","5","3","Stylish Clothes","npc|bedroom|chest|bedroom|bedroom","You looks more and more like a celebrity cat with these clothes on." ) );
      Rows.Add( new CatOutfitRow( "row24","24","Clothes","5","4","Magenta Blue Clothes","","The color gradient looks so suitable with the spooky season." ) );
      Rows.Add( new CatOutfitRow( "row25","25","Clothes","5","5","Fur Clothes","","It's getting colder this winter and this warm fur should prevent you from catching a cold." ) );
      // Last category; the thirtieth row below is the one rowIds.row30 (29) reaches.
      Rows.Add( new CatOutfitRow( "row26","26","Bell","6","1","Bronze Bell","chest|backyard|chest|backyard|backyard","This bronze bell will do for a while." ) );
      Rows.Add( new CatOutfitRow( "row27","27","Bell","6","2","Silver Bell","workshop|chest|workshop|npc|workshop","The chime of the bell is so clear. So you like the sound of your new bell huh?" ) );
      Rows.Add( new CatOutfitRow( "row28","28","Bell","6","3","Golden Bell","kitchen|stable|kitchen|chest|stable","A golden bell for a proper diva." ) );
      Rows.Add( new CatOutfitRow( "row29","29","Bell","6","4","Celeste Bell","","A bright celeste bell will help me to spot you in the dark." ) );
      Rows.Add( new CatOutfitRow( "row30","30","Bell","6","5","Classic Bell","","The bell's ring really brings the joy out of it." ) );
    }
    /// <summary>
    /// Reading this property is what first triggers creation of the table and all thirty rows.
    /// </summary>
    public static CatOutfit Instance
    {
      get
      {
        return NestedCatOutfit.instance;
      }
    }
	  /// <summary>
	  /// The explicit static constructor delays building the instance until Instance is first read,
	  /// and type initialization runs that construction only once.
	  /// </summary>
	  class NestedCatOutfit
	  {
		  static NestedCatOutfit(){} // empty static constructor
		  internal static readonly CatOutfit instance = new CatOutfit();
	  }    

    /// <summary>
    /// Parses the key into rowIds and indexes with it, so "row3" becomes 2 and returns the row
    /// built from "row3". The parse is case-sensitive, so "Row3" is logged and gives null. A
    /// numeric string such as "4" also parses and selects position 4, which is row5.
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
    /// Indexes Rows directly by the enum value, so rowIds.row1 (0) returns the first entry, typed
    /// as IGoogle2uRow.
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
    /// Typed form of GetGenRow(rowIds), returning the CatOutfitRow itself so callers need no cast.
    /// </summary>
    public CatOutfitRow GetRow(rowIds in_RowID)
    {
      CatOutfitRow row = null ;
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
    /// Typed form of GetGenRow(string), with the same case-sensitive parse and logging; it returns
    /// null for a key not in rowIds.
    /// </summary>
    public CatOutfitRow GetRow(string in_RowString)
    {
      CatOutfitRow row = null ;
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

   }//END CatOutfit Class

  #endregion
}//END namespace
