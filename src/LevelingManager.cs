/*
 * Routes the player's saved progress to the next playable scene and parses the Match 3 level
 * catalog. Story levels index rows of the LevelGame sheet through LevelToPlay, which cycles back
 * over rows 1..Count-1 once the sheet is exhausted. A row's Game and Mode columns choose the
 * scene, the loading-screen text and the LevelDifficulty row that holds time and goal per
 * difficulty column. The static levelMode set by each Play method decides whether the matching
 * Increase method advances progress counters. LoadM3Level fills the Level dictionary and the
 * per-target lists from an XML resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Xml;
using Berry.Utils;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.Analytics.Experimental;
using Google2u;
using AlveZo.Assets.Scripts.Model;

public class LevelingManager : MonoBehaviour
{
    /// <summary>
    /// Values of the sheet's Game column; any other game falls to the default branches, which
    /// compare the Mode column against the puzzle constants below.
    /// </summary>
    public const string HOG = "HOG";
    public const string M3 = "M3";
    public const string SQUARE_PUZZLE = "Square Puzzle";
    public const string JIGSAW_PUZZLE = "Jigsaw Puzzle";
    public const string PAIRS = "Pairs";
    public const string ONET = "Onet";
    public const string WORDSEARCH = "Word Search";
    const string M3_COLLECT = "Collect";
    const string M3_DROP = "Drop Mode";

    /// <summary>
    /// Set by PlayNextLevel, PlayNextEvent and PlayNextMinigame. IncreaseLevelPlayed counts only in
    /// Story, and IncreaseMinigameLevelPlayed counts only M3 in Minigame, so while it stays Debug
    /// neither counts.
    /// </summary>
    public static LevelMode levelMode = LevelMode.Debug;

    public static GameDifficulty gameDifficulty;
    /// <summary>
    /// Pairs play time in seconds with the number of hints used for one finished level.
    /// </summary>
    public struct LevelCompleteMetric
    {
        public int seconds_played;
        public int hint_used;

        public LevelCompleteMetric(int secondsPlayed, int hintUsed)
        {
            this.seconds_played = secondsPlayed;
            this.hint_used = hintUsed;
        }
    }

    public enum LevelMode
    {
        Debug = 0,
        Story = 1,
        Event = 2,
        Minigame = 3,
    }

    /// <summary>
    /// Launches the current event's game and switches levelMode to Event even when the game is
    /// neither HOG nor M3 and nothing loads. For HOG, the first run of digits in the event
    /// background is a 1-based room number: a background of "BG 3" gives HOSceneIdx 2 and hoRoom[2]
    /// as the scene name. A background with no digits makes int.Parse throw.
    /// </summary>
    public static void PlayNextEvent()
    {
        EventGamePlay gameEvent = WEvent.GetEventGamePlay();
        levelMode = LevelMode.Event;
        switch (gameEvent.game)
        {
            case HOG:
                var sceneIdx = int.Parse(Regex.Match(gameEvent.background, @"\d+").Value);
                HOGameplayManager.HOSceneIdx = sceneIdx - 1;
                var sceneName = WEvent.gameEvent.hoRoom[sceneIdx - 1];
                HOUtilities.SetGameMode(gameEvent.mode);
                Core.Instance.loadingController.setText(sceneName, SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("HiddenObjectScene/BG/" + sceneName + "_BG"), gameEvent.mode);
                Core.Instance.LoadScene(SceneID.HiddenObjectScene, null, null);
                break;

            case M3:
                Core.Instance.loadingController.setText("Match 3", SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("AllScene/GameInfo/m3_info"), gameEvent.mode);
                Core.Instance.LoadScene(SceneID.Match3Scene);
                break;
        }
    }

    /// <summary>
    /// Picks the scene from the current LevelToPlay row: HOG and M3 by the Game column, everything
    /// else by the Mode column. The level-start analytics event is sent after the switch whichever
    /// branch ran, including a mode that matches no constant and loads nothing.
    /// </summary>
    public static void PlayNextLevel()
    {
        var game = GetGameName();
        var mode = GetGameMode();
        Debug.Log("Level:" + SaveManager.playerData.currentLevelPlayed + ",game:" + game + ",mode:" + mode);
        Debug.Log("Time:" + LevelingManager.GetLevelTime() + ",Goal:" + LevelingManager.GetLevelTarget());
        var bg = Google2u.LevelGame.Instance.Rows[LevelToPlay]._Background;
        if (string.IsNullOrEmpty(bg)) bg = "1";
        else if (bg.Equals("Decor")) bg = "1"; else bg = Regex.Match(bg, @"\d+").Value;
        levelMode = LevelMode.Story;
        switch (game)
        {
            case HOG:
                var hogBg = GetLevelBackground();
                string bgName = string.Empty;
                // Level 0 passes its background text straight through as the scene name; later
                // levels read a 1-based number from it, e.g. "Scene 4" gives HOSceneIdx 3 and
                // SCENE_NAME[3].
                if (SaveManager.playerData.currentLevelPlayed == 0)
                    bgName = hogBg;
                else
                {
                    int sceneIdx = int.Parse(Regex.Match(hogBg, @"\d+").Value);
                    HOGameplayManager.HOSceneIdx = sceneIdx - 1;
                    bgName = HOUtilities.SCENE_NAME[sceneIdx - 1];
                }

                HOUtilities.SetGameMode(mode);
                Core.Instance.loadingController.setText(bgName,SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("HiddenObjectScene/BG/" + bgName + "_BG"), mode);

                // The last flag is false only for level 0.
                Core.Instance.LoadScene(SceneID.HiddenObjectScene, null, null, true, SaveManager.playerData.currentLevelPlayed != 0);
                break;

            case M3:

                Core.Instance.loadingController.setText("Match 3",SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("AllScene/GameInfo/m3_info"), mode);
                Core.Instance.LoadScene(SceneID.Match3Scene);
                break;

            default:
                // Mode strings must equal the constants exactly, spaces and case included; for
                // Jigsaw the loading screen is given "Jigsaw" rather than the constant's text.
                if (mode == SQUARE_PUZZLE)
                {
                    Core.Instance.loadingController.setText("Minigame",SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("AllScene/GameInfo/squarepuzzle_info"), SQUARE_PUZZLE);
                    Core.Instance.LoadScene(SceneID.SquarePuzzleScene, null, null);
                }
                else if (mode == JIGSAW_PUZZLE)
                {
                    Core.Instance.loadingController.setText("Minigame",SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("AllScene/GameInfo/jigsaw_info"), "Jigsaw");
                    Core.Instance.LoadScene(SceneID.JigsawScene, null, null);
                }
                else if (mode == PAIRS)
                {
                    Core.Instance.loadingController.setText("Minigame", SaveManager.playerData.currentLevelPlayed,
                        Resources.Load<Sprite>("AllScene/GameInfo/pairs_info"),
                        "Pairs Game");
                    Core.Instance.LoadScene(SceneID.PairsScene, null, null);
                } 
                else if (mode == ONET)
                {
                    Core.Instance.loadingController.setText("Minigame", SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("AllScene/GameInfo/onet_info"),
                        "Mahjong Match");
                    Core.Instance.LoadScene(SceneID.OnetScene, null, null);
                }
                else if (mode == WORDSEARCH)
                {
                    Core.Instance.loadingController.setText("Minigame", SaveManager.playerData.currentLevelPlayed, Resources.Load<Sprite>("AllScene/GameInfo/wordsearch_info"),
                        WORDSEARCH);
                    // Word search starts its controller from the load-complete callback, which
                    // needs an object tagged GameController carrying a WordSearchController in the
                    // loaded scene.
                    Core.Instance.LoadScene(
                        SceneID.WordSearchScene,
                        (param) =>
                        {
                            GameObject.FindGameObjectWithTag("GameController").GetComponent<WordSearch.WordSearchController>().OnLoadingCompleted();
                        },null
                    );
                }
                break;
        }

        AnalyticsEvent.LevelStart(SaveManager.playerData.currentLevelPlayed);
    }

    /// <summary>
    /// Reads the column named by the difficulty number from the row chosen by GetDifficultyRow,
    /// e.g. difficulty 2 reads "Time_2". int.Parse throws if that cell is not a whole number. Past
    /// the end of the sheet the difficulty is fixed at 4.
    /// </summary>
    public static int GetLevelTime()
    {
        int diff = GetCurrentDifficulty();
        var row = LevelingManager.GetDifficultyRow();

        return int.Parse(row.GetStringData("Time_" + diff));
    }

    /// <summary>
    /// Same lookup as GetLevelTime on the Goal_ columns, but the cell text is returned unparsed.
    /// </summary>
    public static string GetLevelTarget()
    {
        int diff = GetCurrentDifficulty();
        var row = LevelingManager.GetDifficultyRow();

        return row.GetStringData("Goal_" + diff);
    }

    public static string GetGameName()
    {
        return Google2u.LevelGame.Instance.Rows[LevelToPlay]._Game;
    }

    public static string GetGameMode()
    {
        return Google2u.LevelGame.Instance.Rows[LevelToPlay]._Mode;
    }

    public static string GetGoalItem()
    {
        return Google2u.LevelGame.Instance.Rows[LevelToPlay]._GoalItem;
    }

    /// <summary>
    /// Once every sheet row has been played, the difficulty is fixed at 4 instead of the cycled
    /// row's own value.
    /// </summary>
    public static int GetCurrentDifficulty()
    {
        if (PassedNormalLeveling)
            return 4;

        return Google2u.LevelGame.Instance.Rows[LevelToPlay]._Difficulty;
    }

    /// <summary>
    /// Applies the same wrap as LevelToPlay, then moves the row's scene number forward one step per
    /// pass. With 101 rows, level 150 maps to row 50 with localIndex 1, so a row background of
    /// "Scene 3" becomes "Scene 4". Level 200 has remainder 0, so it maps to row 100 and localIndex
    /// drops from 2 to 1. Numbers past SCENE_NAME.Length wrap to 1. The background must be two
    /// space-separated parts with a number second, or split[1] or int.Parse throws.
    /// </summary>
    public static string GetLevelBackground()
    {
        var lvl = SaveManager.playerData.currentLevelPlayed;
        var loop = lvl/Google2u.LevelGame.Instance.Rows.Count;
        var localIndex = 0;
        if (loop > 0)
        {
            localIndex = lvl/(Google2u.LevelGame.Instance.Rows.Count-1);
            if (lvl%(Google2u.LevelGame.Instance.Rows.Count-1) == 0)
            {
                lvl = Google2u.LevelGame.Instance.Rows.Count - 1;
                localIndex--;
            }
            else
            {
                lvl = lvl%(Google2u.LevelGame.Instance.Rows.Count - 1);
            }
            var origSceneName =Google2u.LevelGame.Instance.Rows[lvl]._Background;
            var split = origSceneName.Split(' ');
            var currNum = int.Parse(split[1]);
            while (localIndex>0)
            {
                currNum++;
                if (currNum > HOUtilities.SCENE_NAME.Length)
                    currNum = 1;
                localIndex--;
            }

            return split[0] + " " + currNum;

        }
        return Google2u.LevelGame.Instance.Rows[LevelToPlay]._Background;
    }

    /// <summary>
    /// Every game other than HOG and M3 shares the puzzle icon.
    /// </summary>
    public static string GetGameModeIcon()
    {
        switch (GetGameName())
        {
            case HOG:
                return "hog_icon";
            case M3:
                return "m3_icon";
            default:
                return "puzzle_icon";
        }
    }

    /// <summary>
    /// Turns the current level into a LevelDifficulty row key. Games other than HOG use their mode
    /// with spaces turned into underscores, e.g. "Square Puzzle" becomes "Square_Puzzle".
    /// </summary>
    static Google2u.LevelDifficultyRow GetDifficultyRow()
    {
        var game = GetGameName();
        var mode = GetGameMode();
        switch (game)
        {
            case HOG:
                string hoMode;
                // The HOG mode is cut to a code: the first two chars when the second has a code at
                // or above 'd' (so "Cl..." gives "Cl"), otherwise the first char alone, including
                // for uppercase second letters. An empty mode throws at mode[0].
                if (mode.Length > 1 && mode[1] >= 'd')
                    hoMode = mode.Substring(0, 2);
                else
                    hoMode = "" + mode[0];
                
                if (hoMode == "H" || hoMode =="F" || hoMode =="Cl")
                {
                    // H, F and Cl take their key from the mode texture name, title-cased with its
                    // underscores kept, e.g. "a_b" becomes "A_B"; M, D and every other code use
                    // fixed keys.
                    return Google2u.LevelDifficulty.Instance.GetRow(HOUtilities.GetModeTexture(hoMode).Replace("_"," ").ToTitleCase().Replace(" ","_"));
                }
                else if(hoMode == "M")
                {
                    return Google2u.LevelDifficulty.Instance.GetRow("Memory_HO");
                }
                else if(hoMode == "D")
                {
                    return Google2u.LevelDifficulty.Instance.GetRow("Difference");
                }
                else
                {
                    return Google2u.LevelDifficulty.Instance.GetRow("Other_HO");
                }

            default:
                return Google2u.LevelDifficulty.Instance.GetRow(mode.Replace(" ", "_"));
        }
    }

    /// <summary>
    /// Records completion of the Story level in progress. Every read happens before the increment
    /// near the end, so the game name, the mode and the reported level number belong to the level
    /// just finished. M3 advances its drop or collect counter according to the loaded
    /// LevelProfile's target; Onet and Square Puzzle advance their own counters; other games
    /// advance only the shared level.
    /// </summary>
    public static void IncreaseLevelPlayed()
    {
        if (levelMode != LevelMode.Story)
            return;
        switch (GetGameName())
        {
            case M3:
                if (LevelProfile.main.target == FieldTarget.SugarDrop)
                    SaveManager.playerData.currentM3DropPlayed++;
                else if (LevelProfile.main.target == FieldTarget.Color)
                    SaveManager.playerData.currentM3CollectPlayed++;
                break;
            
            default:
                var mode = GetGameMode();

                if (mode == ONET)
                    SaveManager.playerData.onetLevel++;
                else if (mode == LevelingManager.SQUARE_PUZZLE)
                    SaveManager.playerData.currentSquarePuzzlePlayed++;
                break;
        }
        AnalyticsEvent.LevelComplete(SaveManager.playerData.currentLevelPlayed);
        // Finishing level 0 sets currentAmulet to a fixed three-entry list.
        if (SaveManager.playerData.currentLevelPlayed == 0)
        {
            SaveManager.playerData.currentAmulet = new List<int> { 10, 5, 3 };
        }

        // AppsFlyer gets a per-level event for levels 0 to 50, then only for multiples of 100,
        // e.g. 200 but not 150.
        if (SaveManager.playerData.currentLevelPlayed <= 50)
        {
            AppsFlyer.trackRichEvent("level_complete_"+ SaveManager.playerData.currentLevelPlayed, new System.Collections.Generic.Dictionary<string, string>());
        }
        else
        {
            if (SaveManager.playerData.currentLevelPlayed%100 == 0)
            {
                AppsFlyer.trackRichEvent("level_complete_"+ SaveManager.playerData.currentLevelPlayed, new System.Collections.Generic.Dictionary<string, string>());
            }
        }    
           
        // The two statistic names pair with the two values by position: LevelCompleted receives
        // the finished level index and Monthly Level Completed receives 1.
        Core.Instance.playfabManager.AddToStatistic(
            new List<string> { "LevelCompleted", "Monthly Level Completed" },
            new List<int> { SaveManager.playerData.currentLevelPlayed, 1 });

        // Saving comes after the increment, so the stored progress already points at the next
        // level.
        SaveManager.playerData.currentLevelPlayed++;
        Core.Instance.achievementsManager.IncreaseCounter(AchievementID.TrustedSeller, 1);
        SaveManager.SaveGame(true, false, false);
    }


    /// <summary>
    /// True from the first level index equal to the sheet's row count; from then on the difficulty
    /// is fixed at 4 and LevelToPlay starts cycling.
    /// </summary>
    public static bool PassedNormalLeveling
    {
        get { return SaveManager.playerData.currentLevelPlayed >= Google2u.LevelGame.Instance.Rows.Count; }
    }

    /// <summary>
    /// Maps the saved level onto a sheet row. Below the row count it is the level itself; after
    /// that, rows 1..Count-1 repeat and row 0 never comes back. With 101 rows, level 101 gives row
    /// 1, level 150 gives row 50, and level 200 has remainder 0 and gives row 100.
    /// </summary>
    public static int LevelToPlay
    {
        get
        {
            int levelToPlay = SaveManager.playerData.currentLevelPlayed;
            var modulo = levelToPlay/Google2u.LevelGame.Instance.Rows.Count;
            if (modulo > 0)
            {
                if (levelToPlay % (Google2u.LevelGame.Instance.Rows.Count - 1) == 0)
                    levelToPlay = Google2u.LevelGame.Instance.Rows.Count - 1;
                else
                    levelToPlay = SaveManager.playerData.currentLevelPlayed
                    % (Google2u.LevelGame.Instance.Rows.Count - 1);
            }
            
            return levelToPlay;
        }
    }

    #region Minigame Section
    /// <summary>
    /// Whatever the row's Game column holds, the Match 3 scene is loaded and only the Mode text
    /// reaches the loading screen.
    /// </summary>
    public static void PlayNextMinigame()
    {
        levelMode = LevelMode.Minigame;
        var mode = GetMiniGameMode();
        Core.Instance.loadingController.setText("Match 3", SaveManager.playerData.currentMinigameLevelPlayed, Resources.Load<Sprite>("AllScene/GameInfo/m3_info"), mode);
        Core.Instance.LoadScene(SceneID.Match3Scene);
    }

    /// <summary>
    /// Only M3 rows advance anything, and only while levelMode is Minigame; then the drop or
    /// collect counter follows the loaded profile's target and the minigame level moves on. Other
    /// games leave every counter unchanged.
    /// </summary>
    public static void IncreaseMinigameLevelPlayed()
    {
        switch (GetMiniGameName())
        {
            case M3:
                if(levelMode != LevelMode.Minigame)
                    break;
                if (LevelProfile.main.target == FieldTarget.SugarDrop)
                    SaveManager.playerData.currentM3DropPlayed++;
                else if (LevelProfile.main.target == FieldTarget.Color)
                    SaveManager.playerData.currentM3CollectPlayed++;
                SaveManager.playerData.currentMinigameLevelPlayed++;
                break;

            default:

                break;
        }
    }

    public static string GetMinigameGoalItem()
    {
        return "blueprint";
    }

    public static string GetMinigameLevelTarget()
    {
        int diff = GetCurrentMinigameDifficulty();
        var row = LevelingManager.GetMinigameDifficultyRow();
        return row.GetStringData("Goal_" + diff);
    }

    /// <summary>
    /// Minigames also fix the difficulty at 4 once the minigame sheet is exhausted.
    /// </summary>
    public static int GetCurrentMinigameDifficulty()
    {
        if (PassedNormalMinigameLeveling)
            return 4;

        return Google2u.LevelMiniGame.Instance.Rows[MinigameLevelToPlay]._Difficulty;
    }

    /// <summary>
    /// Keyed by the mode with spaces as underscores; there is no HOG code reduction here as there
    /// is in the story path.
    /// </summary>
    public static Google2u.LevelDifficultyRow GetMinigameDifficultyRow()
    {
        return Google2u.LevelDifficulty.Instance.GetRow(GetMiniGameMode().Replace(" ", "_"));
    }

    public static string GetMiniGameMode()
    {
        return Google2u.LevelMiniGame.Instance.Rows[MinigameLevelToPlay]._Mode;
    }

    public static string GetMiniGameName()
    {
        return Google2u.LevelMiniGame.Instance.Rows[MinigameLevelToPlay]._Game;
    }

    public static bool PassedNormalMinigameLeveling
    {
        get { return SaveManager.playerData.currentMinigameLevelPlayed>= Google2u.LevelMiniGame.Instance.Rows.Count; }
    }

    /// <summary>
    /// Unlike LevelToPlay this is a plain modulo, so every row, row 0 included, repeats: with 20
    /// rows, level 45 plays row 5.
    /// </summary>
    public static int MinigameLevelToPlay
    {
        get { return SaveManager.playerData.currentMinigameLevelPlayed % Google2u.LevelMiniGame.Instance.Rows.Count; }
    }

	#endregion

    //	M3
    #region M3 Load Level

    public static void LoadM3Level()
    {
        // Builds the Match 3 level tables from the LevelCatalog text resource.
        XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
        // A null resolver stops the parser from fetching external entities or DTDs.
        xmlDoc.XmlResolver = null;

        string str = Resources.Load<TextAsset>("Match3Scene/LevelCatalog").text;
        xmlDoc.LoadXml(str); //load the file.

        XmlElement root = xmlDoc.DocumentElement; // or xmlDoc.FirstChild


        List<LevelProfile> tempCollectLevel = new List<LevelProfile>();
        // Only direct <level> children of the root are read; other elements are ignored.
        foreach (XmlNode node in root.ChildNodes)
        {
            if (node.Name == "level")
            {
                LevelProfile level = XmlToLevelProfile(node);
                // A repeated level number keeps the first profile in Level.all, but every parsed
                // profile, duplicates included, still goes into the list below.
                if (!Level.all.ContainsKey(level.level))
                    Level.all.Add(level.level, level);
                tempCollectLevel.Add(level);
            }
        }

        // Sorting by number keeps each category list ascending, whatever the order in the file.
        tempCollectLevel.Sort((a, b) =>
        {
            if (a.level > b.level) return 1;
            if (a.level < b.level) return -1;
            return 0;
        });

        for (int i = 0; i < tempCollectLevel.Count; i++)
        {
            var lvl = tempCollectLevel[i];
            {
                // Color targets go to the collect lists and SugarDrop targets to the drop lists,
                // each split into the normal list for Normal type and the event list for any other
                // type; profiles with other targets stay only in Level.all.
                if (lvl.target == FieldTarget.Color)
                {
                    if (lvl.levelType == LevelType.Normal)
                        Level.collectLevel.Add(lvl);
                    else
                        Level.eventCollectLevel.Add(lvl);
                }
                else if (lvl.target == FieldTarget.SugarDrop)
                {
                    if (lvl.levelType == LevelType.Normal)
                        Level.dropLevel.Add(lvl);
                    else
                        Level.eventDropLevel.Add(lvl);
                }
            }
        }
        tempCollectLevel.Clear();
    }

    /// <summary>
    /// Copies recognised attributes onto a new profile; attributes that are absent or unrecognised
    /// leave the profile's defaults. Enum attributes must match a member name exactly or Enum.Parse
    /// throws, and the numeric ones throw on non-numeric text.
    /// </summary>
    public static LevelProfile XmlToLevelProfile(XmlNode node)
    {
        LevelProfile p = new LevelProfile();

        foreach (XmlAttribute attr in node.Attributes)
        {
            if (attr.Name == "level_type")
                p.levelType = (LevelType)System.Enum.Parse(typeof(LevelType), attr.Value);
            if (attr.Name == "number")
                p.level = int.Parse(attr.Value);
            if (attr.Name == "width")
                p.width = int.Parse(attr.Value);
            if (attr.Name == "height")
                p.height = int.Parse(attr.Value);
            if (attr.Name == "color_count")
                p.colorCount = int.Parse(attr.Value);
            // Invariant culture keeps "0.5" readable on devices whose locale uses a comma as the
            // decimal separator.
            if (attr.Name == "stones")
                p.stonePortion = float.Parse(attr.Value, CultureInfo.InvariantCulture);
            if (attr.Name == "star1")
                p.firstStarScore = int.Parse(attr.Value);
            if (attr.Name == "star2")
                p.secondStarScore = int.Parse(attr.Value);
            if (attr.Name == "star3")
                p.thirdStarScore = int.Parse(attr.Value);
            if (attr.Name == "limitation")
                p.limitation = (Limitation)System.Enum.Parse(typeof(Limitation), attr.Value);
            if (attr.Name == "limit")
                p.limit = int.Parse(attr.Value);
            if (attr.Name == "target")
                p.target = (FieldTarget)System.Enum.Parse(typeof(FieldTarget), attr.Value);
            if (attr.Name == "target_color_count")
                p.targetColorCount = int.Parse(attr.Value);
            // A comma list goes into a 6-slot array, and only the first 5 values are copied:
            // "3,0,2,0,1" gives [3,0,2,0,1,0]. Fewer than 5 values makes Array.Copy throw; extra
            // values are dropped.
            if (attr.Name == "target_color_values")
            {
                int[] values = attr.Value.Split(new char[] { ',' }).ToArray().Select(int.Parse).ToArray();
                p.countOfEachTargetCount = new int[6];
                System.Array.Copy(values, p.countOfEachTargetCount, 5);
            }
            if (attr.Name == "target_sdrop_count")
                p.targetSugarDropsCount = int.Parse(attr.Value);
            if (attr.Name == "ai_difficult")
                p.ai_difficult = float.Parse(attr.Value, CultureInfo.InvariantCulture);
        }

        foreach (XmlNode item1 in node.ChildNodes)
        {
            // -1 marks a missing coordinate; a child lacking x or y is skipped whatever its
            // element name.
            int x = -1, y = -1;
            foreach (XmlAttribute attr in item1.Attributes)
            {
                if (attr.Name == "x")
                    x = int.Parse(attr.Value);
                if (attr.Name == "y")
                    y = int.Parse(attr.Value);
            }

            if (x == -1 || y == -1)
                continue;

            if (item1.Name == "slot")
            {
                SlotSettings ss = new SlotSettings(new int2(x, y));
                // Chip stays empty unless the slot has a chip attribute.
                ss.chip = string.Empty;
                p.slots.Add(ss);

                foreach (XmlAttribute attr in item1.Attributes)
                {
                    // The presence of generator alone sets it, whatever its value.
                    if (attr.Name == "generator")
                        ss.generator = true;
                    if (attr.Name == "jelly")
                        ss.jelly_level = int.Parse(attr.Value);
                    if (attr.Name == "jam")
                        ss.jam = attr.Value;
                    if (attr.Name == "block")
                        ss.block_type = attr.Value;
                    if (attr.Name == "block_level")
                        ss.block_level = int.Parse( attr.Value);
                    if (attr.Name == "teleport")
                    {
                        // Expects "x,y": "4,7" becomes int2(4, 7), and a single value throws at
                        // value[1].
                        int[] value = attr.Value.Split(new char[] { ',' }).ToArray().Select(int.Parse).ToArray();
                        ss.teleport = new int2(value[0], value[1]);
                    }
                    if (attr.Name == "gravity")
                        ss.gravity = (Side)System.Enum.Parse(typeof(Side), attr.Value);
                    if (attr.Name == "tags")
                        ss.tags = attr.Value.Split(new char[] { ',' }).ToList();
                    if (attr.Name == "chip")
                        ss.chip = attr.Value;
                    if (attr.Name == "color_id")
                        ss.color_id = int.Parse(attr.Value);
                }
            }
            // Walls store only coordinates, with wallh and wallv kept in separate lists.
            if (item1.Name == "wallh")
            {
                p.wall_horizontal.Add(new int2(x, y));
            }
            if (item1.Name == "wallv")
            {
                p.wall_vertical.Add(new int2(x, y));
            }
        }

        return p;
    }
    #endregion
}
