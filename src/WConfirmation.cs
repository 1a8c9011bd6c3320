/*
 * Shows a yes/no confirmation with a title and description, and hands the chosen callback to the
 * window manager when it closes the active window. WConfirmationData carries the texts and the
 * confirm and optional decline callbacks; InitWithData copies them in.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using DG.Tweening;

public struct WConfirmationData
{
    public string title;
    public string description;
    public Action confirmAction;
    public Action declineAction;

    /// <summary>
    /// declineAction defaults to null, so a dialog can have no decline callback.
    /// </summary>
    public WConfirmationData(string title, string description, Action confirmAction, Action declineAction = null)
    {
        this.title = title;
        this.description = description;
        this.confirmAction = confirmAction;
        this.declineAction = declineAction;
    }
}

public class WConfirmation : MonoBehaviour
{
    private Action confirmAction;
    private Action declineAction;

    public TextMeshProUGUI titleText;
    public TextMeshProUGUI desc;


    void InitWithData(WConfirmationData data)
    {
        titleText.SetText(data.title);
        desc.SetText(data.description);

        this.confirmAction = data.confirmAction;
        this.declineAction = data.declineAction;
    }

    /// <summary>
    /// Button names come in as strings: "no" passes declineAction, "yes" passes confirmAction and
    /// "close" passes neither; any other name only plays the click sound.
    /// </summary>
    public void OnButtonClick(string btnName)
    {
        SoundManager.PlaySFX("button_click");

        switch (btnName)
        {
            case "no":
                Core.Instance.windowManager.CloseActiveWindow(true, declineAction);
                break;

            case "close":
                Core.Instance.windowManager.CloseActiveWindow ();
                break;
                
            case "yes":
                Core.Instance.windowManager.CloseActiveWindow(true, confirmAction);
                break;
        }
    }
}
