/*
 * Announces a received decor item and offers five bonus gems for watching a rewarded ad.
 * InitWithData picks the icon and description and marks the window as unblockable. OnEnable and
 * OnDisable manage the reward event subscriptions, and the reward handlers either hide the bonus
 * button or enable it again. Closing the window grants the item's prestige as experience and
 * removes the unblockable mark.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;

namespace Windows.Decor
{
    public class WPremiumDecor : MonoBehaviour
    {
        public Image icon = null;
        public TextMeshProUGUI descriptionText;
        public Button bonusBtn;

        Google2u.DecorDataRow decorData;

        private void InitWithData(WPremiumDecorData data)
        {
            decorData = data.decorData;

            var atlas = GameObject.FindGameObjectWithTag(Utilities.gameControllerTag).GetComponent<DecorSceneController>().decorSceneAtlas;

            if (data.sprite)
            {
                icon.sprite = data.sprite;
            }
            else
            {
                // Without a given sprite, the key is built from the current room's category name
                // and the option index; category name "sofa" with option 3 gives
                // "icon-sofa_3_icon".
                icon.sprite = atlas["icon-" + DecorManager.DECOR_NAMES[SaveManager.playerData.currentRoom][decorData._CategoryIdx] + "_" + decorData._OptionsIdx + "_icon"];
            }

            icon.SetNativeSize();
            Utilities.FitImageIntoRect(icon, 300, 150);

            // Option indices 7 to 9 get the premium text; every other index gets the special text.
            if (decorData._OptionsIdx >= 7 && decorData._OptionsIdx <= 9)
            {
                descriptionText.text = LeanLocalization.GetTranslationText("received_premiumdecor_info");
            }
            else
            {
                descriptionText.text = LeanLocalization.GetTranslationText("received_specialdecor_info");
            }

            // The 5 shown here must match the amount added in OnRewardGranted.
            bonusBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("bonus") + " " + Utilities.GetIcon("gem") + " " + "5";

            // The bonus is offered only if an ad is ready when the window is set up.
            if (!WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.CraftFreeGem))
            {
                bonusBtn.gameObject.SetActive(false);
            }

            Core.Instance.SetUnblockableObject(gameObject);
        }

        public void OnButtonClicked(string btnName)
        {
            switch (btnName)
            {
                case "ok":
                    Core.Instance.windowManager.CloseActiveWindow();
                    break;
                case "bonus":
                    // Disabled to block repeated requests while the ad plays; a declined reward
                    // enables it again.
                    bonusBtn.interactable = false;

					WrapperClass.LogEvent("Watch Craft FreeGem");
                    WrapperClass.ShowAd(AdsID.Neutral, AdsTarget.CraftFreeGem);
					break;
            }
        }

        private void OnWindowClosed()
        {
            // Prestige from the decor is awarded as experience on close, not when the window is
            // shown.
            Core.Instance.expManager.Add(decorData._Prestige);
            Core.Instance.RemoveUnblockableObject(gameObject);

            Core.Instance.dialogueManager.RefreshDialogHierarchy();
        }

        public void OnEnable()
        {
            WrapperClass.OnRewardGranted += OnRewardGranted;
            WrapperClass.OnRewardDeclined += OnRewardFailed;
        }

        public void OnDisable()
        {
            if (Core.isQuitting)
            {
                return;
            }

            WrapperClass.OnRewardGranted -= OnRewardGranted;
            WrapperClass.OnRewardDeclined -= OnRewardFailed;
        }

        private void OnRewardGranted()
        {
            bonusBtn.gameObject.SetActive(false);

            Core.Instance.gemsManager.Add(5);
        }

        private void OnRewardFailed()
        {
            bonusBtn.interactable = true;
        }
    }
}
