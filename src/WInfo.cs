/*
 * Shows a title and message popup that can also act as a loading dialog. InitWithData takes one
 * string with the title and message joined by '|'. SetIsLoading shows the spinner and hides the
 * close controls, then starts a 30-second timer that shows them again. closedAction runs from
 * OnWindowClosed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Elvevan.UI.LoadingSpinner;
using System;

public class WInfo : MonoBehaviour
{
    public LoadingSpinnerController spinner;
    public GameObject goTitle;
    public TextMeshProUGUI txtTitle;
    public TextMeshProUGUI txtMessage;
    public Button btnClose;
    public Button btnOk;

    public Action closedAction;

    void InitWithData(string titleAndMessage)
    {
        // "Saved|Done" gives title "Saved" and message "Done"; "Done" alone gives no title; with
        // "a|b|c" only the first two parts are used and a warning is logged.
        string[] strs = titleAndMessage.Split('|');
        if (strs.Length == 1)
        {
            SetTitle(string.Empty);
            SetMessage(strs[0]);
        }
        else
        {
            SetTitle(strs[0]);
            SetMessage(strs[1]);
            if (strs.Length > 2) Debug.LogWarning("Winfo:InitWithData() : more than two parts of data being sent into here, only displays first (as title) and second part (as message)");
        }
    }

    public void OnButtonClick(string btnName)
    {
        SoundManager.PlaySFX("button_click");

        switch (btnName)
        {
            // Both buttons close the active window the same way.
            case "close":
                Core.Instance.windowManager.CloseActiveWindow(true);
                break;
            case "ok":
                Core.Instance.windowManager.CloseActiveWindow(true);
                break;
        }
    }

    public void SetTitle(string title)
    {
        // An empty or null title hides the whole title object.
        goTitle.SetActive(!string.IsNullOrEmpty(title));
        txtTitle.SetText(title);
    }

    public void SetButtonText(string text)
    {
        // An empty text hides the OK button.
        btnOk.gameObject.SetActive(!string.IsNullOrEmpty(text));
        btnOk.GetComponentInChildren<TextMeshProUGUI>().text = text;
    }

    public void SetMessage(string desc)
    {
        txtMessage.SetText(desc);
    }

    public void SetIsLoading(bool state)
    {
        // The spinner is optional; the check skips it when it is not assigned.
        if (spinner)
        {
            spinner.isLoading = state;
            spinner.gameObject.SetActive(state);
        }

        if (state)
        {
            SetCloseable(false);
            // Each call with true starts its own timer, and SetIsLoading(false) does not stop one
            // that is already running.
            StartCoroutine(SetCloseableAfter(30f));
        }
    }

    public IEnumerator SetCloseableAfter(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        SetCloseable(true);
    }

    /// <summary>
    /// Back-button closing, the close button and the OK button are switched together, so enabling
    /// shows OK even if SetButtonText hid it.
    /// </summary>
    public void SetCloseable(bool state)
    {
        if (gameObject != null)
        {
            GetComponent<WindowController>().closableByPressingBack = state;
            btnClose.gameObject.SetActive(state);
            btnOk.gameObject.SetActive(state);
        }
    }

    public void OnWindowClosed()
    {
        if (closedAction != null) closedAction();
    }
}
