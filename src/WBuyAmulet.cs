/*
 * Shows a buy window for an amulet booster, filled from the BoosterData row whose _Idx equals the
 * amulet id. The purchase itself depends on TrySubtract. Only when it succeeds is the amulet count
 * raised by the row's amount, the event logged, the window closed and the hidden-object scene told
 * to update its hint count.
 */
using System.Collections.Generic;
using UnityEngine;
using Google2u;
using System.Linq;
using UnityEngine.UI;

using TMPro;

public class WBuyAmulet : MonoBehaviour {
	public Image icon;
	public TextMeshProUGUI titleText;
	public TextMeshProUGUI descText;
	public TextMeshProUGUI amountText;

	public Button buyBtn;

	AmuletID amuletID;
	BoosterDataRow dataRow;

	void InitWithData(AmuletID id){
		this.amuletID = id;
		dataRow = BoosterData.Instance.Rows.FirstOrDefault(data => data._Idx == (int)id);

		icon.sprite = Core.Instance.windowAtlas[dataRow._Name.ToLower()];
		icon.SetNativeSize();
		amountText.text = "x" + dataRow._Amount;

		titleText.SetText(dataRow._Name);
		descText.SetText(dataRow._Description);
		buyBtn.gameObject.transform.Find("Text").GetComponent<TextMeshProUGUI>().SetText(Utilities.GetIcon("money") + " " + dataRow._Price);
		// The button colour only reflects whether coins cover the price; the buy handler checks
		// the coins again when clicked.
		if(Core.Instance.coinsManager.HasAmount(dataRow._Price)){
			buyBtn.image.sprite = Core.Instance.windowAtlas["blue_button"];
		}else{
			buyBtn.image.sprite = Core.Instance.windowAtlas["red_button"];
		}
	}

	public void OnButtonClicked(string btnName){
		switch(btnName){
			case "buy":
				if(Core.Instance.coinsManager.TrySubtract(dataRow._Price)){
					WrapperClass.LogEvent("Buy HO Hints", new Dictionary<string, object>{{"Hint", amuletID.ToString()}}, true);
					Core.Instance.amuletsManager.AddAmuletCount(amuletID, dataRow._Amount);
					Core.Instance.windowManager.CloseActiveWindow();

					GameObject.FindGameObjectWithTag("GameController").GetComponent<HiddenObjectSceneController>().OnHintCountChanged();
				}
				break;
			case "close":
				Core.Instance.windowManager.CloseActiveWindow();
				break;
		}
	}
}
