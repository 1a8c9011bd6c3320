/*
 * Confirms a shop purchase for an IAPItemController. InitWithData must run first: it keeps the
 * controller and fills the prompt and image. "purchase" then takes the price in gems or coins,
 * buys the item with a timestamp, logs the event and closes the window.
 */
using UnityEngine;
using AlveZo.Assets.Scripts.Model;
using TMPro;
using UnityEngine.UI;
using Lean.Localization;
using System;
using System.Collections.Generic;

public class WPurchaseConfirmation : MonoBehaviour
{
    IAPItemController iapItemController;
    IAPDataRow data;

	public TextMeshProUGUI infoText;
	public Image image;

	// Use this for initialization
	void Start () {

	}

    public void InitWithData(IAPItemController iapItemController){
        this.iapItemController = iapItemController;
        this.data = iapItemController.iapData;

        // Gem-priced items get the gem icon and any other currency gets the money icon; a gem item
        // priced 30 reads as the gem icon followed by 30.
        string priceString = (data._Currency.Equals(IAPItemController.IAPCurrency.gem.ToString()) ? Utilities.GetIcon(IAPItemController.IAPCurrency.gem.ToString()) : Utilities.GetIcon(IAPItemController.IAPCurrency.money.ToString())) + iapItemController.price;

        // Fills placeholders in the text already on the label, so it works once per window
        // instance; {0} takes the first info entry.
        infoText.SetText(infoText.text.Replace("{0}", data._Info[0]).Replace("{1}", priceString));

        if (Core.Instance.windowAtlas.ContainsKey(data._Sprite))
        {
            image.sprite = Core.Instance.windowAtlas[data._Sprite];
        }
        else
        {
            // Falls back to the controller's own icon when the atlas lacks the sprite.
            image.sprite = iapItemController.icon.sprite;
        }

    }

    private void OnWindowClosed(){}

    public void onButtonClick(string name){
        switch(name){
            case "purchase":
                if (data._Currency.Equals(IAPItemController.IAPCurrency.gem.ToString()))
                {
                    Core.Instance.gemsManager.Subtract(iapItemController.price);
                }
                else
                {
                    Core.Instance.coinsManager.Subtract(iapItemController.price);
                }

                // Uses server time when it is available, and otherwise local time converted to
                // UTC.
                DateTime transactionTime = Core.Instance.timeManager.isServerTimeAvailable ? Core.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
                iapItemController.BuyItem(transactionTime);

                WrapperClass.LogEvent("Buy Shop Item", new Dictionary<string, object>()
                    {
                        { "ProductID", this.data._ProductID }
                    }
                );

                this.GetComponent<WindowController>().CloseWindow();
                break;
            case "cancel":
                Core.Instance.windowManager.CloseActiveWindow();
                break;
        }
    }
}
