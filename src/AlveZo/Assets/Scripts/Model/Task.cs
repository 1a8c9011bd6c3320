/*
 * A single event task: its target step, prize text and preview, preset package items, trade price,
 * claim-once flag and the conditions that GameEvent evaluates for it.
 */
using AlveZo.Assets.Scripts.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace AlveZo.Assets.Scripts.Model
{
    public class Task
    {
        /// <summary>
        /// Added up across the event's task list in GetCurrentTask, so each task's target is a step
        /// on top of the tasks before it.
        /// </summary>
        public int target;

        [JsonProperty(PropertyName = "prize_image_preview")]
        public string prizeImagePreview;

        [JsonProperty(PropertyName = "prize_tooltip")]
        public string prizeToolTip;

        public string prize;
        public string desc;
        public string descFB;

        [JsonProperty(PropertyName = "preset_prize")]
        public List<PresetPackageItem> presetPackageItem;

        [JsonProperty(PropertyName = "trade_price")]
        public int tradePrice;

        [JsonProperty(PropertyName = "claim_once")]
        public bool claimOnce;

        /// <summary>
        /// GameEvent loops over this list without a null check, so it must be present for any task
        /// that is evaluated.
        /// </summary>
        [JsonProperty(PropertyName = "task_condition")]
        public List<TaskCondition> condition;
    }
}
