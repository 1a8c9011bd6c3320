/*
 * Shows a free gift window from FreeGiftData and grants the gift when it is claimed. InitWithData
 * parses the reward strings once into regularData, which fills the icons and is also the list the
 * claim button hands out. On a claim, the window closes, the rewards are added, the saved flag for
 * the gift's type is set, and the game is saved.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Windows.Decor
{
	public class WFreeGift : MonoBehaviour
	{
		public Image giftIcon;

		public TextMeshProUGUI titleText;

		public TextMeshProUGUI descriptionText;

		public RectTransform giftContainer;

		private List<RegularData> regularData;

		private FreeGiftData data;

		public WFreeGift()
		{
		}

		private void InitWithData(FreeGiftData data)
		{
			this.data = data;
			this.regularData = Utilities.ParseRegular(this.data.rewardString.ToList<string>(), ParseRegularFormat.NormalWithAmount, null);
			for (int i = 0; i < this.regularData.Count; i++)
			{
				Image image;
				// The first reward reuses giftIcon and each later one clones it into
				// giftContainer, so three rewards show three icons.
				if (i == 0)
				{
					image = this.giftIcon;
				}
				else
				{
					image = UnityEngine.Object.Instantiate(this.giftIcon.gameObject, this.giftContainer).GetComponent<Image>();
				}
				image.sprite = Singleton<Core>.Instance.windowAtlas[this.regularData[i].texture];
				image.SetNativeSize();
				// SetNativeSize runs first, then FitImageIntoRect is given a 150 by 150 box.
				Utilities.FitImageIntoRect(image, 150, 150);
				TextMeshProUGUI component = image.transform.Find("Amount").GetComponent<TextMeshProUGUI>();
				component.text = this.regularData[i].amount + string.Empty;
			}
			// An empty title or description keeps the text already on the prefab.
			if (!string.IsNullOrEmpty(data.titleString))
			{
				this.titleText.text = data.titleString;
			}
			if (!string.IsNullOrEmpty(data.descriptionString))
			{
				this.descriptionText.text = data.descriptionString;
			}
		}

		public void OnButtonClicked(string btnName)
		{
			string str = btnName;
			if (str != null && str == "claim")
			{
				Singleton<Core>.Instance.windowManager.CloseActiveWindow(true, null);
				Utilities.AddRegular(this.regularData, true, default(Vector2));
				// Only these three gift types set a saved flag; any other type grants its rewards
				// without one.
				if (this.data.freeGiftType == FreeGift.LoggedInFor1stTime)
				{
					SaveManager.playerData.freeGiftClaimed = true;
				}
				else if (this.data.freeGiftType == FreeGift.LoggedInFor3Days)
				{
					SaveManager.playerData.freeGift3DaysPlayed = true;
				}
				else if (this.data.freeGiftType == FreeGift.LoginFaceBook1stTime)
				{
					SaveManager.playerData.alreadyReceivedConnectFBGift = true;
				}
				SaveManager.SaveGame(true, false, false);
			}
		}
	}

}
