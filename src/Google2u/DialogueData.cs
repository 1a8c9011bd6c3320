/*
 * Holds a fixed table of 85 dialogue and tutorial rows that are built in code, and hands them out
 * by row key. The private constructor fills the Rows list once, in order. The lazily created
 * singleton behind Instance is the only way to obtain the table. Lookups turn a row key, given
 * either as a rowIds member or as its name string, into a zero-based list index. That means the
 * enum order, the rowNames order and the order of the Add calls must stay in step. A string that
 * is not a rowIds name is logged through Unity's debug log and yields null instead of an
 * exception.
 */
using UnityEngine;
namespace Google2u {
/// <summary>
/// A data store that provides access to all data from DATA.
/// </summary>
public sealed class DialogueData : IGoogle2uDB {
	/// <summary>
	/// Called only from the nested holder's static field initializer, so the list is complete
	/// before any caller can see the instance. Each Add appends at the next index. The first call
	/// lands at index 0, which rowIds.row1 maps to, and the eighty-fifth lands at index 84 for
	/// rowIds.row85. Inserting, removing or reordering a call shifts every later index, so rowIds
	/// and rowNames must be edited the same way.
	/// </summary>
	private DialogueData() {
		// Every constructor argument is a string, including numeric-looking values such as the
		// second argument "1", the two-number pair "0,0" and the flag values. The first argument
		// repeats the rowIds name of the slot the row occupies, and the second is its one-based
		// number, so the row named row1 with number 1 sits at index 0. A value such as
		// "OK|action:tween_in_all_customer" joins a display text and an action name in one string
		// with '|'.
		this.Rows.Add( new DialogueDataRow( "row1", "1", "Hazel", "normal", "Script", "OK|action:tween_in_all_customer", string.Empty, string.Empty, "(player_name), you got here at the best time! I really need any help I can get right now!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row2", "2", "Hazel", "normal", "Script", string.Empty, string.Empty, "cobweb", "See all these cobwebs? Can you help me get rid of them for me?", "cobweb", "customer_in", "found_ho_item", "-200,50", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row3", "3", "Hazel", "normal", "Script", "You're Welcome!", string.Empty, string.Empty, "Thank you SO much! I was never a big fan of spiders so cobwebs are REALLY scary!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row4", "4", "Hazel", "normal", "Script", "OK|action:turn_on_light", string.Empty, string.Empty, "Now let's try to turn on the lights...", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row5", "5", "Hazel", "normal", "Script", "Okay...", string.Empty, string.Empty, "See, my aunt hired me to turn this empty room into a vibrant, home-y living room.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row6", "6", "Hazel", "normal", "Script", "Okay!|action:tween_play_button", string.Empty, string.Empty, "Now, please come with me! We have work to do!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		// Not every row is spoken prose. Here the third argument is "None" instead of a name, the
		// fifth is "Tutorial" instead of "Script", and the ninth is the token "TWEEN_IN".
		this.Rows.Add( new DialogueDataRow( "row7", "7", "None", "normal", "Tutorial", string.Empty, string.Empty, "Play Button", "TWEEN_IN", "Play Button", "panel_in", "click_play", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row8", "8", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "My aunt gave me this photo to let me know which room to work with next.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row9", "9", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "I need to assemble the pieces to see which room she meant.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		// The fifteenth argument is written "TRUE" here, while most rows write "false". The flag
		// columns mix upper- and lower-case spellings, so a case-sensitive comparison against
		// "true" would not match this row.
		this.Rows.Add( new DialogueDataRow( "row10", "10", "Hazel", "normal", "Script", string.Empty, string.Empty, "Puzzle Piece 0", "Tap to rotate the pieces to complete the picture!", "Puzzle Piece 0", string.Empty, "clicked_puzzle", "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row11", "11", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "I just got my Aunt's permission to sell unused things out of her Reading room.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row12", "12", "Hazel", "normal", "Script", "Yeah", string.Empty, string.Empty, "She gets to clean up her room, and we get to raise money for redecorating her living room. Win-win!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row13", "13", "Hazel", "normal", "Script", "Ok|action:tween_in_all_customer", string.Empty, string.Empty, "I have set up a list of things we can sell from this room.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		// A row whose fifth argument is "Anim" carries only a target name in the third argument
		// and a tween token in the ninth. Every other text argument is empty.
		this.Rows.Add( new DialogueDataRow( "row14", "14", "HO_CUSTOMERS", "normal", "Anim", string.Empty, string.Empty, string.Empty, "TWEEN_IN", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		// The eighth and tenth arguments name the same item here. The thirteenth argument holds a
		// signed number pair, "-169,-58", where most rows have "0,0".
		this.Rows.Add( new DialogueDataRow( "row15", "15", "Hazel", "normal", "Script", string.Empty, string.Empty, "easel", "Let's start with the first one on the list!", "easel", "customer_in", "found_ho_item", "-169,-58", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row16", "16", "Hazel", "normal", "Script", string.Empty, string.Empty, "toolbox", "Here's another one.", "toolbox", "clicked_item_complete", "found_ho_item", "-169,-58", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row17", "17", "Hazel", "normal", "Script", string.Empty, string.Empty, "Magnifier Hint", "Good, you're all set now! And you can use this magnifier hint to help you out if you can't find something, try it!", "Magnifier Hint", "clicked_item_complete", "use_magnifier", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row18", "18", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "You did great! We have earned enough money to buy something for the living room.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row19", "19", "Hazel", "normal", "Script", string.Empty, string.Empty, "Shop Button", "Go check out the catalog and see what we can afford!", "Shop Button", string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row20", "20", "Hazel", "normal", "Script", string.Empty, string.Empty, "Decor Category", "Let's start decorating the room! Buy a Wall Lamp!", "Decor Category", "shop_openned", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row21", "21", "None", "normal", "Script", string.Empty, string.Empty, "BuyButton", string.Empty, "BuyButton", "decor_option_openned", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row22", "22", "Hazel", "normal", "Script", "Thanks!|action:give_money", string.Empty, string.Empty, "Awesome! Now, here is some money for you. Hope you can buy more decor soon. Good luck!", string.Empty, "decor_bought", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row23", "23", "Hazel", "normal", "Script", "OK|action:make_a_match", string.Empty, string.Empty, "Here's another way to make money! Come, let me give you a quick tour!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row24", "24", "Hazel", "normal", "Tutorial", string.Empty, string.Empty, string.Empty, "Swap to make matches of 3 or more items", "Slots", string.Empty, "items_matched", "-112,45", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row25", "25", "Hazel", "normal", "Tutorial", "OK", string.Empty, "Booster Panel", "Use boosters to help you out, but you need to keep matching first to charge them up!", string.Empty, "items_tweened", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row26", "26", "Hazel", "normal", "Tutorial", "OK", string.Empty, "Target Panel", "Last tip: Finish the level by reaching the level's goal! Good luck!", string.Empty, string.Empty, string.Empty, "138,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row27", "27", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "After doing hard work, we need to clear our heads and relax a bit.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row28", "28", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "This is one of my favorite games to relax with whenever I have time. Please come join me!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row29", "29", "Hazel", "normal", "Script", string.Empty, string.Empty, "Card_0", "Tap the cards to find every matching pair", "Card_0", string.Empty, "card_clicked", "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row30", "30", "Hazel", "normal", "Script", "Understood", string.Empty, "Skip Button", "If you don't feel like playing cards right now, you can skip it!", string.Empty, "card_openned", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row31", "31", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "Sometimes customers ask us to identify things from their shadow. Not a problem, really.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		// Some values pack several comma-separated parts into a single string, like the three-part
		// item value here and the number pairs in the thirteenth argument. They are passed in
		// whole, so any splitting happens wherever the row is read.
		this.Rows.Add( new DialogueDataRow( "row32", "32", "Hazel", "normal", "Script", string.Empty, string.Empty, "coin_10,nm,coin", "By the way, find loose coins like this one to earn extra money!", "coin_10,nm,coin", string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row33", "33", "Hazel", "normal", "Script", string.Empty, string.Empty, "Binoculars Hint", "Before I forget, here is a Binoculars for you. Give it a try!", "Binoculars Hint", "found_coin_logo", "use_binoculars", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row34", "34", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "Let me tell you a secret way to earn more money, but be warned it's not an easy way!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row35", "35", "Hazel", "normal", "Script", string.Empty, string.Empty, "elvevanlogo_2,nm,logo", "Collect Elvevan Logos like this one to earn a bonus and complete Achievements!", "elvevanlogo_2,nm,logo", string.Empty, string.Empty, "28,26", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row36", "36", "Hazel", "normal", "Script", string.Empty, string.Empty, "Magnet Hint", "By the way, let's try the Magnet now! Here's one free for you to try!", "Magnet Hint", "found_coin_logo", "use_magnet", "28,26", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row37", "37", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "There is something else I usually do to let off steam after a long day.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row38", "38", "Hazel", "normal", "Script", "OK|action:show_posible_move", string.Empty, string.Empty, "It's really easy and fun! All you need to do is to connect 2 stones of the same kind.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row39", "39", "Hazel", "normal", "Script", string.Empty, string.Empty, string.Empty, "But the rule is that the maximum connecting line is only 3. So this stone is good to go!", "SlotsContainer", string.Empty, string.Empty, "-245,97", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row40", "40", "Hazel", "normal", "Script", "Thanks!", string.Empty, string.Empty, "That's it! Have fun clearing the board!", string.Empty, "card_matched", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row41", "41", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "Look at this! We filled in the whole room!", string.Empty, string.Empty, string.Empty, "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row42", "42", "Hazel", "normal", "Script", "OK|action:tween_in_photo", string.Empty, string.Empty, "Do you still remember how it looked like when we first started? Here's a picture to refresh your memory", string.Empty, string.Empty, string.Empty, "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row43", "43", "Old_Decor_Photo", "normal", "Anim", string.Empty, string.Empty, string.Empty, "TWEEN_IN", string.Empty, string.Empty, string.Empty, "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row44", "44", "Hazel", "normal", "Script", "OK|action:tween_out_photo", string.Empty, string.Empty, "It looked so sad and lonely back then... but now, look at our hard work!", string.Empty, "tween_photo_done", string.Empty, "216,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row45", "45", "Old_Decor_Photo", "normal", "Anim", string.Empty, string.Empty, string.Empty, "TWEEN_OUT", string.Empty, string.Empty, string.Empty, "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row46", "46", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "Thank you so much for your help! Now, we still have a little more work to do! ", string.Empty, string.Empty, string.Empty, "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row47", "47", "Hazel", "normal", "Script", "Sure!", string.Empty, string.Empty, "Help me get each and every decor option so we can switch things around for every season!", string.Empty, string.Empty, string.Empty, "0,0", "false", "TRUE", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row48", "48", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "I can't believe this! You actually brought home everything they sell in the store!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row49", "49", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "Now that you're done shopping, there's not much left to but mix-match your decor with everything you own.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row50", "50", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "Then, show it to your friends! Take a snapshot, then let your friends know about your hard work!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row51", "51", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "Don't forget to use hashtag #homedesigner when you post to your favorite social networks!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row52", "52", "Hazel", "normal", "Script", "OK", string.Empty, string.Empty, "We hope you had a great time decorating this room with me and see you in Home Designer 2!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row53", "53", "Hazel", "normal", "Script", "Wohoo!", string.Empty, string.Empty, "My aunt knows renovating her home is hard work so she agrees to pay us a bonus if we finish some chores every day.", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row54", "54", "Hazel", "normal", "Script", "Got it!", string.Empty, "Daily Quest Button", "Check out the Daily Quests here! Complete a set of quests every 12 hours to earn bonus gems!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row55", "55", "Hazel", "normal", "Script", "Ok!|action:init_daily_quests", string.Empty, "IAP Button", "Also, the Shop has opened! You may find some free stuff there so check back often!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row56", "56", "Hazel", "normal", "Script", string.Empty, string.Empty, "Shop Button", "My aunt just sent me a list of deco she wants so badly", "Shop Button", string.Empty, "button_clicked", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row57", "57", "Hazel", "normal", "Script", string.Empty, string.Empty, "Craft Button", "Some of them can't be found anywhere so we must make them ourselves", "Craft Button", "panel_out", "button_clicked", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row58", "58", "Hazel", "normal", "Script", "Wow", string.Empty, string.Empty, "See, here is the good stuff you can only get from Crafting", string.Empty, "window_opened", string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row59", "59", "Hazel", "normal", "Script", "I see|action:close_window_and_shop", string.Empty, "Wall Lamp #8", "My Aunt asked specifically for this Wall Lamp! As you can see, we already have some materials, but not enough.", string.Empty, string.Empty, string.Empty, "-175,-260", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row60", "60", "Hazel", "normal", "Script", string.Empty, string.Empty, "Chest Button", "Fortunately, I know where we can find more.", "Chest Button", "panel_in", "button_clicked", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row61", "61", "Hazel", "normal", "Script", "Really?", string.Empty, string.Empty, "By opening packages, we can get items for crafting Premium furniture", string.Empty, "window_opened", string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row62", "62", "Hazel", "normal", "Script", string.Empty, string.Empty, "Free Package Button", "Let's try opening one now!", "Free Package Button", string.Empty, "button_clicked", "-175,75", "TRUE", "false", string.Empty, string.Empty ) );
		// This row passes string.Empty as its fourth argument where nearly every other row passes
		// "normal". Its ninth argument, the text, is empty too.
		this.Rows.Add( new DialogueDataRow( "row63", "63", "None", string.Empty, "Script", string.Empty, string.Empty, string.Empty, string.Empty, "OK", "package_open", string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row64", "64", "Hazel", "normal", "Script", "Craft Now|action:close_window_and_open_craft", string.Empty, string.Empty, "Awesome! Now let's get back to crafting!", string.Empty, "package_closed", string.Empty, "-175,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row65", "65", "Hazel", "normal", "Script", "Cool", string.Empty, string.Empty, "Now we have enough to craft our first Premium furniture!", string.Empty, "window_opened", string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row66", "66", "Hazel", "normal", "Script", string.Empty, string.Empty, "Wall Lamp #8 Craft", "Let's tap that blue Craft button to start Crafting!", "Wall Lamp #8 Craft", string.Empty, string.Empty, "-175,-260", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row67", "67", "Hazel", "normal", "Script", "Thanks!", string.Empty, string.Empty, "Congratulations! Now you can select your shiny new Wall Lamp from the Decor menu!", string.Empty, "craft_completed", string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row68", "68", "Hazel", "normal", "Script", "Thank you!|action:close_craft_window", string.Empty, string.Empty, "Keep playing to find more materials and craft new furniture! Good Luck!", string.Empty, string.Empty, string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row69", "69", "Hazel", "normal", "Script", "Thanks|action:give_gems", string.Empty, string.Empty, "And here is 30 gems for you in case you are eager to try out other packages. Good Luck!", string.Empty, string.Empty, string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row70", "70", "Hazel", "normal", "Script", string.Empty, string.Empty, "Shop Button", "Just yesterday my friend showed me some cool new decor I had never seen before! I want them so bad, I want them right now!", "Shop Button", string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row71", "71", "Hazel", "normal", "Script", "Ow", string.Empty, string.Empty, "Like this amazing lamp! WOW, right? The bad news is, it’s a DIY project, that takes EFFORT!", string.Empty, "shop_openned", string.Empty, "-4,-224", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row72", "72", "Hazel", "normal", "Script", string.Empty, string.Empty, "Back Button", "Luckily, I know just where and how to get those blueprints. Come, follow me!", "Back Button", string.Empty, string.Empty, "-4,-224", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row73", "73", "None", string.Empty, "Script", string.Empty, string.Empty, "Minigame Button", string.Empty, "Minigame Button", "panel_in", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row74", "74", "Hazel", "normal", "Tutorial", string.Empty, string.Empty, "Play Btn", "Dusty and smelly, this storage room has stuff scattered all around, including blueprints! We just have to search for them!", "Play Btn", "window_opened", "click_play", "40,53", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row75", "75", "Hazel", "normal", "Script", "Ok|action:make_a_match", string.Empty, string.Empty, "Welcome to the Storage room! Let's get to work! Here's the target we need to reach in order to get a blueprint!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		// The tenth argument lists two names in one string separated by '|'. That is the same
		// separator used between text and action in the sixth argument of other rows.
		this.Rows.Add( new DialogueDataRow( "row76", "76", "Hazel", "normal", "Script", string.Empty, string.Empty, string.Empty, "Swap this green item to the right to collect three cans of paint!", "Slot_3x1|Slot_4x1", string.Empty, "items_tweened", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row77", "77", "Hazel", "normal", "Script", string.Empty, string.Empty, "Decor Button", "Excellent, we got the blueprint! Let's go build it!", "Decor Button", "on_level_complete_animation_complete", "back_to_decor", "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row78", "78", "Hazel", "normal", "Script", string.Empty, string.Empty, "Shop Button", "Let's check that catalog again!", "Shop Button", string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row79", "79", "Hazel", "normal", "Script", string.Empty, string.Empty, "BuyButton", "And this is it... The final step! Tap that Build button!", "BuyButton", "decor_info_panel_showed", string.Empty, "-4,-224", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row80", "80", "Hazel", "normal", "Script", "Great!", string.Empty, string.Empty, "Congratulations! That lamp is a beaut, isn't it? There are many different items to build! Good luck!", string.Empty, "decor_built", string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row81", "81", "Hazel", "normal", "Script", "Ok", string.Empty, string.Empty, "Now that you have become familiar with how it all works, I want to show you how 'Quests' work", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row82", "82", "Hazel", "normal", "Script", string.Empty, string.Empty, "Daily Quest Button", "Each room has its own set of quests. They act as my aunt's notes in how she wants to get things done.", "Daily Quest Button", string.Empty, "window_opened", "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row83", "83", "Hazel", "normal", "Script", "Ok|action:open_decor_collection_window", string.Empty, string.Empty, "Speaking of which, my aunt sent us a request on the decors. Let's take a look!", string.Empty, string.Empty, string.Empty, "0,0", "false", "false", string.Empty, string.Empty ) );
		this.Rows.Add( new DialogueDataRow( "row84", "84", "Hazel", "normal", "Script", string.Empty, string.Empty, "Decor Collection Tab", "We are almost there! Tap here!", "Decor Collection Tab", "decor_collection_window_openned", string.Empty, "0,0", "TRUE", "false", string.Empty, string.Empty ) );
		// The last Add lands at index 84. This leaves Rows.Count at 85, which matches the 85
		// members of rowIds and the 85 entries of rowNames.
		this.Rows.Add( new DialogueDataRow( "row85", "85", "Hazel", "normal", "Script", "I'm on in!", string.Empty, "Basic Lamp Collection", "If we fulfill her desire to collect all these, we'll get extra rewards! Sounds fantastic, right?", string.Empty, "on_decor_tab_click", string.Empty, "-175,-251", "TRUE", "false", string.Empty, string.Empty ) );
	}
	/// <summary>
	/// Parallel to Rows and rowIds: position i holds the name of the row at Rows[i] and of the enum
	/// member whose value is i. For example, rowNames[9] is "row10", which is rowIds.row10 and
	/// Rows[9]. Adding a row means appending its name here at the same position.
	/// </summary>
	public string[] rowNames = new string[] { "row1", "row2", "row3", "row4", "row5", "row6", "row7", "row8", "row9", "row10", "row11", "row12", "row13", "row14", "row15", "row16", "row17", "row18", "row19", "row20", "row21", "row22", "row23", "row24", "row25", "row26", "row27", "row28", "row29", "row30", "row31", "row32", "row33", "row34", "row35", "row36", "row37", "row38", "row39", "row40", "row41", "row42", "row43", "row44", "row45", "row46", "row47", "row48", "row49", "row50", "row51", "row52", "row53", "row54", "row55", "row56", "row57", "row58", "row59", "row60", "row61", "row62", "row63", "row64", "row65", "row66", "row67", "row68", "row69", "row70", "row71", "row72", "row73", "row74", "row75", "row76", "row77", "row78", "row79", "row80", "row81", "row82", "row83", "row84", "row85" };


	#region IGoogle2uDB
	/// <summary>
	/// Instance field initializers run before the constructor body even though this field is
	/// declared below it, so the list already exists when the constructor calls Add. Indexes run
	/// from 0 to 84. The field is public, so any holder of the instance can change the list that
	/// every lookup reads.
	/// </summary>
	public System.Collections.Generic.List<DialogueDataRow> Rows = new System.Collections.Generic.List<DialogueDataRow>();
	
	/// <summary>
	/// Resolves a row from its enum name and returns it as IGoogle2uRow. The assignment from Rows
	/// below shows that DialogueDataRow converts to IGoogle2uRow. Worked example: "row10" parses to
	/// rowIds.row10, whose value is 9, so Rows[9] is returned, and that is the row constructed with
	/// "row10" and "10".
	/// </summary>
	public IGoogle2uRow GetGenRow( string in_RowString ) {
		IGoogle2uRow returnRow = null;
		DialogueData.rowIds _id;

		try {
			// Enum.Parse matches names case-sensitively here, so "Row10" is rejected while "row10"
			// succeeds. It also accepts a numeric string: "5" gives the value 5, which is
			// rowIds.row6. A null input raises ArgumentNullException and an unknown name raises
			// ArgumentException, and both are caught below. A number beyond 84, such as "100",
			// parses, but the indexer then raises ArgumentOutOfRangeException, which is also an
			// ArgumentException and so also ends in the log and a null result.
			_id = (DialogueData.rowIds)System.Enum.Parse( typeof( DialogueData.rowIds ), in_RowString );
			// The enum value is the zero-based list position, so the cast is the whole mapping
			// from key to row. It holds only while enum order and Add order agree.
			returnRow = this.Rows[ (int)_id ];
		}
		catch( System.ArgumentException ) {
			// Logs the rejected string and falls through, so returnRow keeps its initial null.
			// Callers get null rather than an exception and must check for it.
			UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
		}


		return returnRow;
	}
	/// <summary>
	/// Typed-key variant. No parsing is needed, because each member from row1 to row85 has an
	/// implicit value from 0 to 84, and all of these are valid indexes into the 85-entry list.
	/// </summary>
	public IGoogle2uRow GetGenRow( DialogueData.rowIds in_RowID ) {
		IGoogle2uRow returnRow = null;
		try {
			returnRow = this.Rows[ (int)in_RowID ];
		}
		catch( System.Collections.Generic.KeyNotFoundException e ) {
			UnityEngine.Debug.LogError( in_RowID + " not found: " + e.Message );
		}

		return returnRow;
	}
	/// <summary>
	/// Members take implicit values from 0 in declaration order, which makes each member's value
	/// the index of its row in Rows. A new row needs a new member at the matching position,
	/// normally appended after row85. Inserting one earlier renumbers every member after it.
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
	}
	/// <summary>
	/// Same index lookup as the typed GetGenRow, but it returns the concrete DialogueDataRow, so
	/// callers can use the row's own members without casting from IGoogle2uRow.
	/// </summary>
	public DialogueDataRow GetRow( DialogueData.rowIds in_RowID ) {
		DialogueDataRow returnRow = null;
		try {
			returnRow = this.Rows[ (int)in_RowID ];
		}
		catch( System.Collections.Generic.KeyNotFoundException e ) {
			UnityEngine.Debug.LogError( in_RowID + " not found: " + e.Message );
		}

		return returnRow;
	}

	/// <summary>
	/// String-key variant that returns the concrete row type. It parses and handles errors exactly
	/// as GetGenRow(string) does, including accepting numeric strings and returning null after
	/// logging a name that is not a rowIds member.
	/// </summary>
	public DialogueDataRow GetRow( string in_RowString ) {
		DialogueDataRow returnRow = null;
		DialogueData.rowIds _id;

		try {
			// Example: "row85" parses to value 84, the last valid index. "row86" is not a member,
			// so it throws ArgumentException and is logged.
			_id = (DialogueData.rowIds)System.Enum.Parse( typeof( DialogueData.rowIds ), in_RowString );
			returnRow = this.Rows[ (int)_id ];
		}
		catch( System.ArgumentException ) {
			UnityEngine.Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
		}


		return returnRow;
	}

	/// <summary>
	/// Gets the singleton instance.
	/// </summary>
	/// <value>The instance.</value>
	public static DialogueData Instance {
		get {
			// Reading the nested field triggers the holder's type initializer on first access, so
			// the table is built the first time Instance is read and not earlier. The runtime runs
			// a type initializer once, even under concurrent first access, so every caller
			// receives the same object.
			return NestedDialogueData.instance;
		}
	}
	
	/// <summary>
	/// Keeping the field in a nested class delays construction until Instance is read. Touching
	/// other static members of DialogueData, such as the rowIds enum, does not build the table.
	/// </summary>
	private class NestedDialogueData {
		// Explicit static constructor to tell C# compiler
		// not to mark type as BeforeFieldInit
		static NestedDialogueData() { }
		
		/// <summary>
		/// The only place the private constructor is invoked. Because the field is readonly, the
		/// reference cannot be replaced after initialization, although the Rows list it holds
		/// remains changeable.
		/// </summary>
		internal static readonly DialogueData instance = new DialogueData();
	}

	#endregion
}
}
