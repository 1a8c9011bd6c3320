/*
 * Static helpers for hidden-object rounds. They look up scene rows in the SceneInfo table by name
 * and turn a short mode code into a game mode and a search mode, which are stored as static state
 * on HOGameplayManager. The time-limit, money-modifier and quest methods read that state, so
 * SetGameMode must run before them. IncreaseHOPlayedCount closes a round: it triggers quests,
 * bumps the played count, records the scene's last listed index and saves.
 */
using System;
using Google2u;
using UnityEngine;

public static class HOUtilities
{
	/// <summary>
	/// Returns the position of the first row whose _Name matches exactly. Null, empty or "any"
	/// input, or no matching row, gives -1.
	/// </summary>
	public static int GetHOSceneIdxFromName(string sceneName)
	{
		if (string.IsNullOrEmpty(sceneName) || sceneName == "any")
		{
			return -1;
		}
		for (int i = 0; i < SceneInfo.Instance.Rows.Count; i++)
		{
			if (SceneInfo.Instance.Rows[i]._Name.Equals(sceneName))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Expects a valid row index; the -1 that GetHOSceneIdxFromName can return is not handled here.
	/// </summary>
	public static string GetHOSceneNameFromIdx(int sceneIdx)
	{
		return SceneInfo.Instance.Rows[sceneIdx]._Name;
	}

	public static int GetTotalItems()
	{
		if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
		{
			// A Story target containing "x" counts as 10 items; any other target is parsed as an
			// integer, and int.Parse throws if it is not numeric.
			if (LevelingManager.GetLevelTarget().IndexOf("x") == -1)
			{
				return int.Parse(LevelingManager.GetLevelTarget());
			}
			return 10;
		}
		if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
		{
			return WEvent.GetEventGamePlay().customer;
		}
		// Modes other than Story and Event always use 20 items.
		return 20;
	}

	/// <summary>
	/// Survival is a flat 300 seconds. Otherwise the base comes from the item count: up to 10 gives
	/// 100, 11 to 15 gives 120, more gives 150. For example, 12 items in Anagram gives 120 + 20 =
	/// 140.
	/// </summary>
	public static float GetTotalTime(int totalItem)
	{
		if (HOGameplayManager.HOGameMode == HOGameMode.Survival)
		{
			return 300f;
		}
		float totalTime;
		if (totalItem <= 10)
		{
			totalTime = 100f;
		}
		else if (totalItem <= 15)
		{
			totalTime = 120f;
		}
		else
		{
			totalTime = 150f;
		}
		switch (HOGameplayManager.HOSearchMode)
		{
		case HOSearchMode.Word:
			totalTime += 10f;
			break;
		case HOSearchMode.HalfBaked:
			totalTime += 10f;
			break;
		case HOSearchMode.Mystery:
			totalTime += 10f;
			break;
		case HOSearchMode.Anagram:
			totalTime += 20f;
			break;
		// Game-mode adjustments are reached only for search modes without a case above. Express,
		// MultiExpress and Memory replace the base entirely; for example, Memory with 8 items
		// gives 80.
		default:
			switch (HOGameplayManager.HOGameMode)
			{
			case HOGameMode.Night:
				totalTime += 20f;
				break;
			case HOGameMode.MagicLens:
				totalTime += 20f;
				break;
			case HOGameMode.Difference:
				// Difference with 20 items gives 150 - 30 = 120.
				totalTime -= 30f;
				break;
			case HOGameMode.Express:
				return 6f;
			case HOGameMode.MultiExpress:
				return 30f;
			case HOGameMode.Memory:
				return (float)totalItem * 10f;
			}
			break;
		}
		return totalTime;
	}

	public static void SetGameMode(string gamemode)
	{
		string code = gamemode;
		// The mode prefix is two characters when the second character is 'd' or later, otherwise
		// one. For example, "Mr" keeps "Mr" but "CW" keeps "C". An empty string throws at
		// gamemode[0].
		if (gamemode.Length > 1 && gamemode[1] >= 'd')
		{
			gamemode = gamemode.Substring(0, 2);
		}
		else
		{
			gamemode = gamemode[0].ToString();
		}
		HOGameplayManager.HOGameMode = GetHOGameMode(gamemode);
		// These five codes name both a game mode and a search mode when they are the whole input.
		// For example, "Hi" becomes Classic with HalfBaked.
		if (code.Length == gamemode.Length && (gamemode == "A" || gamemode == "Mr" || gamemode == "Hi" || gamemode == "My" || gamemode == "Ne"))
		{
			code = gamemode;
		}
		else
		{
			// Only the single character after the prefix picks the search mode, and a bare prefix
			// defaults to "P". For example, "CW" gives Word, while "Cl" and "M" give Picture.
			code = ((code.Length != gamemode.Length) ? code.Substring(gamemode.Length, 1) : "P");
		}
		HOGameplayManager.HOSearchMode = GetHOSearchMode(code);
	}

	/// <summary>
	/// Codes whose effect lives in the search mode ("Hi", "My", "Ne", "A") and unknown codes all
	/// map to Classic.
	/// </summary>
	public static HOGameMode GetHOGameMode(string mode)
	{
		switch (mode)
		{
		case "C":
		case "Hi":
		case "My":
		case "Ne":
		case "A":
			return HOGameMode.Classic;
		case "M":
			return HOGameMode.Memory;
		case "B":
			return HOGameMode.OneByOne;
		case "H":
			return HOGameMode.ItemHunt;
		case "F":
			return HOGameMode.MemoryFlash;
		case "E":
			return HOGameMode.Express;
		case "Me":
			return HOGameMode.MultiExpress;
		case "Cl":
			return HOGameMode.ClueSearch;
		case "Pf":
			return HOGameMode.PuzzleFill;
		case "D":
			return HOGameMode.Difference;
		case "Up":
			return HOGameMode.UpsideDown;
		case "Mo":
			return HOGameMode.Monochrome;
		case "Mr":
			return HOGameMode.Mirror;
		case "Ni":
			return HOGameMode.Night;
		case "L":
			return HOGameMode.MagicLens;
		default:
			return HOGameMode.Classic;
		}
	}

	public static HOSearchMode GetHOSearchMode(string mode)
	{
		switch (mode)
		{
		case "S":
			return HOSearchMode.Silhouette;
		case "T":
			return HOSearchMode.Tint;
		case "W":
			return HOSearchMode.Word;
		case "A":
			return HOSearchMode.Anagram;
		case "Hi":
			return HOSearchMode.HalfBaked;
		case "My":
			return HOSearchMode.Mystery;
		case "Ne":
			return HOSearchMode.NegativeFilm;
		default:
			return HOSearchMode.Picture;
		}
	}

	/// <summary>
	/// Each listed game mode adds a fixed amount; for example, Mirror adds 4. The decor bonus is
	/// added at the end, so Mirror with 12 decor items gives 4 + 0.5 = 4.5.
	/// </summary>
	public static float GetMoneyModifier()
	{
		float modifier = 0f;
		switch (HOGameplayManager.HOGameMode)
		{
		case HOGameMode.Express:
			modifier += 6f;
			break;
		case HOGameMode.MultiExpress:
			modifier += 10f;
			break;
		case HOGameMode.Memory:
			modifier += 10f;
			break;
		case HOGameMode.ItemHunt:
			modifier += 5f;
			break;
		case HOGameMode.MemoryFlash:
			modifier += 5f;
			break;
		case HOGameMode.Difference:
		case HOGameMode.UpsideDown:
		case HOGameMode.Monochrome:
			modifier += 6f;
			break;
		case HOGameMode.ClueSearch:
			modifier += 6f;
			break;
		case HOGameMode.PuzzleFill:
			modifier += 6f;
			break;
		case HOGameMode.Mirror:
			modifier += 4f;
			break;
		case HOGameMode.Night:
			modifier += 6f;
			break;
		case HOGameMode.MagicLens:
			modifier += 6f;
			break;
		default:
			// Game modes without a case here fall through to this branch. It uses 6 when
			// oneByOneMode is set; otherwise the amount depends on the search mode.
			if (HOSystem.oneByOneMode)
			{
				modifier += 6f;
			}
			else
			{
				switch (HOGameplayManager.HOSearchMode)
				{
				case HOSearchMode.Picture:
					modifier += 4f;
					break;
				case HOSearchMode.Silhouette:
					modifier += 5f;
					break;
				case HOSearchMode.Tint:
					modifier += 5f;
					break;
				case HOSearchMode.Word:
					modifier += 6f;
					break;
				case HOSearchMode.Anagram:
					modifier += 7f;
					break;
				case HOSearchMode.HalfBaked:
					modifier += 5f;
					break;
				case HOSearchMode.Mystery:
					modifier += 6f;
					break;
				case HOSearchMode.NegativeFilm:
					modifier += 5f;
					break;
				}
			}
			break;
		}
		modifier += GetMoneyBonusTier();
		return modifier;
	}

	public static float GetMoneyBonusTier()
	{
		// Integer division by 5 happens before scaling, so 12 decor items give 2 * 0.25 = 0.5, and
		// 4 items give 0.
		return (float)Math.Round((double)((float)(Singleton<Core>.Instance.decorManager.GetBoughtDecorCount() / 5) * 0.25f), 2);
	}

	/// <summary>
	/// Keys are the full mode codes, including the combined ones such as "CP" or "MW". Any code
	/// without a case returns "error".
	/// </summary>
	public static string GetModeTexture(string mode)
	{
		switch (mode)
		{
		case "CP":
		case "Mo":
		case "Up":
			return "picture_mode";
		case "CS":
			return "silhoutte_mode";
		case "CW":
			return "word_mode";
		case "Mr":
			return "mirror_mode";
		case "Ne":
			return "negative_mode";
		case "A":
			return "anagram_mode";
		case "L":
			return "lens_mode";
		case "MP":
			return "memory_picture";
		case "Hi":
			return "half_info";
		case "Ni":
			return "night_mode";
		case "My":
			return "mystery_mode";
		case "MW":
			return "memory_word";
		case "F":
			return "memory_flash";
		case "B":
			return "bonus_mode";
		case "E":
			return "express_mode";
		case "Cl":
			return "clue_search";
		case "H":
			return "item_hunt";
		case "D":
			return "find_difference";
		default:
			return "error";
		}
	}

	public static int GetHOPlayedCount()
	{
		return SaveManager.playerData.HOPlayedCount;
	}

	public static void IncreaseHOPlayedCount()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("INCREASE HO PLAYED COUNT!");
		}
		// Quests are triggered before the count rises. The scene's last listed index is stored
		// under the current HOSceneIdx, then the game is saved.
		TriggerHOQuests();
		SaveManager.playerData.HOPlayedCount++;
		SaveManager.playerData.sceneLastListedIndex[HOGameplayManager.HOSceneIdx] = HOGameplayManager.lastListedIndex;
		SaveManager.SaveGame(true, false, false);
	}

	/// <summary>
	/// At most one mode-specific quest fires. Anagram is checked only when the game mode is not
	/// Memory, MemoryFlash or ClueSearch. The two general quests fire on every call.
	/// </summary>
	private static void TriggerHOQuests()
	{
		switch (HOGameplayManager.HOGameMode)
		{
		case HOGameMode.Memory:
			Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_HO_MEMORY);
			break;
		case HOGameMode.MemoryFlash:
			Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_HO_MEMORYFLASH);
			break;
		case HOGameMode.ClueSearch:
			Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_HO_CLUESEARCH);
			break;
		default:
			switch (HOGameplayManager.HOSearchMode)
			{
			case HOSearchMode.Anagram:
				Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_HO_ANAGRAM);
				break;
			}
			break;
		}
		Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_HO);
		Singleton<Core>.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_HO_SINGLE_SESSION);
	}

	/// <summary>
	/// Thirteen fixed scene names; nothing in this class reads them.
	/// </summary>
	public static string[] SCENE_NAME = new string[13]
	{
		"Reading Room_1", "Bedroom_1", "Living Room", "Bedroom_2", "Reading Room_2", "Dressing Table", "Cabinet", "Dining Room", "Storage Room", "Office Room",
		"Office Desk", "Roof Garden", "Backyard"
	};
}
