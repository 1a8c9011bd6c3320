/*
 * Holds a fixed table of 391 decor rows, built once in memory and looked up by row id. A private
 * constructor appends one DecorDataRow per row to Rows, passing sixteen string arguments for each.
 * A row's position in the list equals the ordinal of the matching rowIds member, and both lookup
 * paths rely on that. Callers reach the table through Instance, which a nested holder class
 * creates on first use and then shares. GetRow and GetGenRow take either a rowIds value or its
 * name as text; the text form goes through Enum.Parse first, and a name that fails there is logged
 * through Unity's Debug.LogError and yields null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Google2u
{
	/// <summary>
	/// Code outside this class cannot construct it, because it is sealed and its only constructor
	/// is private. Instance is the way in for everyone else, so all callers share one set of rows.
	/// It exposes rows both through the IGoogle2uDB-facing GetGenRow overloads and the typed GetRow
	/// overloads.
	/// </summary>
	public sealed class DecorData : IGoogle2uDB
	{
		/// <summary>
		/// Lists the names row1 to row391 in the same order as rowIds and as the rows the
		/// constructor appends, so rowNames[i], rowIds value i and Rows[i] describe one row; for
		/// example rowNames[171] is "row172", the first Bed Room entry. GetRow and GetGenRow
		/// resolve names through rowIds rather than through this array, so adding or reordering
		/// rows means updating the constructor, this array and the enum together.
		/// </summary>
		public string[] rowNames = {"row1","row2","row3","row4","row5","row6","row7","row8","row9","row10","row11","row12","row13","row14","row15","row16","row17","row18","row19","row20","row21","row22","row23","row24","row25","row26","row27","row28","row29","row30","row31","row32","row33","row34","row35","row36","row37","row38","row39","row40","row41","row42","row43","row44","row45","row46","row47","row48","row49","row50","row51","row52","row53","row54","row55","row56","row57","row58","row59","row60","row61","row62","row63","row64","row65","row66","row67","row68","row69","row70","row71","row72","row73","row74","row75","row76","row77","row78","row79","row80","row81","row82","row83","row84","row85","row86","row87","row88","row89","row90","row91","row92","row93","row94","row95","row96","row97","row98","row99","row100","row101","row102","row103","row104","row105","row106","row107","row108","row109","row110","row111","row112","row113","row114","row115","row116","row117","row118","row119","row120","row121","row122","row123","row124","row125","row126","row127","row128","row129","row130","row131","row132","row133","row134","row135","row136","row137","row138","row139","row140","row141","row142","row143","row144","row145","row146","row147","row148","row149","row150","row151","row152","row153","row154","row155","row156","row157","row158","row159","row160","row161","row162","row163","row164","row165","row166","row167","row168","row169","row170","row171","row172","row173","row174","row175","row176","row177","row178","row179","row180","row181","row182","row183","row184","row185","row186","row187","row188","row189","row190","row191","row192","row193","row194","row195","row196","row197","row198","row199","row200","row201","row202","row203","row204","row205","row206","row207","row208","row209","row210","row211","row212","row213","row214","row215","row216","row217","row218","row219","row220","row221","row222","row223","row224","row225","row226","row227","row228","row229","row230","row231","row232","row233","row234","row235","row236","row237","row238","row239","row240","row241","row242","row243","row244","row245","row246","row247","row248","row249","row250","row251","row252","row253","row254","row255","row256","row257","row258","row259","row260","row261","row262","row263","row264","row265","row266","row267","row268","row269","row270","row271","row272","row273","row274","row275","row276","row277","row278","row279","row280","row281","row282","row283","row284","row285","row286","row287","row288","row289","row290","row291","row292","row293","row294","row295","row296","row297","row298","row299","row300","row301","row302","row303","row304","row305","row306","row307","row308","row309","row310","row311","row312","row313","row314","row315","row316","row317","row318","row319","row320","row321","row322","row323","row324","row325","row326","row327","row328","row329","row330","row331","row332","row333","row334","row335","row336","row337","row338","row339","row340","row341","row342","row343","row344","row345","row346","row347","row348","row349","row350","row351","row352","row353","row354","row355","row356","row357","row358","row359","row360","row361","row362","row363","row364","row365","row366","row367","row368","row369","row370","row371","row372","row373","row374","row375","row376","row377","row378","row379","row380","row381","row382","row383","row384","row385","row386","row387","row388","row389","row390","row391"};
		/// <summary>
		/// Position i must hold the row whose id has ordinal i. The lookups index this list
		/// directly and never search it, so inserting, removing or reordering entries, here or from
		/// a caller holding the public list, shifts which row a given id returns.
		/// </summary>
		public List<DecorDataRow> Rows = new List<DecorDataRow>();

		/// <summary>
		/// Runs when NestedDecorData initialises its instance field and appends 391 rows in id
		/// order. Every value is passed as a string, numbers included, and no conversion happens in
		/// this file. Within a room, the third argument counts groups from 0 and the fourth counts
		/// entries within a group from 0 to 9; one group also has an entry 10. The twelfth and
		/// thirteenth arguments pair a room label with "0", "1" or "2". Living Room fills rows
		/// 1–171, Bed Room rows 172–271 and Study Room rows 272–391.
		/// </summary>
		private DecorData()
		{
				// First group, list index 0, id row1. In this group, entries 0–3 carry "money" in
				// the eleventh argument, and their eighth argument is a tenth of the seventh: 50
				// and 5, 100 and 10, 200 and 20, 300 and 30. Entries 4–6 carry "blueprint", repeat
				// one number in the seventh and eighth arguments, and fill the fourteenth and
				// fifteenth with a blueprint name and number. Entries 7–9 carry "craft" with "0"
				// in the seventh. The label in the fifth argument appears on entry 0 and is
				// string.Empty on the other nine.
				Rows.Add(new DecorDataRow(
						"row1",
						"1",
						"0",
						"0",
						"Wall Lamp",
						string.Empty,
						"50",
						"5",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row2",
						"2",
						"0",
						"1",
						string.Empty,
						string.Empty,
						"100",
						"10",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row3",
						"3",
						"0",
						"2",
						string.Empty,
						string.Empty,
						"200",
						"20",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row4",
						"4",
						"0",
						"3",
						string.Empty,
						string.Empty,
						"300",
						"30",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 4 begins this group's blueprint entries. The seventh and eighth arguments
				// match (70/70, 70/70, 90/90), and the fourteenth and fifteenth arguments name
				// "Lovely Lights Blueprint" with "2". Wherever that name appears in this table it
				// is paired with "2", so a new row using it should keep that pairing.
				Rows.Add(new DecorDataRow(
						"row5",
						"5",
						"0",
						"4",
						string.Empty,
						string.Empty,
						"70",
						"70",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row6",
						"6",
						"0",
						"5",
						string.Empty,
						string.Empty,
						"70",
						"70",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row7",
						"7",
						"0",
						"6",
						string.Empty,
						string.Empty,
						"90",
						"90",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Index 7 starts the craft entries. The seventh argument drops to "0" while the
				// eighth grows 100, 230, 270 over indices 7–9, and the blueprint fields return to
				// string.Empty as in the money entries.
				Rows.Add(new DecorDataRow(
						"row8",
						"8",
						"0",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"100",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row9",
						"9",
						"0",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"230",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row10",
						"10",
						"0",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"270",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// List index 10, id row11: the second Living Room group, labelled "Armchairs" on
				// this entry. It follows the same four-three-three layout as the first group, with
				// money values 300, 550, 750, 950 paired with tenths 30, 55, 75, 95. Like groups
				// 0–4 of this room, it passes the "Unlock Living Room" text and an empty tenth
				// argument, so it has no clause string.
				Rows.Add(new DecorDataRow(
						"row11",
						"11",
						"1",
						"0",
						"Armchairs",
						string.Empty,
						"300",
						"30",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row12",
						"12",
						"1",
						"1",
						string.Empty,
						string.Empty,
						"550",
						"55",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row13",
						"13",
						"1",
						"2",
						string.Empty,
						string.Empty,
						"750",
						"75",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row14",
						"14",
						"1",
						"3",
						string.Empty,
						string.Empty,
						"950",
						"95",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// The blueprint entries here name "Supersoft Sitters Blueprint" with "1", and the
				// matched pair climbs 70, 80, 90 across indices 4–6.
				Rows.Add(new DecorDataRow(
						"row15",
						"15",
						"1",
						"4",
						string.Empty,
						string.Empty,
						"70",
						"70",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row16",
						"16",
						"1",
						"5",
						string.Empty,
						string.Empty,
						"80",
						"80",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row17",
						"17",
						"1",
						"6",
						string.Empty,
						string.Empty,
						"90",
						"90",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft entries of the Armchairs group: the eighth argument reads 210, 260, 320
				// with the seventh fixed at "0". Each is higher than the group's blueprint values.
				Rows.Add(new DecorDataRow(
						"row18",
						"18",
						"1",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"210",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row19",
						"19",
						"1",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"260",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row20",
						"20",
						"1",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"320",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 20, id row21, label "Coffee Table". The money values 500, 700, 900, 1150
				// rise by 200, 200, then 250, and every later Living Room group repeats that step
				// pattern. The eighth argument stays at a tenth of the seventh, from 50 up to 115.
				Rows.Add(new DecorDataRow(
						"row21",
						"21",
						"2",
						"0",
						"Coffee Table",
						string.Empty,
						"500",
						"50",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row22",
						"22",
						"2",
						"1",
						string.Empty,
						string.Empty,
						"700",
						"70",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row23",
						"23",
						"2",
						"2",
						string.Empty,
						string.Empty,
						"900",
						"90",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row24",
						"24",
						"2",
						"3",
						string.Empty,
						string.Empty,
						"1150",
						"115",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Blueprint entries name "Terrific Tables Blueprint" with "3", with values 100,
				// 120, 120. Indices 5 and 6 carry the same pair, so the data does not require
				// blueprint values to rise strictly within a group.
				Rows.Add(new DecorDataRow(
						"row25",
						"25",
						"2",
						"4",
						string.Empty,
						string.Empty,
						"100",
						"100",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row26",
						"26",
						"2",
						"5",
						string.Empty,
						string.Empty,
						"120",
						"120",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row27",
						"27",
						"2",
						"6",
						string.Empty,
						string.Empty,
						"120",
						"120",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				// Craft values for the Coffee Table group: 270, 330, 400 in the eighth argument,
				// with "0" in the seventh.
				Rows.Add(new DecorDataRow(
						"row28",
						"28",
						"2",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"270",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row29",
						"29",
						"2",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"330",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row30",
						"30",
						"2",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"400",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 30, id row31, label "Sofa". Money values 700, 900, 1100, 1350 follow the
				// +200, +200, +250 steps, with tenths 70 to 135. This is the fourth group,
				// counting from 0, that still carries "Unlock Living Room" and an empty clause
				// string.
				Rows.Add(new DecorDataRow(
						"row31",
						"31",
						"3",
						"0",
						"Sofa",
						string.Empty,
						"700",
						"70",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row32",
						"32",
						"3",
						"1",
						string.Empty,
						string.Empty,
						"900",
						"90",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row33",
						"33",
						"3",
						"2",
						string.Empty,
						string.Empty,
						"1100",
						"110",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row34",
						"34",
						"3",
						"3",
						string.Empty,
						string.Empty,
						"1350",
						"135",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// The Sofa group reuses "Supersoft Sitters Blueprint" with "1", as the Armchairs
				// group does. One blueprint name serves several groups, so its name and number are
				// shared values, not per-item ones. The values here are 130, 140, 160.
				Rows.Add(new DecorDataRow(
						"row35",
						"35",
						"3",
						"4",
						string.Empty,
						string.Empty,
						"130",
						"130",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row36",
						"36",
						"3",
						"5",
						string.Empty,
						string.Empty,
						"140",
						"140",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row37",
						"37",
						"3",
						"6",
						string.Empty,
						string.Empty,
						"160",
						"160",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft entries: 290, 350, 420, each 20 to 30 above the matching Coffee Table
				// craft values (270, 330, 400).
				Rows.Add(new DecorDataRow(
						"row38",
						"38",
						"3",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"290",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row39",
						"39",
						"3",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"350",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row40",
						"40",
						"3",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"420",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 40, id row41, label "Side Table". This is the last Living Room group whose
				// tenth argument is empty. Its label, written upper case with underscores as
				// SIDE_TABLE, appears in the clause strings from the next group on. Money values
				// are 850, 1050, 1250, 1500.
				Rows.Add(new DecorDataRow(
						"row41",
						"41",
						"4",
						"0",
						"Side Table",
						string.Empty,
						"850",
						"85",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row42",
						"42",
						"4",
						"1",
						string.Empty,
						string.Empty,
						"1050",
						"105",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row43",
						"43",
						"4",
						"2",
						string.Empty,
						string.Empty,
						"1250",
						"125",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row44",
						"44",
						"4",
						"3",
						string.Empty,
						string.Empty,
						"1500",
						"150",
						"Unlock Living Room",
						string.Empty,
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Terrific Tables blueprint entries with values 140, 180, 230. The steps of 40 and
				// 50 are wider than the Coffee Table group's 20 and 0.
				Rows.Add(new DecorDataRow(
						"row45",
						"45",
						"4",
						"4",
						string.Empty,
						string.Empty,
						"140",
						"140",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row46",
						"46",
						"4",
						"5",
						string.Empty,
						string.Empty,
						"180",
						"180",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row47",
						"47",
						"4",
						"6",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Unlock Living Room",
						string.Empty,
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				// Craft values 310, 380, 460 close the first five groups of the room, 50 entries
				// in all (indices 0–49).
				Rows.Add(new DecorDataRow(
						"row48",
						"48",
						"4",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"310",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row49",
						"49",
						"4",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"380",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row50",
						"50",
						"4",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"460",
						"Unlock Living Room",
						string.Empty,
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 50, id row51, label "Accent Cabinet". This is the first row with a
				// non-empty tenth argument: five clauses of the form decor_bought:NAME >= 1,
				// joined by "|". The names are the labels of groups 0–4 written upper case with
				// underscores, so "Coffee Table" becomes COFFEE_TABLE, and the ninth argument
				// states the same condition in words. The clause string is stored as plain text
				// here; it is evaluated somewhere other than this file.
				Rows.Add(new DecorDataRow(
						"row51",
						"51",
						"5",
						"0",
						"Accent Cabinet",
						string.Empty,
						"1050",
						"105",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row52",
						"52",
						"5",
						"1",
						string.Empty,
						string.Empty,
						"1250",
						"125",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row53",
						"53",
						"5",
						"2",
						string.Empty,
						string.Empty,
						"1450",
						"145",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row54",
						"54",
						"5",
						"3",
						string.Empty,
						string.Empty,
						"1700",
						"170",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Terrific Tables blueprint entries, 170, 230, 280. The clause string is repeated
				// word for word on all ten entries of the group, so changing the group's condition
				// means editing ten rows.
				Rows.Add(new DecorDataRow(
						"row55",
						"55",
						"5",
						"4",
						string.Empty,
						string.Empty,
						"170",
						"170",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row56",
						"56",
						"5",
						"5",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row57",
						"57",
						"5",
						"6",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				// Craft values 330, 400, 480. The clause string stays the same as on the money and
				// blueprint entries above.
				Rows.Add(new DecorDataRow(
						"row58",
						"58",
						"5",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"330",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row59",
						"59",
						"5",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"400",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row60",
						"60",
						"5",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"480",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 60, id row61, label "Cabinet Lamps". The clause list grows to six entries
				// because it adds ACCENT_CABINET, the label of the group just before it. The ninth
				// argument lists the same six names. Money values are 1200, 1400, 1600, 1850, with
				// tenths 120 to 185.
				Rows.Add(new DecorDataRow(
						"row61",
						"61",
						"6",
						"0",
						"Cabinet Lamps",
						string.Empty,
						"1200",
						"120",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row62",
						"62",
						"6",
						"1",
						string.Empty,
						string.Empty,
						"1400",
						"140",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row63",
						"63",
						"6",
						"2",
						string.Empty,
						string.Empty,
						"1600",
						"160",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row64",
						"64",
						"6",
						"3",
						string.Empty,
						string.Empty,
						"1850",
						"185",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Lovely Lights blueprint entries with "2", values 180, 230, 280, each 10 above
				// the Accent Cabinet group's matching values.
				Rows.Add(new DecorDataRow(
						"row65",
						"65",
						"6",
						"4",
						string.Empty,
						string.Empty,
						"180",
						"180",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row66",
						"66",
						"6",
						"5",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row67",
						"67",
						"6",
						"6",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Craft values 350, 420, 510. The step to the last entry (90) is wider than the
				// one before it (70).
				Rows.Add(new DecorDataRow(
						"row68",
						"68",
						"6",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"350",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row69",
						"69",
						"6",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"420",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row70",
						"70",
						"6",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"510",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, Side Table, and Accent Cabinet",
						"decor_use:ACCENT_CABINET >= 0|decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 70, id row71, label "Art Lamp". Its clause list names the same five
				// first-tier labels as the Accent Cabinet group, and its ninth argument matches
				// that group's text. Money values are 1400, 1600, 1800, 2050.
				Rows.Add(new DecorDataRow(
						"row71",
						"71",
						"7",
						"0",
						"Art Lamp",
						string.Empty,
						"1400",
						"140",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row72",
						"72",
						"7",
						"1",
						string.Empty,
						string.Empty,
						"1600",
						"160",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row73",
						"73",
						"7",
						"2",
						string.Empty,
						string.Empty,
						"1800",
						"180",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row74",
						"74",
						"7",
						"3",
						string.Empty,
						string.Empty,
						"2050",
						"205",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Lovely Lights blueprint entries, 190, 230, 290.
				Rows.Add(new DecorDataRow(
						"row75",
						"75",
						"7",
						"4",
						string.Empty,
						string.Empty,
						"190",
						"190",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row76",
						"76",
						"7",
						"5",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row77",
						"77",
						"7",
						"6",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Craft values 380, 460, 560, the first craft entry of the room to pass 550.
				Rows.Add(new DecorDataRow(
						"row78",
						"78",
						"7",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"380",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row79",
						"79",
						"7",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"460",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row80",
						"80",
						"7",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"560",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_use:COFFEE_TABLE >= 0|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 80, id row81, label "Ottoman". Its ninth and tenth arguments are identical
				// to the Accent Cabinet group's. The label "Ottoman" returns in Bed Room at id
				// row242, and a clause token such as OTTOMAN names no room. Money values are 1550,
				// 1750, 1950, 2200.
				Rows.Add(new DecorDataRow(
						"row81",
						"81",
						"8",
						"0",
						"Ottoman",
						string.Empty,
						"1550",
						"155",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row82",
						"82",
						"8",
						"1",
						string.Empty,
						string.Empty,
						"1750",
						"175",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row83",
						"83",
						"8",
						"2",
						string.Empty,
						string.Empty,
						"1950",
						"195",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row84",
						"84",
						"8",
						"3",
						string.Empty,
						string.Empty,
						"2200",
						"220",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Supersoft Sitters blueprint entries with "1", values 190, 240, 290.
				Rows.Add(new DecorDataRow(
						"row85",
						"85",
						"8",
						"4",
						string.Empty,
						string.Empty,
						"190",
						"190",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row86",
						"86",
						"8",
						"5",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row87",
						"87",
						"8",
						"6",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft values 390, 470, 570, closing index 89. The next group is the only one in
				// the table with eleven entries.
				Rows.Add(new DecorDataRow(
						"row88",
						"88",
						"8",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"390",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row89",
						"89",
						"8",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"470",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row90",
						"90",
						"8",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"570",
						"Buy 1 decor for each Wall Lamp, Armchairs, Coffee Table, Sofa, and Side Table",
						"decor_bought:WALL_LAMP >= 1|decor_bought:ARMCHAIRS >= 1|decor_bought:COFFEE_TABLE >= 1|decor_bought:SOFA >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 90, id row91, label "Art Deco". This group's clauses name ACCENT_CABINET,
				// CABINET_LAMPS, ART_LAMP and OTTOMAN, the labels of groups 5–8. It has eleven
				// entries (fourth argument 0–10), so later groups no longer start at multiples of
				// ten: Curtain begins at list index 101, not 100. Money values are 1750, 1950,
				// 2150, 2400.
				Rows.Add(new DecorDataRow(
						"row91",
						"91",
						"9",
						"0",
						"Art Deco",
						string.Empty,
						"1750",
						"175",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row92",
						"92",
						"9",
						"1",
						string.Empty,
						string.Empty,
						"1950",
						"195",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row93",
						"93",
						"9",
						"2",
						string.Empty,
						string.Empty,
						"2150",
						"215",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row94",
						"94",
						"9",
						"3",
						string.Empty,
						string.Empty,
						"2400",
						"240",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// "Amazing Art Blueprint" pairs with "0", values 200, 250, 300. The "0" in the
				// fifteenth argument is a value in its own right; other rows leave that argument
				// as string.Empty.
				Rows.Add(new DecorDataRow(
						"row95",
						"95",
						"9",
						"4",
						string.Empty,
						string.Empty,
						"200",
						"200",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row96",
						"96",
						"9",
						"5",
						string.Empty,
						string.Empty,
						"250",
						"250",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row97",
						"97",
						"9",
						"6",
						string.Empty,
						string.Empty,
						"300",
						"300",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 420, 510, 620. Index 99 is not the end of the group, because the
				// event entry follows.
				Rows.Add(new DecorDataRow(
						"row98",
						"98",
						"9",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"420",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row99",
						"99",
						"9",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"510",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row100",
						"100",
						"9",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"620",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Extra entry with fourth argument "10", list index 100, id row101. Its eleventh
				// argument is "event", the seventh and eighth are both "0", its blueprint fields
				// are empty, and it is the only row with a non-empty sixteenth argument. It keeps
				// the group's ninth and tenth arguments. Removing it would move every later row
				// down one index, away from its rowIds value.
				Rows.Add(new DecorDataRow(
						"row101",
						"101",
						"9",
						"10",
						string.Empty,
						string.Empty,
						"0",
						"0",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_use:ART_LAMP >= 0|decor_bought:OTTOMAN >= 1",
						"event",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						"Event Decor : Elvevan 8th Anniversary"
				));

				// Index 101, id row102, label "Curtain", the first group with third argument 10.
				// Its clauses name the same four labels as the Art Deco group. The label recurs in
				// Study Room (id row322). Money values are 1900, 2100, 2300, 2550.
				Rows.Add(new DecorDataRow(
						"row102",
						"102",
						"10",
						"0",
						"Curtain",
						string.Empty,
						"1900",
						"190",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row103",
						"103",
						"10",
						"1",
						string.Empty,
						string.Empty,
						"2100",
						"210",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row104",
						"104",
						"10",
						"2",
						string.Empty,
						string.Empty,
						"2300",
						"230",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row105",
						"105",
						"10",
						"3",
						string.Empty,
						string.Empty,
						"2550",
						"255",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// "Fantastic Fabric Blueprint" with "4", values 210, 260, 300. With this name the
				// table uses five blueprint names, each paired with its own number from "0" to
				// "4".
				Rows.Add(new DecorDataRow(
						"row106",
						"106",
						"10",
						"4",
						string.Empty,
						string.Empty,
						"210",
						"210",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row107",
						"107",
						"10",
						"5",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row108",
						"108",
						"10",
						"6",
						string.Empty,
						string.Empty,
						"300",
						"300",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				// Craft values 440, 530, 640, each 20 above the Art Deco group's matching entries.
				Rows.Add(new DecorDataRow(
						"row109",
						"109",
						"10",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"440",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row110",
						"110",
						"10",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"530",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row111",
						"111",
						"10",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"640",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 111, id row112, label "Hanging Lamp". It has the same condition as the
				// Curtain group. Money values are 2100, 2300, 2500, 2750, with tenths 210 to 275.
				Rows.Add(new DecorDataRow(
						"row112",
						"112",
						"11",
						"0",
						"Hanging Lamp",
						string.Empty,
						"2100",
						"210",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row113",
						"113",
						"11",
						"1",
						string.Empty,
						string.Empty,
						"2300",
						"230",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row114",
						"114",
						"11",
						"2",
						string.Empty,
						string.Empty,
						"2500",
						"250",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row115",
						"115",
						"11",
						"3",
						string.Empty,
						string.Empty,
						"2750",
						"275",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Lovely Lights blueprint entries, 230, 280, 330.
				Rows.Add(new DecorDataRow(
						"row116",
						"116",
						"11",
						"4",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row117",
						"117",
						"11",
						"5",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row118",
						"118",
						"11",
						"6",
						string.Empty,
						string.Empty,
						"330",
						"330",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Craft values 460, 560, 680.
				Rows.Add(new DecorDataRow(
						"row119",
						"119",
						"11",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"460",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row120",
						"120",
						"11",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"560",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row121",
						"121",
						"11",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"680",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 121, id row122, label "Rugs". The same label appears in Bed Room (row192)
				// and Study Room (row342). Because a token such as RUGS carries no room, the
				// clause text alone does not say which room's Rugs a later condition refers to.
				// Money values are 2250, 2450, 2650, 2900.
				Rows.Add(new DecorDataRow(
						"row122",
						"122",
						"12",
						"0",
						"Rugs",
						string.Empty,
						"2250",
						"225",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row123",
						"123",
						"12",
						"1",
						string.Empty,
						string.Empty,
						"2450",
						"245",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row124",
						"124",
						"12",
						"2",
						string.Empty,
						string.Empty,
						"2650",
						"265",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row125",
						"125",
						"12",
						"3",
						string.Empty,
						string.Empty,
						"2900",
						"290",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Fantastic Fabric blueprint entries, 230, 290, 340.
				Rows.Add(new DecorDataRow(
						"row126",
						"126",
						"12",
						"4",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row127",
						"127",
						"12",
						"5",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row128",
						"128",
						"12",
						"6",
						string.Empty,
						string.Empty,
						"340",
						"340",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				// Craft values 480, 580, 700. Index 130 ends the four groups that share the Art
				// Deco condition.
				Rows.Add(new DecorDataRow(
						"row129",
						"129",
						"12",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"480",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row130",
						"130",
						"12",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"580",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row131",
						"131",
						"12",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"700",
						"Buy 1 decor for each Accent Cabinet, Cabinet Lamps, Art Lamp, and Ottoman",
						"decor_bought:ACCENT_CABINET >= 1|decor_bought:CABINET_LAMPS >= 1|decor_bought:ART_LAMP >= 1|decor_bought:OTTOMAN >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 131, id row132, label "Mantelpiece". Next tier: its clauses name ART_DECO,
				// CURTAIN, HANGING_LAMP and RUGS, the labels of groups 9–12. This follows the rule
				// seen so far that a clause names only labels from lower-numbered groups of the
				// same room. Money values are 2450, 2650, 2850, 3100.
				Rows.Add(new DecorDataRow(
						"row132",
						"132",
						"13",
						"0",
						"Mantelpiece",
						string.Empty,
						"2450",
						"245",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row133",
						"133",
						"13",
						"1",
						string.Empty,
						string.Empty,
						"2650",
						"265",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row134",
						"134",
						"13",
						"2",
						string.Empty,
						string.Empty,
						"2850",
						"285",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row135",
						"135",
						"13",
						"3",
						string.Empty,
						string.Empty,
						"3100",
						"310",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries with "0", values 240, 290, 340.
				Rows.Add(new DecorDataRow(
						"row136",
						"136",
						"13",
						"4",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row137",
						"137",
						"13",
						"5",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row138",
						"138",
						"13",
						"6",
						string.Empty,
						string.Empty,
						"340",
						"340",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 500, 600, 720.
				Rows.Add(new DecorDataRow(
						"row139",
						"139",
						"13",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"500",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row140",
						"140",
						"13",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"600",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row141",
						"141",
						"13",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"720",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 141, id row142, label "Wall Art". It has the same condition as
				// Mantelpiece. Bed Room (row262) and Study Room (row382) reuse the label. Money
				// values are 2600, 2800, 3000, 3250.
				Rows.Add(new DecorDataRow(
						"row142",
						"142",
						"14",
						"0",
						"Wall Art",
						string.Empty,
						"2600",
						"260",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row143",
						"143",
						"14",
						"1",
						string.Empty,
						string.Empty,
						"2800",
						"280",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row144",
						"144",
						"14",
						"2",
						string.Empty,
						string.Empty,
						"3000",
						"300",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row145",
						"145",
						"14",
						"3",
						string.Empty,
						string.Empty,
						"3250",
						"325",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries, 240, 300, 340. The first value equals
				// Mantelpiece's (240), so blueprint values do not rise strictly from group to
				// group either.
				Rows.Add(new DecorDataRow(
						"row146",
						"146",
						"14",
						"4",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row147",
						"147",
						"14",
						"5",
						string.Empty,
						string.Empty,
						"300",
						"300",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row148",
						"148",
						"14",
						"6",
						string.Empty,
						string.Empty,
						"340",
						"340",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 520, 630, 760.
				Rows.Add(new DecorDataRow(
						"row149",
						"149",
						"14",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"520",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row150",
						"150",
						"14",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"630",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row151",
						"151",
						"14",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"760",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 151, id row152, label "Big Deco". Money values are 2800, 3000, 3200, 3450,
				// with tenths 280 to 345, under the Mantelpiece condition.
				Rows.Add(new DecorDataRow(
						"row152",
						"152",
						"15",
						"0",
						"Big Deco",
						string.Empty,
						"2800",
						"280",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row153",
						"153",
						"15",
						"1",
						string.Empty,
						string.Empty,
						"3000",
						"300",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row154",
						"154",
						"15",
						"2",
						string.Empty,
						string.Empty,
						"3200",
						"320",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row155",
						"155",
						"15",
						"3",
						string.Empty,
						string.Empty,
						"3450",
						"345",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries, 250, 310, 350.
				Rows.Add(new DecorDataRow(
						"row156",
						"156",
						"15",
						"4",
						string.Empty,
						string.Empty,
						"250",
						"250",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row157",
						"157",
						"15",
						"5",
						string.Empty,
						string.Empty,
						"310",
						"310",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row158",
						"158",
						"15",
						"6",
						string.Empty,
						string.Empty,
						"350",
						"350",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 540, 650, 780.
				Rows.Add(new DecorDataRow(
						"row159",
						"159",
						"15",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"540",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row160",
						"160",
						"15",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"650",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row161",
						"161",
						"15",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"780",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 161, id row162, label "Wall Photo", the last Living Room group. Its ten
				// entries run to index 170 (row171), after which the third argument restarts at 0
				// for Bed Room. Money values are 2950, 3150, 3350, 3600.
				Rows.Add(new DecorDataRow(
						"row162",
						"162",
						"16",
						"0",
						"Wall Photo",
						string.Empty,
						"2950",
						"295",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row163",
						"163",
						"16",
						"1",
						string.Empty,
						string.Empty,
						"3150",
						"315",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row164",
						"164",
						"16",
						"2",
						string.Empty,
						string.Empty,
						"3350",
						"335",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row165",
						"165",
						"16",
						"3",
						string.Empty,
						string.Empty,
						"3600",
						"360",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"money",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries, 260, 310, 360.
				Rows.Add(new DecorDataRow(
						"row166",
						"166",
						"16",
						"4",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row167",
						"167",
						"16",
						"5",
						string.Empty,
						string.Empty,
						"310",
						"310",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row168",
						"168",
						"16",
						"6",
						string.Empty,
						string.Empty,
						"360",
						"360",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Living Room",
						"0",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 560, 680, 820, the highest craft values in Living Room.
				Rows.Add(new DecorDataRow(
						"row169",
						"169",
						"16",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"560",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row170",
						"170",
						"16",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"680",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row171",
						"171",
						"16",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"820",
						"Buy 1 decor for each Art Deco, Curtain, Hanging Lamp, and Rugs",
						"decor_bought:ART_DECO >= 1|decor_bought:CURTAIN >= 1|decor_bought:HANGING_LAMP >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Living Room",
						"0",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 171, id row172, label "Bed". The twelfth and thirteenth arguments switch
				// to "Bed Room" and "1", and the third argument restarts at 0. The group number
				// alone therefore repeats across rooms, and a group is told apart by room plus
				// third argument. Money values are 850, 1500, 2200, 3500, with uneven steps of
				// 650, 700 and 1300; the tenths run 85 to 350.
				Rows.Add(new DecorDataRow(
						"row172",
						"172",
						"0",
						"0",
						"Bed",
						string.Empty,
						"850",
						"85",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row173",
						"173",
						"0",
						"1",
						string.Empty,
						string.Empty,
						"1500",
						"150",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row174",
						"174",
						"0",
						"2",
						string.Empty,
						string.Empty,
						"2200",
						"220",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row175",
						"175",
						"0",
						"3",
						string.Empty,
						string.Empty,
						"3500",
						"350",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Supersoft Sitters blueprint entries with "1", values 170, 220, 240.
				Rows.Add(new DecorDataRow(
						"row176",
						"176",
						"0",
						"4",
						string.Empty,
						string.Empty,
						"170",
						"170",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row177",
						"177",
						"0",
						"5",
						string.Empty,
						string.Empty,
						"220",
						"220",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row178",
						"178",
						"0",
						"6",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft values 840, 1010, 1220, well above the Chair group's 330 that follows.
				// Craft values in this table do not grow steadily with group number.
				Rows.Add(new DecorDataRow(
						"row179",
						"179",
						"0",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"840",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row180",
						"180",
						"0",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"1010",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row181",
						"181",
						"0",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1220",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 181, id row182, label "Chair", still under "Unlock Bedroom" with an empty
				// tenth argument. Study Room reuses the label at row282. Money values are 1000,
				// 1200, 1400, 1650.
				Rows.Add(new DecorDataRow(
						"row182",
						"182",
						"1",
						"0",
						"Chair",
						string.Empty,
						"1000",
						"100",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row183",
						"183",
						"1",
						"1",
						string.Empty,
						string.Empty,
						"1200",
						"120",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row184",
						"184",
						"1",
						"2",
						string.Empty,
						string.Empty,
						"1400",
						"140",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row185",
						"185",
						"1",
						"3",
						string.Empty,
						string.Empty,
						"1650",
						"165",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Supersoft Sitters blueprint entries, 170, 230, 260.
				Rows.Add(new DecorDataRow(
						"row186",
						"186",
						"1",
						"4",
						string.Empty,
						string.Empty,
						"170",
						"170",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row187",
						"187",
						"1",
						"5",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row188",
						"188",
						"1",
						"6",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft values 330, 400, 480.
				Rows.Add(new DecorDataRow(
						"row189",
						"189",
						"1",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"330",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row190",
						"190",
						"1",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"400",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row191",
						"191",
						"1",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"480",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 191, id row192, label "Rugs", the second of three groups in the table with
				// this label. Money values are 1250, 1450, 1650, 1900, with tenths 125 to 190.
				Rows.Add(new DecorDataRow(
						"row192",
						"192",
						"2",
						"0",
						"Rugs",
						string.Empty,
						"1250",
						"125",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row193",
						"193",
						"2",
						"1",
						string.Empty,
						string.Empty,
						"1450",
						"145",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row194",
						"194",
						"2",
						"2",
						string.Empty,
						string.Empty,
						"1650",
						"165",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row195",
						"195",
						"2",
						"3",
						string.Empty,
						string.Empty,
						"1900",
						"190",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Fantastic Fabric blueprint entries with "4", values 210, 230, 280.
				Rows.Add(new DecorDataRow(
						"row196",
						"196",
						"2",
						"4",
						string.Empty,
						string.Empty,
						"210",
						"210",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row197",
						"197",
						"2",
						"5",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row198",
						"198",
						"2",
						"6",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				// Craft values 360, 440, 530.
				Rows.Add(new DecorDataRow(
						"row199",
						"199",
						"2",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"360",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row200",
						"200",
						"2",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"440",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row201",
						"201",
						"2",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"530",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 201, id row202, label "Side Table", the last Bed Room group with an empty
				// tenth argument. Living Room also has a Side Table group (row41). Money values
				// are 1450, 1650, 1850, 2100.
				Rows.Add(new DecorDataRow(
						"row202",
						"202",
						"3",
						"0",
						"Side Table",
						string.Empty,
						"1450",
						"145",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row203",
						"203",
						"3",
						"1",
						string.Empty,
						string.Empty,
						"1650",
						"165",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row204",
						"204",
						"3",
						"2",
						string.Empty,
						string.Empty,
						"1850",
						"185",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row205",
						"205",
						"3",
						"3",
						string.Empty,
						string.Empty,
						"2100",
						"210",
						"Unlock Bedroom",
						string.Empty,
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Terrific Tables blueprint entries with "3", values 210, 240, 290.
				Rows.Add(new DecorDataRow(
						"row206",
						"206",
						"3",
						"4",
						string.Empty,
						string.Empty,
						"210",
						"210",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row207",
						"207",
						"3",
						"5",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row208",
						"208",
						"3",
						"6",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Unlock Bedroom",
						string.Empty,
						"blueprint",
						"Bed Room",
						"1",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				// Craft values 380, 460, 560.
				Rows.Add(new DecorDataRow(
						"row209",
						"209",
						"3",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"380",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row210",
						"210",
						"3",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"460",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row211",
						"211",
						"3",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"560",
						"Unlock Bedroom",
						string.Empty,
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 211, id row212, label "Side Lamp". Its clause string names BED, CHAIR,
				// RUGS and SIDE_TABLE, the labels of Bed Room groups 0–3, and its ninth argument
				// says the same. Money values are 1600, 1800, 2000, 2250.
				Rows.Add(new DecorDataRow(
						"row212",
						"212",
						"4",
						"0",
						"Side Lamp",
						string.Empty,
						"1600",
						"160",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row213",
						"213",
						"4",
						"1",
						string.Empty,
						string.Empty,
						"1800",
						"180",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row214",
						"214",
						"4",
						"2",
						string.Empty,
						string.Empty,
						"2000",
						"200",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row215",
						"215",
						"4",
						"3",
						string.Empty,
						string.Empty,
						"2250",
						"225",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Lovely Lights blueprint entries, 230, 260, 310.
				Rows.Add(new DecorDataRow(
						"row216",
						"216",
						"4",
						"4",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"blueprint",
						"Bed Room",
						"1",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row217",
						"217",
						"4",
						"5",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"blueprint",
						"Bed Room",
						"1",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row218",
						"218",
						"4",
						"6",
						string.Empty,
						string.Empty,
						"310",
						"310",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"blueprint",
						"Bed Room",
						"1",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Craft values 400, 480, 580.
				Rows.Add(new DecorDataRow(
						"row219",
						"219",
						"4",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"400",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row220",
						"220",
						"4",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"480",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row221",
						"221",
						"4",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"580",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_use:SIDE_TABLE >= 0",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 221, id row222, label "Standing Lamp". It names the same four labels as
				// the Side Lamp group. Study Room reuses this label at row362. Money values are
				// 1800, 2000, 2200, 2450.
				Rows.Add(new DecorDataRow(
						"row222",
						"222",
						"5",
						"0",
						"Standing Lamp",
						string.Empty,
						"1800",
						"180",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row223",
						"223",
						"5",
						"1",
						string.Empty,
						string.Empty,
						"2000",
						"200",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row224",
						"224",
						"5",
						"2",
						string.Empty,
						string.Empty,
						"2200",
						"220",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row225",
						"225",
						"5",
						"3",
						string.Empty,
						string.Empty,
						"2450",
						"245",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Lovely Lights blueprint entries, 230, 270, 330.
				Rows.Add(new DecorDataRow(
						"row226",
						"226",
						"5",
						"4",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row227",
						"227",
						"5",
						"5",
						string.Empty,
						string.Empty,
						"270",
						"270",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row228",
						"228",
						"5",
						"6",
						string.Empty,
						string.Empty,
						"330",
						"330",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Craft values 420, 510, 620.
				Rows.Add(new DecorDataRow(
						"row229",
						"229",
						"5",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"420",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row230",
						"230",
						"5",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"510",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row231",
						"231",
						"5",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"620",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 231, id row232, label "Backdrop". Money values are 1950, 2150, 2350, 2600,
				// with tenths 195 to 260. Its condition matches the Standing Lamp group's text and
				// clauses.
				Rows.Add(new DecorDataRow(
						"row232",
						"232",
						"6",
						"0",
						"Backdrop",
						string.Empty,
						"1950",
						"195",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row233",
						"233",
						"6",
						"1",
						string.Empty,
						string.Empty,
						"2150",
						"215",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row234",
						"234",
						"6",
						"2",
						string.Empty,
						string.Empty,
						"2350",
						"235",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row235",
						"235",
						"6",
						"3",
						string.Empty,
						string.Empty,
						"2600",
						"260",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Fantastic Fabric blueprint entries, 240, 280, 340.
				Rows.Add(new DecorDataRow(
						"row236",
						"236",
						"6",
						"4",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row237",
						"237",
						"6",
						"5",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row238",
						"238",
						"6",
						"6",
						string.Empty,
						string.Empty,
						"340",
						"340",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				// Craft values 440, 530, 640.
				Rows.Add(new DecorDataRow(
						"row239",
						"239",
						"6",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"440",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row240",
						"240",
						"6",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"530",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row241",
						"241",
						"6",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"640",
						"Buy 1 decor for each Bed, Chair, Rugs, and Side Table",
						"decor_bought:BED >= 1|decor_bought:CHAIR >= 1|decor_bought:RUGS >= 1|decor_bought:SIDE_TABLE >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 241, id row242, label "Ottoman". The clause list has three entries
				// (SIDE_TABLE, STANDING_LAMP, BACKDROP), so the number of clauses varies between
				// groups. Money values are 2150, 2350, 2550, 2800.
				Rows.Add(new DecorDataRow(
						"row242",
						"242",
						"7",
						"0",
						"Ottoman",
						string.Empty,
						"2150",
						"215",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row243",
						"243",
						"7",
						"1",
						string.Empty,
						string.Empty,
						"2350",
						"235",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row244",
						"244",
						"7",
						"2",
						string.Empty,
						string.Empty,
						"2550",
						"255",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row245",
						"245",
						"7",
						"3",
						string.Empty,
						string.Empty,
						"2800",
						"280",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Supersoft Sitters blueprint entries, 240, 290, 360.
				Rows.Add(new DecorDataRow(
						"row246",
						"246",
						"7",
						"4",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row247",
						"247",
						"7",
						"5",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row248",
						"248",
						"7",
						"6",
						string.Empty,
						string.Empty,
						"360",
						"360",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft values 470, 570, 690.
				Rows.Add(new DecorDataRow(
						"row249",
						"249",
						"7",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"470",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row250",
						"250",
						"7",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"570",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row251",
						"251",
						"7",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"690",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 251, id row252, label "TV Furniture". Its money steps break the +200,
				// +200, +250 rhythm: 2300, 2800, 3200, 4000 rise by 500, 400 and 800. The eighth
				// argument still follows at a tenth, 230 to 400.
				Rows.Add(new DecorDataRow(
						"row252",
						"252",
						"8",
						"0",
						"TV Furniture",
						string.Empty,
						"2300",
						"230",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row253",
						"253",
						"8",
						"1",
						string.Empty,
						string.Empty,
						"2800",
						"280",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row254",
						"254",
						"8",
						"2",
						string.Empty,
						string.Empty,
						"3200",
						"320",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row255",
						"255",
						"8",
						"3",
						string.Empty,
						string.Empty,
						"4000",
						"400",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries with "0", values 260, 290, 380.
				Rows.Add(new DecorDataRow(
						"row256",
						"256",
						"8",
						"4",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row257",
						"257",
						"8",
						"5",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row258",
						"258",
						"8",
						"6",
						string.Empty,
						string.Empty,
						"380",
						"380",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 750, 900, 1080.
				Rows.Add(new DecorDataRow(
						"row259",
						"259",
						"8",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"750",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row260",
						"260",
						"8",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"900",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row261",
						"261",
						"8",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1080",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 261, id row262, label "Wall Art", the last Bed Room group. Money values
				// are 2500, 3000, 3500, 4200, and its entries end at index 270 (row271).
				Rows.Add(new DecorDataRow(
						"row262",
						"262",
						"9",
						"0",
						"Wall Art",
						string.Empty,
						"2500",
						"250",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row263",
						"263",
						"9",
						"1",
						string.Empty,
						string.Empty,
						"3000",
						"300",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row264",
						"264",
						"9",
						"2",
						string.Empty,
						string.Empty,
						"3500",
						"350",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row265",
						"265",
						"9",
						"3",
						string.Empty,
						string.Empty,
						"4200",
						"420",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"money",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries, 260, 300, 400.
				Rows.Add(new DecorDataRow(
						"row266",
						"266",
						"9",
						"4",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row267",
						"267",
						"9",
						"5",
						string.Empty,
						string.Empty,
						"300",
						"300",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row268",
						"268",
						"9",
						"6",
						string.Empty,
						string.Empty,
						"400",
						"400",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"blueprint",
						"Bed Room",
						"1",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 840, 1010, 1220, the same three values as the Bed group's craft
				// entries (row179 to row181).
				Rows.Add(new DecorDataRow(
						"row269",
						"269",
						"9",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"840",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row270",
						"270",
						"9",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"1010",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row271",
						"271",
						"9",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1220",
						"Buy 1 decor for each Side Table, Standing Lamp, and Backdrop",
						"decor_bought:SIDE_TABLE >= 1|decor_bought:STANDING_LAMP >= 1|decor_bought:BACKDROP >= 1",
						"craft",
						"Bed Room",
						"1",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 271, id row272, label "Table". The room arguments switch to "Study Room"
				// and "2", and the third argument restarts at 0. Note that the TABLE token used by
				// later Study Room clauses is distinct from SMALL_TABLE. Money values are 1350,
				// 1550, 1750, 2000.
				Rows.Add(new DecorDataRow(
						"row272",
						"272",
						"0",
						"0",
						"Table",
						string.Empty,
						"1350",
						"135",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row273",
						"273",
						"0",
						"1",
						string.Empty,
						string.Empty,
						"1550",
						"155",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row274",
						"274",
						"0",
						"2",
						string.Empty,
						string.Empty,
						"1750",
						"175",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row275",
						"275",
						"0",
						"3",
						string.Empty,
						string.Empty,
						"2000",
						"200",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Terrific Tables blueprint entries, 190, 230, 280.
				Rows.Add(new DecorDataRow(
						"row276",
						"276",
						"0",
						"4",
						string.Empty,
						string.Empty,
						"190",
						"190",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row277",
						"277",
						"0",
						"5",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row278",
						"278",
						"0",
						"6",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				// Craft values 370, 450, 540.
				Rows.Add(new DecorDataRow(
						"row279",
						"279",
						"0",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"370",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row280",
						"280",
						"0",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"450",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row281",
						"281",
						"0",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"540",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 281, id row282, label "Chair", shared with the Bed Room Chair group. Money
				// values are 1600, 1800, 2000, 2250, under "Unlock Study Room" with an empty tenth
				// argument.
				Rows.Add(new DecorDataRow(
						"row282",
						"282",
						"1",
						"0",
						"Chair",
						string.Empty,
						"1600",
						"160",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row283",
						"283",
						"1",
						"1",
						string.Empty,
						string.Empty,
						"1800",
						"180",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row284",
						"284",
						"1",
						"2",
						string.Empty,
						string.Empty,
						"2000",
						"200",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row285",
						"285",
						"1",
						"3",
						string.Empty,
						string.Empty,
						"2250",
						"225",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Supersoft Sitters blueprint entries, 200, 240, 290.
				Rows.Add(new DecorDataRow(
						"row286",
						"286",
						"1",
						"4",
						string.Empty,
						string.Empty,
						"200",
						"200",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row287",
						"287",
						"1",
						"5",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row288",
						"288",
						"1",
						"6",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft values 400, 480, 580, the same as the Bed Room Side Lamp group's.
				Rows.Add(new DecorDataRow(
						"row289",
						"289",
						"1",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"400",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row290",
						"290",
						"1",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"480",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row291",
						"291",
						"1",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"580",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 291, id row292, label "Bookcase". Money values are 1950, 2150, 2350, 2600,
				// with tenths 195 to 260.
				Rows.Add(new DecorDataRow(
						"row292",
						"292",
						"2",
						"0",
						"Bookcase",
						string.Empty,
						"1950",
						"195",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row293",
						"293",
						"2",
						"1",
						string.Empty,
						string.Empty,
						"2150",
						"215",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row294",
						"294",
						"2",
						"2",
						string.Empty,
						string.Empty,
						"2350",
						"235",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row295",
						"295",
						"2",
						"3",
						string.Empty,
						string.Empty,
						"2600",
						"260",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries with "0", values 210, 250, 290.
				Rows.Add(new DecorDataRow(
						"row296",
						"296",
						"2",
						"4",
						string.Empty,
						string.Empty,
						"210",
						"210",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row297",
						"297",
						"2",
						"5",
						string.Empty,
						string.Empty,
						"250",
						"250",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row298",
						"298",
						"2",
						"6",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 440, 530, 640.
				Rows.Add(new DecorDataRow(
						"row299",
						"299",
						"2",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"440",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row300",
						"300",
						"2",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"530",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row301",
						"301",
						"2",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"640",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 301, id row302, label "Small Table", the last Study Room group with an
				// empty tenth argument. Money values are 2350, 2550, 2750, 3000.
				Rows.Add(new DecorDataRow(
						"row302",
						"302",
						"3",
						"0",
						"Small Table",
						string.Empty,
						"2350",
						"235",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row303",
						"303",
						"3",
						"1",
						string.Empty,
						string.Empty,
						"2550",
						"255",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row304",
						"304",
						"3",
						"2",
						string.Empty,
						string.Empty,
						"2750",
						"275",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row305",
						"305",
						"3",
						"3",
						string.Empty,
						string.Empty,
						"3000",
						"300",
						"Unlock Study Room",
						string.Empty,
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Terrific Tables blueprint entries, 220, 260, 300.
				Rows.Add(new DecorDataRow(
						"row306",
						"306",
						"3",
						"4",
						string.Empty,
						string.Empty,
						"220",
						"220",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row307",
						"307",
						"3",
						"5",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row308",
						"308",
						"3",
						"6",
						string.Empty,
						string.Empty,
						"300",
						"300",
						"Unlock Study Room",
						string.Empty,
						"blueprint",
						"Study Room",
						"2",
						"Terrific Tables Blueprint",
						"3",
						string.Empty
				));

				// Craft values 490, 590, 710.
				Rows.Add(new DecorDataRow(
						"row309",
						"309",
						"3",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"490",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row310",
						"310",
						"3",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"590",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row311",
						"311",
						"3",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"710",
						"Unlock Study Room",
						string.Empty,
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 311, id row312, label "Desk Lamp". The clauses name TABLE, CHAIR, BOOKCASE
				// and SMALL_TABLE. The ninth argument lists them without "and", which shows that
				// text is free-form wording separate from the clause string. Money values are
				// 2700, 2900, 3100, 3350.
				Rows.Add(new DecorDataRow(
						"row312",
						"312",
						"4",
						"0",
						"Desk Lamp",
						string.Empty,
						"2700",
						"270",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row313",
						"313",
						"4",
						"1",
						string.Empty,
						string.Empty,
						"2900",
						"290",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row314",
						"314",
						"4",
						"2",
						string.Empty,
						string.Empty,
						"3100",
						"310",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row315",
						"315",
						"4",
						"3",
						string.Empty,
						string.Empty,
						"3350",
						"335",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Lovely Lights blueprint entries, 230, 270, 310.
				Rows.Add(new DecorDataRow(
						"row316",
						"316",
						"4",
						"4",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row317",
						"317",
						"4",
						"5",
						string.Empty,
						string.Empty,
						"270",
						"270",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row318",
						"318",
						"4",
						"6",
						string.Empty,
						string.Empty,
						"310",
						"310",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Craft values 530, 640, 770.
				Rows.Add(new DecorDataRow(
						"row319",
						"319",
						"4",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"530",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row320",
						"320",
						"4",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"640",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row321",
						"321",
						"4",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"770",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 321, id row322, label "Curtain", shared with Living Room's row102. Money
				// values are 3100, 3300, 3500, 3750, under the Desk Lamp condition.
				Rows.Add(new DecorDataRow(
						"row322",
						"322",
						"5",
						"0",
						"Curtain",
						string.Empty,
						"3100",
						"310",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row323",
						"323",
						"5",
						"1",
						string.Empty,
						string.Empty,
						"3300",
						"330",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row324",
						"324",
						"5",
						"2",
						string.Empty,
						string.Empty,
						"3500",
						"350",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row325",
						"325",
						"5",
						"3",
						string.Empty,
						string.Empty,
						"3750",
						"375",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Fantastic Fabric blueprint entries, 230, 280, 320.
				Rows.Add(new DecorDataRow(
						"row326",
						"326",
						"5",
						"4",
						string.Empty,
						string.Empty,
						"230",
						"230",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row327",
						"327",
						"5",
						"5",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row328",
						"328",
						"5",
						"6",
						string.Empty,
						string.Empty,
						"320",
						"320",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				// Craft values 580, 700, 840.
				Rows.Add(new DecorDataRow(
						"row329",
						"329",
						"5",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"580",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row330",
						"330",
						"5",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"700",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row331",
						"331",
						"5",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"840",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 331, id row332, label "Plant". Money values are 3550, 3750, 3950, 4200,
				// with tenths 355 to 420.
				Rows.Add(new DecorDataRow(
						"row332",
						"332",
						"6",
						"0",
						"Plant",
						string.Empty,
						"3550",
						"355",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row333",
						"333",
						"6",
						"1",
						string.Empty,
						string.Empty,
						"3750",
						"375",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row334",
						"334",
						"6",
						"2",
						string.Empty,
						string.Empty,
						"3950",
						"395",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row335",
						"335",
						"6",
						"3",
						string.Empty,
						string.Empty,
						"4200",
						"420",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries, 240, 290, 330.
				Rows.Add(new DecorDataRow(
						"row336",
						"336",
						"6",
						"4",
						string.Empty,
						string.Empty,
						"240",
						"240",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row337",
						"337",
						"6",
						"5",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row338",
						"338",
						"6",
						"6",
						string.Empty,
						string.Empty,
						"330",
						"330",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 630, 760, 920.
				Rows.Add(new DecorDataRow(
						"row339",
						"339",
						"6",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"630",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row340",
						"340",
						"6",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"760",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row341",
						"341",
						"6",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"920",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 341, id row342, label "Rugs", the third group with this label. Its first
				// money value, 4000, is the highest group-opening value so far in the table.
				Rows.Add(new DecorDataRow(
						"row342",
						"342",
						"7",
						"0",
						"Rugs",
						string.Empty,
						"4000",
						"400",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row343",
						"343",
						"7",
						"1",
						string.Empty,
						string.Empty,
						"4200",
						"420",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row344",
						"344",
						"7",
						"2",
						string.Empty,
						string.Empty,
						"4400",
						"440",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row345",
						"345",
						"7",
						"3",
						string.Empty,
						string.Empty,
						"4650",
						"465",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Fantastic Fabric blueprint entries, 250, 290, 340.
				Rows.Add(new DecorDataRow(
						"row346",
						"346",
						"7",
						"4",
						string.Empty,
						string.Empty,
						"250",
						"250",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row347",
						"347",
						"7",
						"5",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row348",
						"348",
						"7",
						"6",
						string.Empty,
						string.Empty,
						"340",
						"340",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				// Craft values 690, 830, 1000.
				Rows.Add(new DecorDataRow(
						"row349",
						"349",
						"7",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"690",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row350",
						"350",
						"7",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"830",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row351",
						"351",
						"7",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1000",
						"Buy 1 decor for each Table, Chair, Bookcase, Small Table",
						"decor_bought:TABLE >= 1|decor_bought:CHAIR >= 1|decor_bought:BOOKCASE >= 1|decor_bought:SMALL_TABLE >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 351, id row352, label "Armchairs". Next tier: its clauses name DESK_LAMP,
				// CURTAIN, PLANT and RUGS, the labels of Study Room groups 4–7. Money values are
				// 4400, 4600, 4800, 5050.
				Rows.Add(new DecorDataRow(
						"row352",
						"352",
						"8",
						"0",
						"Armchairs",
						string.Empty,
						"4400",
						"440",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row353",
						"353",
						"8",
						"1",
						string.Empty,
						string.Empty,
						"4600",
						"460",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row354",
						"354",
						"8",
						"2",
						string.Empty,
						string.Empty,
						"4800",
						"480",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row355",
						"355",
						"8",
						"3",
						string.Empty,
						string.Empty,
						"5050",
						"505",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Supersoft Sitters blueprint entries, 260, 300, 340.
				Rows.Add(new DecorDataRow(
						"row356",
						"356",
						"8",
						"4",
						string.Empty,
						string.Empty,
						"260",
						"260",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row357",
						"357",
						"8",
						"5",
						string.Empty,
						string.Empty,
						"300",
						"300",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row358",
						"358",
						"8",
						"6",
						string.Empty,
						string.Empty,
						"340",
						"340",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Supersoft Sitters Blueprint",
						"1",
						string.Empty
				));

				// Craft values 740, 890, 1070.
				Rows.Add(new DecorDataRow(
						"row359",
						"359",
						"8",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"740",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row360",
						"360",
						"8",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"890",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row361",
						"361",
						"8",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1070",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 361, id row362, label "Standing Lamp". Money values are 4850, 5050, 5250,
				// 5500, under the Armchairs condition.
				Rows.Add(new DecorDataRow(
						"row362",
						"362",
						"9",
						"0",
						"Standing Lamp",
						string.Empty,
						"4850",
						"485",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row363",
						"363",
						"9",
						"1",
						string.Empty,
						string.Empty,
						"5050",
						"505",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row364",
						"364",
						"9",
						"2",
						string.Empty,
						string.Empty,
						"5250",
						"525",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row365",
						"365",
						"9",
						"3",
						string.Empty,
						string.Empty,
						"5500",
						"550",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Lovely Lights blueprint entries, 270, 310, 350.
				Rows.Add(new DecorDataRow(
						"row366",
						"366",
						"9",
						"4",
						string.Empty,
						string.Empty,
						"270",
						"270",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row367",
						"367",
						"9",
						"5",
						string.Empty,
						string.Empty,
						"310",
						"310",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row368",
						"368",
						"9",
						"6",
						string.Empty,
						string.Empty,
						"350",
						"350",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Lovely Lights Blueprint",
						"2",
						string.Empty
				));

				// Craft values 790, 950, 1140.
				Rows.Add(new DecorDataRow(
						"row369",
						"369",
						"9",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"790",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row370",
						"370",
						"9",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"950",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row371",
						"371",
						"9",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1140",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 371, id row372, label "Backdrop", shared with Bed Room's row232. Money
				// values are 5250, 5450, 5650, 5900.
				Rows.Add(new DecorDataRow(
						"row372",
						"372",
						"10",
						"0",
						"Backdrop",
						string.Empty,
						"5250",
						"525",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row373",
						"373",
						"10",
						"1",
						string.Empty,
						string.Empty,
						"5450",
						"545",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row374",
						"374",
						"10",
						"2",
						string.Empty,
						string.Empty,
						"5650",
						"565",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row375",
						"375",
						"10",
						"3",
						string.Empty,
						string.Empty,
						"5900",
						"590",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Fantastic Fabric blueprint entries, 280, 320, 360.
				Rows.Add(new DecorDataRow(
						"row376",
						"376",
						"10",
						"4",
						string.Empty,
						string.Empty,
						"280",
						"280",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row377",
						"377",
						"10",
						"5",
						string.Empty,
						string.Empty,
						"320",
						"320",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row378",
						"378",
						"10",
						"6",
						string.Empty,
						string.Empty,
						"360",
						"360",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Fantastic Fabric Blueprint",
						"4",
						string.Empty
				));

				// Craft values 840, 1010, 1220, the third group to use this exact trio.
				Rows.Add(new DecorDataRow(
						"row379",
						"379",
						"10",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"840",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row380",
						"380",
						"10",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"1010",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row381",
						"381",
						"10",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1220",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Index 381, id row382, label "Wall Art", the final group. Its money values 5700,
				// 5900, 6100, 6350 are the largest seventh-argument values in the table.
				Rows.Add(new DecorDataRow(
						"row382",
						"382",
						"11",
						"0",
						"Wall Art",
						string.Empty,
						"5700",
						"570",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row383",
						"383",
						"11",
						"1",
						string.Empty,
						string.Empty,
						"5900",
						"590",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row384",
						"384",
						"11",
						"2",
						string.Empty,
						string.Empty,
						"6100",
						"610",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row385",
						"385",
						"11",
						"3",
						string.Empty,
						string.Empty,
						"6350",
						"635",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"money",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Amazing Art blueprint entries, 290, 330, 370.
				Rows.Add(new DecorDataRow(
						"row386",
						"386",
						"11",
						"4",
						string.Empty,
						string.Empty,
						"290",
						"290",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row387",
						"387",
						"11",
						"5",
						string.Empty,
						string.Empty,
						"330",
						"330",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row388",
						"388",
						"11",
						"6",
						string.Empty,
						string.Empty,
						"370",
						"370",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"blueprint",
						"Study Room",
						"2",
						"Amazing Art Blueprint",
						"0",
						string.Empty
				));

				// Craft values 890, 1070, 1290. The last of these, on row391, is the highest craft
				// value in the table.
				Rows.Add(new DecorDataRow(
						"row389",
						"389",
						"11",
						"7",
						string.Empty,
						string.Empty,
						"0",
						"890",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				Rows.Add(new DecorDataRow(
						"row390",
						"390",
						"11",
						"8",
						string.Empty,
						string.Empty,
						"0",
						"1070",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

				// Last append, list index 390. After it Rows.Count is 391, matching rowIds.row391
				// (value 390) and the last element of rowNames. Any row added after this one needs
				// a new enum member after row391 and a new rowNames entry.
				Rows.Add(new DecorDataRow(
						"row391",
						"391",
						"11",
						"9",
						string.Empty,
						string.Empty,
						"0",
						"1290",
						"Buy 1 decor for each Desk Lamp, Curtain, Plant, Rugs",
						"decor_bought:DESK_LAMP >= 1|decor_bought:CURTAIN >= 1|decor_bought:PLANT >= 1|decor_bought:RUGS >= 1",
						"craft",
						"Study Room",
						"2",
						string.Empty,
						string.Empty,
						string.Empty
				));

		}
		/// <summary>
		/// Returns the single shared table. Reading it touches NestedDecorData, whose type
		/// initializer runs the private constructor the first time. The runtime runs a type
		/// initializer once even when several threads arrive together, so every caller gets the
		/// same object.
		/// </summary>
		public static DecorData Instance
		{
			get
			{
				// The first read of this field triggers construction of all 391 rows. Later reads
				// return the same reference without rebuilding anything.
				return NestedDecorData.instance;
			}
		}

		/// <summary>
		/// Resolves a row from its id name and returns it through the IGoogle2uRow interface. On
		/// bad input it logs a line and returns null instead of throwing.
		/// </summary>
		public IGoogle2uRow GetGenRow (string in_RowString)
		{
			// Stays null unless the lookup in the try succeeds, so each failure path returns null.
			IGoogle2uRow returnRow = null;
			// The try covers both the name parse and the list index, so a failure in either step
			// lands in the same handler.
			try
			{
				// Enum.Parse is case-sensitive here, so "row12" resolves to value 11 and returns
				// Rows[11], while "Row12" fails. It also accepts digit strings: "5" gives value 5
				// and returns Rows[5], the row named row6. A digit string past 390, such as "400",
				// parses, but Rows[400] then throws ArgumentOutOfRangeException, which derives
				// from ArgumentException and is caught below.
				returnRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				// This handler catches ArgumentException and its subclasses. An unknown name, an
				// empty or whitespace-only string, a null argument (ArgumentNullException) and an
				// out-of-range index all end here with the same message.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// Returns the row or null, so callers must check for null before use.
			return returnRow;
		}

		/// <summary>
		/// Looks up by ordinal without parsing: rowIds.row3 casts to 2 and returns Rows[2]. The
		/// defined members, values 0–390, all fall inside the 391-entry list.
		/// </summary>
		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			// Starts as null so that the catch path returns null.
			IGoogle2uRow returnRow = null;
			try
			{
				// The cast yields the zero-based list position. It finds the right row only while
				// the constructor's append order follows the enum order.
				returnRow = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException key)
			{
				// Logs the id and the exception message, then falls through to return null.
				Debug.LogError(in_RowID + " not found: " + key.Message);
			}
			// Returns the row, or null when the handler above ran.
			return returnRow;
		}

		/// <summary>
		/// Same lookup as GetGenRow(rowIds), but typed as DecorDataRow, so callers get the concrete
		/// row without a cast.
		/// </summary>
		public DecorDataRow GetRow(rowIds in_RowID)
		{
			// Null until the index succeeds, matching the other lookups.
			DecorDataRow returnRow = null;
			try
			{
				// For example, rowIds.row272 casts to 271 and returns the Study Room Table row.
				returnRow = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException key)
			{
				// Same log format as GetGenRow(rowIds): the id followed by the exception message.
				Debug.LogError(in_RowID + " not found: " + key.Message);
			}
			// Returns the row, or null when the handler above ran.
			return returnRow;
		}

		/// <summary>
		/// Typed counterpart of GetGenRow(string): the same parse, the same catch and the same null
		/// result on failure.
		/// </summary>
		public DecorDataRow GetRow(string in_RowString)
		{
			// Null until both the parse and the index succeed.
			DecorDataRow returnRow = null;
			try
			{
				// For example, GetRow("row172") parses to value 171 and returns the Bed Room row
				// labelled "Bed". The same case-sensitive parsing and digit-string handling as
				// GetGenRow(string) apply.
				returnRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException)
			{
				// An unknown name, empty text, null or an out-of-range index all end up here,
				// because each raises an ArgumentException or a subclass of it.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// Returns the row, or null when the handler above ran.
			return returnRow;
		}
		#region NestedClass
		/// <summary>
		/// Private nested holder whose only job is to own the shared instance. Being nested, it can
		/// call DecorData's private constructor.
		/// </summary>
		private class NestedDecorData { 
		/// <summary>
		/// The explicit static constructor, though empty, keeps this type from being marked
		/// beforefieldinit. The runtime therefore builds instance when this class is first touched
		/// through Instance, which makes the table lazy.
		/// </summary>
		static NestedDecorData () {}
			/// <summary>
			/// readonly, so the reference cannot be replaced after the type initializer runs; the
			/// rows inside stay changeable through the public Rows list.
			/// </summary>
			internal static readonly DecorData instance = new DecorData();
		}
		#endregion
		/// <summary>
		/// Ordinals start at 0 for row1 and rise by one with no explicit values, so
		/// (int)rowIds.rowN equals N − 1, the Rows index the lookups use. Member names match the
		/// first constructor argument of the row at that index, which lets Enum.Parse turn that
		/// argument back into an index.
		/// </summary>
		public enum rowIds
		{
				/// <summary>
				/// Value 0, Rows[0], the Wall Lamp entry that opens Living Room.
				/// </summary>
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
				/// <summary>
				/// Value 10, the first Armchairs entry in Living Room.
				/// </summary>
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
				/// <summary>
				/// Value 50, the first row whose tenth argument holds a clause string.
				/// </summary>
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
				/// <summary>
				/// Value 90, the start of the only eleven-entry group.
				/// </summary>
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
				/// <summary>
				/// Value 100, the lone "event" row. Groups after it start at ordinals ending in 1,
				/// so Curtain is value 101.
				/// </summary>
				row101,
				/// <summary>
				/// Value 101: from here to row171, a group's first id ends in 2.
				/// </summary>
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
				row151,
				row152,
				row153,
				row154,
				row155,
				row156,
				row157,
				row158,
				row159,
				row160,
				row161,
				/// <summary>
				/// Value 161, the start of the last Living Room group (Wall Photo).
				/// </summary>
				row162,
				row163,
				row164,
				row165,
				row166,
				row167,
				row168,
				row169,
				row170,
				/// <summary>
				/// Value 170, the last Living Room row.
				/// </summary>
				row171,
				/// <summary>
				/// Value 171, the first Bed Room row. Living Room ids row1–row171 occupy values
				/// 0–170.
				/// </summary>
				row172,
				row173,
				row174,
				row175,
				row176,
				row177,
				row178,
				row179,
				row180,
				row181,
				row182,
				row183,
				row184,
				row185,
				row186,
				row187,
				row188,
				row189,
				row190,
				row191,
				row192,
				row193,
				row194,
				row195,
				row196,
				row197,
				row198,
				row199,
				row200,
				row201,
				row202,
				row203,
				row204,
				row205,
				row206,
				row207,
				row208,
				row209,
				row210,
				row211,
				/// <summary>
				/// Value 211, the first Bed Room row with a clause string (Side Lamp).
				/// </summary>
				row212,
				row213,
				row214,
				row215,
				row216,
				row217,
				row218,
				row219,
				row220,
				row221,
				row222,
				row223,
				row224,
				row225,
				row226,
				row227,
				row228,
				row229,
				row230,
				row231,
				row232,
				row233,
				row234,
				row235,
				row236,
				row237,
				row238,
				row239,
				row240,
				row241,
				row242,
				row243,
				row244,
				row245,
				row246,
				row247,
				row248,
				row249,
				row250,
				row251,
				row252,
				row253,
				row254,
				row255,
				row256,
				row257,
				row258,
				row259,
				row260,
				row261,
				row262,
				row263,
				row264,
				row265,
				row266,
				row267,
				row268,
				row269,
				row270,
				/// <summary>
				/// Value 270, the last Bed Room row.
				/// </summary>
				row271,
				/// <summary>
				/// Value 271, the first Study Room row. Bed Room covers values 171–270, one hundred
				/// rows.
				/// </summary>
				row272,
				row273,
				row274,
				row275,
				row276,
				row277,
				row278,
				row279,
				row280,
				row281,
				row282,
				row283,
				row284,
				row285,
				row286,
				row287,
				row288,
				row289,
				row290,
				row291,
				row292,
				row293,
				row294,
				row295,
				row296,
				row297,
				row298,
				row299,
				row300,
				row301,
				row302,
				row303,
				row304,
				row305,
				row306,
				row307,
				row308,
				row309,
				row310,
				row311,
				/// <summary>
				/// Value 311, the first Study Room row with a clause string (Desk Lamp).
				/// </summary>
				row312,
				row313,
				row314,
				row315,
				row316,
				row317,
				row318,
				row319,
				row320,
				row321,
				row322,
				row323,
				row324,
				row325,
				row326,
				row327,
				row328,
				row329,
				row330,
				row331,
				row332,
				row333,
				row334,
				row335,
				row336,
				row337,
				row338,
				row339,
				row340,
				row341,
				row342,
				row343,
				row344,
				row345,
				row346,
				row347,
				row348,
				row349,
				row350,
				row351,
				/// <summary>
				/// Value 351, where the third Study Room condition tier starts (Armchairs).
				/// </summary>
				row352,
				row353,
				row354,
				row355,
				row356,
				row357,
				row358,
				row359,
				row360,
				row361,
				row362,
				row363,
				row364,
				row365,
				row366,
				row367,
				row368,
				row369,
				row370,
				row371,
				row372,
				row373,
				row374,
				row375,
				row376,
				row377,
				row378,
				row379,
				row380,
				row381,
				/// <summary>
				/// Value 381, the start of the final Wall Art group.
				/// </summary>
				row382,
				row383,
				row384,
				row385,
				row386,
				row387,
				row388,
				row389,
				row390,
				/// <summary>
				/// Last member, value 390, equal to Rows.Count − 1. A new row needs its member
				/// added after this one, its Rows.Add placed after row391's, and a matching
				/// rowNames entry, so that all three stay aligned.
				/// </summary>
				row391,
		}
	}
}
