/*
 * A Unity component that sells one in-app product described by dataRow. While enabled, it listens
 * for the IAP manager's purchase-success event. Buy either calls the handler at once in test mode,
 * using server time or local UTC time, or starts a real purchase. The handler ignores other
 * products. For this product it closes the active window, adds to the moneySpent statistic unless
 * cheats are on, opens the purchase-success window with GetItems as its completion callback, and
 * saves.
 */
using DG.Tweening;
using AlveZo.Assets.Scripts.Model;
using AlveZo.Assets.Scripts.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class BlackFriday : MonoBehaviour
{
    public Image icon;
    public IAPDataRow dataRow = new IAPDataRow();

    // Use this for initialization
    void Start()
    {
       // Looks up the icon in the IAP atlas of the DecorSceneController on the object tagged
       // "GameController", keyed by _Sprite; that object and the key must exist.
       icon.sprite = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().iapAtlas[dataRow._Sprite];
    }

    private void OnEnable()
    {
        Singleton<Core>.Instance.iapManager.OnProductPurchaseSuccess += PurchaseSuccessHandler;
    }

    private void OnDisable()
    {
        // Unsubscribing is skipped while Core reports quitting, so Singleton<Core>.Instance is not
        // touched during shutdown.
        if (Core.isQuitting)
            return;

        Singleton<Core>.Instance.iapManager.OnProductPurchaseSuccess -= PurchaseSuccessHandler;
    }

    public void Buy()
    {
        if (Settings.testIapAndAds)
        {
            DateTime currentDate = (Singleton<Core>.Instance.timeManager.isServerTimeAvailable) ? Singleton<Core>.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);
            // Test-mode purchases are always reported as not already purchased.
            PurchaseSuccessHandler(((object)dataRow._ProductID).ToString(), currentDate, false);
        }
        else
        {
            Singleton<Core>.Instance.iapManager.BuyIAP(dataRow._ProductID);
        }
    }

    void PurchaseSuccessHandler(string _ProductID, DateTime dateTime, bool alreadyPurchase = false)
    {
        // Every subscribed instance receives every success event, so only the one whose product ID
        // matches reacts.
        if (dataRow._ProductID == _ProductID)
        {
            Singleton<Core>.Instance.windowManager.CloseActiveWindow();

            if (!Settings.cheatActivate)
            {
                // The price is scaled to hundredths and truncated to an int, for example 9.5
                // becomes 950.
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
        // Items are granted only when the success window invokes PurchaseComplete, not inside the
        // handler itself.
        Utilities.AddRegular(Utilities.ParseRegular(dataRow._Item.ToList()), true);
    }
}
