/*
 * Collects a player name. OnTextChanged copies the field into currentTypedName and enables OK only
 * for non-empty text. CompleteEnterName saves the name, marks the name change as offered, closes
 * the window and then invokes OnChangeNameHandler.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WChangeName : MonoBehaviour
{
	public TMP_InputField inputText;
	public GameObject btnOk;

    public Action OnChangeNameHandler;
	
	public void OnWindowOpened()
	{
		inputText.ActivateInputField();
	}

	public void OnButtonClick(string btnName)
	{
		switch (btnName)
		{
			case "ok":
				CompleteEnterName();
				
				break;
			case "cancel":
				GetComponent<WindowController>().CloseWindow();
				break;
		}
	}

	/// <summary>
	/// Static, so it outlives this window instance. It is set when a name is saved before any name
	/// change was offered, and consumed on the next close to show the connect-info window once.
	/// </summary>
	private static bool firstCreatedProfile = false;
	
	void OnWindowClosed()
	{
		if (firstCreatedProfile)
		{
			firstCreatedProfile = false;
			Core.Instance.windowManager.ShowWindow("AllScene/WConnectInfo");
		}
	}

	private string currentTypedName;
	public void CompleteEnterName()
	{
		if (string.IsNullOrEmpty(currentTypedName))
		{
			return;
		}

		if (SaveManager.playerData.nameChangeOffered == false)
		{
			firstCreatedProfile = true;
		}

		SaveManager.playerData.playerName = currentTypedName;

		SaveManager.playerData.nameChangeOffered = true;
		
		SaveManager.SaveGame();
		
		GetComponent<WindowController>().CloseWindow();

        // Invoked with no null check, so a handler must be attached before OK is pressed.
        OnChangeNameHandler();
	}

	public void OnTextChanged()
	{
		string text = inputText.text;
		
		btnOk.GetComponent<Button>().interactable = text != string.Empty;

		currentTypedName = text;
	}
}
