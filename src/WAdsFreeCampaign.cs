/*
 * Runs a popup for one of three ad-free campaigns, chosen by the data's idx. InitWithData fills
 * the texts, saves the idx to the player's data, and shows the VIP icon and close button only for
 * campaign 3. OnButtonClick then branches on the idx. Campaign 1 sets a no-ads end date and syncs
 * it to the server through UpdateStatus. Campaign 2 closes all windows and opens a page. Campaign
 * 3 starts a purchase, and the result arrives through the IAP success event, which is subscribed
 * only while this component is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lean.Localization;
using AlveZo.Assets.Scripts.Interfaces;
using AlveZo.Assets.Scripts.Model;
public class WAdsFreeCampaign : MonoBehaviour, IBlockClick {
    public TMPro.TextMeshProUGUI titleText;
	public TMPro.TextMeshProUGUI bodyText;
	public TMPro.TextMeshProUGUI buttonText;

    public Button closeButton;
    public Image vipIcon;

	public static bool isCapturing = false;

    private WAdsFreeCampaignData campaignData;

    /// <summary>
    /// Set when a purchase starts so that later clicks are ignored; InitWithData clears it again.
    /// </summary>
    public bool isBlockClick
    {
        get;
        set;
    }

    /// <summary>
    /// Static, so it outlives the window; it is set to true only when the player accepts campaign
    /// 2.
    /// </summary>
    public static bool agreeToVisit = false;

    #region Unity method
    // Use this for initialization
    void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
    #endregion

    #region internal method
    public void InitWithData(WAdsFreeCampaignData data)
    {
        campaignData = data;
        
        titleText.text = data.title;
        bodyText.text = data.body;
        buttonText.text = data.button;

        // The campaign idx is written to the save as soon as the window is filled, before the
        // player makes any choice.
        SaveManager.playerData.adsFreeCampaign = campaignData.idx;
        SaveManager.SaveGame();

        this.isBlockClick = false;

        if (data.idx == 3)
        {
            vipIcon.gameObject.SetActive(true);

            closeButton.gameObject.SetActive(true);
            // Only campaign 3 resizes the window, to 500 by 300.
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(500, 300);

        }
        else
        {
            vipIcon.gameObject.SetActive(false);
            closeButton.gameObject.SetActive(false);
        }
    }

    #endregion

    #region event callback

    private void OnEnable()
    {
	    // Subscribes on every enable. OnDisable and OnDestroy unsubscribe, but both skip this
	    // while Core reports that the game is quitting.
	    Core.Instance.iapManager.OnProductPurchaseSuccess += OnPuchaseSuccess;
	}

	void OnDestroy()
	{
		if(Core.isQuitting)
			return;
		Core.Instance.iapManager.OnProductPurchaseSuccess -= OnPuchaseSuccess;
	}

    void OnDisable()
    {
		if(Core.isQuitting)
			return;
		Core.Instance.iapManager.OnProductPurchaseSuccess -= OnPuchaseSuccess;
    }

    /// <summary>
    /// Reacts to any successful purchase, but only if productID matches a row in the IAP table. It
    /// then closes this window and shows the purchase-success window, whose completion runs
    /// CompletePurchase.
    /// </summary>
    void OnPuchaseSuccess(string productID, DateTime purchasedDate, bool alreadyPurchased = false)
    {
        //This method will execute if the purchase is successful
		AlveZo.Assets.Scripts.Model.IAPDataRow iapData = WIAP.iapData.Rows.Find(x => x._ProductID == productID);
		if (iapData != null)
        {
            this.GetComponent<WindowController>().CloseWindow();

            WrapperClass.LogEvent("AdsFreeEvent 3", null, true);
			Core.Instance.windowManager.ShowWindow("Decor/WPurchaseSuccess", new Windows.Decor.WPurchaseSuccessData{ 
	            iapData = iapData,
				PurchaseComplete = () => CompletePurchase(iapData, purchasedDate)
            });
        }
    }

    /// <summary>
    /// Records the bought item with its purchase date, refreshes the decor scene UI and clears the
    /// scene's campaign flag.
    /// </summary>
    private void CompletePurchase(AlveZo.Assets.Scripts.Model.IAPDataRow iapData, DateTime purchasedDate) {
        IAPItemController.AddBoughtItem(iapData, purchasedDate);
		DecorSceneController decorController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
        decorController.UpdateUIView();
        decorController.campaignActive = false;
    }

    /// <summary>
    /// Sets the no-ads end date from server time, 1 day for idx 1 and 3 days for any other idx (idx
    /// 2 gives serverTime plus 3 days). It then sends the status to the server behind a loading
    /// dialog.
    /// </summary>
    public static void UpdateStatus(int idx, WAdsFreeCampaign wAdsFree){
        if(idx == 1){
            PlayerStatus.Instance.playfabStatus.noAdsEndDate = Core.Instance.timeManager.serverTime.AddDays(1);
        }else{
            PlayerStatus.Instance.playfabStatus.noAdsEndDate = Core.Instance.timeManager.serverTime.AddDays(3);
        }

        WInfo infoWindow = Core.Instance.windowManager.CreateAndShowMessageDialog(LeanLocalization.GetTranslationText("please_wait"),true,false);
        infoWindow.SetIsLoading(true);

        // On failure the dialog stops loading, shows the message and turns its button into a retry
        // that calls UpdateStatus again with the same arguments. Old listeners are removed first
        // so that retries don't stack.
        System.Action<string> failInfo = (message) =>{
            infoWindow.SetIsLoading(false);
            infoWindow.SetMessage(message);
            infoWindow.SetButtonText(LeanLocalization.GetTranslationText("retry"));
            infoWindow.btnOk.onClick.RemoveAllListeners();
            infoWindow.btnOk.onClick.AddListener(()=>UpdateStatus(idx, wAdsFree));
            infoWindow.SetCloseable(true);
        };

        System.Action success = ()=>{
            infoWindow.GetComponent<WindowController>().CloseWindow();
            
            // wAdsFree may be null, in which case only the dialog closes.
            if(wAdsFree != null)
                wAdsFree.GetComponent<WindowController>().CloseWindow();
        };

        // If no server reply arrives within 20 seconds, the failure path runs with a connection
        // message. The id lets the server callback kill this tween.
        Tween timeout=DOVirtual.DelayedCall(20.0F,()=>{failInfo.Invoke(LeanLocalization.GetTranslationText("internet_connection_needed"));});
        timeout.SetId("timeout");

        Core.Instance.playfabManager.UpdatePlayerStatusData(PlayerStatus.Instance.playfabStatus,(errorMessage)=>{
            DOTween.Kill("timeout");
            // A null or empty error message counts as success.
            if(string.IsNullOrEmpty(errorMessage))
            {
                success.Invoke();
            }
            else
            {
                failInfo.Invoke(LeanLocalization.GetTranslationText("internet_connection_needed"));
            }
        });

       
    }
	#endregion
	#region external method

    public void OnButtonClick(string name)
	{
        if (isBlockClick)
        {
            return;
        }

		switch (name)
		{
			case "ok":

                if (campaignData.idx == 1)
                {
                    UpdateStatus(1, this);
                }
                else if (campaignData.idx == 2)
                {
                    agreeToVisit = true;
                    WrapperClass.LogEvent("AdsFreeEvent 2", null, true);
                    Core.Instance.windowManager.CloseAllWindow();
                    Application.OpenURL("https://fanpage.example/game/");
                }
                else if(campaignData.idx == 3)
                {
                    // Clicks stay blocked until InitWithData runs again; the outcome comes back
                    // through OnPuchaseSuccess.
                    this.isBlockClick = true;
                    Core.Instance.iapManager.BuyIAP("premium_pack", this);
                }
				break;
			case "close":
                WConfirmationData confirmationData = new WConfirmationData();
                WindowController controller = this.GetComponent<WindowController>();
                // Runs only if the player confirms. It closes this window, then refreshes and
                // tweens in the decor scene UI and ends the campaign there.
                confirmationData.confirmAction = () =>
                {
                    //free trial confirmation
                    controller.CloseWindow();
                    DecorSceneController decorController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
                    decorController.UpdateUIView();
                    decorController.TweenInUi();
                    decorController.campaignActive = false;
                };
                confirmationData.title = LeanLocalization.GetTranslationText("confirmation");
                confirmationData.description = LeanLocalization.GetTranslationText("free_trial_premium_confirmation");
                Core.Instance.windowManager.ShowWindow("AllScene/WConfirmation", confirmationData);
				break;
		}
	}
	#endregion
}
