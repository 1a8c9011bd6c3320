/*
 * Describes a timed game event read from JSON and works out which task conditions a finished play
 * has met. GameEvent holds the event's gameplay entries, its daily and main task lists, dates,
 * texts and global_task conditions, which are checked together with the current task's own
 * conditions. GetCurrentTask picks the task to work on by walking cumulative targets against the
 * saved completedTarget. GetConditionMetObject and GetConditionMetObjectDaily gather every met
 * global and task condition, or return null when none are met. SendStatisticsReport logs a
 * progress grade while the event runs.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace AlveZo.Assets.Scripts.Model
{
    /// <summary>
    /// Settings for one gameplay entry of an event.
    /// </summary>
    public class EventGamePlay
    {
        public string game;      //none if event is global
        public string mode;      //scramble, hidden, match, etc
        public string background;   //background image
        [JsonProperty(PropertyName = "collect_count")]
        public int collectCount;
        [JsonProperty(PropertyName = "collect_target")]
        public int collectTarget;
        [JsonProperty(PropertyName = "target_drop")]
        public int targetDrop;
        [JsonProperty(PropertyName = "drop_counter")]
        public int dropCounter;
        [JsonProperty(PropertyName = "customer")]
        public int customer;        //customer count
        /// <summary>
        /// With DefaultValueHandling.Populate, a missing "time" property becomes 150 instead of 0.
        /// </summary>
        [JsonProperty(PropertyName = "time", DefaultValueHandling = DefaultValueHandling.Populate), DefaultValue(150)]
        public int time;            // limit time in hidden objects, -1 if no limit
    }

    public class GameEvent
    {
        [JsonProperty(PropertyName = "event_type", ItemConverterType = typeof(StringEnumConverter))]
        public GameEventType eventType;

        [JsonProperty(PropertyName = "ho_room")]
        public List<string> hoRoom;         //list of ho scene in this event
        [JsonProperty(PropertyName = "game_play")]
        public List<EventGamePlay> gamePlay;    //list of hidden type for new mode     
        [JsonProperty(PropertyName = "item_drop_sprite")]
        public string itemDropSprite;   //load from sprites
        /// <summary>
        /// A missing "max_energy" property becomes -1 instead of 0.
        /// </summary>
        [JsonProperty(PropertyName = "max_energy", DefaultValueHandling = DefaultValueHandling.Populate), DefaultValue(-1)]
        public int maxEnergy;           //maximum energy
        [JsonProperty(PropertyName = "total_seconds_to_refill")]
        public int totalSecondsToRefill;    //time for refill energy in seconds

        [JsonProperty(PropertyName = "id")]
        public string id;       //id of the event, used in saving. Cannot change once uploaded
        [JsonProperty(PropertyName = "daily")]
        public List<Task> daily;
        [JsonProperty(PropertyName = "tasks")]
        public List<Task> tasks;
        [JsonProperty(PropertyName = "start_date")]
        public DateTime startDate;
        [JsonProperty(PropertyName = "end_date")]
        public DateTime endDate;

        [JsonProperty(PropertyName = "body_text")]
        public string Body;
        [JsonProperty(PropertyName = "title_text")]
        public string Title;

        [JsonProperty(PropertyName = "body_fb_text")]
        public string BodyFBText;
        [JsonProperty(PropertyName = "title_fb_text")]
        public string TitleFBText;

        [JsonProperty(PropertyName = "required_prefab")]
        public string requiredPrefab;

        [JsonProperty(PropertyName = "global_task")]
        public List<TaskCondition> global_task; //Global task conditions, applicable to all task conditions.

        [JsonProperty(PropertyName = "start_date_text")]
        public DateTime startDateText;
        [JsonProperty(PropertyName = "end_date_text")]
        public DateTime endDateText;
        [JsonProperty(PropertyName = "show_countdown")]
        public bool showCountdown;

        // Obtain Daily conditions for a checked task.
        public List<TaskCondition> GetConditionMetObjectDaily(GameCondition gameCondition)
        {
            // The daily list and current index come from the static WEvent.gameEvent and
            // WEvent.currentDailyPrizeIdx, while global_task comes from this instance.
            if(WEvent.gameEvent.daily == null || WEvent.gameEvent.daily.Count <= 0)
            {
                //Return null if there is no daily task condition.
                return null;
            }

            if(WEvent.currentDailyPrizeIdx == -1)
            {
                //Return null is unable to search for the current available daily task condition.
                return null;
            }

            // The index must lie within the daily list's range.
            Task task = WEvent.gameEvent.daily[WEvent.currentDailyPrizeIdx];
            List<TaskCondition> conditionMetObject = new List<TaskCondition>();

            // Global conditions are checked first, so they come first in the result.
            if(global_task != null)
            {
                for(int i = 0; i < global_task.Count; i++)
                {
                    if(global_task[i].IsConditionMet(gameCondition))
                    {
                        conditionMetObject.Add(global_task[i]);
                    }
                }
            }

            if (task != null)
            {
                // task.condition must be non-null here.
                for (int i = 0; i < task.condition.Count; i++)
                {
                    if (task.condition[i].IsConditionMet(gameCondition))
                    {
                        conditionMetObject.Add(task.condition[i]);
                    }
                }
            }

            // An empty result is returned as null, so callers test for null rather than Count.
            if (conditionMetObject.Count > 0)
                return conditionMetObject;

            return null;    //Nothing met

        }

        public List<TaskCondition> GetConditionMetObject(GameCondition gameCondition)
        {
            // Null for trading events, or when every reachable task is claimed; in that case only
            // global conditions can match.
            Task task = GetCurrentTask();


            List<TaskCondition> conditionMetObject = new List<TaskCondition>();

            if(global_task != null)
            {
                for(int i = 0; i < global_task.Count; i++)
                {
                    if(global_task[i].IsConditionMet(gameCondition))
                    {
                        conditionMetObject.Add(global_task[i]);
                    }
                }
            }

            if (task != null)
            {
                for (int i = 0; i < task.condition.Count; i++)
                {
                    if (task.condition[i].IsConditionMet(gameCondition))
                    {
                        conditionMetObject.Add(task.condition[i]);
                    }
                }
            }

            if (conditionMetObject.Count > 0)
                return conditionMetObject;

            return null;    //nothing met

        }

        public Task GetCurrentTask()
        {
            // Reads the event type from WEvent.gameEvent, not from this instance.
            if (WEvent.gameEvent.eventType == GameEventType.collect_trading_event)
                return null;


            int targetCount = 0;

            // Targets add up across tasks. Example: targets 10, 20 and 30 give totals of 10, 30
            // and 60. With completedTarget 25, task 1 is returned, or task 2 if task 1's prize is
            // claimed. claimedPrize needs at least as many entries as tasks.
            for (int i = 0; i < tasks.Count; i++)
            {
                targetCount += tasks[i].target;

                if (SaveManager.playerData.eventData.completedTarget <= targetCount &&
                    !SaveManager.playerData.eventData.claimedPrize[i])
                {
                    return tasks[i];
                }
            }

            return null;
        }

        public void SendStatisticsReport()
        {
            // Reports from startDate up to one day after endDate, both ends included.
            if (startDate <= Singleton<Core>.Instance.timeManager.serverTime && endDate.AddDays(1) >= Singleton<Core>.Instance.timeManager.serverTime)
            {
                // If the saved event data belongs to another event ID, WEvent.SetEventData is
                // called before progress is read.
                if (SaveManager.playerData.eventData.id != id)
                    WEvent.SetEventData();

                var grade = "";
                // With several tasks, the grade is based on the current task's index (-1 if
                // IndexOf finds nothing). With a single task, it is based on completedTarget
                // against that task's target.
                if (tasks.Count > 1)
                {
                    grade = Statistics.GradeTaskProgress(tasks.IndexOf(GetCurrentTask()));
                }
                else
                {
                    grade = Statistics.GradeScore(SaveManager.playerData.eventData.completedTarget, tasks[0].target);
                }

                WrapperClass.LogEvent("Event Target",
                    new Dictionary<string, object> {
                    { "Grade", grade } }, true);
            }
        }

    }
}
