/*
 * Builds the fixed crafting table once and shares it. The private constructor appends every recipe
 * to Rows in a set order, and Instance hands out the single Craft that the nested holder class
 * creates the first time it is read. Nothing in this class changes the table after construction,
 * so every caller of Instance sees the same 117 rows: 51 for the Living Room, 30 for the Bedroom
 * and 36 for the Study Room. Each row is passed nine plain strings, so the names, ids and amounts
 * in them have to be kept in step by hand.
 */
using System;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	/// Craft recipes: one for each decor option sold for "craft" in DecorData, by room, category
	/// and option. Each needs four item collection materials, listed by name and by item id with
	/// the amount ("Glass:3" and "0:3"); crafting an option already owned pays the reward instead.
	/// The first recipe is the one the crafting tutorial makes (Wall Lamp #8).
	/// </summary>
	public sealed class Craft
	{
		/// <summary>
		/// The recipes in the order the constructor adds them, row1 first. Any code that indexes
		/// Rows by position depends on that order, so inserting a recipe in the middle shifts every
		/// later index. The list is public and is the same object for every caller of Instance, so
		/// adding, removing or editing entries through it changes the table for all of them.
		/// </summary>
		public List<CraftRow> Rows = new List<CraftRow>();

		/// <summary>
		/// Private, so the nested holder is the only place a Craft is made. Rows go in grouped by
		/// room and, inside a room, by category, with the #8, #9 and #10 options of each category
		/// next to each other. The room comments mark where the ninth string changes from "0" to
		/// "1" to "2". The row ids run from row1 to row117 with no gaps, in list order.
		/// </summary>
		private Craft()
		{
			// Living Room
			Rows.Add(new CraftRow("row1", "Wall Lamp #8", "Glass:3|Aluminum:3|Glue:3|Iron:3", "0:3|12:3|1:3|13:3", "gem:5", "Wall Lamp", "0", "7", "0"));
			// How one row's strings line up, traced on row2: names and ids pair by position, so
			// Bronze:4 goes with 14:4, Melamine Paint:3 with 21:3, Nut and Bolt:6 with 2:6 and
			// Steel:3 with 22:3. The two lists must keep the same order and the same amounts. The
			// last three strings are "0", "8" and "0": the category index within the room, then
			// the option index, which is the number after # minus one (Wall Lamp #9 gives 8), then
			// the room index.
			Rows.Add(new CraftRow("row2", "Wall Lamp #9", "Bronze:4|Melamine Paint:3|Nut and Bolt:6|Steel:3", "14:4|21:3|2:6|22:3", "gem:10", "Wall Lamp", "0", "8", "0"));
			// Amounts and rewards follow the option tier in every row of the table. A #8 needs 3
			// of each of its four materials (12 items) for gem:5. A #9 needs 4, 3, 6 and 3 (16
			// items) for gem:10. A #10 needs 4, 2, 6 and 2 (14 items) for gem:15. Each material
			// name keeps one id wherever it appears here, for example Glass 0, Aluminum 12, Iron
			// 13 and Blackwood 33, so a new row should reuse those ids.
			Rows.Add(new CraftRow("row3", "Wall Lamp #10", "Super Glue:4|Blackwood:2|Classic Edison Bulb:6|Marble Stone:2", "23:4|33:2|15:6|34:2", "gem:15", "Wall Lamp", "0", "9", "0"));
			// Armchairs is the second category of the Living Room, so its index is "1". The
			// category index goes up by one for each new category name in a room, reaching "16"
			// with Wall Photo.
			Rows.Add(new CraftRow("row4", "Armchairs #8", "Polyurethane Foam:3|Oakwood:3|Balsa Foam:3|Faux Leather:3", "3:3|16:3|4:3|17:3", "gem:5", "Armchairs", "1", "7", "0"));
			Rows.Add(new CraftRow("row5", "Armchairs #9", "Leather:4|Varnish Paint:3|Stone:6|Gold Paint:3", "18:4|24:3|5:6|25:3", "gem:10", "Armchairs", "1", "8", "0"));
			Rows.Add(new CraftRow("row6", "Armchairs #10", "Brilliance Glass:4|Silk:2|Granite:6|Titanium:2", "26:4|35:2|19:6|36:2", "gem:15", "Armchairs", "1", "9", "0"));
			// Through the Living Room the materials rotate with the category on a four-category
			// cycle. In the #8 rows the first and third materials step through the id pairs 0/1,
			// 3/4, 6/7 and 9/10, then start again, which is why Side Table #8 opens with Glass and
			// Glue like Wall Lamp #8. The second, third and fourth materials of the #9 rows repeat
			// on the same cycle, starting with 21, 2 and 22.
			Rows.Add(new CraftRow("row7", "Coffee Table #8", "Glue Foam:3|Crystal:3|Cotton:3|Aluminum:3", "6:3|20:3|7:3|12:3", "gem:5", "Coffee Table", "2", "7", "0"));
			Rows.Add(new CraftRow("row8", "Coffee Table #9", "Iron:4|LED Bulb:3|Faux Metal:6|Oil Paper:3", "13:4|27:3|8:6|28:3", "gem:10", "Coffee Table", "2", "8", "0"));
			Rows.Add(new CraftRow("row9", "Coffee Table #10", "Ceramic:4|Gold Metal:2|Bronze:6|Blackwood:2", "29:4|37:2|14:6|33:2", "gem:15", "Coffee Table", "2", "9", "0"));
			Rows.Add(new CraftRow("row10", "Sofa #8", "Plywood:3|Classic Edison Bulb:3|Maplewood:3|Oakwood:3", "9:3|15:3|10:3|16:3", "gem:5", "Sofa", "3", "7", "0"));
			Rows.Add(new CraftRow("row11", "Sofa #9", "Faux Leather:4|Fabric:3|Clay:6|Ink:3", "17:4|30:3|11:6|31:3", "gem:10", "Sofa", "3", "8", "0"));
			Rows.Add(new CraftRow("row12", "Sofa #10", "Beads:4|Marble Stone:2|Leather:6|Silk:2", "32:4|34:2|18:6|35:2", "gem:15", "Sofa", "3", "9", "0"));
			Rows.Add(new CraftRow("row13", "Side Table #8", "Glass:3|Granite:3|Glue:3|Crystal:3", "0:3|19:3|1:3|20:3", "gem:5", "Side Table", "4", "7", "0"));
			Rows.Add(new CraftRow("row14", "Side Table #9", "Aluminum:4|Melamine Paint:3|Nut and Bolt:6|Steel:3", "12:4|21:3|2:6|22:3", "gem:10", "Side Table", "4", "8", "0"));
			Rows.Add(new CraftRow("row15", "Side Table #10", "Super Glue:4|Titanium:2|Iron:6|Gold Metal:2", "23:4|36:2|13:6|37:2", "gem:15", "Side Table", "4", "9", "0"));
			Rows.Add(new CraftRow("row16", "Accent Cabinet #8", "Polyurethane Foam:3|Bronze:3|Balsa Foam:3|Classic Edison Bulb:3", "3:3|14:3|4:3|15:3", "gem:5", "Accent Cabinet", "5", "7", "0"));
			Rows.Add(new CraftRow("row17", "Accent Cabinet #9", "Oakwood:4|Varnish Paint:3|Stone:6|Gold Paint:3", "16:4|24:3|5:6|25:3", "gem:10", "Accent Cabinet", "5", "8", "0"));
			Rows.Add(new CraftRow("row18", "Accent Cabinet #10", "Brilliance Glass:4|Blackwood:2|Faux Leather:6|Marble Stone:2", "26:4|33:2|17:6|34:2", "gem:15", "Accent Cabinet", "5", "9", "0"));
			Rows.Add(new CraftRow("row19", "Cabinet Lamps #8", "Glue Foam:3|Leather:3|Cotton:3|Granite:3", "6:3|18:3|7:3|19:3", "gem:5", "Cabinet Lamps", "6", "7", "0"));
			Rows.Add(new CraftRow("row20", "Cabinet Lamps #9", "Crystal:4|LED Bulb:3|Faux Metal:6|Oil Paper:3", "20:4|27:3|8:6|28:3", "gem:10", "Cabinet Lamps", "6", "8", "0"));
			Rows.Add(new CraftRow("row21", "Cabinet Lamps #10", "Ceramic:4|Silk:2|Aluminum:6|Titanium:2", "29:4|35:2|12:6|36:2", "gem:15", "Cabinet Lamps", "6", "9", "0"));
			Rows.Add(new CraftRow("row22", "Art Lamp #8", "Plywood:3|Iron:3|Maplewood:3|Bronze:3", "9:3|13:3|10:3|14:3", "gem:5", "Art Lamp", "7", "7", "0"));
			Rows.Add(new CraftRow("row23", "Art Lamp #9", "Classic Edison Bulb:4|Fabric:3|Clay:6|Ink:3", "15:4|30:3|11:6|31:3", "gem:10", "Art Lamp", "7", "8", "0"));
			Rows.Add(new CraftRow("row24", "Art Lamp #10", "Beads:4|Gold Metal:2|Oakwood:6|Blackwood:2", "32:4|37:2|16:6|33:2", "gem:15", "Art Lamp", "7", "9", "0"));
			Rows.Add(new CraftRow("row25", "Ottoman #8", "Glass:3|Faux Leather:3|Glue:3|Leather:3", "0:3|17:3|1:3|18:3", "gem:5", "Ottoman", "8", "7", "0"));
			Rows.Add(new CraftRow("row26", "Ottoman #9", "Granite:4|Melamine Paint:3|Nut and Bolt:6|Steel:3", "19:4|21:3|2:6|22:3", "gem:10", "Ottoman", "8", "8", "0"));
			Rows.Add(new CraftRow("row27", "Ottoman #10", "Super Glue:4|Marble Stone:2|Crystal:6|Silk:2", "23:4|34:2|20:6|35:2", "gem:15", "Ottoman", "8", "9", "0"));
			// Art Deco #8 to #10 (row28 to row30) ask for exactly the same material lists as the
			// Study Room's Rugs rows, row103 to row105. The same lists therefore appear twice,
			// under different row ids, room indices and category indices.
			Rows.Add(new CraftRow("row28", "Art Deco #8", "Polyurethane Foam:3|Aluminum:3|Balsa Foam:3|Iron:3", "3:3|12:3|4:3|13:3", "gem:5", "Art Deco", "9", "7", "0"));
			Rows.Add(new CraftRow("row29", "Art Deco #9", "Bronze:4|Varnish Paint:3|Stone:6|Gold Paint:3", "14:4|24:3|5:6|25:3", "gem:10", "Art Deco", "9", "8", "0"));
			Rows.Add(new CraftRow("row30", "Art Deco #10", "Brilliance Glass:4|Titanium:2|Classic Edison Bulb:6|Gold Metal:2", "26:4|36:2|15:6|37:2", "gem:15", "Art Deco", "9", "9", "0"));
			Rows.Add(new CraftRow("row31", "Curtain #8", "Glue Foam:3|Oakwood:3|Cotton:3|Faux Leather:3", "6:3|16:3|7:3|17:3", "gem:5", "Curtain", "10", "7", "0"));
			Rows.Add(new CraftRow("row32", "Curtain #9", "Leather:4|LED Bulb:3|Faux Metal:6|Oil Paper:3", "18:4|27:3|8:6|28:3", "gem:10", "Curtain", "10", "8", "0"));
			Rows.Add(new CraftRow("row33", "Curtain #10", "Ceramic:4|Blackwood:2|Granite:6|Marble Stone:2", "29:4|33:2|19:6|34:2", "gem:15", "Curtain", "10", "9", "0"));
			Rows.Add(new CraftRow("row34", "Hanging Lamp #8", "Plywood:3|Crystal:3|Maplewood:3|Aluminum:3", "9:3|20:3|10:3|12:3", "gem:5", "Hanging Lamp", "11", "7", "0"));
			Rows.Add(new CraftRow("row35", "Hanging Lamp #9", "Iron:4|Fabric:3|Clay:6|Ink:3", "13:4|30:3|11:6|31:3", "gem:10", "Hanging Lamp", "11", "8", "0"));
			Rows.Add(new CraftRow("row36", "Hanging Lamp #10", "Beads:4|Silk:2|Bronze:6|Titanium:2", "32:4|35:2|14:6|36:2", "gem:15", "Hanging Lamp", "11", "9", "0"));
			Rows.Add(new CraftRow("row37", "Rugs #8", "Glass:3|Classic Edison Bulb:3|Glue:3|Oakwood:3", "0:3|15:3|1:3|16:3", "gem:5", "Rugs", "12", "7", "0"));
			Rows.Add(new CraftRow("row38", "Rugs #9", "Faux Leather:4|Melamine Paint:3|Nut and Bolt:6|Steel:3", "17:4|21:3|2:6|22:3", "gem:10", "Rugs", "12", "8", "0"));
			Rows.Add(new CraftRow("row39", "Rugs #10", "Super Glue:4|Gold Metal:2|Leather:6|Blackwood:2", "23:4|37:2|18:6|33:2", "gem:15", "Rugs", "12", "9", "0"));
			Rows.Add(new CraftRow("row40", "Mantelpiece #8", "Polyurethane Foam:3|Granite:3|Balsa Foam:3|Crystal:3", "3:3|19:3|4:3|20:3", "gem:5", "Mantelpiece", "13", "7", "0"));
			Rows.Add(new CraftRow("row41", "Mantelpiece #9", "Aluminum:4|Varnish Paint:3|Stone:6|Gold Paint:3", "12:4|24:3|5:6|25:3", "gem:10", "Mantelpiece", "13", "8", "0"));
			Rows.Add(new CraftRow("row42", "Mantelpiece #10", "Brilliance Glass:4|Marble Stone:2|Iron:6|Silk:2", "26:4|34:2|13:6|35:2", "gem:15", "Mantelpiece", "13", "9", "0"));
			Rows.Add(new CraftRow("row43", "Wall Art #8", "Glue Foam:3|Bronze:3|Cotton:3|Classic Edison Bulb:3", "6:3|14:3|7:3|15:3", "gem:5", "Wall Art", "14", "7", "0"));
			Rows.Add(new CraftRow("row44", "Wall Art #9", "Oakwood:4|LED Bulb:3|Faux Metal:6|Oil Paper:3", "16:4|27:3|8:6|28:3", "gem:10", "Wall Art", "14", "8", "0"));
			Rows.Add(new CraftRow("row45", "Wall Art #10", "Ceramic:4|Titanium:2|Faux Leather:6|Gold Metal:2", "29:4|36:2|17:6|37:2", "gem:15", "Wall Art", "14", "9", "0"));
			Rows.Add(new CraftRow("row46", "Big Deco #8", "Plywood:3|Leather:3|Maplewood:3|Granite:3", "9:3|18:3|10:3|19:3", "gem:5", "Big Deco", "15", "7", "0"));
			Rows.Add(new CraftRow("row47", "Big Deco #9", "Crystal:4|Fabric:3|Clay:6|Ink:3", "20:4|30:3|11:6|31:3", "gem:10", "Big Deco", "15", "8", "0"));
			Rows.Add(new CraftRow("row48", "Big Deco #10", "Beads:4|Blackwood:2|Aluminum:6|Marble Stone:2", "32:4|33:2|12:6|34:2", "gem:15", "Big Deco", "15", "9", "0"));
			Rows.Add(new CraftRow("row49", "Wall Photo #8", "Glass:3|Iron:3|Glue:3|Bronze:3", "0:3|13:3|1:3|14:3", "gem:5", "Wall Photo", "16", "7", "0"));
			Rows.Add(new CraftRow("row50", "Wall Photo #9", "Classic Edison Bulb:4|Melamine Paint:3|Nut and Bolt:6|Steel:3", "15:4|21:3|2:6|22:3", "gem:10", "Wall Photo", "16", "8", "0"));
			Rows.Add(new CraftRow("row51", "Wall Photo #10", "Super Glue:4|Silk:2|Oakwood:6|Titanium:2", "23:4|35:2|16:6|36:2", "gem:15", "Wall Photo", "16", "9", "0"));
			// Bedroom
			Rows.Add(new CraftRow("row52", "Bed #8", "Polycarbonate Resin:3|Faux Hide:3|Poliester:3|Rubber:3", "38:3|40:3|39:3|41:3", "gem:5", "Bed", "0", "7", "1"));
			// The Bedroom rows carry "1" as the last string and count categories from "0" again. A
			// category index is therefore only unique together with the room index: Bed #9 and
			// Wall Lamp #9 both have category "0" and option "8". The Bedroom also brings in
			// materials with ids 38 to 45, from Polycarbonate Resin (38) to Amber (45).
			Rows.Add(new CraftRow("row53", "Bed #9", "Aluminum:4|Wool:3|Glass:6|Basalt Stone:3", "12:4|42:3|0:6|43:3", "gem:10", "Bed", "0", "8", "1"));
			Rows.Add(new CraftRow("row54", "Bed #10", "Melamine Paint:4|Faux Fur:2|Iron:6|Amber:2", "21:4|44:2|13:6|45:2", "gem:15", "Bed", "0", "9", "1"));
			// Chair #8 to #10 here (row55 to row57) have the same material lists and the same
			// category index "1" as the Study Room chairs, row85 to row87. Only the row id and the
			// room index differ.
			Rows.Add(new CraftRow("row55", "Chair #8", "Glue:3|Bronze:3|Nut and Bolt:3|Classic Edison Bulb:3", "1:3|14:3|2:3|15:3", "gem:5", "Chair", "1", "7", "1"));
			Rows.Add(new CraftRow("row56", "Chair #9", "Oakwood:4|Steel:3|Polyurethane Foam:6|Super Glue:3", "16:4|22:3|3:6|23:3", "gem:10", "Chair", "1", "8", "1"));
			Rows.Add(new CraftRow("row57", "Chair #10", "Varnish Paint:4|Blackwood:2|Faux Leather:6|Marble Stone:2", "24:4|33:2|17:6|34:2", "gem:15", "Chair", "1", "9", "1"));
			// Category names are not unique. Rugs is category "12" in the Living Room, "2" here
			// and "7" in the Study Room, so "Rugs #8" names three rows and only the room and
			// category indices tell them apart. These three Bedroom Rugs rows also share their
			// material lists with the Study Room's Bookcase rows, row88 to row90.
			Rows.Add(new CraftRow("row58", "Rugs #8", "Balsa Foam:3|Leather:3|Stone:3|Granite:3", "4:3|18:3|5:3|19:3", "gem:5", "Rugs", "2", "7", "1"));
			Rows.Add(new CraftRow("row59", "Rugs #9", "Crystal:4|Gold Paint:3|Glue Foam:6|Brilliance Glass:3", "20:4|25:3|6:6|26:3", "gem:10", "Rugs", "2", "8", "1"));
			Rows.Add(new CraftRow("row60", "Rugs #10", "LED Bulb:4|Silk:2|Faux Hide:6|Titanium:2", "27:4|35:2|40:6|36:2", "gem:15", "Rugs", "2", "9", "1"));
			Rows.Add(new CraftRow("row61", "Side Table #8", "Cotton:3|Rubber:3|Faux Metal:3|Aluminum:3", "7:3|41:3|8:3|12:3", "gem:5", "Side Table", "3", "7", "1"));
			Rows.Add(new CraftRow("row62", "Side Table #9", "Iron:4|Oil Paper:3|Plywood:6|Ceramic:3", "13:4|28:3|9:6|29:3", "gem:10", "Side Table", "3", "8", "1"));
			Rows.Add(new CraftRow("row63", "Side Table #10", "Fabric:4|Gold Metal:2|Bronze:6|Faux Fur:2", "30:4|37:2|14:6|44:2", "gem:15", "Side Table", "3", "9", "1"));
			Rows.Add(new CraftRow("row64", "Side Lamp #8", "Maplewood:3|Classic Edison Bulb:3|Clay:3|Oakwood:3", "10:3|15:3|11:3|16:3", "gem:5", "Side Lamp", "4", "7", "1"));
			Rows.Add(new CraftRow("row65", "Side Lamp #9", "Faux Leather:4|Ink:3|Polycarbonate Resin:6|Beads:3", "17:4|31:3|38:6|32:3", "gem:10", "Side Lamp", "4", "8", "1"));
			Rows.Add(new CraftRow("row66", "Side Lamp #10", "Wool:4|Amber:2|Leather:6|Blackwood:2", "42:4|45:2|18:6|33:2", "gem:15", "Side Lamp", "4", "9", "1"));
			Rows.Add(new CraftRow("row67", "Standing Lamp #8", "Poliester:3|Granite:3|Glass:3|Crystal:3", "39:3|19:3|0:3|20:3", "gem:5", "Standing Lamp", "5", "7", "1"));
			Rows.Add(new CraftRow("row68", "Standing Lamp #9", "Faux Hide:4|Basalt Stone:3|Glue:6|Melamine Paint:3", "40:4|43:3|1:6|21:3", "gem:10", "Standing Lamp", "5", "8", "1"));
			Rows.Add(new CraftRow("row69", "Standing Lamp #10", "Steel:4|Marble Stone:2|Rubber:6|Silk:2", "22:4|34:2|41:6|35:2", "gem:15", "Standing Lamp", "5", "9", "1"));
			Rows.Add(new CraftRow("row70", "Backdrop #8", "Nut and Bolt:3|Aluminum:3|Polyurethane Foam:3|Iron:3", "2:3|12:3|3:3|13:3", "gem:5", "Backdrop", "6", "7", "1"));
			Rows.Add(new CraftRow("row71", "Backdrop #9", "Bronze:4|Super Glue:3|Balsa Foam:6|Varnish Paint:3", "14:4|23:3|4:6|24:3", "gem:10", "Backdrop", "6", "8", "1"));
			Rows.Add(new CraftRow("row72", "Backdrop #10", "Gold Paint:4|Titanium:2|Classic Edison Bulb:6|Gold Metal:2", "25:4|36:2|15:6|37:2", "gem:15", "Backdrop", "6", "9", "1"));
			Rows.Add(new CraftRow("row73", "Ottoman #8", "Stone:3|Oakwood:3|Glue Foam:3|Faux Leather:3", "5:3|16:3|6:3|17:3", "gem:5", "Ottoman", "7", "7", "1"));
			Rows.Add(new CraftRow("row74", "Ottoman #9", "Leather:4|Brilliance Glass:3|Cotton:6|LED Bulb:3", "18:4|26:3|7:6|27:3", "gem:10", "Ottoman", "7", "8", "1"));
			Rows.Add(new CraftRow("row75", "Ottoman #10", "Oil Paper:4|Faux Fur:2|Granite:6|Amber:2", "28:4|44:2|19:6|45:2", "gem:15", "Ottoman", "7", "9", "1"));
			Rows.Add(new CraftRow("row76", "TV Furniture #8", "Faux Metal:3|Crystal:3|Plywood:3|Faux Hide:3", "8:3|20:3|9:3|40:3", "gem:5", "TV Furniture", "8", "7", "1"));
			Rows.Add(new CraftRow("row77", "TV Furniture #9", "Rubber:4|Ceramic:3|Maplewood:6|Fabric:3", "41:4|29:3|10:6|30:3", "gem:10", "TV Furniture", "8", "8", "1"));
			Rows.Add(new CraftRow("row78", "TV Furniture #10", "Ink:4|Blackwood:2|Aluminum:6|Marble Stone:2", "31:4|33:2|12:6|34:2", "gem:15", "TV Furniture", "8", "9", "1"));
			Rows.Add(new CraftRow("row79", "Wall Art #8", "Clay:3|Iron:3|Polycarbonate Resin:3|Bronze:3", "11:3|13:3|38:3|14:3", "gem:5", "Wall Art", "9", "7", "1"));
			Rows.Add(new CraftRow("row80", "Wall Art #9", "Classic Edison Bulb:4|Beads:3|Poliester:6|Wool:3", "15:4|32:3|39:6|42:3", "gem:10", "Wall Art", "9", "8", "1"));
			Rows.Add(new CraftRow("row81", "Wall Art #10", "Basalt Stone:4|Silk:2|Oakwood:6|Titanium:2", "43:4|35:2|16:6|36:2", "gem:15", "Wall Art", "9", "9", "1"));
			// Study Room
			Rows.Add(new CraftRow("row82", "Table #8", "Paper:3|Flowers:3|Soil:3|Stick:3", "46:3|48:3|47:3|49:3", "gem:5", "Table", "0", "7", "2"));
			// The Study Room rows carry "2" as the last string and again count categories from
			// "0", up to "11" for Wall Art. They add materials with ids 46 to 53, from Paper (46)
			// to Melamine Resin (53), which is the highest id in the table.
			Rows.Add(new CraftRow("row83", "Table #9", "Aluminum:4|Spandex:3|Glass:6|Thread:3", "12:4|50:3|0:6|51:3", "gem:10", "Table", "0", "8", "2"));
			Rows.Add(new CraftRow("row84", "Table #10", "Melamine Paint:4|Canvas:2|Iron:6|Melamine Resin:2", "21:4|52:2|13:6|53:2", "gem:15", "Table", "0", "9", "2"));
			Rows.Add(new CraftRow("row85", "Chair #8", "Glue:3|Bronze:3|Nut and Bolt:3|Classic Edison Bulb:3", "1:3|14:3|2:3|15:3", "gem:5", "Chair", "1", "7", "2"));
			Rows.Add(new CraftRow("row86", "Chair #9", "Oakwood:4|Steel:3|Polyurethane Foam:6|Super Glue:3", "16:4|22:3|3:6|23:3", "gem:10", "Chair", "1", "8", "2"));
			Rows.Add(new CraftRow("row87", "Chair #10", "Varnish Paint:4|Blackwood:2|Faux Leather:6|Marble Stone:2", "24:4|33:2|17:6|34:2", "gem:15", "Chair", "1", "9", "2"));
			Rows.Add(new CraftRow("row88", "Bookcase #8", "Balsa Foam:3|Leather:3|Stone:3|Granite:3", "4:3|18:3|5:3|19:3", "gem:5", "Bookcase", "2", "7", "2"));
			Rows.Add(new CraftRow("row89", "Bookcase #9", "Crystal:4|Gold Paint:3|Glue Foam:6|Brilliance Glass:3", "20:4|25:3|6:6|26:3", "gem:10", "Bookcase", "2", "8", "2"));
			Rows.Add(new CraftRow("row90", "Bookcase #10", "LED Bulb:4|Silk:2|Faux Hide:6|Titanium:2", "27:4|35:2|40:6|36:2", "gem:15", "Bookcase", "2", "9", "2"));
			Rows.Add(new CraftRow("row91", "Small Table #8", "Cotton:3|Rubber:3|Faux Metal:3|Flowers:3", "7:3|41:3|8:3|48:3", "gem:5", "Small Table", "3", "7", "2"));
			Rows.Add(new CraftRow("row92", "Small Table #9", "Stick:4|Oil Paper:3|Plywood:6|Ceramic:3", "49:4|28:3|9:6|29:3", "gem:10", "Small Table", "3", "8", "2"));
			Rows.Add(new CraftRow("row93", "Small Table #10", "Fabric:4|Gold Metal:2|Aluminum:6|Faux Fur:2", "30:4|37:2|12:6|44:2", "gem:15", "Small Table", "3", "9", "2"));
			Rows.Add(new CraftRow("row94", "Desk Lamp #8", "Maplewood:3|Iron:3|Clay:3|Bronze:3", "10:3|13:3|11:3|14:3", "gem:5", "Desk Lamp", "4", "7", "2"));
			Rows.Add(new CraftRow("row95", "Desk Lamp #9", "Classic Edison Bulb:4|Ink:3|Polycarbonate Resin:6|Beads:3", "15:4|31:3|38:6|32:3", "gem:10", "Desk Lamp", "4", "8", "2"));
			Rows.Add(new CraftRow("row96", "Desk Lamp #10", "Wool:4|Amber:2|Oakwood:6|Canvas:2", "42:4|45:2|16:6|52:2", "gem:15", "Desk Lamp", "4", "9", "2"));
			Rows.Add(new CraftRow("row97", "Curtain #8", "Poliester:3|Faux Leather:3|Paper:3|Leather:3", "39:3|17:3|46:3|18:3", "gem:5", "Curtain", "5", "7", "2"));
			Rows.Add(new CraftRow("row98", "Curtain #9", "Granite:4|Basalt Stone:3|Soil:6|Spandex:3", "19:4|43:3|47:6|50:3", "gem:10", "Curtain", "5", "8", "2"));
			Rows.Add(new CraftRow("row99", "Curtain #10", "Thread:4|Melamine Resin:2|Crystal:6|Blackwood:2", "51:4|53:2|20:6|33:2", "gem:15", "Curtain", "5", "9", "2"));
			Rows.Add(new CraftRow("row100", "Plant #8", "Glass:3|Faux Hide:3|Glue:3|Rubber:3", "0:3|40:3|1:3|41:3", "gem:5", "Plant", "6", "7", "2"));
			Rows.Add(new CraftRow("row101", "Plant #9", "Flowers:4|Melamine Paint:3|Nut and Bolt:6|Steel:3", "48:4|21:3|2:6|22:3", "gem:10", "Plant", "6", "8", "2"));
			Rows.Add(new CraftRow("row102", "Plant #10", "Super Glue:4|Marble Stone:2|Stick:6|Silk:2", "23:4|34:2|49:6|35:2", "gem:15", "Plant", "6", "9", "2"));
			Rows.Add(new CraftRow("row103", "Rugs #8", "Polyurethane Foam:3|Aluminum:3|Balsa Foam:3|Iron:3", "3:3|12:3|4:3|13:3", "gem:5", "Rugs", "7", "7", "2"));
			Rows.Add(new CraftRow("row104", "Rugs #9", "Bronze:4|Varnish Paint:3|Stone:6|Gold Paint:3", "14:4|24:3|5:6|25:3", "gem:10", "Rugs", "7", "8", "2"));
			Rows.Add(new CraftRow("row105", "Rugs #10", "Brilliance Glass:4|Titanium:2|Classic Edison Bulb:6|Gold Metal:2", "26:4|36:2|15:6|37:2", "gem:15", "Rugs", "7", "9", "2"));
			Rows.Add(new CraftRow("row106", "Armchairs #8", "Glue Foam:3|Oakwood:3|Cotton:3|Faux Leather:3", "6:3|16:3|7:3|17:3", "gem:5", "Armchairs", "8", "7", "2"));
			Rows.Add(new CraftRow("row107", "Armchairs #9", "Leather:4|LED Bulb:3|Faux Metal:6|Oil Paper:3", "18:4|27:3|8:6|28:3", "gem:10", "Armchairs", "8", "8", "2"));
			Rows.Add(new CraftRow("row108", "Armchairs #10", "Ceramic:4|Faux Fur:2|Granite:6|Amber:2", "29:4|44:2|19:6|45:2", "gem:15", "Armchairs", "8", "9", "2"));
			Rows.Add(new CraftRow("row109", "Standing Lamp #8", "Plywood:3|Crystal:3|Maplewood:3|Faux Hide:3", "9:3|20:3|10:3|40:3", "gem:5", "Standing Lamp", "9", "7", "2"));
			Rows.Add(new CraftRow("row110", "Standing Lamp #9", "Rubber:4|Fabric:3|Clay:6|Ink:3", "41:4|30:3|11:6|31:3", "gem:10", "Standing Lamp", "9", "8", "2"));
			Rows.Add(new CraftRow("row111", "Standing Lamp #10", "Beads:4|Canvas:2|Flowers:6|Melamine Resin:2", "32:4|52:2|48:6|53:2", "gem:15", "Standing Lamp", "9", "9", "2"));
			Rows.Add(new CraftRow("row112", "Backdrop #8", "Polycarbonate Resin:3|Stick:3|Poliester:3|Aluminum:3", "38:3|49:3|39:3|12:3", "gem:5", "Backdrop", "10", "7", "2"));
			Rows.Add(new CraftRow("row113", "Backdrop #9", "Iron:4|Wool:3|Paper:6|Basalt Stone:3", "13:4|42:3|46:6|43:3", "gem:10", "Backdrop", "10", "8", "2"));
			Rows.Add(new CraftRow("row114", "Backdrop #10", "Spandex:4|Blackwood:2|Bronze:6|Marble Stone:2", "50:4|33:2|14:6|34:2", "gem:15", "Backdrop", "10", "9", "2"));
			Rows.Add(new CraftRow("row115", "Wall Art #8", "Soil:3|Classic Edison Bulb:3|Glass:3|Oakwood:3", "47:3|15:3|0:3|16:3", "gem:5", "Wall Art", "11", "7", "2"));
			Rows.Add(new CraftRow("row116", "Wall Art #9", "Faux Leather:4|Thread:3|Glue:6|Melamine Paint:3", "17:4|51:3|1:6|21:3", "gem:10", "Wall Art", "11", "8", "2"));
			Rows.Add(new CraftRow("row117", "Wall Art #10", "Steel:4|Silk:2|Leather:6|Titanium:2", "22:4|35:2|18:6|36:2", "gem:15", "Wall Art", "11", "9", "2"));
		}

		/// <summary>
		/// Gives the one shared table. The first read triggers NestedCraft's initialization, which
		/// runs the constructor once. Every later read returns that same object without rebuilding
		/// it.
		/// </summary>
		public static Craft Instance
		{
			get { return NestedCraft.instance; }
		}

		/// <summary>
		/// Keeps the instance in its own class so that building the table waits for the first read
		/// of Instance. The runtime runs a type initializer only once, even when several threads
		/// read Instance at the same time, so the constructor never runs twice.
		/// </summary>
		class NestedCraft
		{
			// The explicit static constructor builds the table on the first read of Instance.
			static NestedCraft()
			{
			}

			/// <summary>
			/// Set by the type initializer. Being readonly, the reference cannot be swapped, but
			/// the Rows list inside it can still be changed.
			/// </summary>
			internal static readonly Craft instance = new Craft();
		}
	}
}
