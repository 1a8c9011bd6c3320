/*
 * A Unity component for buying the in-app product in dataRow. It subscribes to the IAP manager's
 * purchase-success event on enable and unsubscribes on disable unless Core is quitting. Buy
 * simulates success in test mode or starts a real purchase. On a matching product ID the handler
 * closes the window, updates the moneySpent statistic unless cheats are on, shows the
 * purchase-success window that later calls GetItems, and saves. Start does nothing, so icon is not
 * assigned here.
 */
using AlveZo.Assets.Scripts.Model;
using AlveZo.Assets.Scripts.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class ChristmasIAP : MonoBehaviour
{
    public Image icon;
    public IAPDataRow dataRow = new IAPDataRow();

    void Start()
    {
       
    }

    private void OnEnable()
    {
        Singleton<Core>.Instance.iapManager.OnProductPurchaseSuccess += PurchaseSuccessHandler;
    }

    private void OnDisable()
    {
        // Skipped during shutdown, so Singleton<Core>.Instance is not accessed while quitting.
        if (Core.isQuitting)
            return;

        Singleton<Core>.Instance.iapManager.OnProductPurchaseSuccess -= PurchaseSuccessHandler;
    }

    public void Buy()
    {
        if (Settings.testIapAndAds)
        {
            // Server time is used when available; otherwise the local clock is converted to UTC.
            DateTime currentDate = (Singleton<Core>.Instance.timeManager.isServerTimeAvailable) ? Singleton<Core>.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
            PurchaseSuccessHandler(((object)dataRow._ProductID).ToString(), currentDate, false);
        }
        else
        {
            Singleton<Core>.Instance.iapManager.BuyIAP(dataRow._ProductID);
        }
    }

    void PurchaseSuccessHandler(string _ProductID, DateTime dateTime, bool alreadyPurchase = false)
    {
        // All instances get every success event; the product ID filter keeps other products'
        // purchases from triggering this one.
        if (dataRow._ProductID == _ProductID)
        {
            Singleton<Core>.Instance.windowManager.CloseActiveWindow();

            if (!Settings.cheatActivate)
            {
                // Records the price in hundredths as an int; for example, 4.0 becomes 400.
                Singleton<Core>.Instance.playfabManager.AddToStatistic(new List<string> { "moneySpent" }, new List<int> { (int)(dataRow._Price * 100) });
            }

            Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WPurchaseSuccess", new Windows.Decor.WPurchaseSuccessData()
            {
                iapData = dataRow,
                PurchaseComplete = GetItems,
                alreadyPurchased = alreadyPurchase
            });
            SaveManager.SaveGame();
        }
    }

    public void GetItems()
    {
        // Parses the product's _Item entries and adds them; this runs only through the success
        // window's PurchaseComplete callback.
        Utilities.AddRegular(Utilities.ParseRegular(dataRow._Item.ToList()), true);
    }
}
