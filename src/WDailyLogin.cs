/*
 * Shows a row of daily login rewards and grants the current one. Start fills each item from
 * consecutive data rows, beginning at the saved row index. It marks earlier items as claimed and
 * records the current item's prize text and slot. OnWindowOpened then shows the highlight and
 * claim button on that slot. A claim grants the prize, advances the saved counters, and then
 * either closes the window or turns the claim button into an ad bonus button whose granted reward
 * grants the same prize again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Lean.Localization;
using DG.Tweening;

public class WDailyLogin : MonoBehaviour {

	public List<GameObject> Items;
	public Image highlight;
	public Button claimButton;
	public Button closeButton;
	public string currentPrize;
	bool claimed;
	int currentPrizeIdx;
	Sequence sequence;
	
	void Start () {

		// idx walks the data rows in step with the items and wraps to row 0 after the last row.
		int idx = SaveManager.playerData.currentDailyLoginIdx;
		for (int i = 0; i < Items.Count; i++){
			
			string prizeType = Google2u.DailyLogin.Instance.Rows[idx]._Item;
			Image icon = Items[i].transform.Find("Background/Icon Container/Icon").GetComponent<Image>();
			icon.sprite = Singleton<Core>.Instance.windowAtlas[prizeType];
			icon.SetNativeSize();
			Utilities.FitImageIntoRect(icon, 111, 95);
			
			//reward
			int prize = i == Items.Count - 1 ? Google2u.DailyLogin.Instance.Rows[idx]._GrandPrize : Google2u.DailyLogin.Instance.Rows[idx]._Prize;
			// The last item shows the row's grand prize instead of its regular prize, with commas
			// added to the amount and the item type after it.
			Items[i].transform.Find("Background/Stripe/Amount").GetComponent<TextMeshProUGUI>().SetText(Utilities.AddCommas(prize) + " " + Utilities.ToSentenceCase(prizeType));
			
			// Items before the saved claimed count get the Claimed mark. The item equal to the
			// count becomes the prize to claim, stored as "amount type" for ClaimPrize to parse.
			// If the count is past every item, currentPrizeIdx stays 0 and currentPrize keeps its
			// previous value.
			if( SaveManager.playerData.claimedDailyLogin > i ){
				Items[i].transform.Find("Background/Claimed").gameObject.SetActive(true);
			}else if( SaveManager.playerData.claimedDailyLogin == i ){
				currentPrize = prize + " " + prizeType;
				currentPrizeIdx = i;
			}

			// Example with 7 rows and a saved index of 5: the items read rows 5, 6, 0, 1 and so
			// on.
			if(idx + 1 > Google2u.DailyLogin.Instance.Rows.Count - 1){
				idx = 0;
			}else{
				idx++;
			}
			
		}
		// Registered here and removed in OnWindowClosed, so the two calls must stay paired.
		Singleton<Core>.Instance.SetUnblockableObject(gameObject);
		claimed = false;
		// The close button, highlight and claim button stay hidden until OnWindowOpened places
		// them on the current slot.
		closeButton.gameObject.SetActive(false);
		highlight.gameObject.SetActive(false);
		claimButton.gameObject.SetActive(false);
	}

	public void OnWindowOpened(){
		highlight.gameObject.SetActive(true);
		claimButton.gameObject.SetActive(true);
		// The highlight takes the current item's local position. The claim button takes only its x
		// and keeps its own height.
		highlight.rectTransform.localPosition = Items[currentPrizeIdx].GetComponent<RectTransform>().localPosition;
		claimButton.transform.localPosition = new Vector3(Items[currentPrizeIdx].transform.localPosition.x, claimButton.transform.localPosition.y);
		Items[currentPrizeIdx].transform.Find("Background/Inactive BG").gameObject.SetActive(false);
	}
	
	public void OnButtonClick(string name)
	{
		switch (name)
		{
			case "close":
				GetComponent<WindowController>().CloseWindow();
				break;
			case "claim":
				// The first click grants the prize. Once claimed is set, the same button plays the
				// bonus ad instead.
				if(!claimed){
					WrapperClass.LogEvent("Claim DailyLogin");
					Singleton<Core>.Instance.cooldownManager.StartCooldown(CooldownID.DailyLogin);
					// A DateTime.MinValue last play time is replaced by the value one day later
					// and saved before the claim is recorded.
					if(SaveManager.playerData.lastTimePlayed == DateTime.MinValue) {
						DateTime dateBefore = DateTime.MinValue;
						SaveManager.playerData.lastTimePlayed = dateBefore.AddDays(1d);
						SaveManager.SaveGame();
					}
					
					ClaimPrize();

					// After the last item, the claimed count resets to 0 and the starting row
					// index advances by one, wrapping at Items.Count. With 7 items, claiming slot
					// 6 at index 6 gives count 0 and index 0.
					if(SaveManager.playerData.claimedDailyLogin + 1 >= Items.Count){
						SaveManager.playerData.claimedDailyLogin = 0;
						SaveManager.playerData.currentDailyLoginIdx = SaveManager.playerData.currentDailyLoginIdx + 1 == Items.Count ? 0 : SaveManager.playerData.currentDailyLoginIdx + 1;
					}else{
						SaveManager.playerData.claimedDailyLogin++;
					}
					
					SaveManager.SaveGame();

					// With an ad ready, the window stays open. The close button grows from zero
					// over 0.8 s, and the claim button pulses between scale 1.2 and 0.9, 3 s per
					// cycle, looping until OnWindowClosed kills the sequence.
					if (WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.DailyLoginBonusNeutral)){
						claimed = true;
						claimButton.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("bonus");
						claimButton.image.sprite = Singleton<Core>.Instance.windowAtlas["yellow_button"];
						closeButton.transform.localScale = new Vector3(0f,0f);
						closeButton.gameObject.SetActive(true);
						closeButton.transform.DOScaleX(1f, 0.8f);
						closeButton.transform.DOScaleY(1f, 0.8f);
						claimButton.transform.localScale = new Vector2(1.2f, 1.2f);
						sequence = DOTween.Sequence();
						sequence.Append(claimButton.transform.DOScale(0.9f, 1.5f));
						sequence.Append(claimButton.transform.DOScale(1.2f, 1.5f));
						sequence.Play().SetLoops(-1);
					}else{
						GetComponent<WindowController>().CloseWindow();
					}
				}else{
					// Disabling the button stops further clicks while the ad runs.
					claimButton.interactable = false;
					WrapperClass.LogEvent("Watch BonusDailyLogin Ads");
					WrapperClass.ShowAd(AdsID.Neutral, AdsTarget.DailyLoginBonusNeutral);
				}
				
				break;
		}
	}

	public void OnEnable(){
		WrapperClass.OnRewardGranted += OnRewardGranted;
		WrapperClass.OnRewardDeclined += OnRewardFailed;
	}

	private void OnRewardFailed(){
		claimButton.interactable = false;
	}

	/// <summary>
	/// A granted ad reward grants currentPrize a second time and then closes the window.
	/// </summary>
	private void OnRewardGranted(){
	    ClaimPrize();
		GetComponent<WindowController>().CloseWindow();
	}

	public void OnDisable()
	{
		// While the app quits, the handlers are left subscribed.
		if(Core.isQuitting) return;
		WrapperClass.OnRewardGranted -= OnRewardGranted;
		WrapperClass.OnRewardDeclined -= OnRewardFailed;
	}

	private void ClaimPrize(){
		// The reward animation starts from the claim button's world position.
		List<RegularData> regDatas = Utilities.ParseRegular(currentPrize);
	    Utilities.AddRegular(regDatas, useAnim: true, pos: new Vector2(claimButton.transform.position.x, claimButton.transform.position.y));
	}

	void OnWindowClosed()
	{
		sequence.Kill();
		Singleton<Core>.Instance.RemoveUnblockableObject(gameObject);
	}
}
