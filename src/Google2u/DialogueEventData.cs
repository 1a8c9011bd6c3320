/*
 * Holds a fixed table of 19 dialogue-event rows, built once in the private constructor and shared
 * through the Instance property. Each row is created from raw strings and parsed by
 * DialogueEventDataRow, so the table keeps typed values. Lookups by rowIds cast the enum to an int
 * and index Rows directly, while string lookups first parse the name into rowIds; both depend on
 * the order in which rows are added matching the enum values.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Google2u {
    /// <summary>
    /// Sealed with a private constructor, so the only instance is the one created inside
    /// NestedDialogueEventData.
    /// </summary>
    public sealed class DialogueEventData : Google2u.IGoogle2uDB {
        /// <summary>
        /// Adds rows in enum order. The lookups below index Rows by the rowIds value, so inserting
        /// or reordering a row here without changing rowIds and rowNames to match makes later
        /// lookups return the wrong row. The fourth string of each row is a pipe-separated
        /// requirement list that the row constructor splits and trims; for example, the one for
        /// row4 becomes three entries.
        /// </summary>
        private DialogueEventData() {
            this.Rows.Add(new DialogueEventDataRow("row0", "0","Cobweb_Cleaning","CurrentScene:HiddenObjectScene","1","2","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row1", "1","Game_Opening","dialogue_shown:0|CurrentScene:DecorScene","3","7","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row2", "2","Puzzle_Tutorial_1","game_level:= 1|CurrentScene:SquarePuzzleScene","8","10","FALSE","FALSE"));
            this.Rows.Add(new DialogueEventDataRow("row3", "3","HOG_Tutorial_1","game_level:= 2|CurrentScene:HiddenObjectScene","11","17","FALSE","FALSE"));
            this.Rows.Add(new DialogueEventDataRow("row4", "4","Decor_Tutorial_1","game_level:>= 3|dialogue_shown:3|CurrentScene:DecorScene","18","22","FALSE","TRUE"));
            // This requirement has no pipe, so this row gets a single-entry requirement list.
            this.Rows.Add(new DialogueEventDataRow("row5", "5","M3_Tutorial_1","ALWAYS_LOCKED","23","26","FALSE","FALSE"));
            this.Rows.Add(new DialogueEventDataRow("row6", "6","WireFlow_Tutorial_1","game_level:= 5|CurrentScene:PairsScene","27","30","FALSE","FALSE"));
            this.Rows.Add(new DialogueEventDataRow("row7", "7","HOG_Tutorial_2","game_level:= 4|CurrentScene:HiddenObjectScene","31","33","FALSE","FALSE"));
            this.Rows.Add(new DialogueEventDataRow("row8", "8","HOG_Tutorial_3","game_level:= 6|CurrentScene:HiddenObjectScene","34","36","FALSE","FALSE"));
            this.Rows.Add(new DialogueEventDataRow("row9", "9","Onet_Tutorial","game_level:= 18|CurrentScene:OnetScene","37","40","FALSE","FALSE"));
            this.Rows.Add(new DialogueEventDataRow("row10", "10","Decor_Have_Single","CHECK_FROM_CODE|CurrentScene:DecorScene","41","47","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row11", "11","All_Decor_Bought","CHECK_FROM_CODE|CurrentScene:DecorScene","48","52","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row12", "12","Quest_and_Shop_Tutorial","game_level:>= 4|CurrentScene:DecorScene","53","55","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row13", "13","Box_and_Crafting_Tutorial","game_level:>= 7|CurrentScene:DecorScene","56","69","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row14", "14","Blueprint_Tutorial_1","game_level:>= 9|CurrentScene:DecorScene|force_decor:LIVING_ROOM","70","74","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row15", "15","M3_Blueprint_Tutorial_1","minigame_level:>= 0|dialogue_shown:14|CurrentScene:Match3Scene","75","77","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row16", "16","Blueprint_Tutorial_2","minigame_level:>= 1|dialogue_shown:15|CurrentScene:DecorScene|force_decor:LIVING_ROOM","78","80","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row17", "17","Quest_Tutorial","game_level:>= 15|CurrentScene:DecorScene|force_decor:LIVING_ROOM","81","82","FALSE","TRUE"));
            this.Rows.Add(new DialogueEventDataRow("row18", "18","DecorCollection_Tutorial","game_level:>= 21|CurrentScene:DecorScene|force_decor:LIVING_ROOM","83","85","FALSE","TRUE"));
        }
        
        /// <summary>
        /// The explicit static constructor, though empty, stops the runtime from initializing
        /// instance early. The table is therefore built the first time Instance is read, and the
        /// type initializer runs only once.
        /// </summary>
        private class NestedDialogueEventData {
            static NestedDialogueEventData() {
            }
            internal static readonly DialogueEventData instance = new DialogueEventData();
        }
        /// <summary>
        /// Every caller gets the same object, so changes made to Rows through it are seen
        /// everywhere.
        /// </summary>
        public static DialogueEventData Instance {
            get {
                return NestedDialogueEventData.instance;
            }
        }
        
        /// <summary>
        /// Lists the row names in the same order as rowIds.
        /// </summary>
        public string[] rowNames = new string[]{
                        "row0"                            ,
                        "row1"                            ,
                        "row2"                            ,
                        "row3"                            ,
                        "row4"                            ,
                        "row5"                            ,
                        "row6"                            ,
                        "row7"                            ,
                        "row8"                            ,
                        "row9"                            ,
                        "row10"                           ,
                        "row11"                           ,
                        "row12"                           ,
                        "row13"                           ,
                        "row14"                           ,
                        "row15"                           ,
                        "row16"                           ,
                        "row17"                           ,
                        "row18"                           };
        /// <summary>
        /// Public and mutable. A row's position in this list is what rowIds values and parsed names
        /// index into.
        /// </summary>
        public List<DialogueEventDataRow> Rows = new List<DialogueEventDataRow>();
        /// <summary>
        /// Each value equals the row's position in Rows and matches the name in rowNames.
        /// </summary>
        public enum rowIds {
                                            row0                            = 0,
                                            row1                            = 1,
                                            row2                            = 2,
                                            row3                            = 3,
                                            row4                            = 4,
                                            row5                            = 5,
                                            row6                            = 6,
                                            row7                            = 7,
                                            row8                            = 8,
                                            row9                            = 9,
                                            row10                           = 10,
                                            row11                           = 11,
                                            row12                           = 12,
                                            row13                           = 13,
                                            row14                           = 14,
                                            row15                           = 15,
                                            row16                           = 16,
                                            row17                           = 17,
                                            row18                           = 18        };
        
        /// <summary>
        /// Enum.Parse matches names case-sensitively and also accepts a numeric string, so "4"
        /// returns the same row as "row4". An unmatched name, a null string, or a number outside 0
        /// to 18 all end in an ArgumentException or one of its subclasses; the last case comes from
        /// the List indexer. Each of these is logged, and the method returns null.
        /// </summary>
        public IGoogle2uRow GetGenRow(string in_RowString)
        {
            IGoogle2uRow retRow = null;
            try
            {
                retRow = this.Rows[(int)System.Enum.Parse(typeof(rowIds),in_RowString)];
            }
            catch (System.ArgumentException)
            {
                UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return retRow;
        }
        
        /// <summary>
        /// The catch handles only KeyNotFoundException, which the List indexer does not throw. A
        /// value outside 0 to 18, possible through a cast such as (rowIds)25, raises
        /// ArgumentOutOfRangeException to the caller instead of returning null.
        /// </summary>
        public IGoogle2uRow GetGenRow(rowIds in_RowID)
        {
            IGoogle2uRow retRow = null;
            try
            {
                retRow = this.Rows[(int)in_RowID];
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                UnityEngine.Debug.LogError(in_RowID + " not found: " + ex.Message);
            }
            return retRow;
        }
        
        /// <summary>
        /// Same lookup as the rowIds GetGenRow, but typed as DialogueEventDataRow so callers reach
        /// the fields without a cast. Out-of-range values behave the same way.
        /// </summary>
        public DialogueEventDataRow GetRow(rowIds in_RowID)
        {
            DialogueEventDataRow retRow = null;
            try
            {
                retRow = this.Rows[(int)in_RowID];
            }
            catch (System.Collections.Generic.KeyNotFoundException ex)
            {
                UnityEngine.Debug.LogError(in_RowID + " not found: " + ex.Message);
            }
            return retRow;
        }
        
        /// <summary>
        /// Typed counterpart of the string GetGenRow, with the same parsing rules and the same
        /// null-on-failure result.
        /// </summary>
        public DialogueEventDataRow GetRow(string in_RowString)
        {
            DialogueEventDataRow retRow = null;
            try
            {
                retRow = this.Rows[(int)System.Enum.Parse(typeof(rowIds),in_RowString)];
            }
            catch (System.ArgumentException)
            {
                UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return retRow;
        }
    }
}
