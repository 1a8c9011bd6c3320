/*
 * Shows a subscription reward and grants it on claim. InitWithData parses the reward strings into
 * entries and displays the first entry's sprite and amount. OnClaimClick grants every parsed
 * entry, stamps the claim with the server time, saves and closes the window. InitWithData must run
 * before OnClaimClick, since regularData is only filled there.
 */
using AlveZo.Assets.Scripts.Model;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class WSubscriptionReward : MonoBehaviour {
    public struct SubscriptionRewardData
    {
        public List<string> rewardString;
    }

    public Image giftIcon;
    public TextMeshProUGUI giftAmount;

    /// <summary>
    /// Parsed reward entries; null until InitWithData runs.
    /// </summary>
    private List<RegularData> regularData;
    private AlveZo.Assets.Scripts.Model.PackageListRow packageListRow;

    // Use this for initialization
    void Start () {
	
	}

    void InitWithData(SubscriptionRewardData data)
    {
        regularData = Utilities.ParseRegular(data.rewardString, ParseRegularFormat.NormalWithAmount);

        // Only the first entry is displayed, so the parsed list needs at least one entry or the
        // index fails. Any further entries are not shown but are still granted by OnClaimClick.
        giftIcon.sprite = Singleton<Core>.Instance.windowAtlas[regularData[0].texture];
        Utilities.FitImageIntoRect(giftIcon, 150, 150);

        giftAmount.text = "" + regularData[0].amount;
    }

    public void OnClaimClick()
    {
        Utilities.AddRegular(regularData);

        // The server time of this claim is stored and then saved together with the rewards just
        // added.
        SaveManager.playerData.subscribeClaimDateTime = Singleton<Core>.Instance.timeManager.serverTime;
        SaveManager.SaveGame();

        GetComponent<WindowController>().CloseWindow();
    }

    // Update is called once per frame
    void Update () {
	
	}
}
