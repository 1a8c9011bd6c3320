/*
 * Holds a fixed, in-code table of 150 level rows and returns them by row key or by enum id. One
 * instance is built lazily through a nested holder class, and its private constructor fills the
 * Rows list in order, so enum member rowN sits at list index N-1. The string lookups turn a key
 * into an enum value with Enum.Parse and then index the list, while the enum lookups cast the
 * value straight to an index. When a string lookup fails to parse or index, it logs through
 * Unity's Debug.LogError and returns null instead of throwing, so callers must check for null. The
 * rowIds enum, the rowNames array and the constructor's Add calls are three parallel lists that
 * must stay in the same order.
 */
using System.Collections.Generic;

namespace Google2u {
  /// <summary>
  /// Sealed, and only its private constructor creates it, so the object behind Instance is the one
  /// copy of the table; implementing IGoogle2uDB lets it be handled through that interface.
  /// </summary>
  public sealed class LevelGame : global::Google2u.IGoogle2uDB {
    /// <summary>
    /// Member names are the row keys. With no explicit values they count from zero, so row1 is 0
    /// and row150 is 149, which is exactly the Rows index each lookup casts them to. Adding,
    /// removing or reordering a member shifts every later value, and the same change must be made
    /// to rowNames and to the constructor's Add calls.
    /// </summary>
    public enum rowIds {
      row1,
      row2,
      row3,
      row4,
      row5,
      row6,
      row7,
      row8,
      row9,
      row10,
      row11,
      row12,
      row13,
      row14,
      row15,
      row16,
      row17,
      row18,
      row19,
      row20,
      row21,
      row22,
      row23,
      row24,
      row25,
      row26,
      row27,
      row28,
      row29,
      row30,
      row31,
      row32,
      row33,
      row34,
      row35,
      row36,
      row37,
      row38,
      row39,
      row40,
      row41,
      row42,
      row43,
      row44,
      row45,
      row46,
      row47,
      row48,
      row49,
      row50,
      row51,
      row52,
      row53,
      row54,
      row55,
      row56,
      row57,
      row58,
      row59,
      row60,
      row61,
      row62,
      row63,
      row64,
      row65,
      row66,
      row67,
      row68,
      row69,
      row70,
      row71,
      row72,
      row73,
      row74,
      row75,
      row76,
      row77,
      row78,
      row79,
      row80,
      row81,
      row82,
      row83,
      row84,
      row85,
      row86,
      row87,
      row88,
      row89,
      row90,
      row91,
      row92,
      row93,
      row94,
      row95,
      row96,
      row97,
      row98,
      row99,
      row100,
      row101,
      row102,
      row103,
      row104,
      row105,
      row106,
      row107,
      row108,
      row109,
      row110,
      row111,
      row112,
      row113,
      row114,
      row115,
      row116,
      row117,
      row118,
      row119,
      row120,
      row121,
      row122,
      row123,
      row124,
      row125,
      row126,
      row127,
      row128,
      row129,
      row130,
      row131,
      row132,
      row133,
      row134,
      row135,
      row136,
      row137,
      row138,
      row139,
      row140,
      row141,
      row142,
      row143,
      row144,
      row145,
      row146,
      row147,
      row148,
      row149,
      row150,
    }

    /// <summary>
    /// Same names as rowIds in the same order, so rowNames[i] names enum value i and the row at
    /// Rows[i]; for example rowNames[0] is "row1". The lookups shown below do not read this array;
    /// they parse against the enum instead.
    /// </summary>
    public string[] rowNames = {
      "row1",
      "row2",
      "row3",
      "row4",
      "row5",
      "row6",
      "row7",
      "row8",
      "row9",
      "row10",
      "row11",
      "row12",
      "row13",
      "row14",
      "row15",
      "row16",
      "row17",
      "row18",
      "row19",
      "row20",
      "row21",
      "row22",
      "row23",
      "row24",
      "row25",
      "row26",
      "row27",
      "row28",
      "row29",
      "row30",
      "row31",
      "row32",
      "row33",
      "row34",
      "row35",
      "row36",
      "row37",
      "row38",
      "row39",
      "row40",
      "row41",
      "row42",
      "row43",
      "row44",
      "row45",
      "row46",
      "row47",
      "row48",
      "row49",
      "row50",
      "row51",
      "row52",
      "row53",
      "row54",
      "row55",
      "row56",
      "row57",
      "row58",
      "row59",
      "row60",
      "row61",
      "row62",
      "row63",
      "row64",
      "row65",
      "row66",
      "row67",
      "row68",
      "row69",
      "row70",
      "row71",
      "row72",
      "row73",
      "row74",
      "row75",
      "row76",
      "row77",
      "row78",
      "row79",
      "row80",
      "row81",
      "row82",
      "row83",
      "row84",
      "row85",
      "row86",
      "row87",
      "row88",
      "row89",
      "row90",
      "row91",
      "row92",
      "row93",
      "row94",
      "row95",
      "row96",
      "row97",
      "row98",
      "row99",
      "row100",
      "row101",
      "row102",
      "row103",
      "row104",
      "row105",
      "row106",
      "row107",
      "row108",
      "row109",
      "row110",
      "row111",
      "row112",
      "row113",
      "row114",
      "row115",
      "row116",
      "row117",
      "row118",
      "row119",
      "row120",
      "row121",
      "row122",
      "row123",
      "row124",
      "row125",
      "row126",
      "row127",
      "row128",
      "row129",
      "row130",
      "row131",
      "row132",
      "row133",
      "row134",
      "row135",
      "row136",
      "row137",
      "row138",
      "row139",
      "row140",
      "row141",
      "row142",
      "row143",
      "row144",
      "row145",
      "row146",
      "row147",
      "row148",
      "row149",
      "row150",
    };

    /// <summary>
    /// Runs once, from the NestedLevelGame field initializer, and fills Rows with 150 LevelGameRow
    /// objects whose first argument repeats the row's own key. Rows is already an empty list when
    /// this body runs, because instance field initializers execute before the constructor body.
    /// </summary>
    private LevelGame() {
      // Add order is the index contract: this first call lands at Rows[0], which both rowIds.row1
      // (value 0) and the parse of "row1" point to. Inserting a row anywhere but the end without
      // the matching enum change would make every later lookup return the neighbouring row. Empty
      // cells are passed as string.Empty, not null. This is also the only row with text in the
      // fifth argument.
      Rows.Add(new LevelGameRow("row1", "HOG", "H", "1", "cobwebs", "Decor", "N",
        string.Empty));
      // The last argument holds text only in seven of the first nine rows (row2 to row7 and row9);
      // every later row passes string.Empty there.
      Rows.Add(new LevelGameRow("row2", "Minigame", "Square Puzzle", "1", string.Empty, string.Empty, string.Empty,
        "M3 Basic"));
      Rows.Add(new LevelGameRow("row3", "HOG", "CP", "1", string.Empty, "HO 1", "N", "Hint_1"));
      Rows.Add(new LevelGameRow("row4", "HOG", "CP", "1", string.Empty, "HO 2", string.Empty, "power_up:0"));
      Rows.Add(new LevelGameRow("row5", "HOG", "CS", "1", string.Empty, "HO 2", "N", "loose coins"));
      Rows.Add(new LevelGameRow("row6", "Minigame", "Pairs", "1", string.Empty, string.Empty, string.Empty,
        "M3 power-up"));
      Rows.Add(new LevelGameRow("row7", "HOG", "CW", "1", string.Empty, "HO 1", "N", "elvevan logo"));
      Rows.Add(new LevelGameRow("row8", "HOG", "D", "1", string.Empty, "HO 2", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row9", "HOG", "CP", "1", string.Empty, "HO 3", "Y", "Hint_2"));
      Rows.Add(new LevelGameRow("row10", "HOG", "CS", "1", string.Empty, "HO 1", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row11", "Minigame", "Jigsaw Puzzle", "1", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row12", "HOG", "CW", "1", string.Empty, "HO 4", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row13", "HOG", "A", "1", string.Empty, "HO 3", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row14", "HOG", "F", "1", string.Empty, "HO 4", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row15", "Minigame", "Word Search", "1", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row16", "HOG", "MP", "1", string.Empty, "HO 5", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row17", "HOG", "D", "2", string.Empty, "HO 1", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row18", "HOG", "Cl", "1", string.Empty, "HO 2", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row19", "Minigame", "Onet", "1", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row20", "HOG", "NiP", "2", string.Empty, "HO 3", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row21", "HOG", "MW", "1", string.Empty, "HO 5", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row22", "Minigame", "Square Puzzle", "2", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row23", "HOG", "Mo", "2", string.Empty, "HO 6", "N",
        string.Empty));
      // Unlike the other Minigame rows, row24 passes "Y" in the seventh argument, so a non-empty
      // value there does not by itself mark a HOG row.
      Rows.Add(new LevelGameRow("row24", "Minigame", "Onet", "2", string.Empty, string.Empty, "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row25", "HOG", "CW", "2", string.Empty, "HO 7", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row26", "HOG", "Hi", "2", string.Empty, "HO 4", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row27", "Minigame", "Pairs", "2", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row28", "HOG", "ES", "2", string.Empty, "HO 1", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row29", "HOG", "NiW", "2", string.Empty, "HO 6", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row30", "HOG", "D", "2", string.Empty, "HO 7", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row31", "Minigame", "Word Search", "2", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row32", "HOG", "My", "2", string.Empty, "HO 8", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row33", "HOG", "CS", "3", string.Empty, "HO 9", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row34", "HOG", "Cl", "3", string.Empty, "HO 3", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row35", "Minigame", "Jigsaw Puzzle", "2", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row36", "HOG", "LW", "2", string.Empty, "HO 5", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row37", "HOG", "MP", "3", string.Empty, "HO 9", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row38", "HOG", "A", "2", string.Empty, "HO 7", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row39", "Minigame", "Onet", "2", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row40", "HOG", "My", "2", string.Empty, "HO 8", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row41", "HOG", "Hi", "2", string.Empty, "HO 2", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row42", "HOG", "F", "3", string.Empty, "HO 4", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row43", "HOG", "Mo", "3", string.Empty, "HO 1", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row44", "Minigame", "Pairs", "4", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row45", "HOG", "D", "4", string.Empty, "HO 10", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row46", "HOG", "MW", "4", string.Empty, "HO 11", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row47", "HOG", "NiS", "4", string.Empty, "HO 4", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row48", "Minigame", "Word Search", "4", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row49", "HOG", "My", "4", string.Empty, "HO 3", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row50", "HOG", "Cl", "4", string.Empty, "HO 12", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row51", "HOG", "CP", "4", string.Empty, "HO 13", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row52", "Minigame", "Jigsaw Puzzle", "3", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row53", "HOG", "MW", "4", string.Empty, "HO 8", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row54", "HOG", "LS", "4", string.Empty, "HO 10", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row55", "Minigame", "Onet", "3", string.Empty, string.Empty, string.Empty,
        string.Empty));
      Rows.Add(new LevelGameRow("row56", "HOG", "D", "4", string.Empty, "HO 2", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row57", "HOG", "A", "4", string.Empty, "HO 6", "Y",
        string.Empty));
      Rows.Add(new LevelGameRow("row58", "HOG", "F", "4", string.Empty, "HO 7", "N",
        string.Empty));
      Rows.Add(new LevelGameRow("row59", "Minigame", "Word Search", "4", string.Empty, string.Empty, string.Empty,
        string.Empty));
      // From here through row120 every HOG row passes string.Empty in the seventh argument, as
      // row4 already did. Code reading that field cannot assume it holds "Y" or "N".
      Rows.Add(new LevelGameRow("row60", "HOG", "CP", "4", string.Empty, "HO 11", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row61", "HOG", "EP", "4", string.Empty, "HO 1", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row62", "HOG", "F", "4", string.Empty, "HO 12", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row63", "Minigame", "Square Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row64", "HOG", "A", "4", string.Empty, "HO 10", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row65", "HOG", "Hi", "4", string.Empty, "HO 12", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row66", "HOG", "Cl", "4", string.Empty, "HO 11", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row67", "Minigame", "Onet", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row68", "HOG", "NiP", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row69", "HOG", "MW", "4", string.Empty, "HO 5", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row70", "Minigame", "Jigsaw Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row71", "HOG", "CP", "4", string.Empty, "HO 6", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row72", "HOG", "CW", "4", string.Empty, "HO 2", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row73", "HOG", "F", "4", string.Empty, "HO 7", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row74", "Minigame", "Pairs", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row75", "HOG", "ES", "4", string.Empty, "HO 4", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row76", "HOG", "NiW", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row77", "HOG", "CS", "4", string.Empty, "HO 5", string.Empty, string.Empty));
      // Rows are not unique apart from their key: row78 repeats every value of row63 except the
      // first argument. Lookups must therefore go by key or index, not by content.
      Rows.Add(new LevelGameRow("row78", "Minigame", "Square Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row79", "HOG", "My", "4", string.Empty, "HO 6", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row80", "HOG", "CP", "4", string.Empty, "HO 1", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row81", "HOG", "Cl", "4", string.Empty, "HO 11", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row82", "Minigame", "Jigsaw Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row83", "HOG", "A", "4", string.Empty, "HO 2", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row84", "HOG", "LW", "4", string.Empty, "HO 8", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row85", "HOG", "MP", "4", string.Empty, "HO 3", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row86", "HOG", "My", "4", string.Empty, "HO 12", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row87", "Minigame", "Onet", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row88", "HOG", "Hi", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row89", "HOG", "F", "4", string.Empty, "HO 6", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row90", "HOG", "Mo", "4", string.Empty, "HO 11", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row91", "HOG", "D", "4", string.Empty, "HO 7", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row92", "Minigame", "Pairs", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row93", "HOG", "MW", "4", string.Empty, "HO 4", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row94", "HOG", "NiS", "4", string.Empty, "HO 10", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row95", "Minigame", "Word Search", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row96", "HOG", "My", "4", string.Empty, "HO 9", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row97", "HOG", "Cl", "4", string.Empty, "HO 3", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row98", "HOG", "CP", "4", string.Empty, "HO 12", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row99", "Minigame", "Jigsaw Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row100", "HOG", "MW", "4", string.Empty, "HO 8", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row101", "HOG", "LS", "4", string.Empty, "HO 7", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row102", "Minigame", "Onet", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row103", "HOG", "MP", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row104", "HOG", "CP", "4", string.Empty, "HO 9", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row105", "HOG", "CS", "4", string.Empty, "HO 10", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row106", "Minigame", "Square Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row107", "HOG", "CW", "4", string.Empty, "HO 6", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row108", "HOG", "EP", "4", string.Empty, "HO 11", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row109", "HOG", "Hi", "4", string.Empty, "HO 5", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row110", "Minigame", "Word Search", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row111", "HOG", "A", "4", string.Empty, "HO 12", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row112", "HOG", "Mo", "4", string.Empty, "HO 9", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row113", "Minigame", "Onet", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row114", "HOG", "NiP", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row115", "HOG", "MW", "4", string.Empty, "HO 8", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row116", "Minigame", "Square Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row117", "HOG", "D", "4", string.Empty, "HO 9", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row118", "HOG", "Mo", "4", string.Empty, "HO 10", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row119", "Minigame", "Jigsaw Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row120", "HOG", "CW", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      // From here to row129 the HOG rows again pass "Y" or "N" in the seventh argument, and the
      // HOG rows from row131 onward go back to string.Empty.
      Rows.Add(new LevelGameRow("row121", "HOG", "Cl", "4", string.Empty, "HO 5", "N", string.Empty));
      Rows.Add(new LevelGameRow("row122", "HOG", "CP", "4", string.Empty, "HO 6", "Y", string.Empty));
      Rows.Add(new LevelGameRow("row123", "Minigame", "Onet", "3", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row124", "HOG", "MW", "4", string.Empty, "HO 7", "Y", string.Empty));
      Rows.Add(new LevelGameRow("row125", "HOG", "LS", "4", string.Empty, "HO 4", "Y", string.Empty));
      Rows.Add(new LevelGameRow("row126", "Minigame", "Pairs", "3", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row127", "HOG", "D", "4", string.Empty, "HO 11", "Y", string.Empty));
      Rows.Add(new LevelGameRow("row128", "HOG", "A", "4", string.Empty, "HO 2", "Y", string.Empty));
      Rows.Add(new LevelGameRow("row129", "HOG", "F", "4", string.Empty, "HO 12", "N", string.Empty));
      Rows.Add(new LevelGameRow("row130", "Minigame", "Word Search", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row131", "HOG", "CP", "4", string.Empty, "HO 8", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row132", "HOG", "EP", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row133", "HOG", "F", "4", string.Empty, "HO 5", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row134", "Minigame", "Square Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row135", "HOG", "A", "4", string.Empty, "HO 9", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row136", "HOG", "Hi", "4", string.Empty, "HO 7", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row137", "HOG", "Cl", "4", string.Empty, "HO 6", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row138", "Minigame", "Onet", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row139", "HOG", "NiP", "4", string.Empty, "HO 11", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row140", "HOG", "MW", "4", string.Empty, "HO 13", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row141", "Minigame", "Jigsaw Puzzle", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row142", "HOG", "CP", "4", string.Empty, "HO 3", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row143", "HOG", "CW", "4", string.Empty, "HO 10", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row144", "HOG", "F", "4", string.Empty, "HO 9", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row145", "Minigame", "Pairs", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row146", "HOG", "ES", "4", string.Empty, "HO 5", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row147", "HOG", "NiW", "4", string.Empty, "HO 12", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row148", "HOG", "CS", "4", string.Empty, "HO 10", string.Empty, string.Empty));
      Rows.Add(new LevelGameRow("row149", "Minigame", "Word Search", "4", string.Empty, string.Empty, string.Empty, string.Empty));
      // Last Add; it lands at index 149, which matches rowIds.row150, so Rows.Count ends at 150.
      Rows.Add(new LevelGameRow("row150", "HOG", "My", "4", string.Empty, "HO 11", string.Empty, string.Empty));
    }


    /// <summary>
    /// Reading Instance is what first touches NestedLevelGame, so the table is built on first use
    /// rather than when LevelGame itself is loaded. The runtime runs that type initializer once,
    /// even when several threads read Instance at the same moment, and every call returns the same
    /// object.
    /// </summary>
    public static LevelGame Instance { get { return NestedLevelGame.instance; } }

    /// <summary>
    /// Public and mutable, so any entry a caller adds or removes changes what every index-based
    /// lookup returns. The shown code only appends to it, in the constructor.
    /// </summary>
    public List<LevelGameRow> Rows = new List<LevelGameRow>();

    /// <summary>
    /// Looks a row up by its key string and returns it as the interface type. This Enum.Parse
    /// overload is case-sensitive, so "Row1" fails while "row1" gives value 0 and returns Rows[0].
    /// </summary>
    public global::Google2u.IGoogle2uRow GetGenRow(string in_RowString) {
      // Stays null unless the indexing succeeds, so every failure handled below ends in a null
      // return.
      global::Google2u.IGoogle2uRow _result = null;
      try {
        // Enum.Parse also accepts numeric text: "5" parses to value 5 and returns Rows[5], the row
        // keyed row6. Text such as "200" parses without error to an undefined value, and the
        // indexer then throws ArgumentOutOfRangeException. That exception derives from
        // ArgumentException and is caught below, as is the ArgumentNullException thrown for a null
        // argument.
        _result = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch (System.ArgumentException) {
        // The same message is logged for every caught case, including numeric text that parsed but
        // fell outside 0 to 149. For null input the concatenation treats null as empty, so the
        // message starts with " is not a member".
        UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return _result;
    }

    /// <summary>
    /// Enum overload: the member's numeric value is the list index. For example, rowIds.row3 is 2
    /// and returns Rows[2], the row built with key "row3". There is no string parsing, so the only
    /// requirement is a value from 0 to 149, which every defined member meets while Rows keeps its
    /// 150 entries.
    /// </summary>
    public global::Google2u.IGoogle2uRow GetGenRow(rowIds in_RowID) {
      global::Google2u.IGoogle2uRow _result = null;
      try {
        _result = Rows[(int) in_RowID];
      }
      catch (KeyNotFoundException e) {
        UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return _result;
    }

    /// <summary>
    /// Same indexing as the enum GetGenRow, but typed as the concrete LevelGameRow so callers can
    /// reach its fields without a cast. The constructor adds only newly created rows, so a null
    /// result here can come only from the catch path after it has logged.
    /// </summary>
    public global::Google2u.LevelGameRow GetRow(rowIds in_RowID) {
      global::Google2u.LevelGameRow _result = null;
      try {
        _result = Rows[(int) in_RowID];
      }
      catch (KeyNotFoundException e) {
        UnityEngine.Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return _result;
    }

    /// <summary>
    /// String overload of GetRow. It parses and indexes exactly like the string GetGenRow,
    /// including the numeric-text and null cases, and returns null after logging when the caught
    /// exception fires.
    /// </summary>
    public global::Google2u.LevelGameRow GetRow(string in_RowString) {
      global::Google2u.LevelGameRow _result = null;
      try {
        _result = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch (System.ArgumentException) {
        UnityEngine.Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return _result;
    }


    /// <summary>
    /// Holder for the lazily created instance: its static field is initialized only when this class
    /// is first accessed, and that happens through Instance.
    /// </summary>
    class NestedLevelGame {
      /// <summary>
      /// An explicit static constructor, even an empty one, stops the runtime from marking the type
      /// beforefieldinit. As a result the instance field is initialized at first access, not at an
      /// earlier point the runtime might choose.
      /// </summary>
      static NestedLevelGame() {
      }

      /// <summary>
      /// Created once, and readonly keeps the reference fixed. This is the only place in the shown
      /// code that calls the private constructor.
      /// </summary>
      internal static readonly LevelGame instance = new LevelGame();
    }
  }
}
