/*
 * Shared static helpers for the game: casing and string conversion, date and ActionScript date
 * conversion, weighted and unique random picks, reward parsing and granting, and
 * requirement-string checks. Reward text flows through one path. ParseRegular turns text such as
 * an amount and a name into RegularData records, and AddRegular applies them to the Core singleton
 * managers and SaveManager.playerData. Package rewards go on to OpenPackage, which rolls their
 * contents and shows the open-package window with any queue of further packages. CheckRequirements
 * reads "type:value" strings against save data, managers and the event state. The list overload,
 * GetNotPassedRequirement and IsRoomUnlocked build on it. The class itself holds only a TextInfo
 * and a tag constant; all other state lives in the singletons and the save data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DG.Tweening;
using Google2u;
using AlveZo.Assets.Scripts.Model;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Utilities
{
    /// <summary>
    /// The culture is fixed to en-US with user overrides off, so ToTitleCase gives the same casing
    /// on every device whatever the player's locale settings. Title casing through this TextInfo
    /// leaves words written entirely in capitals unchanged.
    /// </summary>
    public static TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;
    // Tag of the decor scene's controller object (DecorSceneController).
    public const string gameControllerTag = "GameController";
 
    /// <summary>
    /// Counts UTC milliseconds from the epoch built on the next line, not from the Unix epoch. Its
    /// values therefore cannot be mixed with TotalSeconds or with the millisecond overload of
    /// AS3DateToDateTime.
    /// </summary>
    public static double LocalTime()
    {
        return DateTime.UtcNow.Subtract(new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
    }

    // Seconds since 1970-01-01, for comparing dates.
    public static double TotalSeconds(this DateTime dateTime)
    {
        // DateTime subtraction ignores Kind. A local time yields seconds on the local clock and a
        // UTC time yields seconds on the UTC clock, so only compare values of the same Kind.
        return dateTime.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
    }

    #region DateTime as3 conversion
    /// <summary>
    /// ParseExact throws FormatException when the text does not follow the pattern exactly,
    /// including the offset read by the zzz specifier.
    /// </summary>
    public static DateTime AS3DateToDateTime(string as3Date)
    {
        // Parsing uses the invariant culture, so day and month names are read in English.
        return DateTime.ParseExact(as3Date, "ddd MMM d HH:mm:ss G'M'Tzzz yyyy", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Treats the number as milliseconds since the Unix epoch. The result carries
    /// DateTimeKind.Unspecified, and no time zone offset is applied.
    /// </summary>
    public static DateTime AS3DateToDateTime(double as3Date)
    {
        return new DateTime(1970, 1, 1).AddMilliseconds(as3Date);
    }

    public static String DateTimeToAS3Date(DateTime dateTime)
    {
        // The zzz specifier writes the offset with a colon between hours and minutes, for example
        // "+07:00".
        String as3Date = dateTime.ToString("ddd MMM d HH:mm:ss G'M'Tzzz yyyy", CultureInfo.InvariantCulture);

        // The year after the offset has no colon, so the last colon in the string is the one
        // inside the offset. Removing it turns "+07:00" into "+0700".
        as3Date = as3Date.Remove(as3Date.LastIndexOf(':'), 1);

        return as3Date;
    }
    #endregion

    /// <summary>
    /// Inclusive band test: with a=1.05, b=1 and tolerance 0.1 the band runs from 0.9 to 1.1, so
    /// the result is true. A negative tolerance makes the band empty, so every call returns false.
    /// </summary>
    public static bool Approximately(float a, float b, float tolerance)
    {
        if (a >= b - tolerance && a <= b + tolerance)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same inclusive band test as the float overload, done in double precision.
    /// </summary>
    public static bool Approximately(double a, double b, double tolerance)
    {
        if (a >= b - tolerance && a <= b + tolerance)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Capitalises the first letter of each word through the shared en-US TextInfo, so "social
    /// energy" becomes "Social Energy". ParseRegular uses it for display names.
    /// </summary>
    public static string ToTitleCase(this string str)
    {    
        return textInfo.ToTitleCase(str);
    }

    /// <summary>
    /// Removes underscores as well as spaces and apostrophes, so "ab c_d'e" becomes "abcde".
    /// ParseRegular uses it to compare reward names against AmuletID member names.
    /// </summary>
    public static string RemoveSpacesAndAposthropes(this string str)
    {
        return str.Replace(" ", string.Empty).Replace("_", string.Empty).Replace("'", string.Empty);
    }

    /// <summary>
    /// Works on any text, not only title case. It lowercases and then replaces spaces only, so
    /// "Social Energy" becomes "social_energy". Existing underscores and other punctuation are
    /// kept. Reward textures are derived this way.
    /// </summary>
    public static string TitleCaseToSnakeCase(this string str)
    {
        return str.ToLower().Replace(' ', '_');
    }

    // Converts strings with style ThisIsMyStyle to this_is_my_style
    public static string PascalCaseToSnakeCase(string str)
    {
        // Every capital after the first character gets an underscore before it, so runs of
        // capitals split letter by letter: "ABTest" becomes "a_b_test". An empty string returns
        // empty.
        string convertedText = string.Empty;

        for (int charIndex = 0; charIndex < str.Length; charIndex++)
        {
            if (charIndex == 0)
            {
                convertedText += Char.ToLower(str[charIndex]);
            }
            else if (Char.IsUpper(str[charIndex]))
            {
                convertedText += "_" + Char.ToLower(str[charIndex]);
            }
            else
            {
                convertedText += str[charIndex];
            }
        }

        return convertedText;
    }

    // Converts strings with style this_is_my_style to ThisIsMyStyle
    public static string SnakeCaseToPascalCase(string str)
    {
        // Each underscore-separated segment is capitalised by ToSentenceCase and joined, so
        // "ab_cd" becomes "AbCd". A leading, trailing or doubled underscore makes an empty
        // segment, and ToSentenceCase throws on it. ParseRegular and CheckRequirements use this to
        // turn snake_case room names into RoomID member names.
        string convertedText = string.Empty;
        string[] splitWords = str.Split('_');

        for (int wordIndex = 0; wordIndex < splitWords.Length; wordIndex++)
        {
            convertedText += ToSentenceCase(splitWords[wordIndex]);
        }

        return convertedText;
    }

    public static string ToSentenceCase(this string word)
    {
        // Upper-cases only the first character and leaves the rest untouched, so "hELLO" becomes
        // "HELLO". An empty string throws IndexOutOfRangeException at word[0].
        return word[0].ToString().ToUpper() + word.Substring(1, word.Length - 1);
    }

    /// <summary>
    /// Inserts a space before each capital letter that does not already follow a space:
    /// "HelloWorld" becomes "Hello World" and "ABC" becomes "A B C". Null or empty input returns an
    /// empty string.
    /// </summary>
    public static String AddSpacesToSentence(this String text)
    {
        if (string.IsNullOrEmpty(text))
            return string.Empty;
        // A capacity of twice the length covers the worst case, where every character after the
        // first gets a space.
        StringBuilder newText = new StringBuilder(text.Length * 2);
        newText.Append(text[0]);
        for (int i = 1; i < text.Length; i++)
        {
            if (char.IsUpper(text[i]) && text[i - 1] != ' ')
                newText.Append(' ');
            newText.Append(text[i]);
        }

        return newText.ToString();
    }

    /// <summary>
    /// "N" uses the current culture's separators and two decimals. Under en-US, 1234.5 gives
    /// "1,234.50"; other cultures use other separators.
    /// </summary>
    public static String AddCommas(float number)
    {
        return number.ToString("N");
    }

    public static String AddCommas(this double number)
    {
        return number.ToString("N");
    }

    /// <summary>
    /// "N0" drops decimals, so 1234567 gives "1,234,567" under en-US.
    /// </summary>
    public static String AddCommas(int number)
    {
        return number.ToString("N0");
    }

    /// <summary>
    /// The generic constraint cannot limit T to enums, so the check happens at run time. The count
    /// is of names, so two names that share one value count twice.
    /// </summary>
    public static int GetEnumEntries<T>() where T : struct, IConvertible
    {
        if (!typeof(T).IsEnum)
        {
            throw new ArgumentException("T must be an enumerated type");
        }

        return System.Enum.GetNames(typeof(T)).Length;
    }

    public static T ParseEnum<T>(this string value)
    {
        // Matching is case-insensitive. Text that matches no name throws ArgumentException, and a
        // numeric string parses to that number even if no member has it.
        return (T)Enum.Parse(typeof(T), value, true);
    }

    public static float IntersectionPercentage(Bounds a, Bounds b)
    {
        // Overlap along x is the smaller right edge minus the larger left edge, clamped to zero
        // when the boxes do not meet on this axis. The y line works the same way.
        float dx = Mathf.Max(0, Mathf.Min(a.max.x, b.max.x) - Mathf.Max(a.min.x, b.min.x));
        float dy = Mathf.Max(0, Mathf.Min(a.max.y, b.max.y) - Mathf.Max(a.min.y, b.min.y));
        // The overlap area is taken as a rounded percentage of a's area only, so argument order
        // matters. A 2×2 box a whose overlap with b is 1×2 gives 2 / 4 × 100 = 50. Depth (z) is
        // ignored.
        return Mathf.Round(((dx * dy) / (a.size.x * a.size.y) * 100));       
    }

    public static bool SimilarSize(HOObject obj1, HOObject obj2, float tolerance = 0.3f)
    {
        // Size ratios of obj1's sprite to obj2's. With the default tolerance of 0.3, both the
        // width and the height ratio must lie between 0.7 and 1.3 inclusive.
        float xOverlay = obj1.sprite.bounds.size.x / obj2.sprite.bounds.size.x;
        float yOverlay = obj1.sprite.bounds.size.y / obj2.sprite.bounds.size.y;

        if (xOverlay >= 1.0f - tolerance && xOverlay <= 1.0f + tolerance && yOverlay >= 1.0f - tolerance && yOverlay <= 1.0f + tolerance)
        {
            return true;
        }

        return false;
    }

    public static string GetIcon(this string iconName)
    {
        // Wraps the name in a rich-text sprite tag. AddRegular adds these tags to its tooltip text
        // so icons show inline with the amounts.
        return "<sprite name=\"" + iconName + "\">";
    }

    public static T DeepCopy<T>(this T other)
    {
        // Copies through a Newtonsoft JSON round trip. Only members the serializer writes survive,
        // shared references become separate objects, and T must be readable back by the
        // deserializer.
        string json = JsonConvert.SerializeObject(other);
        return JsonConvert.DeserializeObject<T>(json);
    }

    public static bool TestBinaryIntValue(int value, int position)
    {
        // Tests the bit at position: value 5 (binary 101) gives true for position 2 and false for
        // position 1.
        return (value & (1 << position)) > 0;
    }

    public static int SetBinaryIntValue(int value, int position)
    {
        // The parameter is a copy, so the caller's variable changes only if the result is stored.
        // For example, 4 with position 0 returns 5.
        return value |= (1 << position);
    }

    //the Fisher-Yates shuffling algorithm
    public static List<int> ShuffleList(List<int> vec)
    {
        // Shuffles in place and returns the same list instance. For each i, the swap partner is
        // drawn from i to Count-1 because the int Range excludes its upper bound, which makes
        // every order equally likely.
        for (int i = 0; i < vec.Count; i++)
        {
            int temp = vec[i];
            int randomIndex = UnityEngine.Random.Range(i, vec.Count);
            vec[i] = vec[randomIndex];
            vec[randomIndex] = temp;
        }
        return vec;
    }

    /// <summary>
    /// Get a random 'count' number index from a list (the numbers are preset, no duplicates)
    /// </summary>
    public static List<int> GetRandomIndex(List<int> vec, int count, List<int> leftover = null)
    {
        // Asking for more elements than the list holds throws. A count of 0 returns an empty list.
        if (count > vec.Count)
            throw new Exception("Cannot get elements more than the list size!");

        List<int> elements = new List<int>();
        // Works on a JSON copy, so removals never touch the caller's list. The result holds the
        // chosen elements themselves, not their positions, in the order they were picked.
        vec = vec.DeepCopy();

        // Each pass picks one remaining entry and removes it, so no entry is taken twice. Equal
        // values stored in separate entries can still both be returned.
        for (; count > 0; count--)
        {
            int rnd = UnityEngine.Random.Range(0, vec.Count);
            elements.Add(vec[rnd]);
            vec.RemoveAt(rnd);
        }

        // When a leftover list is given, every unpicked element is appended to it in a random
        // order. Existing contents of leftover are kept.
        if (leftover != null)
        {
            while (vec.Count > 0)
            {
                int rnd = UnityEngine.Random.Range(0, vec.Count - 1);
                leftover.Add(vec[rnd]);
                vec.RemoveAt(rnd);
            }
        }

        return elements;
    }

    /// <summary>
    /// Weighted pick where the weights need not sum to 1. With chances [1, 3] the sum is 4. A
    /// random value of 2.5 is above the first running total of 1, so the walk goes on to index 1,
    /// where the total is 4, and returns itemList[1].
    /// </summary>
    public static T GetRandomElementWithChancesFromList<T>(List<T> itemList, List<float> chanceList)
    {
        float sumChance = chanceList.Sum();
        float randomValue = UnityEngine.Random.value * sumChance;

        int maxElement = chanceList.Count;
        // Starts at -1 because the loop increments the index before reading the weight.
        int chosenElement = -1;

        float currentWeight = 0;
        do
        {
            chosenElement++;
            currentWeight += chanceList[chosenElement];
        } while (chosenElement < maxElement - 1 && randomValue > currentWeight);

        return itemList[chosenElement];
    }

    public static void OpenPackage(List<int> packageList)
    {
        // Takes the first id, finds its package row and removes the id from the caller's list. The
        // remaining ids go along as the window's queue.
        PackageListRow package = PackageList.Instance.Rows.Find(x => x._Id == packageList[0]);
        packageList.RemoveAt(0);

        OpenPackage(package, packageList);
    }

    public static void OpenPackage(List<PresetPackageItem> presetPackageItemList = null)
    {
        // Opens the first preset and removes it from the caller's list. The remaining presets go
        // to the window as its queue.
        PresetPackageItem presetPackage = presetPackageItemList[0];
        String packageSprite = presetPackageItemList[0].sprite;
        presetPackageItemList.RemoveAt(0);

        List<String> regularItems = new List<string>();
        List<String> regularItemRarities = new List<string>();

        if (presetPackage.fixRewards != null&&presetPackage.fixRewards.Count >0)
        {
            regularItems.AddRange(presetPackage.fixRewards);
        }
        
        // Fixed rewards come first, then the preset's random rewards, and the order is kept for
        // display.
        regularItems.AddRange(presetPackage.GetRandomRewards());

        for (int index = 0; index < regularItems.Count; index++)
        {
            // An entry may carry a rarity after a '|'. "A|B" becomes item "A" with rarity "B", and
            // an entry without one gets an empty rarity. This keeps the item and rarity lists the
            // same length and aligned by index.
            String[] itemString = regularItems[index].Split('|');
   
            if (itemString.Length > 1)
                regularItemRarities.Add(itemString[1]);
            else
                regularItemRarities.Add(string.Empty);

            regularItems[index] = itemString[0];
        }

        Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WOpenPackage", new Windows.Decor.PackageRewardData{ packageString = packageSprite, regularString = regularItems, rarityString = regularItemRarities, queuedpackagePresetList = presetPackageItemList});
    }

    /// <summary>
    /// Rolls one package from the tables of its PackageListRow. It builds two aligned lists, the
    /// display strings in "amount name" form and a rarity per entry, plus one bonus reward. It then
    /// counts the opening in playerData.packageOpenCount and shows the WOpenPackage window with
    /// nextPackageList as the queue. Apart from that counter and the material writes in the fixed
    /// branch, save data is left to whatever handles the window's data.
    /// </summary>
    public static void OpenPackage(PackageListRow data, List<int> nextPackageList = null, PresetPackageItem presetPackageItem = null)
    {
        /* PACKAGE OPENING FORMULA */

		RegularData regularData = new RegularData ();
		String rarityString = null; // used for displaying the highest rarity
        List<String> regularItems = new List<string>(); // used for displaying all the rewards in the package
        List<String> regularItemRarities = new List<string>(); // used for displaying all the rewards in the package

	    int packageListID = data._Id;
        List<String> excludedItems = new List<string>(); // items already rolled, not to be rolled again
	    // When the current dialogue id equals 13, the fixed branch further below runs instead of
	    // the rolls.
	    if (Singleton<Core>.Instance.dialogueManager.currentDialogueId != 13)
		{
			for (int i = 0; i < data._Rewards.Count; i++)
			{
				// Each _Rewards entry is matched by substring. "Regular" entries roll one regular
				// reward and "Item" entries roll a counted number of collection items. An entry
				// with neither word adds nothing.
				if (data._Rewards[i].IndexOf("Regular") > -1) // if type: regular
				{
					// get random 'RegularItems'
					// roll
					int roll = UnityEngine.Random.Range(0, 100);
					int index = 0;
					// Cumulative walk over _RegularChance with a roll from 0 to 99. With chances
					// [50, 30, 20] and a roll of 65: 65 is above 50, so the roll becomes 15 and
					// the index 1. 15 is not above 30, so index 1 is chosen. A roll equal to a
					// threshold stays at that index. _RegularItem and _RegularAmount are read at
					// the same position.
					while (roll > data._RegularChance[index])
					{
						roll -= data._RegularChance[index];
						index++;
					}

					// Regular rewards carry no rarity, so an empty entry keeps the rarity list
					// aligned with regularItems.
					regularItemRarities.Add(String.Empty);

					String itemName = data._RegularItem[index];

					// Character chests should give random characters
					if (itemName == "blueprint")
					{
						// Replaces the literal "blueprint" with one BluePrintId name chosen
						// uniformly from all members of the enum.
						List<BluePrintId> blueprintArr = Enum.GetValues(typeof(BluePrintId)).Cast<BluePrintId>().ToList();

						itemName = blueprintArr[UnityEngine.Random.Range(0, blueprintArr.Count)].ToString();
					}

					// The amount text may be a range such as "50-100", rolled inclusive by
					// GetAmountFromRange, and is then joined to the name in "amount name" form.
					regularItems.Add(GetAmountFromRange(data._RegularAmount[index]) + " " + itemName);
				}
				else if (data._Rewards[i].IndexOf("Item") > -1)
				{
					// The count is the number before the first space, so "3 Item" gives three
					// items. Each such entry reads _Items again from position 0.
					int itemsTotal = Int32.Parse(data._Rewards[i].Substring(0, data._Rewards[i].IndexOf(" ")));

					for (int index = 0; index < itemsTotal; index++)
					{
						string itemRarity = data._Items[index];

						// "Random" rolls a rarity name through _RarityChance. Any other value is
						// used as the rarity name directly.
						if (data._Items[index] == "Random") // roll here for rarity & max value
						{
							itemRarity = GetRandomRarity(data);
						}

						// foreach item:
						// get each item's rarity | roll for the amount
						// base amount on the rarity | item.rarity * roll

						int itemsToBeAdded;
						// A fixed rarity reads _RarityAmount at the ItemRarityID value. A rolled
						// rarity reads it at the rarity's position in _RandomRarity.
						if (data._Items[index] != "Random")
						{
							ItemRarityID rarityID = (ItemRarityID)Enum.Parse(typeof(ItemRarityID), itemRarity);

							itemsToBeAdded = GetAmountFromRange(data._RarityAmount[(int)rarityID]);
						}
						else 
						{
							itemsToBeAdded = GetAmountFromRange(data._RarityAmount[data._RandomRarity.IndexOf(itemRarity)]);
						}
						
						ItemRarityID parser = (ItemRarityID)Enum.Parse(typeof(ItemRarityID), itemRarity);

						// Every rolled item is added to excludedItems, so the same item cannot be
						// rolled twice in this package, and that includes the bonus roll below.
						string itemString = GetRandomItem(parser, excludedItems);

						regularItems.Add(itemsToBeAdded.ToString() + " " + itemString);
						regularItemRarities.Add(itemRarity);
						excludedItems.Add(itemString);
					}
				}
			}

			// The bonus rolls a rarity, an amount for it and an unused item of that rarity. The
			// "amount name" text then goes through ParseRegular, which lowercases it, and [0]
			// keeps its first record.
			rarityString = GetRandomRarity (data);
			ItemRarityID rarityParser = (ItemRarityID)Enum.Parse(typeof(ItemRarityID), rarityString);

			// The amount is read at the rarity's position in _RandomRarity, the same lookup the
			// rolled items above use.
			regularData = ParseRegular (GetAmountFromRange(data._RarityAmount[data._RandomRarity.IndexOf(rarityParser.ToString())]) + " " + GetRandomItem(rarityParser, excludedItems)) [0];

			for (int i = 0; i < regularItems.Count; i++) {
				// Logs each display string and then the bonus; these logs do not affect the
				// result.
				Debug.Log("Reward:"+regularItems[i]);
			}
			Debug.Log("Bonus:"+ regularData.name+":"+ regularData.texture+":"+regularData.amount);


		} 
		else 
		{
			// The fixed branch always gives 50 to 100 money, rolled inclusive, with no rarity.
			regularItems.Add (GetAmountFromRange ("50-100") + " money");
			regularItemRarities.Add (String.Empty);
			// Hardcoded get a material
			for (int i = 1; i < Craft.Instance.Rows [0]._Material.Count; i++) 
			{
				// The loop starts at 1, so position 0 is never read, and position 2 is skipped.
				// Each remaining material entry has the form "name:count".
				if (i == 2)
					continue;
				string resourceBonus = Craft.Instance.Rows [0]._Material [i];
				string[] resource = resourceBonus.Split(':');
				int count = Int32.Parse (resource [1]);
				String resourceName = resource [0];
				var rData = Utilities.GetItemCollectionByName (resourceName);
				// Sets the player's stored amount of this item to count minus 2, replacing the old
				// value instead of adding to it, while the window lists 2 of the item. The i == 0
				// arm can never be taken because of where the loop starts.
				SaveManager.playerData.itemCollection [rData._Id] = (i == 0 ? count : count - 2);
			
				regularItems.Add (2 + " " + resourceName);
				regularItemRarities.Add (((ItemRarityID)rData._Rarity).ToString());
				// The bonus is reset on every pass, so this branch shows no bonus reward and no
				// bonus rarity.
				regularData = new RegularData();
				rarityString = null;
			}

		}

		// Add to current opened package count
		SaveManager.playerData.packageOpenCount[packageListID]++;
    
        /* PACKAGE OPENING FORMULA END*/

		Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WOpenPackage", new Windows.Decor.PackageRewardData{ packageString = data._Sprite, regularString = regularItems, rarityString = regularItemRarities, bonusReward = regularData, bonusRewardRarity = rarityString, queuedPackageID = nextPackageList, packageID = packageListID});
    }

    /// <summary>
    /// Same cumulative walk as the regular roll, over _RarityChance, returning the name at the
    /// matching position in _RandomRarity. The two lists share positions, and the walk stays inside
    /// them only while the chances add up to at least the roll. For example, chances [60, 30, 10]
    /// with a roll of 75 give index 1.
    /// </summary>
    private static string GetRandomRarity (PackageListRow data)
    {
		int roll = UnityEngine.Random.Range(0, 100);
		int index = 0;
		while (roll > data._RarityChance[index])
		{
			roll -= data._RarityChance[index];
			index++;
		}

		return data._RandomRarity [index];
    }

    /// <summary>
    /// Applies a bought booster by its name string. It returns true when the name is recognised and
    /// false otherwise. endDate is used only by the two timed mini-game boosters.
    /// </summary>
    public static bool AddIapBoosterEffect(string item, string strAmount, DateTime endDate)
    {
        float amount;
        // Uses the invariant culture, so "1.5" reads the same on every device. Empty or unparsable
        // text leaves amount at 0.
        float.TryParse(strAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out amount);

        // "daily gem" and "bonus_money" are recognised but change nothing here.
        if (item == "daily gem")
        {
            return true;
        }
        else if (item == "bonus_money")
        {
            
            return true;
        }
        else if (item == "energy")
        {
            // The current maximum is recomputed first, so "max" fills energy to an up-to-date cap.
            WEvent.UpdateCurrentMaxEnergy();

            if (!String.IsNullOrEmpty (strAmount) && strAmount == "max") 
			{
				SaveManager.playerData.eventData.totalEventEnergy = WEvent.currentMaxEnergy;
			} 
			else
			{
				// A plain amount is added to energy and capped at gameEvent.maxEnergy, not at
				// WEvent.currentMaxEnergy.
				SaveManager.playerData.eventData.totalEventEnergy = Math.Min(SaveManager.playerData.eventData.totalEventEnergy + (int)amount, WEvent.gameEvent.maxEnergy);
			}            

            return true;
        }
        else if (item == "energy_accelerator")
        {
            SaveManager.playerData.eventData.energyAcceleratorBooster = true;

            WEvent.UpdateCurrentSecondsToRefill();

            return true;
        }
        else if (item == "increase_max_energy")
        {
            // Energy is added and the booster flag set before the maximum is recomputed, so the
            // recomputation sees the booster.
            SaveManager.playerData.eventData.totalEventEnergy += (int)amount;
            SaveManager.playerData.eventData.maxEnergyBooster = true;
            
            WEvent.UpdateCurrentMaxEnergy();

            return true;
        }
        else if (item == "ticket")
        {
            // Expired boosters are pruned first, so an ended max-ticket booster is not counted.
            // Tickets are then set to the base 5 plus any active increase: an increase of 3 gives
            // 8.
            UpdateMiniGameBoosterPlayerData();
            MinigameBooster boost = GetActiveMiniGameBooster(BoosterID.increase_max_ticket);

            if (boost != null)
            {
                SaveManager.playerData.totalTickets = 5 + (int)boost.amount;
            }
            else
            {
                SaveManager.playerData.totalTickets = 5;
            }

            WMiniGame windowMiniGame = Singleton<Core>.Instance.windowManager.GetWindowController<WMiniGame>();
            if (windowMiniGame != null)
                windowMiniGame.RefreshTime();

            return true;
        }
        else if (item == BoosterID.increase_max_ticket.ToString())
        {
            // Each purchase adds its own booster entry and raises tickets by the amount at once.
            // GetActiveMiniGameBooster later returns only the first entry with a given id.
            SaveManager.playerData.minigameBoosters.Add(new MinigameBooster(BoosterID.increase_max_ticket, BoosterType.OffWhenTimeEnd, amount, endDate));
            SaveManager.playerData.totalTickets += (int)amount;

            WMiniGame windowMiniGame = Singleton<Core>.Instance.windowManager.GetWindowController<WMiniGame>();
            if (windowMiniGame != null)
            {
                // The booster statics and the window refresh run only while a WMiniGame controller
                // exists; otherwise only the save data changes.
                UpdateBoosterEffect();
                windowMiniGame.RefreshTime();
                windowMiniGame.RefreshBoosterInfo();
            }

            return true;
        }
        else if (item == BoosterID.ticket_accelerator.ToString())
        {
            // Adds the accelerator entry. Its effect on the refill time is applied by
            // UpdateBoosterEffect, which here runs only when the window is present.
            SaveManager.playerData.minigameBoosters.Add(new MinigameBooster(BoosterID.ticket_accelerator, BoosterType.OffWhenTimeEnd, amount, endDate));

            WMiniGame windowMiniGame = Singleton<Core>.Instance.windowManager.GetWindowController<WMiniGame>();
            if (windowMiniGame != null)
            { 
                UpdateBoosterEffect();
                windowMiniGame.RefreshTime();
                windowMiniGame.RefreshBoosterInfo();
            }

            return true;
        }

        // Any other name returns false and leaves all state untouched.
        return false;
    }

    /// <summary>
    /// Removes boosters whose end condition has been met. The index advances only when nothing was
    /// removed, because RemoveAt shifts the next entry into the current slot.
    /// </summary>
    public static void UpdateMiniGameBoosterPlayerData()
    {
        int index = 0;
        while (SaveManager.playerData.minigameBoosters.Count > index)
        {
            bool isAmountEmpty = SaveManager.playerData.minigameBoosters[index].amount <= 0;

            bool isEndDateExpired;
            // Server time is preferred. Without it, the device clock converted to UTC is used, so
            // endDate is always compared as a UTC time.
            if (Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
            {
                isEndDateExpired = Singleton<Core>.Instance.timeManager.serverTime > SaveManager.playerData.minigameBoosters[index].endDate;
            }
            else
            {
                isEndDateExpired = TimeZoneInfo.ConvertTimeToUtc(DateTime.Now) > SaveManager.playerData.minigameBoosters[index].endDate;
            }

            // OffWhenTimeEndOrCountEmpty ends on either condition, OffWhenCountEmpty ends when the
            // amount reaches 0 or below, and OffWhenTimeEnd ends on expiry. A booster of any other
            // type is kept.
            if (SaveManager.playerData.minigameBoosters[index].boosterType == BoosterType.OffWhenTimeEndOrCountEmpty && (isAmountEmpty || isEndDateExpired))
            {
                SaveManager.playerData.minigameBoosters.RemoveAt(index);
            }
            else if (SaveManager.playerData.minigameBoosters[index].boosterType == BoosterType.OffWhenCountEmpty && isAmountEmpty)
            {
                SaveManager.playerData.minigameBoosters.RemoveAt(index);
            }
            else if (SaveManager.playerData.minigameBoosters[index].boosterType == BoosterType.OffWhenTimeEnd && isEndDateExpired)
            {
                SaveManager.playerData.minigameBoosters.RemoveAt(index);
            }
            else
            {
                index++;
            }
        }
    }

    /// <summary>
    /// Copies active boosters into the WMiniGame statics: the ticket maximum becomes 5 plus the
    /// increase amount, and the refill time becomes 7200 seconds times the accelerator amount, so
    /// an amount of 0.5 gives 3600. Without a matching booster the static keeps its previous value.
    /// </summary>
    public static void UpdateBoosterEffect()
    {
        MinigameBooster increaseMaxTicketBooster = GetActiveMiniGameBooster(BoosterID.increase_max_ticket);
        if (increaseMaxTicketBooster != null)
        {
            WMiniGame.currentMaxTicket = 5 + (int)increaseMaxTicketBooster.amount;
        }

        MinigameBooster ticketAcceleratorBooster = GetActiveMiniGameBooster(BoosterID.ticket_accelerator);
        if (ticketAcceleratorBooster != null)
        {
            WMiniGame.currentTotalSecondNeededToRefill = (int)(7200f * ticketAcceleratorBooster.amount);
        }

        // The clamp comes after both updates, so tickets never exceed the maximum that was just
        // set.
        SaveManager.playerData.totalTickets = Math.Min(SaveManager.playerData.totalTickets, WMiniGame.currentMaxTicket);
    }

    public static MinigameBooster GetActiveMiniGameBooster(BoosterID boosterID)
    {
        // Returns the first booster with this id, without checking expiry. Callers prune with
        // UpdateMiniGameBoosterPlayerData first when expiry matters. Returns null when none
        // exists.
        return SaveManager.playerData.minigameBoosters.Find(boost => boost.boosterID == boosterID);
    }

    /// <summary>
    /// Turns one reward text into RegularData records, usually one, several for split materials or
    /// rolled items and boosters. The format decides how the amount is read. The name then chooses
    /// a branch, and each branch sets the type, display name, texture name and, where needed, the
    /// idx or additionalData that AddRegular reads.
    /// </summary>
    public static List<RegularData> ParseRegular(string regularItemText, ParseRegularFormat type = ParseRegularFormat.NormalWithAmount, ParseRegularParams parms = null)
    {
        // The text is lowercased first, so every comparison below uses lowercase names, and the
        // error message at the end shows the lowercased text.
        regularItemText = regularItemText.ToLower();

        int amount = 1;
        string name = string.Empty;
        if (parms == null)
            parms = new ParseRegularParams();
        switch (type)
        {
            case ParseRegularFormat.NormalWithAmount:
                // "25 gem" gives amount 25 and name "gem". Text without a space throws, because
                // Substring gets a length of -1.
                amount = int.Parse(regularItemText.Substring(0, regularItemText.IndexOf(' ')));
                name = regularItemText.Substring(regularItemText.IndexOf(' ') + 1);
                break;

            case ParseRegularFormat.NormalWithAmountPlus:
                // "gem + 25" splits on '+', giving amount 25 and name "gem" after trimming.
                string[] split = regularItemText.Split('+');
                amount = int.Parse(split[1].Trim());
                name = split[0].Trim();
                break;

            default:
                // Any other format, including Normal and Chest, uses the whole text as the name
                // with an amount of 1.
                name = regularItemText;
                break;
        }

        List<RegularData> rewards = new List<RegularData>();

        // Looked up now by full lowercase name, but read only by the amulet branch for its idx.
        var booster = BoosterData.Instance.Rows.FirstOrDefault(data => data._Name.ToLower().Equals(name));

        // Exact names are checked before the substring tests. Because of this order, a name
        // containing "decor", "chest" or "blueprint" is handled by those branches before the item
        // table is searched.
        if (name.Equals("money"))
        {
            rewards.Add(new RegularData { type = RegularType.Money, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("gem"))
        {
            rewards.Add(new RegularData { type = RegularType.Gem, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("experience") || name.Equals("exp"))
        {
            rewards.Add(new RegularData { type = RegularType.Experience, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("energy"))
        {
            rewards.Add(new RegularData { type = RegularType.Energy, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("social energy"))
        {
            rewards.Add(new RegularData { type = RegularType.SocialEnergy, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("ticket"))
        {
            rewards.Add(new RegularData { type = RegularType.Ticket, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("influence"))
        {
            rewards.Add(new RegularData { type = RegularType.Influence, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("storage"))
        {
            rewards.Add(new RegularData { type = RegularType.Storage, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name) });
        }
        else if (name.Equals("materials"))
        {
            List<String> materialBonus = new List<String>(new String[]{"lumber", "nails", "brick", "paint", "iron" });

			// Removes random kinds until materialKinds remain: materialKinds 3 removes two,
			// leaving three entries that each get the full amount. A value of 5 or more removes
			// none, and the reward falls through to one aggregate "Materials" entry, which
			// AddRegular expands into all five materials.
			for (int i = 5; i > parms.materialKinds; i--) 
			{
				int index = UnityEngine.Random.Range (0, materialBonus.Count);
				materialBonus.RemoveAt (index);
			}

			if (materialBonus.Count < 5) {
				for (int i = 0; i < materialBonus.Count; i++) {
					rewards.Add (new RegularData { type = RegularType.Material, amount = amount, name = materialBonus [i].ToTitleCase (), texture = materialBonus [i] });
				}
			} else {
				rewards.Add (new RegularData { type = RegularType.Material, amount = amount, name = "Materials", texture = "materials" });
			}

        }
        else if (name.Contains("decor"))
        {
            // Expects "decor <room> <category> <option>". The snake_case room becomes a RoomID and
            // the category becomes its position in DECOR_NAMES for that room. The record name
            // stores the three numbers separated by spaces for AddRegular to split, and the amount
            // is always 1.
            string[] words = name.Split(' ');

            int roomID = (int)Enum.Parse(typeof(RoomID), SnakeCaseToPascalCase(words[1].ToLower()));

            var decorIndex = DecorManager.DECOR_NAMES[roomID].IndexOf(words[2].ToLower());
            var optionsIndex = int.Parse(words[3]);

            rewards.Add(new RegularData { type = RegularType.Decor, amount = 1, name = roomID + " " + decorIndex + " " + optionsIndex, texture = "icon-" + DecorManager.DECOR_NAMES[roomID][decorIndex] + "_" + optionsIndex + "_icon" });
        }
        else if (name.Contains("chest"))
        {
            // The text before the first space is the chest name. A "_N" part sets the chest level
            // from the second underscore segment, so "x_2" gives 2; otherwise the level is 0. The
            // texture is built from the full name.
            string itemName = name.Substring(0, name.IndexOf(' '));
            int chestLevel = 0;
            if (itemName.Contains("_"))
            {
                string[] tempName = itemName.Split('_');
                chestLevel = Int32.Parse(tempName[1]);
            }
            rewards.Add(new RegularData { type = RegularType.Chest, amount = amount, name = itemName.ToTitleCase(), texture = TitleCaseToSnakeCase(name), additionalData = chestLevel.ToString() });
        }
        else if (name.Contains("blueprint"))
        {
            // Spaces become underscores, and the first letter and each letter after an underscore
            // are capitalised, so "ab cd" becomes "Ab_Cd". That is parsed case-sensitively as a
            // BluePrintId and shown as "Ab Cd".
            string tempBluePrintName = name.Replace(" ", "_");
            string bluePrintName = string.Empty;
            for (int index = 0; index < tempBluePrintName.Length; index++)
            {
                if (index == 0)
                {
                    bluePrintName += tempBluePrintName[index].ToString().ToUpper();
                }
                else if (tempBluePrintName[index - 1] == '_')
                {
                    bluePrintName += tempBluePrintName[index].ToString().ToUpper();
                }
                else
                {
                    bluePrintName += tempBluePrintName[index];
                }
            }

            int blueprintId = (int)(BluePrintId)Enum.Parse(typeof(BluePrintId), bluePrintName);

            rewards.Add(new RegularData { idx = blueprintId, type = RegularType.Blueprint, amount = amount, name = bluePrintName.Replace("_", " "), texture = TitleCaseToSnakeCase(name) });
        }
        else if (ItemCollection.Instance.Rows.FirstOrDefault(data => data._Name.ToLower() == name.ToLower()) != null)
        {
			// The item table match above ignores case. idx is the row id found by GetItemIDByName,
			// which AddRegular uses as the itemCollection index.
			rewards.Add(new RegularData{ type = RegularType.Item, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name), idx = GetItemIDByName(name.ToTitleCase())});
        }
        else if (name.EndsWith("package"))
        {
            // Underscores become spaces and the words are title-cased before an exact match on the
            // row name. Without a match, the entry keeps the derived name and texture but has no
            // package id set.
            string packageName = name.Replace('_', ' ').ToTitleCase();
            PackageListRow package = PackageList.Instance.Rows.Find(x => x._Name == packageName);
            if(package != null)
                rewards.Add(new RegularData { type = RegularType.Package, amount = amount, name = package._Name, texture = package._Sprite, idx = package._Id });
            else
                rewards.Add(new RegularData { type = RegularType.Package, amount = amount, name = packageName, texture = name.ToLower().Replace(" ", "_") });
        }      
		else if (name.EndsWith("item"))
		{
			int rarity = -1;

			// "uncommon" is tested before "common" because it contains "common".
			if (name.Contains("uncommon"))
				rarity = 1;
			else if (name.Contains("common"))
				rarity = 0;
			else if (name.Contains("rare"))
				rarity = 2;
			else if (name.Contains("epic"))
				rarity = 3;

			// Rolls amount separate items of the rarity, each worth 1. A repeat replaces the
			// existing entry with its amount increased, so three rolls of the same item give one
			// entry with amount 3.
			for (int i = 0; i < amount; i++) {
				var itemName = GetRandomItem((ItemRarityID)rarity);
				// used to increase the same item's amount if applicable
				int existDataIndex = rewards.FindIndex (data2 => data2.name.Equals (itemName));
				RegularData data = new RegularData {
					type = RegularType.Item,
					amount = 1,
					name = itemName,
					texture = TitleCaseToSnakeCase (itemName),
					idx = GetItemIDByName (itemName)
				};

				if (existDataIndex != -1) {
					data.amount = data.amount + rewards [existDataIndex].amount;
				}
				if (existDataIndex == -1) {
					rewards.Add (data);
				} else {
					rewards [existDataIndex] = data;
				}
			}


		}
        else if (name.Equals("booster"))
        {
            List<BoosterDataRow> boosters;
            int count = amount;

            if (type.Equals(ParseRegularFormat.Chest))
            {
                // In Chest format only non-variation boosters whose price type equals
                // parms.boosterMaxPriceType and whose price is at most boosterMaxPrice qualify.
                // Other formats allow every non-variation booster.
                boosters = BoosterData.Instance.Rows.Where(data => !data._IsVariation && parms.boosterMaxPriceType.Equals(data._PriceType) ? parms.boosterMaxPrice >= data._Price : false).ToList();
            }
            else
            {
                boosters = BoosterData.Instance.Rows.Where(data => !data._IsVariation).ToList();
            }

            for (int i = 0; i < count; i++)
            {
                // Each roll picks uniformly, and repeats are merged into one entry as with items.
                // The records use the Amulet type, so AddRegular adds them to currentAmulet.
                int rand = UnityEngine.Random.Range(0, boosters.Count);
                int existDataIndex = rewards.FindIndex (data2 => data2.name.Equals (boosters [rand]._Name));
                RegularData data = new RegularData {
                    type = RegularType.Amulet,
                    amount = 1,
                    name = boosters [rand]._Name,
                    texture = TitleCaseToSnakeCase (boosters [rand]._Name),
                    idx = boosters [rand]._Idx
                };
                if (existDataIndex != -1) {
                    data.amount = data.amount + rewards [existDataIndex].amount;
                }
                if (existDataIndex == -1) {
                    rewards.Add (data);
                } else {
                    rewards [existDataIndex] = data;
                }
            }
         
        }
        else if (name.StartsWith("cat_item "))
        {
            // Drops the nine-character "cat_item " prefix. What remains is "<category> <option>
            // <extra>", and extra is kept in additionalData.
            string sliceName = name.Substring(9);
            string[] words = sliceName.Split(' ');

            string categoryName = words[0];
            int optionsIdx = int.Parse(words[1]);

            // The outfit row is matched on lowercase type and option index.
            string name2 = CatOutfit.Instance.Rows.FirstOrDefault(data => data._Type.ToLower().Equals(categoryName) && data._OptionsIdx == optionsIdx)._Name;

            rewards.Add(new RegularData { type = RegularType.PetItem, amount = amount, name = name2, texture = categoryName + "_" + optionsIdx + "_icon", additionalData = words[2].ToString() });
        }
        else if (name.EndsWith(" icon"))
        {
            // Expects "<type> <option> icon". The outfit name is found by a case-insensitive type
            // match, and the texture joins the words with underscores.
            string[] words = name.Split(' ');
            string n = CatOutfit.Instance.Rows.FirstOrDefault(row => row._Type.Equals(words[0], StringComparison.OrdinalIgnoreCase) && row._OptionsIdx == int.Parse(words[1]))._Name;

            rewards.Add(new RegularData { type = RegularType.PetItem, amount = amount, name = n, texture = name.Replace(' ', '_') });
        }
        else if (name.Equals("ads_free_gift"))
        {
            // Rewards for this name come from AdsFreeGift, which receives the parsed amount.
            rewards.AddRange(AdsFreeGift.Instance.GetReward(amount));
        }
        else if (Enum.GetNames(typeof(AmuletID)).Any(itemName => itemName.Equals(name.RemoveSpacesAndAposthropes(), StringComparison.OrdinalIgnoreCase)))
        {
            // The name matched AmuletID after spaces, underscores and apostrophes were removed.
            // idx comes from the booster row found at the top by full name.
            rewards.Add(new RegularData { type = RegularType.Amulet, amount = amount, name = name.ToTitleCase(), texture = TitleCaseToSnakeCase(name), idx = booster._Idx });
        }
        else
        {
            // Names that no branch recognises throw, with the lowercased text in the message.
            throw new Exception("Reward Not Found!\nReward Text: " + regularItemText);
        }

        return rewards;
    }

    /// <summary>
    /// Parses each text with the single-text overload and merges records that share both type and
    /// name by summing their amounts, keeping the texture, idx and additionalData of the latest
    /// record. The default format here is Normal, so "25 gem" is read as one whole name unless a
    /// format is passed.
    /// </summary>
    public static List<RegularData> ParseRegular(List<string> regularItemText, ParseRegularFormat type = ParseRegularFormat.Normal, ParseRegularParams parms = null)
    {
        List<RegularData> parsedRegulars = new List<RegularData>();

        foreach (var text in regularItemText)
        {
            var rewards = Utilities.ParseRegular(text, type, parms);
            foreach (var reward in rewards)
            {
                var dataIndex = parsedRegulars.FindIndex(data => data.type.Equals(reward.type) && data.name.Equals(reward.name));
                if (dataIndex == -1)
                {
                    parsedRegulars.Add(reward);
                }
                else
                {
                    parsedRegulars[dataIndex] = new RegularData {type = reward.type, name = reward.name, amount = reward.amount + parsedRegulars[dataIndex].amount, texture = reward.texture, idx = reward.idx, additionalData = reward.additionalData};
                }
            }
        }

        return parsedRegulars;
    }

    /// <summary>
    /// Grants each reward by type: currencies and experience through the Core managers, blueprints,
    /// items and amulets into the playerData counters, storage and materials through the storage
    /// manager, and decor through the decor manager. Types without a case, including Energy and
    /// MaxEnergy, change nothing. Item and amulet gains are collected into one tooltip, and
    /// packages are queued and opened once the loop ends.
    /// </summary>
    public static void AddRegular(List<RegularData> rewards, bool useAnim = true, Vector2 pos = default(Vector2))
    {
        List<int> itemPackage = new List<int>();
        // Starts as null. C# string concatenation treats null as empty, so the first append works.
        String rColor = null;
        for (int i = 0; i < rewards.Count; i++)
        {
            RegularData data = rewards[i];
            switch (data.type)
            {
                case RegularType.Money:
                    Singleton<Core>.Instance.coinsManager.Add(rewards[i].amount, useAnim);
                    break;

                case RegularType.Gem:
                    Singleton<Core>.Instance.gemsManager.Add(rewards[i].amount, useAnim);
                    break;

                case RegularType.Experience:
                    Singleton<Core>.Instance.expManager.Add(rewards[i].amount, useAnim);
                    break;

                case RegularType.Decor:
                    // Splits the "room category option" numbers that the decor branch of
                    // ParseRegular writes.
                    string[] idxs = rewards[i].name.Split(' ');
                    var roomIdx = int.Parse(idxs[0]);
                    var categoryIdx = int.Parse(idxs[1]);
                    var optionIdx = int.Parse(idxs[2]);
                    Singleton<Core>.Instance.decorManager.Buy(roomIdx, categoryIdx, optionIdx);

                    // Prestige experience is added only when the decor belongs to the current room
                    // and the DecorScene is active.
                    if (roomIdx == SaveManager.playerData.currentRoom)
                    {
                        if (SceneManager.GetActiveScene().name == "DecorScene")
                        {
                            var dat = DecorData.Instance.Rows.FirstOrDefault(x => x._CategoryIdx == categoryIdx && x._OptionsIdx == optionIdx && x._RoomIdx == SaveManager.playerData.currentRoom);
                            Singleton<Core>.Instance.expManager.Add(dat._Prestige, true);
                        }
                    }

                    break;

                case RegularType.Blueprint:
                    // blueprintOwned is indexed by the BluePrintId value that ParseRegular stores
                    // in idx.
                    SaveManager.playerData.blueprintOwned[rewards[i].idx] += rewards[i].amount;
                    break;

                case RegularType.Storage:
                    Singleton<Core>.Instance.storageManager.ExpandStorage(rewards[i].amount, false, useAnim);
                    break;

                case RegularType.Material:
                    // special case for materials (reward of materials e.g. materials: 72-156)
                    if (rewards[i].name.Equals("Materials", StringComparison.OrdinalIgnoreCase))
                    {
                        // The aggregate reward adds the full amount to each of the five
                        // MaterialType values, 0 through 4.
                        for (int j = 0; j < 5; j++)
                        {
                            Singleton<Core>.Instance.storageManager.AddItem (StorageItemType.Material, ((MaterialType)j).ToString(), rewards [i].amount, j, useAnim);
                        }
                    }
                    else
                    {
                            // A single material is added by its display name and the idx on the
                            // record.
                            Singleton<Core>.Instance.storageManager.AddItem (StorageItemType.Material, rewards [i].name, rewards [i].amount, rewards [i].idx, useAnim);
                    }
                    break;

                case RegularType.Item:
                    SaveManager.playerData.itemCollection[rewards[i].idx] += rewards[i].amount;
                    // Appends "+", the icon tag and the amount; items and amulets are the only
                    // types that feed the tooltip.
                    rColor += "+" + GetIcon(rewards[i].texture) + rewards[i].amount;
			
                    break;

                case RegularType.Amulet:
                    SaveManager.playerData.currentAmulet[rewards[i].idx] += rewards[i].amount;
                    rColor += "+" + GetIcon(rewards[i].texture) + rewards[i].amount;
                    break;

                case RegularType.Package:
                    int id = rewards[i].idx;
                    // A package reward queues its id once per unit of amount, so two of a package
                    // queue it twice.
                    for(int j = 0; j < rewards[i].amount; j++)
                    {
                        itemPackage.Add(id);
                    }
                        
                    break;
                case RegularType.Energy:
                    break;

                case RegularType.MaxEnergy:
                    break;
            }

            // A newline follows every entry except the last, even for types that added no text, so
            // blank lines can appear in the tooltip.
            if (i < rewards.Count - 1)
            {
                rColor += "\n";
            }
        }

        // The tooltip appears only when animation is on and at least one item or amulet added
        // text.
        if (!string.IsNullOrEmpty(rColor) && useAnim)
        {
            Singleton<Core>.Instance.tooltipManager.ShowGotSomethingText(rColor, pos, Color.green, 28, 4.0f);
        }

        if (itemPackage.Count > 0)
        {
            // Opens the first queued package and passes the rest along as its queue.
            Utilities.OpenPackage(itemPackage);
        }
    }

    /// <summary>
    /// The position is not forwarded, so the list overload uses the default zero vector.
    /// </summary>
    public static void AddRegular(RegularData reward, bool useAnim = true)
    {
        var list = new List<RegularData>();
        list.Add(reward);
        AddRegular(list, useAnim);
    }

    public static Transform FindDeepChild(this Transform aParent, string aName)
    {
        // Transform.Find checks direct children first. The search then recurses depth-first
        // through each child in sibling order and returns the first match, or null when nothing
        // matches.
        var result = aParent.Find(aName);
        if (result != null)
            return result;
        foreach (Transform child in aParent)
        {
            result = child.FindDeepChild(aName);
            if (result != null)
                return result;
        }
        return null;
    }

    /// <summary>
    /// Only Money, Gem, Experience and Material are deducted. Every other type is passed over
    /// without effect.
    /// </summary>
    public static void SubtractRegular(List<RegularData> items)
    {
        foreach (var item in items)
        {
            switch (item.type)
            {
                case RegularType.Money:
                    Singleton<Core>.Instance.coinsManager.Subtract(item.amount);
                    break;

                case RegularType.Gem:
                    Singleton<Core>.Instance.gemsManager.Subtract(item.amount);
                    break;

                case RegularType.Experience:
                    Singleton<Core>.Instance.expManager.Subtract(item.amount);
                    break;

                case RegularType.Material:
                    Singleton<Core>.Instance.storageManager.RemoveItem(StorageItemType.Material, item.name, item.amount);
                    break;
            }
        }
    }

    public static void SubtractRegular(RegularData reward)
    {
        SubtractRegular(new List<RegularData> { reward });
    }

    /// <summary>
    /// Returns the current holding for a reward's type, so a cost can be compared against it.
    /// Storage returns the capacity, and unsupported types return -1.
    /// </summary>
    public static double GetRegularOwned(RegularData data)
    {
        switch (data.type)
        {
            case RegularType.Money:
                return Singleton<Core>.Instance.coinsManager.GetValue();

            case RegularType.Gem:
                return Singleton<Core>.Instance.gemsManager.GetValue();

            case RegularType.Experience:
                return Singleton<Core>.Instance.expManager.GetValue();

            case RegularType.Storage:
                return Singleton<Core>.Instance.storageManager.GetCapacity();

            case RegularType.Material:
                return Singleton<Core>.Instance.storageManager.GetItemCount(StorageItemType.Material, data.name);

            default:
                return -1;
        }
    }

    /// <summary>
    /// Shrinks the image to fit the box and never enlarges it. The sprite's aspect ratio decides
    /// which side limits the size. With a 100×100 box, a sizeDelta of 200×100 and a sprite aspect
    /// of 2 (at least 1), the scale is 100 / 200 = 0.5, giving 100×50. The ratio comes from the
    /// sprite bounds, but the size comes from sizeDelta.
    /// </summary>
    public static void FitImageIntoRect(this Image img, int maxWidth, int maxHeight)
    {
        float rectRatio = (float)maxWidth/maxHeight;
        float imgRatio = img.sprite.bounds.size.x/ img.sprite.bounds.size.y;
        float scale = 1;

        if(imgRatio>= rectRatio)
        {
            if(maxWidth < img.rectTransform.sizeDelta.x)
            {
                scale = maxWidth / img.rectTransform.sizeDelta.x;
            }
           
        }else
        {
            if (maxHeight < img.rectTransform.sizeDelta.y)
            {
                scale = maxHeight / img.rectTransform.sizeDelta.y;
            }
           
        }

        float newWidth = img.rectTransform.sizeDelta.x * scale;
        float newHeight = img.rectTransform.sizeDelta.y * scale;
        img.rectTransform.sizeDelta = new Vector2(newWidth, newHeight);
    }

    public static void TweenPunchScaleButton(Transform tr)
    {
        // Endless DOTween punch: a 7% scale punch over 1.5 seconds with vibrato 0 and elasticity
        // 1, repeating forever because loops is -1. The tween is not returned to the caller.
        tr.DOPunchScale(Vector3.one * 0.07f, 1.5f, 0, 1.0f).SetLoops(-1).SetEase(Ease.InBack);
    }

    /// <summary>
    /// Counts set bits: 13 (binary 1101) gives 3. Zero and negative values give 0, because the loop
    /// runs only while the value is positive.
    /// </summary>
    public static int BitCount(int value)
    {
        int cnt = 0;
        while (value > 0)
        {
            if ((value & 1) == 1) cnt++;

            value >>= 1;
        }

        return cnt;
    }

    /// <summary>
    /// Maps a name or role alias to a CharacterID, ignoring case. Several aliases share one id, and
    /// both "korean girl" and "nurse" give Korean. Unknown text gives CharacterID.None.
    /// </summary>
    public static CharacterID GetCharacterIDbyName(string name)
    {
        switch (name.ToLower())
        {
            case "mary":
                return CharacterID.Mary;

            case "emma":
                return CharacterID.Emma;

            case "willy":
                return CharacterID.Willy;

            case "ben":
            case "man":
            case "benji":
                return CharacterID.Benji;

            case "ryan":
            case "carpenter":
                return CharacterID.Ryan;

            case "mark":
            case "gyl":
                return CharacterID.Gyl;

            case "mayor":
            case "oil tycoon":
                return CharacterID.Mayor;

            case "young man":
            case "super sleuth":
            case "detective":
                return CharacterID.Actor;

            case "famous model":
            case "model":
            case "socialite":
            case "princess":
            case "charlotte":
                return CharacterID.FamousModel;

            case "korean girl":
            case "woman":
            case "actress":
            case "charlene":
                return CharacterID.Korean;

            case "business man":
            case "businessman":
            case "male adult":
            case "adult man":
            case "career man":
                return CharacterID.BusinessMan;

            case "journalist":
            case "novelist":
                return CharacterID.Novelist;

            case "grandma":
            case "old woman":
                return CharacterID.Grandma;

            case "scientist":
            case "professor":
                return CharacterID.Scientist;

            case "boy":
            case "young boy":
            case "kid":
            case "little boy":
            case "hardy boys":
                return CharacterID.LittleBoy;

            case "rory":
                return CharacterID.Rory;

            case "sports-man":
            case "athlete":
            case "sportsman":
            case "repairman":
                return CharacterID.Sportsman;

            case "business woman":
            case "female adult":
            case "adult woman":
            case "career woman":
                return CharacterID.BusinessWoman;

            case "rich man":
            case "wealthy man":
            case "old man":
                return CharacterID.RichMan;

            case "rich woman":
            case "wealthy woman":
                return CharacterID.RichWoman;

            case "wealthy prince":
            case "prince":
            case "irish prince":
                return CharacterID.RichPrince;

            case "nurse":
                return CharacterID.Korean;

            case "rapper":
            case "actor":
                return CharacterID.AfricanAmerican;

            case "young girl":
			case "playful kid":
            case "little girl":
            case "young woman":
            case "hardy girls":
                return CharacterID.LittleGirl;

            case "lawyer":
            case "psychologist":
                return CharacterID.Attorney;

            case "food critic":
                return CharacterID.FoodCritic;
                
            default:
                return CharacterID.None;
        }
    }

    /// <summary>
    /// The operator text must match exactly. Any other string, including an empty one, throws.
    /// CheckRequirements passes an empty operator when a value has no operator word.
    /// </summary>
    public static bool CompareIntByStringOperator(int val1, int val2, string op)
    {
        if (op == "=")
        {
            return val1 == val2;
        }
        else if (op == ">")
        {
            return val1 > val2;
        }
        else if (op == "<")
        {
            return val1 < val2;
        }
        else if (op == ">=")
        {
            return val1 >= val2;
        }
        else if (op == "<=")
        {
            return val1 <= val2;
        }
        else if (op == "!=")
        {
            return val1 != val2;
        }

        throw new Exception("Requirement for decor_bought operator not found. operator: " + op);
    }

    /// <summary>
    /// Checks one requirement string against the game state for the given room. Special keywords
    /// are handled first. Other strings have the form "type:value", where the value is a plain
    /// number, "op number", or a form specific to the type.
    /// </summary>
    public static bool CheckRequirements(int roomIdx, string requirement)
    {
        if (String.IsNullOrEmpty(requirement))
        {
            return true;
        }

        // The result starts true, and each case below ANDs its own check into it.
        bool condMet = true;

        if (requirement.Equals("ALWAYS_UNLOCKED"))
        {
            return true;
        }

        if (requirement.Equals("CHECK_FROM_CODE") || requirement.Equals("ALWAYS_LOCKED"))
        {
            return false;
        }

        if (requirement.Equals("EVENT_ACTIVE"))
        {
            bool eventDataExist = WEvent.gameEvent != null;
            return WEvent.isEventActive() && eventDataExist;
        }

        // split condition seperated by :
        string[] requirementCheck = requirement.Split(':');

        // get the condition name
        var conditionType = requirementCheck[0].ToLower();
        // Takes the text after the first colon. A string without a colon throws here, and text
        // after a second colon is dropped.
        var conditionValue = requirementCheck[1];

        // get condition value
        int operandNumber;
        // Succeeds only when the whole value is a number, as in "dialogue_shown:12". Otherwise the
        // operand stays 0.
        int.TryParse(conditionValue, out operandNumber);

        // optional operator
        string[] condition = conditionValue.Split(' ');
        string checkOperator = string.Empty;
        // A two-word value "op number" sets both: ">= 3" gives operator ">=" and operand 3. Cases
        // that read checkOperator need this form, or CompareIntByStringOperator throws on the
        // empty operator. Three-word values are split by their own cases.
        if (condition.Length == 2)
        {
            checkOperator = condition[0];
            int.TryParse(condition[1], out operandNumber);
        }

        int decorIndex = 0;
        int optionsIndex = 0;

        switch (conditionType)
        {
            case "seasonal_event_active":
                // The event's requiredPrefab must equal the whole value.
                condMet &= WEvent.isEventActive() && WEvent.gameEvent != null && WEvent.gameEvent.requiredPrefab == conditionValue;
                break;
            case "force_decor":
                
                // The value is a snake_case room name. The check passes only when the room being
                // checked is that room.
                var forceRoomIdx = (int)Enum.Parse(typeof(RoomID), SnakeCaseToPascalCase(conditionValue.ToLower()));
                condMet &= roomIdx == forceRoomIdx;
                break;
            case "currentscene":
                condMet &= SceneManager.GetActiveScene().name.Equals(conditionValue, StringComparison.OrdinalIgnoreCase);
                break;
            case "dialogue_shown":
                condMet &= Singleton<Core>.Instance.dialogueManager.IsDialogueShown(operandNumber);
                break;
            case "game_version":
                condMet &= Application.version.Equals(conditionValue);
                break;
            case "match3_mode":
                condMet &= Core.M3GameMode.ToString().Equals(conditionValue, StringComparison.OrdinalIgnoreCase);
                break;
            case "decor_use":
                // Value "<category> <op> <n>": the category's level must satisfy the comparison,
                // and the bought mask must have the bit for that level set. Switch sections share
                // one scope, so the cases below reuse splitVal, decorIndex2, value and check
                // without declaring them again.
                var splitVal = conditionValue.Split(' ');
                var decorIndex2 = DecorManager.DECOR_NAMES[roomIdx].IndexOf(splitVal[0].ToLower());
                var value = SaveManager.playerData.decorItemLevel[roomIdx][decorIndex2];
                bool check = TestBinaryIntValue(SaveManager.playerData.decorItemBought[roomIdx][decorIndex2], SaveManager.playerData.decorItemLevel[roomIdx][decorIndex2]);
                operandNumber = int.Parse(splitVal[2]);
                condMet &= CompareIntByStringOperator(SaveManager.playerData.decorItemLevel[roomIdx][decorIndex2], operandNumber, splitVal[1]) && check;
                break;
            case "decor_not_owned":
                // Value "<room> <category> <option>": passes when the option's bit is not set in
                // the bought mask of the named room.
                splitVal = conditionValue.Split(' ');
                var forceRoomIdx2 = (int)Enum.Parse(typeof(RoomID), SnakeCaseToPascalCase(splitVal[0].ToLower()));
                decorIndex2 = DecorManager.DECOR_NAMES[forceRoomIdx2].IndexOf(splitVal[1].ToLower());
                int.TryParse(splitVal[2], out value);
                check = TestBinaryIntValue(SaveManager.playerData.decorItemBought[forceRoomIdx2][decorIndex2], value);

                condMet &= !check;
                break;
            case "event":
                // Only "max_energy <op> <n>" is checked. Any other first word leaves the result
                // unchanged, and a missing event fails the check.
                splitVal = conditionValue.Split(' ');
                operandNumber = int.Parse(splitVal[2]);

                if (splitVal[0] == "max_energy")
                {
                    if (WEvent.gameEvent != null)
                    {
                        condMet &= CompareIntByStringOperator(WEvent.gameEvent.maxEnergy, operandNumber, splitVal[1]);
                    }
                    else
                    {
                        condMet = false;
                    }
                }
                break;
            case "decor_bought_variant":
                // Value "<category> <option>": the option must be owned in the checked room.
                splitVal = conditionValue.Split(' ');

                decorIndex = DecorManager.DECOR_NAMES[roomIdx].IndexOf(splitVal[0].ToLower());
                optionsIndex = int.Parse(splitVal[1]);
                condMet &= Singleton<Core>.Instance.decorManager.IsOwned(decorIndex, optionsIndex, (RoomID)roomIdx);
                break;
            case "decor_bought":
            case "decor_bought_in_category":
                // Both type names share the form "<category> <op> <n>". The count comes from
                // GetBoughtDecorCount with the category index only.
                splitVal = conditionValue.Split(' ');

                decorIndex = DecorManager.DECOR_NAMES[roomIdx].IndexOf(splitVal[0].ToLower());
                operandNumber = int.Parse(splitVal[2]);
                var val = Singleton<Core>.Instance.decorManager.GetBoughtDecorCount(decorIndex);
                condMet &= CompareIntByStringOperator(val, operandNumber, splitVal[1]);
                break;
            case "total_decor_crafted":
                var totalCrafted = 0;

                // Counts owned rows of this room whose currency is "craft". The built case below
                // does the same for "blueprint".
                for (int i = 0; i < DecorData.Instance.Rows.Count; i++)
                {
                    if (DecorData.Instance.Rows[i]._RoomIdx == roomIdx
                        && DecorData.Instance.Rows[i]._Currency == "craft"
                        && Singleton<Core>.Instance.decorManager.IsOwned(DecorData.Instance.Rows[i]._CategoryIdx,
                            DecorData.Instance.Rows[i]._OptionsIdx))
                    {
                        totalCrafted++;
                    }
                }

                condMet &= CompareIntByStringOperator(totalCrafted, operandNumber, checkOperator);
                break;
            case "total_decor_built":
                var totalBuilt = 0;

                for (int i = 0; i < DecorData.Instance.Rows.Count; i++)
                {
                    if (DecorData.Instance.Rows[i]._RoomIdx == roomIdx
                        && DecorData.Instance.Rows[i]._Currency == "blueprint"
                        && Singleton<Core>.Instance.decorManager.IsOwned(DecorData.Instance.Rows[i]._CategoryIdx,
                            DecorData.Instance.Rows[i]._OptionsIdx))
                    {
                        totalBuilt++;
                    }
                }

                condMet &= CompareIntByStringOperator(totalBuilt, operandNumber, checkOperator);
                break;
            case "decor_category_unlocked":
                decorIndex = DecorManager.DECOR_NAMES[roomIdx].IndexOf(conditionValue.ToLower());
                // Checks whether option 0 of the category is unlocked.
                condMet &= Singleton<Core>.Instance.decorManager.IsUnlocked(roomIdx, decorIndex, 0);
                break;
            case "total_decor_bought":
                condMet &= CompareIntByStringOperator(Singleton<Core>.Instance.decorManager.GetBoughtDecorCount((RoomID)roomIdx), operandNumber, checkOperator);
                break;
            case "session_play_count":
                condMet &= CompareIntByStringOperator(Singleton<Core>.Instance.hoGameplayManager.sessionPlayCount, operandNumber, checkOperator);
                break;
            case "total_logo_found":
                condMet &= CompareIntByStringOperator(SaveManager.playerData.totalLogoCollected, operandNumber, checkOperator);
                break;
            case "player_level":
                // Value "<room> <op> <n>", compared against the player level stored for the named
                // room.
                splitVal = conditionValue.Split(' ');
                var forceRoomIdx3 = (int)Enum.Parse(typeof(RoomID), SnakeCaseToPascalCase(splitVal[0].ToLower()));

                operandNumber = int.Parse(splitVal[2]);
                condMet &= CompareIntByStringOperator(SaveManager.playerData.playerLevel[forceRoomIdx3], operandNumber, splitVal[1]);
                break;
            case "item_col":
                // Passes when at least one of the named collection item is held; the value is used
                // as the item name as written.
                condMet &= Singleton<Core>.Instance.storageManager.GetItemCount(StorageItemType.ItemCollection, conditionValue) > 0;
                break;
			case "one_of_hint_owned":
				bool hintOwned = false;
				// Passes when any amulet count satisfies the comparison, stopping at the first
				// match. An empty amulet list fails.
				for (int ami = 0; ami < SaveManager.playerData.currentAmulet.Count; ami++) {
					hintOwned = CompareIntByStringOperator(SaveManager.playerData.currentAmulet[ami], operandNumber, checkOperator);
					if (hintOwned)
						break;
				}
				condMet &= hintOwned;
				break;
            case "gem_package_opened":
                var packageOpenCount = 0;
                // Sums the open counts of every package with a price above zero.
                List < PackageListRow > gemPackages = PackageList.Instance.Rows.FindAll(row => row._Price > 0);

                for (int idx = 0; idx < gemPackages.Count; idx++) {
                    packageOpenCount += SaveManager.playerData.packageOpenCount[gemPackages[idx]._Id];
                }

                condMet &= CompareIntByStringOperator(packageOpenCount, operandNumber, checkOperator);
                break;
            case "game_level":
                condMet &= CompareIntByStringOperator(SaveManager.playerData.currentLevelPlayed, operandNumber, checkOperator);
                break;
            case "minigame_level":
                condMet &= CompareIntByStringOperator(SaveManager.playerData.currentMinigameLevelPlayed, operandNumber, checkOperator);
                break;
            case "features_unlocked":
                // ParseEnum ignores case, so the value may be written in any case.
                condMet &= Singleton<Core>.Instance.featuresManager.IsUnlocked(Utilities.ParseEnum<FeaturesID>(conditionValue));
                break;
            case "not_in_cooldown":
                condMet &= !Singleton<Core>.Instance.cooldownManager.IsOnCooldown(Utilities.ParseEnum<CooldownID>(conditionValue));
                break;
            case "total_days_played":
                condMet &= CompareIntByStringOperator(Singleton<Core>.Instance.timeManager.GetTotalDaysPlayed(), operandNumber, checkOperator);
                break;
            case "ads_available":
                // This enum parse is case-sensitive, unlike the ParseEnum calls above.
                AdsID adsID = (AdsID)Enum.Parse(typeof(AdsID), conditionValue);
                condMet &= WrapperClass.IsAdReady(adsID, AdsTarget.None);
                break;
            case "chained_specialoffer":
                condMet &= Singleton<Core>.Instance.specialOfferManager.CheckForChainedSpecialOffer(operandNumber);
                break;
            // Unknown types are logged and fail.
            default:
                Debug.Log("Requirement not registered");
                condMet = false;
                break;
        }

        return condMet;
    }

    /// <summary>
    /// Returns the first requirement that fails, in list order, or null when all pass or the list
    /// is empty.
    /// </summary>
    public static string GetNotPassedRequirement(List<string> requirements, int roomIdx)
    {
        foreach (var requirement in requirements)
        {
            var check = CheckRequirements(roomIdx, requirement);
            if (!check)
                return requirement;
        }

        return null;
    }

    public static bool IsRoomUnlocked(int roomIdx)
    {
        // Uses the single requirement string from the room's RoomsList row.
        return CheckRequirements(roomIdx, RoomsList.Instance.Rows[roomIdx]._Requirement);
    }

    public static ItemCollectionRow GetItemCollectionByName(string name)
    {
        // Exact, case-sensitive match, returning null when absent. GetItemIDByName, by contrast,
        // ignores case.
        for (int i = 0; i < ItemCollection.Instance.Rows.Count; i++)
        {
            if(ItemCollection.Instance.Rows[i]._Name == name)
            {
                return ItemCollection.Instance.Rows[i];
            }
        }

        return null;
    }

    /// <summary>
    /// ANDs each requirement and stops at the first failure. A null or empty list passes.
    /// </summary>
    public static bool CheckRequirements(int roomIdx, List<string> requirements)
    {
        if (requirements == null || requirements.Count <= 0)
        {
            return true;
        }

        bool result = true;

        foreach (var requirement in requirements)
        {
            result &= CheckRequirements(roomIdx, requirement);
            if (!result)
            {
                break;
            }
        }

        return result;
    }

    public static _2dxFX_Shiny_Reflect AddShimmerEffect(GameObject go)
    {
        // Adds a new component on every call, so calling twice stacks two of them. The shared
        // material is loaded from Resources by path, and the "as" cast yields null if no Material
        // is found there.
        var shiny = go.AddComponent<_2dxFX_Shiny_Reflect>();
        shiny.ActiveChange = false;
        shiny.ForceMaterial = Resources.Load("Materials/Shimmer Shared") as Material;
        return shiny;
    }

    public static _2dxFX_GrayScale AddGrayscaleEffect(GameObject go)
    {
        var grayscale = go.AddComponent<_2dxFX_GrayScale>();
        grayscale.ActiveChange = false;
        grayscale.ForceMaterial = Resources.Load("Materials/Grayscale2dFx Shared") as Material;
        return grayscale;
    }

    public static void RemoveGrayscaleEffect(GameObject go)
    {
        var grayscale = go.GetComponent<_2dxFX_GrayScale>();
        if (grayscale != null)
        {
            // Unity's Destroy removes the component at the end of the frame, not immediately.
            GameObject.Destroy(grayscale);
        }
    }

    public static T Pop<T>(this List<T> list)
    {
        // The list is used as a stack whose top is the last element. An empty list throws
        // ArgumentOutOfRangeException.
        T top = list[list.Count - 1];
        list.RemoveAt(list.Count - 1);
        return top;
    }

    public static T Peek<T>(this List<T> list)
    {
        return list[list.Count - 1];
    }

    public static void setFullScreen(bool isFullScreen)
    {
        if (isFullScreen)
        {
            // Full screen uses the display's native size. Windowed mode uses a fixed 1024×600, and
            // the side cover is reset to the same size either way.
            Screen.SetResolution(Display.main.systemWidth, Display.main.systemHeight, true);
            Singleton<Core>.Instance.reSetSideCover(Display.main.systemWidth, Display.main.systemHeight);
        }
        else
        {
            Screen.SetResolution(1024, 600, false);
            Singleton<Core>.Instance.reSetSideCover(1024, 600);
        }
        var camMatchScreen = Camera.main.GetComponent<CameraOrtographicSizeMatchScreen>();
        if (camMatchScreen != null)
        {
            // Screen.SetResolution does not take effect at once, so the camera is resized 0.1
            // seconds later.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                camMatchScreen.resizeCamera();
            });
        }
    }

    public static Vector2 ToVector2(this string text)
    {
        // Expects "x,y" in invariant culture. A part that does not parse becomes 0, and text
        // without a comma throws.
        var values = text.Split(',');
        float.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x);
        float.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y);

        return new Vector2(x, y);

    }

    public static bool canBoughtDecor()
    {
        // Returns true at the first option in the current room that is unlocked, not owned and
        // affordable with the current coins.
        for (int j = 0; j < DecorManager.GetTotalDecorCount(SaveManager.playerData.currentRoom); j++)
        {
            var decorDataRows = Singleton<Core>.Instance.decorManager.DECOR_OPTIONS_COUNT[SaveManager.playerData.currentRoom][j].ToList();

            for (int k = 0; k < decorDataRows.Count; k++)
            {
                // Finds the option's data row by category, option and room; its price is checked
                // below.
                var row = DecorData.Instance.Rows.FirstOrDefault(data => data._CategoryIdx == j && data._OptionsIdx == decorDataRows[k] && data._RoomIdx == SaveManager.playerData.currentRoom);

                if (Singleton<Core>.Instance.decorManager.IsUnlocked(SaveManager.playerData.currentRoom, j, row._OptionsIdx)
                    && !Singleton<Core>.Instance.decorManager.IsOwned(j, row._OptionsIdx)
                    && Singleton<Core>.Instance.coinsManager.HasAmount(row._Price))
                {
                    return true;
                }
            }
        }


        return false;
    }

    /// <summary>
    /// span is from minus to. A positive span gives "ago" text and a negative span gives a
    /// countdown without it. Only the largest unit is shown, with minutes added to hours: 1 h 5 m
    /// gives "1h 5m ago", 2 d 3 h gives "2d ago", anything under a second gives "1s ago" and zero
    /// gives "current".
    /// </summary>
    public static string TimeFrom(DateTime from, DateTime to)
    {
        string ago = "ago", current = "current", d = "d", h = "h", m = "m", s = "s";
        string result = string.Empty;
        TimeSpan span = from.Subtract(to);

        if (span.Ticks == 0)
            result = current;
        else if (span.Days > 0)
            result = $"{span.Days}{d} {ago}";
        else if (span.Hours > 0)
            result = $"{span.Hours}{h} {span.Minutes}{m} {ago}";
        else if (span.Minutes > 0)
            result = $"{span.Minutes}{m} {ago}";
        else if (span.Seconds > 0)
            result = $"{span.Seconds}{s} {ago}";
        else if (span.Milliseconds > 0)
            result = $"{1}{s} {ago}";

        else if (span.Days < 0)
            result = $"{-span.Days}{d}";
        else if (span.Hours < 0)
            result = $"{-span.Hours}{h} {-span.Minutes}{m}";
        else if (span.Minutes < 0)
            result = $"{-span.Minutes}{m}";
        else if (span.Seconds < 0)
            result = $"{-span.Seconds}{s}";
        else if (span.Milliseconds < 0)
            result = $"{1}{s}";

        return result;
    }

    /// <summary>
    /// Hand-built JSON: a dictionary, read as Dictionary&lt;string, object&gt;, becomes an object,
    /// an IList an array, a string is quoted, a bool is lowercase and anything else uses ToString.
    /// For example {"a": [1, true]} gives {"a":[1,true]}. The escape mode writes \" for every
    /// quote, so the result can sit inside another string.
    /// </summary>
    public static string ConvertToJsonString(object data, bool addQuoteEscapes = false)
    {
        string json = string.Empty;
        if (data is IDictionary)
        {
            Dictionary<string, object> dict = data as Dictionary<string, object>;
            json += "{";
            List<string> keys = new List<string>(dict.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                if (i != 0) json += ",";
                if (addQuoteEscapes)
                {
                    json += string.Format("\\\"{0}\\\":{1}", keys[i], ConvertToJsonString(dict[keys[i]], addQuoteEscapes));
                }
                else
                {
                    json += string.Format("\"{0}\":{1}", keys[i], ConvertToJsonString(dict[keys[i]], addQuoteEscapes));
                }

            }
            json += "}";
        }
        else if (data is IList)
        {
            IList list = data as IList;
            json += "[";
            for (int i = 0; i < list.Count; i++)
            {
                if (i != 0) json += ",";
                json += ConvertToJsonString(list[i], addQuoteEscapes);
            }
            json += "]";
        }
        else if (data is string)
        {
            if (addQuoteEscapes)
                json += "\\\"" + data + "\\\"";
            else
                json += "\"" + data + "\"";
        }
        else if (data is bool)
        {
            json += ((bool)data) ? "true" : "false";
        }
        else
        {
            json += data.ToString();
        }

        return json;
    }

    /// <summary>
    /// Picks uniformly among items of the rarity whose required room is unlocked. An empty
    /// selection throws.
    /// </summary>
    public static string GetRandomItem(ItemRarityID rarity)
    {
        List<int> roomUnlocked = GetUnlockedRoomID();
        var itemArr = ItemCollection.Instance.Rows.Where(data => data._Rarity == (int)rarity && roomUnlocked.IndexOf(data._ReqRoom) > -1).ToList();
        var roll = UnityEngine.Random.Range(0, itemArr.Count);

        return itemArr[roll]._Name;
    }

    public static string GetRandomItem(ItemRarityID rarity, List<string> excludedItems)
    {
		ItemCollectionRow priorityItem = null;
        List<int> roomUnlocked = GetUnlockedRoomID();
        // Same base selection as the single-argument overload, before excluded names are removed.
        var itemArr = ItemCollection.Instance.Rows.Where(data => data._Rarity == (int)rarity && roomUnlocked.IndexOf(data._ReqRoom) > -1).ToList();
        itemArr = itemArr.Where(data =>
        {
            if (excludedItems.IndexOf(data._Name) > -1)
            {
                return false;
            }

            return true;
        }).ToList();

        // Half the time, a craft-needed material of this rarity is preferred, but only if it is
        // still in the filtered list.
        var neededMaterialArr = WCraft.GetNeededItemMaterial().FindAll(x=>x._Rarity == (int)rarity);
        if (neededMaterialArr.Count > 0)
        {
            ItemCollectionRow mList = neededMaterialArr[UnityEngine.Random.Range(0, neededMaterialArr.Count)];

            // The int Range excludes its upper bound, so this gives 0 or 1 with equal chance.
            if (UnityEngine.Random.Range(0, 2) == 1 && itemArr.IndexOf(mList) > -1)
            {
                priorityItem = mList;
            }
        }

        // Not found
        if (priorityItem == null)
        {
            // Falls back to a uniform pick among the remaining items; this throws if every item
            // was excluded.
            var roll = UnityEngine.Random.Range(0, itemArr.Count);
            priorityItem = itemArr[roll];
        }


        return priorityItem._Name;
    }

    /// <summary>
    /// Returns the index of every room whose unlocked flag is true, in ascending order.
    /// </summary>
    public static List<int> GetUnlockedRoomID()
    {
        List<int> roomUnlocked = new List<int>();
        for (int idx = 0; idx < SaveManager.playerData.roomUnlocked.Count; idx++)
        {
            if (SaveManager.playerData.roomUnlocked[idx])
            {
                roomUnlocked.Add(idx);
            }
        }

        return roomUnlocked;
    }

    public static int GetItemIDByName(string itemName)
    {
        // The name match ignores case.
        var itemData = ItemCollection.Instance.Rows.FirstOrDefault(data => data._Name.ToLower() == itemName.ToLower());
        return itemData._Id;
    }

    /// <summary>
    /// "5" returns 5, and "50-100" returns a value from 50 to 100 inclusive; the +1 is needed
    /// because the int Range excludes its upper bound.
    /// </summary>
    public static int GetAmountFromRange(string range)
    {
        if (range.IndexOf('-') == -1)
        {
            return Int32.Parse(range);
        }

        string[] rangeArr = range.Split('-');

        int lowerAmount = Int32.Parse(rangeArr[0]);
        int upperAmount = Int32.Parse(rangeArr[1]);

        return UnityEngine.Random.Range(lowerAmount, upperAmount + 1);
    }
}
