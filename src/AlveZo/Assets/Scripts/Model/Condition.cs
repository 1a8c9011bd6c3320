/*
 * Defines the conditions a task needs and checks them against the state of the play that just
 * finished. GameCondition keeps one integer per ConditionType, the current game, the hidden-object
 * search and game modes, and the list of tasks already met. Set stores a value and logs two
 * analytics events, and Clear resets everything before the next play. TaskCondition.IsConditionMet
 * filters first by game, then, only for HiddenObject, by search mode and game mode. After that,
 * every Condition entry must pass ProcessValue, which compares the stored value with amount using
 * the entry's operator.
 */
using AlveZo.Assets.Scripts.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace AlveZo.Assets.Scripts.Model
{
    /// <summary>
    /// A single comparison: the value held for conditionType is compared with amount using
    /// conditionOperator.
    /// </summary>
    public class Condition
    {
        /// <summary>
        /// StringEnumConverter reads and writes the enum member's name as a JSON string instead of
        /// its number.
        /// </summary>
        [JsonProperty(PropertyName = "condition_type"), JsonConverter(typeof(StringEnumConverter))]
        public ConditionType conditionType;

        [JsonProperty(PropertyName = "amount")]
        public int amount;
        /// <summary>
        /// Must be one of "&gt;", "&lt;", "&gt;=", "&lt;=", "!=" or "=="; any other value,
        /// including the constructor's null default, makes ProcessValue log an error and fail.
        /// </summary>
        [JsonProperty(PropertyName = "condition_operator")]
        public string conditionOperator;

        public Condition(ConditionType conditionType, int amount, string conditionOperator = null)
        {
            this.conditionType = conditionType;
            this.amount = amount;
            this.conditionOperator = conditionOperator;
        }
    }

    /// <summary>
    /// Mutable state of the current play, read by TaskCondition.IsConditionMet. The constructor
    /// does not set game, so it starts at the enum's default value.
    /// </summary>
    public class GameCondition
    {
        public Dictionary<ConditionType, int> condition;
        public HOGameMode gameMode;
        public HOSearchMode searchMode;
        public Game game;
        public List<TaskCondition> reachedTarget;

        public GameCondition()
        {
            gameMode = HOGameMode.None;
            searchMode = HOSearchMode.None;
            condition = new Dictionary<ConditionType, int>();
            // Every enum member gets a key set to -1, which marks the value as not set. Because of
            // this, the ContainsKey check in IsConditionMet finds every type unless the dictionary
            // has been changed from outside.
            ConditionType[] templates = (ConditionType[])System.Enum.GetValues(typeof(ConditionType));
            for (int i = 0; i < templates.Length; i++)
            {
                condition.Add(templates[i], -1);
            }
            // Track which tasks were met
            reachedTarget = new List<TaskCondition>();
        }
        //To be executed when someone tries to set a condition value
        public void Set(ConditionType conditionType, int value)
        {
            // The dictionary indexer overwrites the value, or adds the key if it is missing, so
            // this never throws on a new type.
            condition[conditionType] = value;
            WrapperClass.LogEvent("GameEvent_" + conditionType.ToString());
            WrapperClass.LogEvent("GameEventValue_" + conditionType.ToString(),
                  new Dictionary<string, object> {
                    { "Value", value }});


        }

        //To be executed when someone finished a game and wants to clear out conditions for possible next play
        public void Clear()
        {
            // Keys are kept and only reset to -1, so the invariant of one key per enum member
            // survives Clear.
            ConditionType[] templates = (ConditionType[])System.Enum.GetValues(typeof(ConditionType));
            for (int i = 0; i < templates.Length; i++)
            {
                condition[templates[i]] = -1;
            }
            gameMode = HOGameMode.None;
            searchMode = HOSearchMode.None;
            game = Game.None;
            reachedTarget.Clear();
        }
    }

    /// <summary>
    /// Filter lists that are empty place no restriction on that dimension; every non-empty list
    /// must contain the current value.
    /// </summary>
    public class TaskCondition
    {
        [JsonProperty(PropertyName = "condition")]
        public List<Condition> condition;
        [JsonProperty(PropertyName = "game_mode", ItemConverterType = typeof(StringEnumConverter))]
        public List<HOGameMode> gameMode;
        [JsonProperty(PropertyName = "search_mode", ItemConverterType = typeof(StringEnumConverter))]
        public List<HOSearchMode> searchMode;
        [JsonProperty(PropertyName = "game", ItemConverterType = typeof(StringEnumConverter))]
        public List<Game> game;

        [JsonProperty(PropertyName = "target_count")]
        public string targetCount;

        /// <summary>
        /// Linear scan over condition, which must not be null.
        /// </summary>
        public bool ConditionContainsType(ConditionType conditionType)
        {
            for (int i = 0; i < condition.Count; i++)
            {
                if (condition[i].conditionType == conditionType)
                    return true;
            }
            return false;
        }

        public bool IsConditionMet(GameCondition gameCondition)
        {
            // For example, with game = [HiddenObject] and a current game of something else,
            // IndexOf returns -1 and the task fails at once.
            if (game.Count > 0 && game.IndexOf(gameCondition.game) < 0)
                return false;
            // Search-mode and game-mode filters only count when the current game is HiddenObject;
            // for other games they are ignored.
            if (gameCondition.game == Game.HiddenObject)
            {
                if (searchMode.Count > 0 && searchMode.IndexOf(gameCondition.searchMode) < 0)
                    return false;
                if (gameMode.Count > 0 && gameMode.IndexOf(gameCondition.gameMode) < 0)
                    return false;
            }
            if (condition.Count > 0)
            {
                // The loop does not stop at the first failing entry, so every comparison is
                // evaluated (and may log) before the combined result is checked. A missing key
                // returns false immediately.
                bool advanceCheck = true;
                for (int i = 0; i < condition.Count; i++)
                {
                    if (gameCondition.condition.ContainsKey(condition[i].conditionType))
                    {
                        // Example: stored value 5, amount 3, operator ">=" gives true; an unset
                        // value -1 against ">" 0 gives false.
                        advanceCheck = advanceCheck && ProcessValue(gameCondition.condition[condition[i].conditionType], condition[i].amount, condition[i].conditionOperator);
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("Enum dont exist in conditionType");
                        return false;
                    }
                }
                if (!advanceCheck)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns value1 compared with value2 under the operator. An unknown or null operator
        /// falls through the switch, logs an error and returns false, so it never counts as met.
        /// </summary>
        public bool ProcessValue(int value1, int value2, string conditonOperator)
        {
            switch (conditonOperator)
            {
                case ">":
                    return value1 > value2;
                case "<":
                    return value1 < value2;
                case ">=":
                    return value1 >= value2;
                case "<=":
                    return value1 <= value2;
                case "!=":
                    return value1 != value2;
                case "==":
                    return value1 == value2;
            }
            UnityEngine.Debug.LogError("Operator not listed");
            return false;
        }

    }
}
