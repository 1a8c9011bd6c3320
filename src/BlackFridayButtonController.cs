/*
 * Shows or hides a sale button by enabling or disabling all its child images, depending on whether
 * server time lies in a fixed start-to-end window. While the window is open, a one-second
 * coroutine keeps calling UpdateView, so the button hides itself once the window passes. The
 * static OnBlackFridayActivate event lets other code force a refresh. A click opens the sale
 * window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BlackFridayButtonController : MonoBehaviour
{
    private Image[] btnImg;
    bool flag = false;
    /// <summary>
    /// Holds the pending one-second recheck; null means none is running, which stops UpdateView
    /// from starting a second one.
    /// </summary>
    Coroutine checkCor = null;

    //just setting black friday event
    public static DateTime startDate = new DateTime(2018, 11, 23, 0, 0, 0, 0); //November 23, 2018 12:00

    public static DateTime endDate = new DateTime(2018, 11, 24, 23, 59, 59, 0); //November 24, 2018 23:59

    public static System.Action OnBlackFridayActivate;
    // Use this for initialization
    void Start()
    {
        btnImg = GetComponentsInChildren<Image>();
        // Outside the sale window only the images are hidden here, as in the Christmas
        // button.
        if (!BlackFridayCheck())
        {
            foreach (Image img in btnImg)
            {
                img.enabled = false;
            }
        }

        // Subscribes to the static event; OnDestroy removes this handler so that a destroyed
        // button is not called.
        OnBlackFridayActivate += UpdateView;

        UpdateView();
    }

    public void UpdateView()
    {
        if (BlackFridayCheck())
        {
            foreach (Image img in btnImg)
            {
                img.enabled = true;
            }

            if (checkCor == null)
                checkCor = StartCoroutine(checkView(1f));
        }
        else
        {
            foreach (Image img in btnImg)
            {
                img.enabled = false;
            }
        }
    }


    IEnumerator checkView(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Cleared before UpdateView runs, so that call can schedule the next check; polling stops
        // after the first check that finds the window closed.
        checkCor = null;

        UpdateView();
    }

    public bool BlackFridayCheck()
    {
        bool serverTimeAvail = Core.Instance.timeManager.isServerTimeAvailable;
        DateTime serverDate = serverTimeAvail ? Core.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);

        // Without server time the result is false, so the button stays hidden even when the device
        // clock is in range; both ends of the range are inclusive.
        if (serverTimeAvail)
        {
            if (startDate <= serverDate && serverDate <= endDate)
                return true;
            else
                return false;
        }
        else
            return false;

    }

    private void OnDestroy()
    {
        // The unsubscribe is skipped while the application is quitting.
        if (Core.isQuitting) return;

        OnBlackFridayActivate -= UpdateView;
    }
    void OnEnable()
    {
    }

    public void OnClick()
    {
        Core.Instance.windowManager.ShowWindow("Decor/WBlackFriday");
    }

    void OnDisable()
    {
    }
}
