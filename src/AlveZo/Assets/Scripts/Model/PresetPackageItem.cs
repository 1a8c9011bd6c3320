/*
 * Reads a package definition from JSON and rolls its random rewards. Each entry of random_rewards
 * is a slot, and the random_items, random_items_chance and random_amount lists hold that slot's
 * data at the same index. Each of those entries is a comma-separated list whose positions line up.
 * GetRandomRewards picks one option per slot by weighted chance and merges repeated picks into one
 * "amount name" string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace AlveZo.Assets.Scripts.Model
{
    public class PresetPackageItem
    {
        [JsonProperty(PropertyName = "fix_rewards")]
        public List<string> fixRewards;

        [JsonProperty(PropertyName = "random_rewards")]
        private List<string> randomRewards;

        [JsonProperty(PropertyName = "random_items")]
        private List<string> randomItems;

        [JsonProperty(PropertyName = "random_items_chance")]
        private List<string> randomItemsChance;

        [JsonProperty(PropertyName = "random_amount")]
        private List<string> randomAmount;

        [JsonProperty(PropertyName = "package_sprite")]
        private string packageSprite;

        [JsonProperty(PropertyName = "sprite")]
        public string sprite;

        public List<string> GetRandomRewards()
        {
            List<string> rewards = new List<string>();
            List<string> rewardNames = new List<string>();

            // The slot count comes from randomRewards, so the other three lists must have at least
            // as many entries.
            for (int i = 0; i < randomRewards.Count; i++)
            {
                string[] items = randomItems[i].Split(',');
                string[] itemsChance = randomItemsChance[i].Split(',');
                string[] amount = randomAmount[i].Split(',');

                if (Debug.isDebugBuild && (items.Length != itemsChance.Length || items.Length != amount.Length))
                    Debug.LogError("randomitems & randitemschances & randomamount must have same length");

                // The int overload of Range excludes its upper bound, so the roll is 0 to 100.
                int rand = UnityEngine.Random.Range(0, 101);
                int index = 0;

                // This walks the cumulative weights. With chances "50,30,20" and a roll of 70: 70
                // > 50 leaves 20 at index 1, and 20 is not above 30, so index 1 is picked.
                while (rand > int.Parse(itemsChance[index]))
                {
                    rand -= int.Parse(itemsChance[index]);
                    index++;
                }

                string randItem = string.Empty;
                int itemAmount = 0;
                bool isItem = false;

                // "Regular" is checked before "Item", so a slot name containing both counts as
                // Regular.
                if (randomRewards[i].Contains("Regular"))
                    randItem = items[index];
                else if (randomRewards[i].Contains("Item"))
                {
                    // An Item slot holds a rarity name, and the concrete item is drawn through the
                    // helper, which also receives the names picked so far.
                    randItem = global::Utilities.GetRandomItem((ItemRarityID) Enum.Parse(typeof (ItemRarityID), items[index]), rewardNames);
                    isItem = true;
                }
                else if (Debug.isDebugBuild)
                    Debug.LogError("Currently only parse reward contains Regular And Item");

                // When a name was already picked, its amount is increased instead of adding a
                // second entry.
                int randItemIndex = rewardNames.IndexOf(randItem);

                if (randItemIndex > -1)
                {
                    // The stored amount is the text before the first space, so "3 gold" gives 3.
                    itemAmount = int.Parse(rewards[randItemIndex].Substring(0, rewards[randItemIndex].IndexOf(' ')));
                    itemAmount += global::Utilities.GetAmountFromRange(amount[index]);

                    rewards[randItemIndex] = itemAmount + " " + rewards[randItemIndex].Substring(rewards[randItemIndex].IndexOf(' ') + 1);
                }
                else
                {
                    rewardNames.Add(randItem);

                    if (isItem)
                        rewards.Add(global::Utilities.GetAmountFromRange(amount[index]) + " " + randItem.ToLower() + "|" + items[index]);
                    else
                        rewards.Add(global::Utilities.GetAmountFromRange(amount[index]) + " " + randItem.ToLower());
                }
            }

            return rewards;
        }
    }
}
