/*
 * Pairs an item name with an amount and looks up its sprite by that name in Core's windowAtlas;
 * the static overload does the same lookup without an instance.
 */
using UnityEngine;

namespace AlveZo.Assets.Scripts.Model
{
    public class Item
    {
        public int amount;
        public string name;

        public Item(string name, int amount = 0)
        {
            this.amount = amount;
            this.name = name;
        }

        public Sprite GetSprite()
        {
            return Singleton<Core>.Instance.windowAtlas[name];
        }

        public static Sprite GetSprite(string name)
        {
            return Singleton<Core>.Instance.windowAtlas[name];
        }
    }
}
