/*
 * Shows the result of a purchase. InitWithData takes the icon and name from iapData or, when that
 * is null, from the separate sprite and name fields, and picks either the success text or the
 * already-purchased text. The stored callback runs only when the window closes.
 */
using UnityEngine;
using AlveZo.Assets.Scripts.Model;
using UnityEngine.UI;
using System;
using Lean.Localization;
using TMPro;

namespace Windows.Decor
{
    public class WPurchaseSuccess : MonoBehaviour
    {
        public Image icon;

        public TextMeshProUGUI titleText;

        public TextMeshProUGUI descText;

        private string iconStr;

        private string nameStr;

        private Action OnPurchaseComplete;

        public void InitWithData(WPurchaseSuccessData data)
        {
            if (data.iapData == null)
            {
                iconStr = data.iapSprite;
                nameStr = data.iapName;
            }
            else
            {
                iconStr = data.iapData._Sprite;
                nameStr = data.iapData._Name;
            }

            OnPurchaseComplete = data.PurchaseComplete;

            // The sprite key must exist in the scene controller's IAP atlas.
            icon.sprite = GameObject.FindGameObjectWithTag(Utilities.gameControllerTag).GetComponent<DecorSceneController>().iapAtlas[iconStr];
            icon.SetNativeSize();

            // Icons taller than 110 units are scaled down evenly to that height; a native height
            // of 220 gives scale 0.5, and smaller icons keep their native size.
            if (icon.rectTransform.rect.height > 110)
            {
                icon.rectTransform.localScale = new Vector3(110 / icon.rectTransform.rect.height, 110 / icon.rectTransform.rect.height, icon.rectTransform.localScale.z);
            }

            if (data.alreadyPurchased)
            {
                descText.text = LeanLocalization.GetTranslationText("already_purchased_info");
                titleText.text = LeanLocalization.GetTranslationText("already_purchased");
            }
            else
            {
                descText.text = LeanLocalization.GetTranslationText("purchase_success_info") + " " + nameStr + "!";
                titleText.text = LeanLocalization.GetTranslationText("purchase_success");
            }
        }

        public void OnButtonClicked(string btnName)
        {
            switch (btnName)
            {
                case "ok":
                    GetComponent<WindowController>().CloseWindow();
                    break;
            }
        }

        private void OnWindowClosed()
        {
            // The supplied callback, if any, runs on close so the purchase flow goes on only after
            // the player dismisses this window.
            if (OnPurchaseComplete != null)
            {
                OnPurchaseComplete();
            }
        }
    }
}
