/*
 * Loads free-gift reward tiers once from a JSON text asset in Resources and draws one random
 * reward from a tier. Instance deserializes on first access and caches the result. GetReward
 * clamps the tier and picks a comma-separated entry at random. It then resolves that entry's
 * amount, either a plain number or a dashed range, and hands "amount name" to
 * Utilities.ParseRegular.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
#pragma warning disable 169

namespace AlveZo.Assets.Scripts.Model
{
    [Serializable]
    public class AdsFreeGift
    {
        #region static
        static AdsFreeGift _instance = null;
        public static AdsFreeGift Instance
        {
            get
            {
                if (_instance == null)
                {
                    TextAsset asset = Resources.Load<TextAsset>("G2U/FreeGift");
                    _instance = JsonConvert.DeserializeObject<AdsFreeGift>(asset.text);
                }
                return _instance;
            }
        }
        #endregion
        [JsonProperty(PropertyName = "Rewards")]
        public List<string> rewards;
        
        public List<RegularData> GetReward(int tier)
        {
            // Out-of-range tiers are clamped: with 3 tiers, tier 7 reads index 2 and tier -1 reads
            // index 0.
            tier = Mathf.Clamp(tier, 0, rewards.Count-1);
            string[] rewardGroups = rewards[tier].Split(',');
            int index = UnityEngine.Random.Range(0, rewardGroups.Length);
            string reward = rewardGroups[index];
            // An entry is an amount, a space, then a name; only the first two tokens are used.
            string[] split = reward.Split(' ');
            int amount;
            if (split[0].Contains("-"))
            {
                amount = Utilities.GetAmountFromRange(split[0]);
            }
            else
            {
                // If parsing fails, TryParse sets amount to 0.
                int.TryParse(split[0], out amount);
            }

            reward = amount + " " + split[1];
            return Utilities.ParseRegular(reward, ParseRegularFormat.NormalWithAmount, null);
        }
    }
}
