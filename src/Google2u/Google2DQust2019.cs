/*
 * Defines two fixed, read-only-in-practice tables, each built once as a singleton whose private
 * constructor fills a public List of row objects from string literals. The first table's rows each
 * carry a row name, a number string, a title, two '|'-joined item lists and a '|'-joined reward
 * list; the second table's rows carry a rarity name and a '|'-split item list. Each table pairs a
 * nested rowIds enum with its Rows list by position: the enum's ordinal is used directly as the
 * list index. The order of the enum members, the order of the Add calls and the order of rowNames
 * must therefore stay identical. Lookups by enum or by enum name return the row, or log an error
 * and return null when a string does not parse.
 */
namespace Google2u {
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	/// <summary>
	/// Table of 85 rows (72 regular and 13 event rows), reachable only through Instance because the
	/// constructor is private.
	/// </summary>
	public sealed class ItemCollectionData: IGoogle2uDB {
		/// <summary>
		/// The ordinal of each member is the index of its row in Rows, so members must stay in the
		/// same order as the Add calls in the constructor; for example row3 has ordinal 2 and maps
		/// to the third Add call.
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
			/// <summary>
			/// Event members continue the same numbering. event1 has ordinal 72, so it is the 73rd
			/// Add call, whose number argument is "73".
			/// </summary>
			event1,
			event2,
			event3,
			event4,
			event5,
			event6,
			event7,
			event8,
			event9,
			event10,
			event11,
			event12,
			event13,
		}
		/// <summary>
		/// Holder for the single instance. The runtime runs its static field initializer once, on
		/// or before the first read of instance, so every caller of Instance gets the same object.
		/// </summary>
		private class NestedItemCollectionData
		{
			internal static readonly ItemCollectionData instance = new ItemCollectionData();
		}
		/// <summary>
		/// Every call returns that same object, so rows are built once per application domain and
		/// shared by all callers.
		/// </summary>
		public static ItemCollectionData Instance {
			get { return NestedItemCollectionData.instance; }
		}
		/// <summary>
		/// Adds the rows in enum order. Inserting, removing or reordering a call here without the
		/// same change to rowIds and rowNames shifts every later lookup onto the wrong row.
		/// </summary>
		private ItemCollectionData() {
			// Argument layout: the enum member name, a number string one above the member's
			// ordinal, a title, five '|'-joined items, four '|'-joined items, and '|'-joined
			// rewards written as "name +amount".
			Rows.Add(new ItemCollectionDataRow("row1", "1","English Breakfast","Cookies|Tea|Cracker|Smoothie|Sugar Cube","Pasta|Teapot|Juice|Cook Hat","energy +100|money +150|experience +50"));
				Rows.Add(new ItemCollectionDataRow("row2", "2","American Breakfast","Waffle|Coffee|Toaster|Bagel|Hot Dog","Pasta|Teapot|Juice|Cook Hat","energy +100|money +200|experience +75"));
				Rows.Add(new ItemCollectionDataRow("row3", "3","Building Tools","Saw|Glove|Hammer|Bolt|Wrench","Glue|Plier|Pipe|Drill Bit","nails +50|money +200|experience +100"));
				Rows.Add(new ItemCollectionDataRow("row4", "4","Office Tools","Glasses|Ink|Book|Pen|Paper","Rubber Band|Pipe|Recorder|Eraser","money +150|experience +100"));
				Rows.Add(new ItemCollectionDataRow("row5", "5","Toolbox Kit","Wrench|Monkey Wrench|Hammer|Screwdriver|Bolt","Pencil|Feather|Padlock|Drill Bit","brick +50|thermometer +3|experience +200"));
				Rows.Add(new ItemCollectionDataRow("row6", "6","Phone Repair Kit","Tweezers|Loupe|Wire|Spare Batteries|Soldering Iron","Pipe|Feather|Watch|Horn","money +130|experience +75"));
				Rows.Add(new ItemCollectionDataRow("row7", "7","Detective Kit","Loupe|Hat|Notebook|Jacket|Pen","Rubber Band|Pipe|Recorder|Eraser","money +150|energy +100"));
				Rows.Add(new ItemCollectionDataRow("row8", "8","Desserts","Key Lime Pie|Pudding|Tea|Cookies|Waffle","Rubber Band|Watch|Scarf|Lemon Slice","gem +2|experience +130"));
				Rows.Add(new ItemCollectionDataRow("row9", "9","Pattiserie","Mixer|Dough|Cookies|Tea|Sugar Cube","Pasta|Teapot|Juice|Cook Hat","energy +130|money +250|experience +150"));
				Rows.Add(new ItemCollectionDataRow("row10", "10","Library Manager","Library Card|Book|Magazine|Computer|Discs","Pencil|Feather|Padlock|Drill Bit","gem +3|experience +235"));
				Rows.Add(new ItemCollectionDataRow("row11", "11","Outdoor Recording","Action Cam|Tripod|Waterproof Case|Spare Batteries|Microphone","Glue|Plier|Pipe|Drill Bit","lumber +25|money +300|experience +120"));
				Rows.Add(new ItemCollectionDataRow("row12", "12","Gardening Tools","Rake|Scissors|Hoe|Watering Can|Weeds","Pipe|Razor|Sandals|Drill Bit","energy +130|money +200|experience +170"));
				Rows.Add(new ItemCollectionDataRow("row13", "13","Observation Tools","Binoculars|Microscope|Loupe|Monocular|Ruler","Rubber Band|Pipe|Recorder|Eraser","magnifier +5|money +250|experience +300"));
				Rows.Add(new ItemCollectionDataRow("row14", "14","Classical Music","Gramophone|Discs|Microphone|Headphone|Album","Pencil|Recorder|Band Aid|Rabbit Ear","gem +5|money +180"));
				Rows.Add(new ItemCollectionDataRow("row15", "15","Mining Tools","Helmet|Pickaxe|Stone|Hoe|Ore Bucket","Pencil|Feather|Padlock|Drill Bit","money +300|experience +80|gem +5"));
				Rows.Add(new ItemCollectionDataRow("row16", "16","Dining Set","Fork|Spoon|Knife|Tea|Plate","Pasta|Teapot|Juice|Cook Hat","energy +120|money +150|experience +124"));
				Rows.Add(new ItemCollectionDataRow("row17", "17","Bedding Set","Pillow|Bolster|Ribbon|Book|Bed Linen","Pipe|Feather|Watch|Horn","gem +5|candy +3|experience +70"));
				Rows.Add(new ItemCollectionDataRow("row18", "18","Summer Vacation","Sunblock|Shades|Umbrella|Beach Ball|Hat","Recorder|Headband|Cat Ear|Drill Bit","paint +120|money +300|experience +250"));
				Rows.Add(new ItemCollectionDataRow("row19", "19","Thanksgiving","Turkey|Candle|Spoon|Fork|Plate","Rubber Band|Watch|Scarf|Lemon Slice","energy +135|thermometer +3|experience +130"));
				Rows.Add(new ItemCollectionDataRow("row20", "20","Winter Essentials","Gingerbread|Ginger Tea|Coat|Glove|Ear Muff","Rubber Band|Watch|Scarf|Lemon Slice","money +150|experience +230"));
				Rows.Add(new ItemCollectionDataRow("row21", "21","New York Life","Bagel|Pizza|Coffee|Hot Dog|Potato Chips","Pasta|Teapot|Juice|Cook Hat","money +100|candy +2|experience +135"));
				Rows.Add(new ItemCollectionDataRow("row22", "22","Ship in Bottle","Loupe|Tripod|Tweezers|Bottle|Ship","Pencil|Feather|Padlock|Drill Bit","energy +110|money +150|experience +125"));
				Rows.Add(new ItemCollectionDataRow("row23", "23","Crystal Guitar","Tripod|Timber|Wire|Saw|Crystal","Rubber Band|Pipe|Recorder|Eraser","energy +120|money +150|experience +80"));
				Rows.Add(new ItemCollectionDataRow("row24", "24","Jade Ornament","Hoe|Stone|Pickaxe|Knife|Jade","Teapot|Duster|Cook Hat|Scarf","gem +3|chocolate +2|experience +200"));
				Rows.Add(new ItemCollectionDataRow("row25", "25","Classic Painting","Brush|Photo|Tea|Hat|Frame","Watch|Stylus|Eraser|Scarf","lumber +35|experience +80"));
				Rows.Add(new ItemCollectionDataRow("row26", "26","Honey Jar","Net|Bottle|Honeycomb|Ladle|Bee","Horn|Stylus|Cat Ear|Balloon","candy +2|magnifier +6|money +210"));
				Rows.Add(new ItemCollectionDataRow("row27", "27","Lucky Coin","Pouch|Old Coins|Loupe|Pot|Display Case","Recorder|Headband|Cat Ear|Drill Bit","iron +150"));
				Rows.Add(new ItemCollectionDataRow("row28", "28","Bamboo Ornament","Bamboo|Knife|Colored Beads|Pot|Stone","Pencil|Recorder|Band Aid|Rabbit Ear","paint +50|money +225|experience +105"));
				Rows.Add(new ItemCollectionDataRow("row29", "29","Lady of the Lake","Timber|Saw|Knife|Photo|Sword","Horn|Stylus|Cat Ear|Balloon","energy +150|experience +230"));
				Rows.Add(new ItemCollectionDataRow("row30", "30","Antique Vase","Clay|Knife|Brush|Ribbon|Flower","Pencil|Feather|Padlock|Drill Bit","energy +110|money +230|experience +130"));
				Rows.Add(new ItemCollectionDataRow("row31", "31","Phantom Mask","Crystal|Scissors|Brush|Headphone|Mask","Pipe|Feather|Watch|Horn","money +250|experience +145"));
				Rows.Add(new ItemCollectionDataRow("row32", "32","Music Player","Discs|Headphone|Spare Batteries|Notes|Pen","Pencil|Recorder|Band Aid|Rabbit Ear","nails +50|money +140|experience +230"));
				Rows.Add(new ItemCollectionDataRow("row33", "33","Jewelry Stash","Box|Crystal|Pouch|Loupe|Brooch","Pencil|Feather|Padlock|Drill Bit","gem +7|experience +120"));
				Rows.Add(new ItemCollectionDataRow("row34", "34","History Books","Timber|Saw|Book|Map|Scroll","Rubber Band|Pipe|Recorder|Eraser","magnifier +2|thermometer +1|money +450"));
				Rows.Add(new ItemCollectionDataRow("row35", "35","Exotic Plant Seeds","Shovel|Seed|Glove|Hat|Scythe","Teapot|Duster|Cook Hat|Scarf","energy +150|money +240|experience +115"));
				Rows.Add(new ItemCollectionDataRow("row36", "36","Jukebox","Discs|Lamp|Wire|Old Coins|Album","Glue|Plier|Pipe|Drill Bit","money +240|experience +250"));
				Rows.Add(new ItemCollectionDataRow("row37", "37","Grandpa Chair","Timber|Saw|Bolt|Colored Beads|Hammer","Recorder|Headband|Cat Ear|Drill Bit","energy +115|chronograph +1|experience +130"));
				Rows.Add(new ItemCollectionDataRow("row38", "38","Flower Arrangement","Scissors|Flower|Pot|Ribbon|Rigid Foam","Pipe|Razor|Sandals|Drill Bit","materials +10|money +140|experience +70"));
				Rows.Add(new ItemCollectionDataRow("row39", "39","Doll House","Doll|Timber|Saw|Colored Beads|Toys","Horn|Stylus|Cat Ear|Balloon","money +150|chocolate +1|experience +140"));
				Rows.Add(new ItemCollectionDataRow("row40", "40","Secret Recipe","Book|Waffle|Smoothie|Ink|Frying Pan","Rubber Band|Pipe|Recorder|Eraser","energy +120|money +235"));
				Rows.Add(new ItemCollectionDataRow("row41", "41","House Miniature","Map|Loupe|Brush|Toys|Display Case","Watch|Stylus|Eraser|Scarf","money +250|experience +140"));
				Rows.Add(new ItemCollectionDataRow("row42", "42","Deer Head Decoration","Timber|Saw|Colored Beads|Coat|Bolt","Pencil|Recorder|Band Aid|Rabbit Ear","nails +70|money +130|experience +80"));
				Rows.Add(new ItemCollectionDataRow("row43", "43","Still Life Painting","Frame|Wire|Spare Batteries|Discs|Lamp","Teapot|Duster|Cook Hat|Scarf","energy +20|money +100|experience +75"));
				Rows.Add(new ItemCollectionDataRow("row44", "44","Antique Documents","Timber|Ink|Book|Papyrus|Decoder","Rubber Band|Pipe|Recorder|Eraser","iron +45|hamburger +1|money +120"));
				Rows.Add(new ItemCollectionDataRow("row45", "45","Angklung","Bamboo|Knife|Notes|Wire|Hanger","Pipe|Razor|Sandals|Drill Bit","lumber +50|experience +140"));
				Rows.Add(new ItemCollectionDataRow("row46", "46","Classical Urn","Clay|Brush|Ink|Glove|Ribbon","Horn|Stylus|Cat Ear|Balloon","materials +12|gem +2|experience +120"));
				Rows.Add(new ItemCollectionDataRow("row47", "47","Kitchen Set","Knife|Cup|Tea|Plate|Cleaver","Rubber Band|Watch|Scarf|Lemon Slice","energy +150|chronograph +2|candy +5"));
				Rows.Add(new ItemCollectionDataRow("row48", "48","Portrait Painting","Frame|Bolt|Brush|Photo|Wire","Watch|Stylus|Eraser|Scarf","money +130|experience +85"));
				Rows.Add(new ItemCollectionDataRow("row49", "49","Time Capsule","Photo|Book|Hoe|Pen|Box","Pipe|Feather|Watch|Horn","paint +25|money +50|experience +50"));
				Rows.Add(new ItemCollectionDataRow("row50", "50","Classical Map","Loupe|Pen|Ink|Map|Papyrus","Rubber Band|Pipe|Recorder|Eraser","magnifier +2|money +235|experience +155"));
				Rows.Add(new ItemCollectionDataRow("row51", "51","Desk Lamp","Wire|Light Bulb|Tripod|Crystal|Smoking Pipe","Glue|Plier|Pipe|Drill Bit","brick +77|money +242"));
				Rows.Add(new ItemCollectionDataRow("row52", "52","Exotic Plant Replica","Pot|Shovel|Bottle|Clay|Plant","Pipe|Razor|Sandals|Drill Bit","money +75|experience +45"));
				Rows.Add(new ItemCollectionDataRow("row53", "53","Lion Statue","Stone|Pickaxe|Brush|Crystal|Bell","Teapot|Duster|Cook Hat|Scarf","materials +30|chocolate +2|experience +125"));
				Rows.Add(new ItemCollectionDataRow("row54", "54","Fortune Cat","Old Coins|Bottle|Brush|Timber|Cat","Pipe|Feather|Watch|Horn","brick +30|money +125"));
				Rows.Add(new ItemCollectionDataRow("row55", "55","Persian Candle","Plate|Candle|Matchbox|Pouch|Oil","Watch|Stylus|Eraser|Scarf","gem +10|experience +130"));
				Rows.Add(new ItemCollectionDataRow("row56", "56","Vintage Purse","Old Coins|Pouch|Notes|Crystal|Golden Thread","Pencil|Recorder|Band Aid|Rabbit Ear","lumber +50|money +215|experience +150"));
				Rows.Add(new ItemCollectionDataRow("row57", "57","Rare Plants","Plant|Pot|Seed|Flower|Watering Can","Pipe|Razor|Sandals|Drill Bit","money +100|experience +50"));
				Rows.Add(new ItemCollectionDataRow("row58", "58","Formal Wear","Dress|Trousers|Belt|Shoes|Bracelet","Pencil|Watch|Cat Ear|Scarf","money +150|experience +130"));
				Rows.Add(new ItemCollectionDataRow("row59", "59","Breakfast Food","Milk|Cup|Cereal|Waffle|Toaster","Pipe|Recorder|Watch|Scarf","shuffle orb +1|money +250"));
				Rows.Add(new ItemCollectionDataRow("row60", "60","Business Trip","Book|Suitcase|Notebook|Glasses|Passport","Pipe|Pencil|Eraser|Scarf","graduation cap +1|experience +200"));
				Rows.Add(new ItemCollectionDataRow("row61", "61","Ancient Statue","Display Case|Scroll|Lamp|Honeycomb|Papyrus","Padlock|Duster|Stylus|Drill Bit","silver chest +1|experience +350"));
				Rows.Add(new ItemCollectionDataRow("row62", "62","Wine Collection","Bottle|Pudding|Crystal|Timber|Lamp","Band Aid|Scarf|Pipe|Horn","gem +5|rory's sandwich +1|money +350"));
				Rows.Add(new ItemCollectionDataRow("row63", "63","Travel Kit","Map|Binoculars|Photo|Decoder|Hat","Scarf|Pipe|Balloon|Pencil","stamina drink +1|super loup +1|gold chest +1"));
				Rows.Add(new ItemCollectionDataRow("row64", "64","Cooking Special","Honeycomb|Potato Chips|Frying Pan|Plate|Cleaver","Watch|Band Aid|Cook Hat|Pasta","experience +400|materials +75|money +450"));
				Rows.Add(new ItemCollectionDataRow("row65", "65","Winter Accessories","Display Case|Golden Thread|Pouch|Crystal|Colored Beads","Feather|Horn|Glue|Padlock","money +500|materials +100"));
				Rows.Add(new ItemCollectionDataRow("row66", "66","Security Cube","Book|Gold Bar|Wire|Decoder|Notebook","Pencil|Padlock|Watch|Pipe","gold chest +1|experience +350|money +200"));
				Rows.Add(new ItemCollectionDataRow("row67", "67","Movie Time","Potato Chips|Action Cam|Notebook|Cookies|Spare Batteries","Recorder|Watch|Sandals|Headband","tortoise token +1|silver chest +2"));
				Rows.Add(new ItemCollectionDataRow("row68", "68","Unique Dragon Sculpt","Egg|Clay|Crystal|Dragon|Marbles","Pipe|Wings|Glue|Sculpt Knife","energy +100|materials +50|money +350"));
				Rows.Add(new ItemCollectionDataRow("row69", "69","Gold Emblem Memoir","Golden Thread|Necklace|Display Case|Gold Bar|Brooch","Watch|Locket|Gold Chain|Padlock","bomb +2|experience +300|money +400"));
				Rows.Add(new ItemCollectionDataRow("row70", "70","Exercise Course","Beach Ball|Dumbbell|Glove|Milk|Stopwatch","Headband|Towel|Watch|Lemon Slice","gold chest +1|maneki neko +1|gem +3"));
				Rows.Add(new ItemCollectionDataRow("row71", "71","Gear Modified Sculpt","Marbles|Hammer|Gears|Spray|Wire","Glue|Gold Chain|Pipe|Wings","silver chest +1|energy +100|materials +50"));
				Rows.Add(new ItemCollectionDataRow("row72", "72","Master Chef Trophy","Golden Bowl|Stopwatch|Crystal|Napkin|Recipe Book","Band Aid|Cook Hat|Towel|Medal","rory's sandwich +2|experience +150"));
				// The row name switches to the "event" prefix while the number string carries on
				// from row72 at "73", so the number string is not the suffix of the row name.
				Rows.Add(new ItemCollectionDataRow("event1", "73","Halloween Party","Witch Hat|Skeleton|Spooky Candle|Spooky Glasses|Red Wine","Pasta|Band Aid|Juice|Cat Ear","energy +200|money +300"));
				Rows.Add(new ItemCollectionDataRow("event2", "74","Pumpkin Treats","Dark Candy Apple|Bat Cookies|Ghost Tartlets|Witch Cupcake|Almond Owl Shortbread","Glue|Feather|Cat Ear|Drill Bit","gem +10|experience +200"));
				Rows.Add(new ItemCollectionDataRow("event3", "75","Pumpkin Makeover","Witch Hat|Spooky Candle|Cutter|Pumpkin|Creepy Branch","Pipe|Horn|Balloon|Scarf","energy +200|experience +100"));
				Rows.Add(new ItemCollectionDataRow("event4", "76","Conrucopia Aplenty","Basket|Wheats|Fruits|Nuts|Ribbon","Cook Hat|Balloon|Horn|Glue","gem +5|energy +60"));
				Rows.Add(new ItemCollectionDataRow("event5", "77","Thankful Tree","Branch|Vase|Leaves|Ribbon|Thankful Card","Pipe|Feather|Watch|Band Aid","thanksgiving spice +5|energy +50"));
				Rows.Add(new ItemCollectionDataRow("event6", "78","Floral Overload","Vase|Ribbon|Candle|Ornament|Flower","Teapot|Glue|Feather|Watch","money +500|experience +100"));
				Rows.Add(new ItemCollectionDataRow("event7", "79","Snowman Outfit","Snowman Hat|Snowman Mittens|Snowman Scarf|Snowman Button|Snowman Earmuff","Pipe|Glue|Balloon|Feather","platinum chest +1|energy +150"));
				Rows.Add(new ItemCollectionDataRow("event8", "80","Christmas Cookies Set","Cookies|Santa|Gingerbread|Plate|Fir Tree","Pasta|Feather|Horn|Lemon Slice","platinum chest +1|energy +50"));
				Rows.Add(new ItemCollectionDataRow("event9", "81","Christmas Gift Card","Ribbon|Card|Santa|Flower|Fruits","Glue|Recorder|Eraser|Scarf","gem +5|regular pass +2"));
				Rows.Add(new ItemCollectionDataRow("event10", "82","Christmas Wreath","Bell|Ribbon|Baubles|Leaves|Flower","Glue|Feather|Horn|Pasta","energy +100|money +300"));
				Rows.Add(new ItemCollectionDataRow("event11", "83","Valentine Sweets Pack","Lovely Wrapper|Sweets|Ribbon|Valentine Card|Golden Thread","Watch|Cook Hat|Pipe|Recorder","experience +500|gem +5|gold chest +1"));
				Rows.Add(new ItemCollectionDataRow("event12", "84","Valentine Dinner Cooking","Book|Frying Pan|Flower|Candle|Wine","Cook Hat|Band Aid|Horn|Teapot","experience +250|money +300|silver chest +1"));
				Rows.Add(new ItemCollectionDataRow("event13", "85","Lovely Bouquet Set","Flower|Ribbon|Candle|Perfume|Lovely Wrapper","Rubber Band|Scarf|Cat Ear|Glue","money +300|rory's lunchbox +1"));
		}
		/// <summary>
		/// Resolves a member name to its row and returns it through the shared row interface.
		/// </summary>
		public IGoogle2uRow GetGenRow (string in_RowString) {
			IGoogle2uRow row = null;
			try {
				// Enum.Parse is case-sensitive here, so "Row1" fails while "row1" gives ordinal 0
				// and Rows[0]. Numeric text also parses: "5" gives Rows[5], and "999" parses to an
				// undefined value whose index throws ArgumentOutOfRangeException. A null string
				// throws ArgumentNullException.
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException) {
				// Both of those exceptions derive from ArgumentException and land here as well, so
				// the message says "not a member" for them too. The method then returns the
				// initial null.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
		/// <summary>
		/// Enum overload. It casts the member to int and indexes Rows directly, with no name
		/// parsing.
		/// </summary>
		public IGoogle2uRow GetGenRow (rowIds in_RowID) {
			IGoogle2uRow row = null;
			try {
				// Valid because Rows holds one entry per rowIds member in the same order; for
				// example event13, ordinal 84, reads the last of the 85 rows.
				row = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException ex) {
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return row;
		}
		
		/// <summary>
		/// Same index lookup as the enum GetGenRow, but typed as ItemCollectionDataRow, so callers
		/// need no cast.
		/// </summary>
		public ItemCollectionDataRow GetRow (rowIds in_RowID) {
			ItemCollectionDataRow row = null;
			try {
				// Relies on the same invariant: (int)in_RowID is the row's position in Rows.
				row = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException ex) {
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return row;
		}
		
		/// <summary>
		/// Typed form of the string lookup. A name that fails to parse, including null or a case
		/// mismatch, is logged and yields null.
		/// </summary>
		public ItemCollectionDataRow GetRow (string in_RowString) {
			ItemCollectionDataRow row = null;
			try {
				// Parsing follows the same path as GetGenRow(string): "event2" gives ordinal 73
				// and Rows[73], the row numbered "74".
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
		/// <summary>
		/// Parallel to rowIds and Rows: rowNames[i] equals the name of the member with ordinal i
		/// and the first argument of the i-th Add call. No method in this class reads it.
		/// </summary>
		public string[] rowNames = 
		{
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
			"event1",
			"event2",
			"event3",
			"event4",
			"event5",
			"event6",
			"event7",
			"event8",
			"event9",
			"event10",
			"event11",
			"event12",
			"event13",
		};
		/// <summary>
		/// The field initializer runs before the constructor body, so the list already exists when
		/// the constructor calls Rows.Add. The field is public and mutable; adding or removing
		/// entries from outside breaks the ordinal-to-index mapping used by every lookup.
		/// </summary>
		public List<ItemCollectionDataRow> Rows = new List<ItemCollectionDataRow>();
	}
	/// <summary>
	/// Marks the row for .NET and Unity serialization, which work on its public fields _RarityName
	/// and _Items.
	/// </summary>
	[Serializable]
	public class ItemRarityRow : IGoogle2uRow {
		/// <summary>
		/// The rarity name with surrounding whitespace trimmed by the constructor.
		/// </summary>
		public string _RarityName;
		/// <summary>
		/// The item names in the order they appear in the source string, each trimmed.
		/// </summary>
		public List<string> _Items;
		/// <summary>
		/// Builds the row from raw column strings. The id argument is not stored, and a null name
		/// or item string throws on Trim or Split.
		/// </summary>
		public ItemRarityRow(string __STRING_ID, string __RarityName, string __Items) {
			_Items = new List<string>();
			_RarityName = __RarityName.Trim();
			// RemoveEmptyEntries drops empty segments produced by doubled or trailing separators:
			// "Cookies||Tea|" yields ["Cookies", "Tea"].
			string[] __ItemsArr = __Items.Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
			for (int i=0; i<__ItemsArr.Length; i++) {
				// Trimming happens after splitting, so a segment holding only spaces survives the
				// split and is added as an empty string. For example "A| |B" gives ["A", "", "B"].
				_Items.Add(__ItemsArr[i].Trim());
			}
		}
		
		/// <summary>
		/// Fixed column count matching the two index cases handled by GetStringDataByIndex.
		/// </summary>
		public int Length {
			get { return 2; }
		}
		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}
		/// <summary>
		/// Index 0 gives the rarity name and index 1 the Items column. Any other index, negative or
		/// at least Length, falls through the switch and returns string.Empty rather than throwing.
		/// </summary>
		public string GetStringDataByIndex(int index) {
			string result = string.Empty;
			switch (index) {
			case 0: result = _RarityName.ToString(); break;
			case 1: result = _Items.ToString(); break;
			}
			return result;
		}
		/// <summary>
		/// Column ids match exactly and case-sensitively, without the leading underscore:
		/// "RarityName" or "Items". Any other id, such as "rarityname", returns string.Empty.
		/// </summary>
		public string GetStringData(string colID) {
			string result = string.Empty;
			switch (colID) {
			case "RarityName": result = _RarityName.ToString(); break;
			case "Items": result = _Items.ToString(); break;
			}
			return result;
		}
		/// <summary>
		/// Produces one brace-wrapped "{Column : value} " segment per column, each with a trailing
		/// space.
		/// </summary>
		public override string ToString() {
			string result = string.Empty;
			result += "{RarityName : " + _RarityName.ToString() + "} ";
			result += "{Items : " + _Items.ToString() + "} ";
			return result;
		}
	}
	/// <summary>
	/// Four-row table mapping each rarity tier to its items, with the same singleton and
	/// ordinal-indexed lookups as ItemCollectionData.
	/// </summary>
	public sealed class ItemRarity: IGoogle2uDB {
		/// <summary>
		/// Ordinals 0 to 3 are the Rows indexes of the four Add calls, so this order must match the
		/// constructor and rowNames.
		/// </summary>
		public enum rowIds {
			Ordinary,
			Uncommon,
			Rare,
			Epic,
		}
		/// <summary>
		/// Single-instance holder. Its static initializer runs once and every read of Instance
		/// returns that object.
		/// </summary>
		private class NestedItemRarity
		{
			internal static readonly ItemRarity instance = new ItemRarity();
		}
		public static ItemRarity Instance {
			get { return NestedItemRarity.instance; }
		}
		/// <summary>
		/// Adds one row per rarity in enum order. Each passes the same string as id and as name,
		/// followed by a '|'-joined item list that the row constructor splits and trims.
		/// </summary>
		private ItemRarity() {
			// Items are stored exactly as written apart from trimming. Separators must be '|'
			// only, since a comma inside a segment stays part of that item's name.
			Rows.Add(new ItemRarityRow("Ordinary", "Ordinary","Cookies|Tea|Smoothie|Waffle|Saw|Glove|Hammer|Bolt|Ink|Book|Pen|Loupe|Wire|Spare Batteries|Discs|Tripod|Hoe|Pickaxe|Stone|Knife|Plate|Ribbon|Timber|Crystal|Brush|Photo|Pouch|Old Coins|Pot|Colored Beads|Dress|Trousers|Bottle|Egg|Marbles|Dumbbell"));
				Rows.Add(new ItemRarityRow("Uncommon", "Uncommon","Sugar Cube|Coffee|Toaster|Bagel|Hot dog|Wrench|Glasses|Tweezers|Hat|Scissors|Watering can|Headphone|Album|Fork|Spoon|Candle|Coat|Frame|Display Case|Bamboo|Clay|Flower|Notes|Box|Map|Shovel|Seed|Lamp|Papyrus|Cup|Plant|Shoes|Belt|Gold Bar|Necklace|Golden Bowl"));
				Rows.Add(new ItemRarityRow("Rare", "Rare","Ginger Tea|Cracker|Monkey wrench|Screwdriver|Jacket|Pudding|Mixer|Dough|Magazine|Computer|Action Cam|Rake|Binoculars|Ruler|Helmet|Ore bucket|Pillow|Bolster|Sunblock|Shades|Umbrella|Gingerbread|Pizza|potato chips|Ladle|Bee|Mask|Matchbox|Scythe|Rigid foam|Doll|Toys|Frying Pan|Hanger|Cleaver|Light bulb|Cat|Oil|Milk|Cereal|Suitcase|Dragon|Stopwatch|Spray|Smoking Pipe"));
				Rows.Add(new ItemRarityRow("Epic", "Epic","Notebook|Paper|Soldering Iron|Key Lime Pie|Library Card|Waterproof case|Microphone|Weeds|Microscope|Monocular|Gramophone|Bowl|Bed linen|Beach Ball|Turkey|Ear muff|Ship|Jade|Net|Honeycomb|Sword|Brooch|Scroll|Decoder|Bell|Golden Thread|Bracelet|Passport|Gears|Napkin|Recipe Book"));
		}
		/// <summary>
		/// Parses a rarity name case-sensitively: "Rare" gives ordinal 2 and Rows[2], while "rare"
		/// is logged and yields null.
		/// </summary>
		public IGoogle2uRow GetGenRow (string in_RowString) {
			IGoogle2uRow row = null;
			try {
				// Numeric text also parses. "3" returns the Epic row, while "4" or above throws
				// ArgumentOutOfRangeException, which the ArgumentException handler catches and
				// logs.
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
		/// <summary>
		/// Enum lookup through the row interface. It casts the member straight to a list index.
		/// </summary>
		public IGoogle2uRow GetGenRow (rowIds in_RowID) {
			IGoogle2uRow row = null;
			try {
				// Valid because the four rows were added in rowIds order, so Epic, ordinal 3, is
				// Rows[3].
				row = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException ex) {
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return row;
		}
		
		/// <summary>
		/// Typed enum lookup. It uses the same ordinal-as-index rule and spares callers a cast from
		/// IGoogle2uRow.
		/// </summary>
		public ItemRarityRow GetRow (rowIds in_RowID) {
			ItemRarityRow row = null;
			try {
				// The cast relies on Rows having exactly one row per rowIds member, in the same
				// order.
				row = Rows[(int)in_RowID];
			}
			catch (KeyNotFoundException ex) {
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return row;
		}
		
		/// <summary>
		/// Typed string lookup. Parse failures, null and out-of-range numeric text are all logged
		/// through the ArgumentException handler and return null.
		/// </summary>
		public ItemRarityRow GetRow (string in_RowString) {
			ItemRarityRow row = null;
			try {
				// For example "Uncommon" parses to 1 and returns the second row added, with its 36
				// items.
				row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch (ArgumentException) {
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
		/// <summary>
		/// Parallel to rowIds: rowNames[i] is the name of ordinal i and the id of the i-th row. No
		/// method here reads it.
		/// </summary>
		public string[] rowNames = 
		{
			"Ordinary",
			"Uncommon",
			"Rare",
			"Epic",
		};
		/// <summary>
		/// Initialized before the constructor body runs, so the constructor's Add calls find a
		/// list. Being public and mutable, any outside change to its order or length breaks the
		/// ordinal lookups above.
		/// </summary>
		public List<ItemRarityRow> Rows = new List<ItemRarityRow>();
	}
}
