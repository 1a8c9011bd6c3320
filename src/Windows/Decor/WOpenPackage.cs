/*
 * Shows the result of opening a reward package. InitWithData parses the package's reward string
 * into a list, fills one slot per reward and keeps the last slot of rewardGOAr for a bonus reward.
 * When the window opens, a coroutine animates the package from closed to open and reveals the
 * regular slots in turn. It then enables OK and, if an ad is ready and the package has a bonus
 * rarity, offers the bonus slot. OK grants the regular rewards, saves, closes and opens the next
 * queued package if any; the bonus is granted only when the ad reward event fires.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Windows.Decor
{

	public class WOpenPackage: MonoBehaviour
	{
		public GameObject[] rewardGOAr;
		public Animation windowAnimation;
		public GameObject rewardContainer;
		public Image packageImage;
		public Button okButton;
		/// <summary>
		/// Package ids to open after this one; replaced from the data only when the data supplies a
		/// list.
		/// </summary>
		public List<int> queuedPackageID;

		public GameObject topContainer;
		public GameObject bottomContainer;

		private PackageRewardData packageData;
		private List<RegularData> regulardata;

		private RegularData bonusReward;

		void Start()
		{
			Core.Instance.windowManager.blackBG.SetActive( false );
		}

		void InitWithData( PackageRewardData data )
		{
			packageData = data;

			bonusReward = data.bonusReward;

			if (data.queuedPackageID != null)
			{
				queuedPackageID = data.queuedPackageID;
			}

			regulardata = Utilities.ParseRegular( data.regularString, ParseRegularFormat.NormalWithAmount );
			packageImage.sprite = Core.Instance.windowAtlas[ packageData.packageString ];
			packageImage.SetNativeSize();

			// With three or fewer rewards the bottom row is hidden and the bonus slot moves into
			// the top row.
			if (regulardata.Count <= 3)
			{
				bottomContainer.SetActive( false );

				rewardGOAr[ rewardGOAr.Length - 1 ].transform.SetParent( topContainer.transform );
			}

			// Slots before the last take regular rewards by index, so rarityString needs an entry
			// for every shown reward; surplus slots are left untouched.
			for (int i = 0; i < rewardGOAr.Length - 1; i++)
			{
				if (i < regulardata.Count)
				{
					UpdateRewardView( rewardGOAr[ i ], regulardata[ i ], packageData.rarityString[ i ] );
				}
			}

			// The bonus slot is filled only when a bonus rarity is set.
			if (packageData.bonusRewardRarity != null)
			{
				UpdateRewardView( rewardGOAr[ rewardGOAr.Length - 1 ], bonusReward, packageData.bonusRewardRarity );
			}
		}

		void UpdateRewardView( GameObject rewardGO, RegularData data, string rarity )
		{
			Image icon = rewardGO.transform.Find( "Icon Container/Icon" ).GetComponent<Image>();
			Image stripe = rewardGO.transform.Find( "Stripe" ).GetComponent<Image>();
			TextMeshProUGUI itemText = rewardGO.transform.Find( "Item Text" ).GetComponent<TextMeshProUGUI>();
			TextMeshProUGUI amountText = rewardGO.transform.Find( "Amount Text" ).GetComponent<TextMeshProUGUI>();
			TextMeshProUGUI typeText = rewardGO.transform.Find( "Stripe/Type Text" ).GetComponent<TextMeshProUGUI>();

			// Item rewards need a non-null rarity: it picks the ribbon, so Rare selects
			// rare_ribbon, and is shown as the type text.
			if (data.type == RegularType.Item)
			{
				icon.sprite = Core.Instance.iconsAtlas[ data.texture ];
				stripe.sprite = Core.Instance.windowAtlas[ rarity.ToLower() + "_ribbon" ];

				amountText.text = "x" + data.amount;
				typeText.text = rarity;
			}else if (data.type == RegularType.Blueprint)
			{
				icon.sprite = Core.Instance.iconsAtlas[ data.texture ];
				amountText.text = string.Empty + Utilities.AddCommas( data.amount );
				typeText.text = Lean.Localization.LeanLocalization.GetTranslationText( "blueprint" );
				stripe.sprite =  Core.Instance.windowAtlas["craft_ribbon"];

				// Blueprint ribbons are tinted red.
				stripe.color = new Color32( 255, 0, 0, 255);
			}else{
				// Other rewards take their icon from the window atlas; Amulet shows the hint_text
				// translation as its type and every remaining type shows currency.
				icon.sprite = Core.Instance.windowAtlas[ data.texture ];
				amountText.text = string.Empty + Utilities.AddCommas( data.amount );

				if (data.type == RegularType.Amulet)
				{
					typeText.text = Lean.Localization.LeanLocalization.GetTranslationText( "hint_text" );
				}else{
					typeText.text = Lean.Localization.LeanLocalization.GetTranslationText( "currency" );
				}
			}

			// The icon takes its native size first and is then fitted into an 80 by 80 box.
			icon.SetNativeSize();
			Utilities.FitImageIntoRect( icon, 80, 80 );
			itemText.text = data.name.Replace( "Blueprint", string.Empty ).Trim();
		}

		void OnWindowOpened()
		{
			StartCoroutine( PlayOpenPackageAnim() );
		}

		IEnumerator PlayOpenPackageAnim()
		{
			windowAnimation.Play( "OpenPackageAnim" );

			while( windowAnimation.IsPlaying( "OpenPackageAnim" ) )
			{
				yield return 0;
			}

			windowAnimation.Stop();

			// Fades step alpha by 0.05 per frame, not per second, so their length depends on frame
			// rate.
			while (packageImage.color.a > 0.6f)
			{
				packageImage.color = new Color( packageImage.color.r, packageImage.color.g, packageImage.color.b, packageImage.color.a - 0.05f );
				yield return 0;
			}

			// While dimmed, the closed sprite is swapped for the same name with _open appended.
			packageImage.sprite = Core.Instance.windowAtlas[ packageData.packageString + "_open" ];
			packageImage.SetNativeSize();

			while (packageImage.color.a < 1)
			{
				packageImage.color = new Color( packageImage.color.r, packageImage.color.g, packageImage.color.b, packageImage.color.a + 0.05f );
				yield return 0;
			}

			yield return new WaitForSeconds( 0.3f );

			// The shrink tween runs alongside the fade below.
			packageImage.rectTransform.DOScale( 0f, 0.8f );

			while (packageImage.color.a > 0.5f)
			{
				packageImage.color = new Color( packageImage.color.r, packageImage.color.g, packageImage.color.b, packageImage.color.a - 0.05f );
				yield return 0;
			}

			// Regular slots appear 0.3 seconds apart; the bonus slot is left to
			// OnOpenPackageCompleted.
			for (int i = 0; i < rewardGOAr.Length - 1; i++)
			{
				if (i < regulardata.Count)
				{
					rewardGOAr[ i ].SetActive( true );
					rewardGOAr[ i ].GetComponent<Animation>().Play( "TurnAndFlipAnim" );
					yield return new WaitForSeconds( 0.3f );
				}
			}

			OnOpenPackageCompleted();
		}

		void OnOpenPackageCompleted()
		{
			okButton.gameObject.SetActive( true );

			Core.Instance.dialogueManager.DialogueEvent.Invoke( "package_open" );
			// The bonus slot appears only when an ad is ready and the package has a bonus rarity.
			if (WrapperClass.IsAdReady( AdsID.Neutral, AdsTarget.FreeCardNeutral ) && !string.IsNullOrEmpty(packageData.bonusRewardRarity))
			{
				rewardGOAr[ rewardGOAr.Length - 1 ].SetActive( true );
				rewardGOAr[ rewardGOAr.Length - 1 ].GetComponent<Animation>().Play( "ScaleUpAnim" );
			}
		}

		public void OnButtonClicked( string btnName )
		{
			switch( btnName )
			{
				case "ok":
					Utilities.AddRegular( regulardata );
					SaveManager.SaveGame();
					// Queued preset lists take priority over queued ids, and package_closed fires
					// after either, once the window has closed.
					Core.Instance.windowManager.CloseActiveWindow(true, delegate {
						if (packageData.queuedpackagePresetList != null && packageData.queuedpackagePresetList.Count > 0)
						{
							Utilities.OpenPackage( packageData.queuedpackagePresetList );
						}else if (queuedPackageID != null && queuedPackageID.Count > 0)
						{
							Utilities.OpenPackage( queuedPackageID );
						}

						Core.Instance.dialogueManager.DialogueEvent.Invoke( "package_closed" );
					});
					break;
				case "bonus":
					// Disabled so a second ad can't be requested; a declined reward re-enables it.
					rewardGOAr[ rewardGOAr.Length - 1 ].transform.Find( "Button" ).GetComponent<Button>().interactable = false;
					WrapperClass.LogEvent( "Watch BonusItem Ads" );
					WrapperClass.ShowAd( AdsID.Neutral, AdsTarget.FreeCardNeutral );
					break;
			}
		}


		public void OnEnable()
		{
			// OnRewardGranted carries no ad target, so the handler runs for any granted reward
			// while this window is enabled.
			WrapperClass.OnRewardGranted += OnRewardGranted;
			WrapperClass.OnRewardDeclined += OnRewardFailed;
		}

		public void OnDisable()
		{
			if (Core.isQuitting)
				return;

			WrapperClass.OnRewardGranted -= OnRewardGranted;
			WrapperClass.OnRewardDeclined -= OnRewardFailed;
		}

		void OnRewardGranted()
		{
			rewardGOAr[ rewardGOAr.Length - 1 ].transform.Find( "Ads Container" ).gameObject.SetActive( false );
			rewardGOAr[ rewardGOAr.Length - 1 ].GetComponent<Animation>().Play( "TurnAndFlipAnim" );

			// The bonus is granted without saving; the save in the OK handler persists it.
			Utilities.AddRegular( bonusReward );
		}

		void OnRewardFailed()
		{
			rewardGOAr[ rewardGOAr.Length - 1 ].transform.Find( "Button" ).GetComponent<Button>().interactable = true;
		}

	}
}
