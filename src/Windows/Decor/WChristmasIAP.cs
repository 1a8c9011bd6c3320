/*
 * Shows paged Christmas in-app offers with a countdown to ChristmasIAPButtonController.endDate.
 * Start gives each offer view a built-in data row by index and starts a one-second UpdateCooldown
 * timer. Once the end date passes, the timer drives the same path as the close button.
 * UpdateLayout switches that button between "next" and "close" by page, and restarts the timer or
 * closes the window when no pages remain.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Lean.Localization;
using System.Collections.Generic;
using AlveZo.Assets.Scripts.Model;

namespace Windows.Decor
{
    public class WChristmasIAP : MonoBehaviour
    {
        public List<ChristmasIAP> offerLists;
        public PageView pageView;
        public TextMeshProUGUI cooldownText;
        public GameObject closeBtn;

        /// <summary>
        /// Rows are matched to offerLists by index. Each _Item entry is a count followed by an item
        /// id.
        /// </summary>
        public List<IAPDataRow> dataRow = new List<IAPDataRow>
    {
            new IAPDataRow { _ProductID = "super_helpers",  _Sprite = "super_helpers", _ProductType = "Consumable", _Price = 2.99f, _Name = "Super Helpers",  _Item = new List<string> { "20 magnifier", "25 binoculars", "30 magnet" }  },
            new IAPDataRow { _Sprite = "fantastic_collectors", _ProductID = "fantastic_collectors", _ProductType = "Consumable", _Name = "Fantastic Collectors", _Price = 4.99f, _Item = new List<string> { "150 gem", "1 medium_package", "1 giant_package" }  },
            new IAPDataRow { _ProductID = "ultimate_fusions", _Sprite = "ultimate_fusions",  _ProductType = "Consumable", _Price = 4.99f, _Name = "Ultimate Fusions",  _Item = new List<string> { "2500 money", "15 magnet", "1 large_package" }  }
    };

        void Start()
        {
            // The loop runs to offerLists.Count, so offerLists needs no more entries than the
            // three rows.
            for (int i = 0; i < offerLists.Count; i++)
            {
                offerLists[i].dataRow = dataRow[i];
            }

            InvokeRepeating("UpdateCooldown", 0, 1);
        }

        public void UpdateLayout()
        {
            if (pageView.CurrentlyInLastPage)
            {
                closeBtn.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
                closeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("close");
            }
            else
            {
                closeBtn.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
                closeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("next");
            }

            // Cancelling before re-adding keeps a single timer running however often the layout
            // updates.
            CancelInvoke("UpdateCooldown");

            if (pageView.ItemCount <= 0)
            {
                Singleton<Core>.Instance.windowManager.CloseActiveWindow();
            }
            else
            {
                // A zero delay refreshes the countdown text at once.
                InvokeRepeating("UpdateCooldown", 0, 1);
            }

        }

        void UpdateCooldown()
        {
            // Remaining time in seconds, which turns negative once the end date has passed.
            double remainingTime = (ChristmasIAPButtonController.endDate - Singleton<Core>.Instance.timeManager.serverTime).TotalSeconds;

            if (remainingTime < 0)
            {
                // Expiry uses the close path, which advances one page per tick until the last page
                // and then closes the window.
                OnButtonClick("close");
            }
            else
            {
                cooldownText.text = LeanLocalization.GetTranslationText("offer_ends_in") + " " + Singleton<Core>.Instance.cooldownManager.GetCooldownTextFromTimeLeft(remainingTime);
            }
        }

        public void OnButtonClick(string btnName)
        {
            switch(btnName)
            {
                case "close":

                    if (pageView.CurrentlyInLastPage)
                    {
                        Singleton<Core>.Instance.windowManager.CloseActiveWindow();
                    }
                    else
                    {
                        pageView.NextPage();
                    }

                    break;
            }
        }
    }
}
