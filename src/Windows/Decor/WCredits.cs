/*
 * Runs the credits window. It shows the product name and version, scrolls the credits down on its
 * own while no touch is held, and handles the close and licenses buttons. A logo tap handler
 * counts taps across window openings. For a fixed set of saved player names it switches on cheat
 * settings, and for one of those names it also loads local test event data.
 */
using UnityEngine;
using DG.Tweening;
using Lean.Localization;
using System;
using TouchScript.Gestures;
using AlveZo.Assets.Scripts.Model;

namespace Windows.Decor
{
	public class WCredits : MonoBehaviour {

		public TMPro.TextMeshProUGUI versionText;
		public UnityEngine.UI.ScrollRect scrollRect;
		public TouchScript.Gestures.MetaGesture metaGesture;
		private bool isTouching = false;
		/// <summary>
		/// Static, so the count survives closing and reopening the window.
		/// </summary>
		private static int cheatTouchCount = 0;

		void Start(){
			versionText.text = Application.productName + " v " + Application.version;
		}

		void Update(){

			if(isTouching) return;

			// Moves a tenth of the scroll range per second, so the content goes from top (1) to
			// bottom (0) in 10 seconds.
			if(scrollRect.verticalNormalizedPosition > 0f){
				scrollRect.verticalNormalizedPosition -= Time.deltaTime/10f;
			}
			
		}

		void OnEnable()
		{
			metaGesture.TouchBegan += onTouchBegan;
			metaGesture.TouchEnded += onTouchEnded;
		}

		void OnDisable()
		{
			metaGesture.TouchBegan -= onTouchBegan;
			metaGesture.TouchEnded -= onTouchEnded;
		}

		public void onTouchBegan(object sender, MetaGestureEventArgs e){
			isTouching = true;
		}

		public void onTouchEnded(object sender, MetaGestureEventArgs e)
		{
			isTouching = false;
		}

		public void OnButtonClick(string btnName){
			SoundManager.PlaySFX("button_click");

			switch (btnName)
            {
                case "close":
                    Singleton<Core>.Instance.windowManager.CloseActiveWindow();
                    break;
                case "licenses":
                    Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WLicenses");
                    break;
            }
		}

		public void OnLogoCheatTouch(){
			if (SaveManager.playerData.playerName != "OrIgAmInglOl" && SaveManager.playerData.playerName != "OrIgAmIngzzz" && SaveManager.playerData.playerName != "TestCampaign1" && SaveManager.playerData.playerName != "OfflInEEvEnt") return;
			
			cheatTouchCount++;
			// Cheats switch on only at exactly the fifth tap; later taps keep counting.
			if(cheatTouchCount == 5){
				ChristmasIAPButtonController.startDate = new System.DateTime(2018, 11, 3, 0, 0, 0);
				if (ChristmasIAPButtonController.OnChristmasIAPActivate != null) ChristmasIAPButtonController.OnChristmasIAPActivate();
				Settings.cheatActivate = true;
                SoundManager.PlaySFX(SoundManager.Load("hint_1"));
			}
			
			if(Settings.cheatActivate && SaveManager.playerData.playerName == "OfflInEEvEnt"){
				WEvent.currentGameEventIsOnline = false;
				// For this name, each fifth tap picks the next event: tap 5 gives entry 0 and tap
				// 10 gives entry 1, and past the end nothing happens. The chosen event starts on
				// today's UTC date and ends a day later.
				if(cheatTouchCount % 5 == 0){
					int gameEventIdx = cheatTouchCount / 5 - 1;
					string events = Resources.Load<TextAsset>("DecorScene/Event/OrigamingAnniversaryEventTest").text;
					var gameEventRows = Newtonsoft.Json.JsonConvert.DeserializeObject<GameEvent[]>(events);
					
					if(gameEventRows.Length > gameEventIdx){
						WEvent.gameEvent = gameEventRows[gameEventIdx];
						WEvent.gameEvent.startDate = DateTime.UtcNow.Date;
						WEvent.gameEvent.endDate = WEvent.gameEvent.startDate.AddDays(1);
						WEvent.SetEventData();
					}
				}
			}
		}

		void OnWindowClosed(){

		}
	}
}
