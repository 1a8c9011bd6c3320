/*
 * Shows or hides the holiday purchase button by toggling all its child images against a fixed
 * start-to-end window in server time. A one-second coroutine re-runs UpdateView while the window
 * is open, so the button disappears once the window passes. The static OnChristmasIAPActivate
 * event forces a refresh, and a click opens the holiday purchase window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChristmasIAPButtonController : MonoBehaviour
{
    private Image[] btnImg;
    bool flag = false;
    /// <summary>
    /// The running recheck coroutine, or null; this guard keeps at most one running.
    /// </summary>
    Coroutine checkCor = null;

    public static DateTime startDate = new DateTime(2018, 12, 03, 0, 0, 0, 0); //December 3, 2018 
    public static DateTime endDate = new DateTime(2019, 01, 2, 23, 59, 59, 0); //January 2, 2019 23:59

    public static System.Action OnChristmasIAPActivate;
    // Use this for initialization
    void Start()
    {
        btnImg = GetComponentsInChildren<Image>();
        if (!ChristmasIAPCheck())
        {
            foreach (Image img in btnImg)
            {
                img.enabled = false;
            }
        }

        // Paired with the removal in OnDestroy, so that only live buttons receive the static
        // event.
        OnChristmasIAPActivate += UpdateView;

        UpdateView();
    }

    public void UpdateView()
    {
        if (ChristmasIAPCheck())
        {
            foreach (Image img in btnImg)
            {
                img.enabled = true;
            }
            
            if(checkCor == null)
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
        // Reset before UpdateView so that the call can start the next one-second check.
        checkCor = null;

        UpdateView();
    }

    public bool ChristmasIAPCheck()
    {
        bool serverTimeAvail = Core.Instance.timeManager.isServerTimeAvailable;
        DateTime serverDate = serverTimeAvail ? Core.Instance.timeManager.serverTime : TimeZoneInfo.ConvertTimeToUtc(DateTime.Now);

        // Returns true only when server time is available and lies within the window, ends
        // included; the device-clock fallback is never compared.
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
        // During application quit the handler is left attached.
        if (Core.isQuitting) return;

        OnChristmasIAPActivate -= UpdateView;
    }
    void OnEnable()
    {

    }

    public void OnClick()
    {
        Core.Instance.windowManager.ShowWindow("Decor/WChristmasIAP");
    }

    void OnDisable()
    {
    }
}
