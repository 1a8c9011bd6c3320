using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Elvevan.UI.LoadingSpinner;

/// <summary>
/// One side of the cloud-save dialog: a spinner while loading, a message on failure, or a summary of
/// a save with a button that picks it.
/// </summary>
public class PlayerDataView : MonoBehaviour
{
    public enum State
    {
        Loading,
        Message,
        Data
    }

    public LoadingSpinnerController spinner;
    public TextMeshProUGUI messageText;
    public GameObject dataContainer;
    public TextMeshProUGUI timeText;
    public TextMeshProUGUI nameText;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI coinsText;
    public TextMeshProUGUI gemsText;
    public Button chooseButton;

    public void SetState(State state)
    {
        spinner.isLoading = state == State.Loading;
        spinner.gameObject.SetActive(state == State.Loading);
        messageText.gameObject.SetActive(state == State.Message);
        dataContainer.SetActive(state == State.Data);
    }

    /// <summary>
    /// timeString tells how long ago the save was made; onChooseAction runs when the player picks
    /// this save.
    /// </summary>
    public void RenderData(string timeString, PlayerData playerData, Action onChooseAction)
    {
        timeText.SetText(timeString);
        nameText.SetText(playerData.playerName);
        levelText.SetText(playerData.playerLevel[playerData.currentRoom].ToString());
        coinsText.SetText(Utilities.AddCommas(playerData.totalCoins));
        gemsText.SetText(Utilities.AddCommas(playerData.totalGems));

        chooseButton.onClick.RemoveAllListeners();
        chooseButton.onClick.AddListener(() => onChooseAction());

        SetState(State.Data);
    }

    public void ShowMessage(string message)
    {
        messageText.SetText(message);
        SetState(State.Message);
    }
}
