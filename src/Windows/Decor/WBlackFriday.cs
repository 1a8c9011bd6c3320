using System.Collections.Generic;
using UnityEngine;

namespace Windows.Decor
{
    /// <summary>
    /// The Black Friday sale window: one BlackFriday button per bundle of the sale, the three
    /// bundles that IAPManager registers with the store. Each button gets its row in Awake, before
    /// its Start reads the row's sprite.
    /// </summary>
    public class WBlackFriday : MonoBehaviour
    {
        public List<BlackFriday> offerLists;

        private static readonly string[] bundles = { "modest_bundle", "exclusive_bundle", "ultimate_bundle" };

        void Awake()
        {
            for (int i = 0; i < offerLists.Count; i++)
            {
                offerLists[i].dataRow = IAPManager.iapDataList.Find(x => x._ProductID == bundles[i]);
            }
        }

        public void OnButtonClick(string btnName)
        {
            switch (btnName)
            {
                case "close":
                    Singleton<Core>.Instance.windowManager.CloseActiveWindow();
                    break;
            }
        }
    }
}
