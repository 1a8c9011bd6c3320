/*
 * Builds a paged special-offer window. Start creates one page per active offer and picks a double
 * or single layout by how many data rows share that offer's ID. It fills each SpecialOffer
 * component from those rows and adds the page to the page view. A once-per-second timer shows the
 * current page's time left and removes the page once that time goes negative. Page changes swap
 * the bottom button between next and close and restart the timer, and the window closes when no
 * pages remain.
 */
using Google2u;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Windows.Decor
{
    public class WSpecialOffer : MonoBehaviour
    {
        List<GameObject> offerLists;

        public PageView pageView;

        public TextMeshProUGUI cooldownText;
        public GameObject closeBtn;
        public Image characterImg;

        void OnEnable()
        {
            // Paired with the removal in OnDisable so each enable subscribes UpdateLayout once.
            pageView.OnPageChanged += UpdateLayout;
        }

        void OnDisable()
        {
            if (Core.isQuitting) return;
            
            pageView.OnPageChanged -= UpdateLayout;
        }

        private void Awake()
        {
            // Starts fully transparent so the DOColor call in Start fades the character in from
            // invisible over half a second.
            characterImg.color = new Color(1, 1, 1, 0);
        }

        void Start()
        {
            characterImg.DOColor(new Color(1, 1, 1, 1), 0.5f);

            offerLists = new List<GameObject>();

            for (int i = 0; i < (int)Singleton<Core>.Instance.specialOfferManager.currentActiveOffers.Count; i++)
            {
                // Collects every data row whose _OfferID matches the i-th active offer. Two or
                // more rows select the double layout below.
                List<SpecialOfferDataRow> tmpOfferList = SpecialOfferData.Instance.Rows.Where(dat => dat._OfferID == Singleton<Core>.Instance.specialOfferManager.currentActiveOffers[i]._OfferID).ToList();
                GameObject offerObject = null;

                if (tmpOfferList.Count > 1)
                {
                    offerObject = Instantiate(Resources.Load("DecorScene/Double Special Offer")) as GameObject;
                }
                else
                {
                    offerObject = Instantiate(Resources.Load("DecorScene/Normal Special Offer")) as GameObject;
                }

                offerLists.Add(offerObject);

                SpecialOffer[] tmpSpecialOffers = offerObject.GetComponentsInChildren<SpecialOffer>();

                // The j-th SpecialOffer child is filled from the j-th matching row. The chosen
                // prefab therefore must not hold more SpecialOffer components than there are rows,
                // or tmpOfferList[j] goes out of range.
                for (int j = 0; j < tmpSpecialOffers.Length; j++)
                {
                    // The icon comes from the decor scene controller's IAP atlas keyed by purchase
                    // ID. Both prices are turned into text with their default ToString format.
                    SpecialOfferStandardData tmpSpeOffData = new SpecialOfferStandardData
                    {
                        iconSpr = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().iapAtlas[tmpOfferList[j]._PurchaseID],
                        titleStr = tmpOfferList[j]._Name,
                        descStr = tmpOfferList[j]._Description,
                        tagStr = tmpOfferList[j]._Tag,
                        purchaseID = tmpOfferList[j]._PurchaseID,
                        priceBeforeStr = tmpOfferList[j]._PriceBefore.ToString(),
                        priceNowStr = tmpOfferList[j]._Price.ToString(),
                        rewardAr = tmpOfferList[j]._Rewards.ToArray()
                    };
                    tmpSpecialOffers[j].data = tmpSpeOffData;
                }
                
                // Page i is built from currentActiveOffers[i]. UpdateCooldown relies on this when
                // it maps the current page index back to an offer.
                pageView.AddToList(offerObject);
            }

            // First tick runs immediately, then once per second.
            InvokeRepeating("UpdateCooldown", 0f, 1f);
        }

        public void UpdateLayout()
        {
            // The last page gets a red close button; earlier pages get a blue next button.
            if(pageView.CurrentlyInLastPage)
            {
                closeBtn.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas["red_button"];
                closeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("close");
            }
            else
            {
                closeBtn.GetComponent<Image>().sprite = Singleton<Core>.Instance.windowAtlas["blue_button"];
                closeBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("next");
            }

            // Cancelling before re-invoking keeps a single repeating timer. It also refreshes the
            // countdown at once for the page now shown.
            CancelInvoke("UpdateCooldown");

            // No pages left, for example after the only offer expired, so the window closes
            // instead of restarting the timer.
            if (pageView.ItemCount <= 0)
            {
                Singleton<Core>.Instance.windowManager.CloseActiveWindow();
            }
            else
            {
                InvokeRepeating("UpdateCooldown", 0f, 1f);
            }
        }

        void UpdateCooldown()
        {
            if (pageView.ItemCount <= 0) return;
            // Skips when the current page has no matching entry in currentActiveOffers, for
            // example page 3 with only 3 active offers.
            if (pageView.CurrentPage < 0 || pageView.CurrentPage >= Singleton<Core>.Instance.specialOfferManager.currentActiveOffers.Count) return;

            // Holds the offer's time left. A negative value such as -3 means the offer has ended,
            // so its page is removed below.
            double tmpTimePassed = Singleton<Core>.Instance.specialOfferManager.GetOfferTimeLeft(Singleton<Core>.Instance.specialOfferManager.currentActiveOffers[pageView.CurrentPage]);

            if (tmpTimePassed < 0)
            {
                OfferEnded(pageView.CurrentPage);
                cooldownText.text = LeanLocalization.GetTranslationText("offer_ends_in") + " --:--:--";
            }
            else
            {
                // Time left is formatted by the cooldown manager and placed after the localized
                // prefix.
                cooldownText.text = LeanLocalization.GetTranslationText("offer_ends_in") + " " + Singleton<Core>.Instance.cooldownManager.GetCooldownTextFromTimeLeft(tmpTimePassed);
            }
        }

        public void OfferEnded(int page)
        {
            pageView.RemoveFromList(page);
        }

        public void OnButtonClick(string btnName)
        {
            switch (btnName)
            {
                case "close":
                    // On the last page the character fades out over 0.5 seconds while the window
                    // closes. On earlier pages the same button advances one page.
                    if (pageView.CurrentlyInLastPage)
                    {
                        characterImg.DOColor(new Color(1, 1, 1, 0), 0.5f);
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
