/*
 * Manages a ticket pool for the blueprint minigame. Tickets refill one per
 * currentTotalSecondNeededToRefill seconds up to currentMaxTicket, and the count and refill start
 * time live in SaveManager.playerData. RefreshTime rebuilds the count from the saved timestamp and
 * redraws the ticket text, countdown and play button. While enabled, OnUpdateTime is subscribed to
 * the server time event; it advances the shared currentCooldown one second per call and grants a
 * ticket when a full interval is reached. Play spends a ticket through ReduceTicket or, with none
 * left, requests a rewarded ad whose completion adds one through AddTicket.
 */
using DG.Tweening;
using Lean.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WMiniGame: MonoBehaviour
{
	public const int DEFAULT_MAX_TICKET = 5;
	public const int TOTAL_SECONDS_NEEDED_TO_REFILL =  7200; // seconds -> 120 minutes -> 2 hours;

	/// <summary>
	/// Seconds elapsed in the current refill interval; static, so shared by every instance and the
	/// static helpers. RefreshTime sets it from the saved timestamp and OnUpdateTime increments it.
	/// </summary>
	public static TimeSpan currentCooldown;

	public TextMeshProUGUI cooldownText;
	public TextMeshProUGUI ticketText;

	public Button playBtn;

	public Image adsIcon;
	public Image adsCount;

	public Transform blueprintFirstItem;

	public Button boosterButton;

	/// <summary>
	/// Every refill computation divides by this value, so it must stay above zero.
	/// </summary>
	public static int currentTotalSecondNeededToRefill = TOTAL_SECONDS_NEEDED_TO_REFILL;
	/// <summary>
	/// Cap that refilling and AddTicket never exceed; ReduceTicket and AddTicket do nothing while
	/// it is zero or below.
	/// </summary>
	public static int currentMaxTicket = DEFAULT_MAX_TICKET;

	/// <summary>
	/// One row per BluePrintId value in enum order; a row's position here is the index the cheat
	/// handler writes to.
	/// </summary>
	private List<Transform> blueprintItems;

	/// <summary>
	/// Active boosters cached by RefreshBoosterInfo, null when not active; OnUpdateTime compares
	/// their end dates with the current time.
	/// </summary>
	private MinigameBooster maxTicketBooster;
	private MinigameBooster ticketAcceleratorBooster;

	void Start()
	{

	}


	void Awake()
	{
		//init blueprint

		List<BluePrintId> result;
		// Every enum value gets a row, so adding a BluePrintId adds a row without changes here.
		result = Enum.GetValues( typeof( BluePrintId ) ).Cast<BluePrintId>().ToList();

		blueprintItems = new List<Transform>();
		for( int i = 0; i < result.Count; i++ )
		{
			Transform item;
			// The first row reuses the template already in the hierarchy; later rows are clones
			// under the same parent.
			if (i == 0)
			{
				item = blueprintFirstItem;
			}else{
				item = GameObject.Instantiate(blueprintFirstItem, blueprintFirstItem.parent);
			}

			blueprintItems.Add( item );

			var amountText = item.Find( "AmountBG/AmountText" ).GetComponent<TextMeshProUGUI>();
			var nameText = item.Find ( "BG/Name" ).GetComponent<TextMeshProUGUI>();
			var icon = item.Find ( "BG/Icon" ).GetComponent<Image>();

			Button btn = item.Find( "BG/Icon" ).GetComponent<Button>();
			// Clearing first keeps a cloned row from carrying a listener copied from the template.
			btn.onClick.RemoveAllListeners();
			btn.onClick.AddListener(delegate {
				// Only with cheats enabled: adds 4000 to that blueprint's owned amount, updates
				// the row text and saves.
				if(!Settings.cheatActivate )return;

				int id = blueprintItems.IndexOf(item);
				SaveManager.playerData.blueprintOwned[id] += 4000;
				amountText.text = SaveManager.playerData.blueprintOwned[id] + string.Empty;

				SaveManager.SaveGame();
			});

			amountText.text = SaveManager.playerData.blueprintOwned[(int) result[i]] + string.Empty;
			// Underscores become spaces and the word Blueprint is dropped, so a value named
			// A_B_Blueprint shows as A B.
			nameText.text = result[i].ToString().Replace("_"," ").Replace( "Blueprint", string.Empty ).Trim();

			// Icons are looked up by the lowercase enum name.
			icon.sprite = Core.Instance.iconsAtlas[ result[ i ].ToString().ToLower() ];

			// The last row hides its divider so no separator trails the list.
			if( i == result.Count - 1 )
			{
				item.Find( "Divider" ).gameObject.SetActive( false );
			}
		}
	}

	public void OnBoosterInfoClick()
	{
		// Each active booster adds one line with its end date in local time; the newline goes in
		// only when a line already exists, so one booster gives a single line.
		string message = null;
		if (maxTicketBooster != null)
		{
			DateTime time = maxTicketBooster.endDate.ToLocalTime();
			message += Utilities.GetIcon( "booster_ticket" ) + " will last until " + time.ToString( "dd-MM-yyyy" ) + " at " + time.ToString( "HH:mm" );
		}

		if (ticketAcceleratorBooster != null)
		{
			DateTime time = ticketAcceleratorBooster.endDate.ToLocalTime();

			message += (string.IsNullOrEmpty(message) ? string.Empty : "\n") + Utilities.GetIcon( "ticket_accelerator" ) + " will last until " + time.ToString( "dd-MM-yyyy" ) + " at " + time.ToString( "HH:mm" );
		}

		Core.Instance.tooltipManager.ShowTooltip( string.Empty, message, boosterButton.transform.position, TooltipArrow.BOTTOM, 300f, 0.3f, 4f );
	}

	public void OnAddTicketButtonClick()
	{
		WIAPData data = new WIAPData();
		data.currentTab = "special";
		Core.Instance.windowManager.ShowWindow( "Decor/WIAP", data );

	}

	public void RefreshBoosterInfo()
	{
		maxTicketBooster = Utilities.GetActiveMiniGameBooster( BoosterID.increase_max_ticket );
		ticketAcceleratorBooster = Utilities.GetActiveMiniGameBooster( BoosterID.ticket_accelerator );

		// The info button is visible only while at least one of the two boosters is active.
		if (maxTicketBooster != null || ticketAcceleratorBooster != null)
		{
			boosterButton.gameObject.SetActive( true );
		}else{
			boosterButton.gameObject.SetActive( false );
		}
	}

	void OnEnable()
	{
		// RefreshTime runs before subscribing so the first tick continues from a cooldown derived
		// from the saved timestamp.
		RefreshTime();
		RefreshBoosterInfo();
		Core.Instance.timeManager.ServerTimeUpdated += OnUpdateTime;

		WrapperClass.OnRewardGranted += OnAdsCompleted;
	}

	void OnDisable()
	{
		// During app quit the handlers are left attached and Core.Instance is not touched.
		if (Core.isQuitting)
			return;

		Core.Instance.timeManager.ServerTimeUpdated -= OnUpdateTime;

		WrapperClass.OnRewardGranted -= OnAdsCompleted;
	}

	void OnAdsCompleted()
	{
		// resetTime is false, so the interval already in progress keeps its start time and the ad
		// ticket costs no refill progress.
		AddTicket( 1, false );
		RefreshTime();
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			if (Core.Instance.timeManager != null && Core.Instance.timeManager.ServerTimeUpdated != null)
				Core.Instance.timeManager.ServerTimeUpdated -= OnUpdateTime;
		}else{

			// Ticks stop while paused, so on resume the cooldown is rebuilt from the saved
			// timestamp before ticking resumes; with a cap of zero or below there is no
			// resubscription.
			if (currentMaxTicket > 0)
			{
				RefreshTime();
				Core.Instance.timeManager.ServerTimeUpdated += OnUpdateTime;
			}
		}
	}

	void OnUpdateTime()
	{
		DateTime serverTime;

		// Server time is preferred and device UTC is the fallback, as in the other time-reading
		// methods.
		if (Core.Instance.timeManager.isServerTimeAvailable)
		{
			serverTime = Core.Instance.timeManager.serverTime;
		}else{
			serverTime = DateTime.UtcNow;
		}

		// If either cached booster has expired, player data and effects are recomputed and the
		// cache is refreshed.
		bool changed = false;
		if (maxTicketBooster != null)
		{
			if (serverTime > maxTicketBooster.endDate)
			{
				changed = true;
			}
		}

		if (ticketAcceleratorBooster != null)
		{
			if (serverTime > ticketAcceleratorBooster.endDate)
			{
				changed = true;
			}
		}

		if (changed)
		{
			Utilities.UpdateMiniGameBoosterPlayerData();
			Utilities.UpdateBoosterEffect();
			RefreshBoosterInfo();
		}


		// At or above the cap there is nothing to count down, so the cooldown stays at zero and
		// the countdown is hidden.
		if (SaveManager.playerData.totalTickets >= currentMaxTicket)
		{
			currentCooldown = TimeSpan.Zero;
			cooldownText.gameObject.SetActive( false );
			return;
		}

		// Each call adds exactly one second however much real time has passed; RefreshTime is what
		// realigns it with the clock.
		currentCooldown = currentCooldown.Add( new TimeSpan( 0, 0, 0, 1 ) );

		// A full interval grants one ticket and restarts the saved refill time at now.
		if (currentCooldown.TotalSeconds >= currentTotalSecondNeededToRefill)
		{
			AddTicket( 1, true );
			RefreshTime();

			currentCooldown = TimeSpan.Zero;
		}

		if (SaveManager.playerData.totalTickets < currentMaxTicket)
		{
			// Shows time left as HH:MM:SS, hours from TotalHours so they do not wrap at a day.
			// With 7200 and a cooldown of 1810, 5390 seconds remain and the text is 01:29:50.
			TimeSpan timeSpentAfterTicket = new TimeSpan( 0, 0, currentTotalSecondNeededToRefill ).Subtract( currentCooldown );
			cooldownText.text = ((int) timeSpentAfterTicket.TotalHours).ToString( "D2" ) + ":" + timeSpentAfterTicket.Minutes.ToString( "D2" ) + ":" + timeSpentAfterTicket.Seconds.ToString( "D2" );
		}
	}

	/// <summary>
	/// Credits whole intervals elapsed since the saved refill time, then returns seconds until the
	/// pool is full, or 0 when full. It changes playerData but does not save.
	/// </summary>
	public static double GetTimeRemainingToFull()
	{
		DateTime serverTime;
		if (Core.Instance.timeManager.isServerTimeAvailable)
		{
			serverTime = Core.Instance.timeManager.serverTime;
		}else{
			serverTime = DateTime.UtcNow;
		}

		Utilities.UpdateMiniGameBoosterPlayerData();
		Utilities.UpdateBoosterEffect();
		TimeSpan pastTimeSpan = serverTime.Subtract( SaveManager.playerData.lastTicketsTimeUpdated );
		// Integer division gives whole intervals elapsed; the remainder is progress into the
		// current one.
		int number = (int) pastTimeSpan.TotalSeconds / currentTotalSecondNeededToRefill;
		int timeLeft = (int) pastTimeSpan.TotalSeconds % currentTotalSecondNeededToRefill;

		// The total rises by elapsed intervals up to the cap but is never lowered, so a total
		// already above the cap stays.
		SaveManager.playerData.totalTickets = Math.Max( SaveManager.playerData.totalTickets, Math.Min( SaveManager.playerData.totalTickets + number, currentMaxTicket ) );

		if (number > 0)
		{
			// Moving the timestamp by whole intervals, not to now, keeps partial progress for the
			// next call.
			SaveManager.playerData.lastTicketsTimeUpdated = SaveManager.playerData.lastTicketsTimeUpdated.AddSeconds( currentTotalSecondNeededToRefill * number );
		}
			
		if (SaveManager.playerData.totalTickets < currentMaxTicket)
		{
			// Example: interval 7200, cap 5, 2 tickets, 9000 seconds elapsed credits 1 ticket with
			// 1800 seconds of progress; at 3 tickets one more follows the next, so the result is
			// 7200 - 1800 + 7200 = 12600.
			int remainingTickets = currentMaxTicket - SaveManager.playerData.totalTickets - 1;

			return currentTotalSecondNeededToRefill - timeLeft + (remainingTickets * currentTotalSecondNeededToRefill);
		}

		return 0;
	}

	void OnWindowClosed()
	{
		Core.Instance.tooltipManager.HideTooltipImmediately();
	}

	public void RefreshTime()
	{
		DateTime serverTime;
		if (Core.Instance.timeManager.isServerTimeAvailable)
		{
			serverTime = Core.Instance.timeManager.serverTime;
		}else{
			serverTime = DateTime.UtcNow;
		}

		// The default view is drawn first so the full-pool early return below still leaves correct
		// text, ad icon and a blue play button.
		cooldownText.gameObject.SetActive( SaveManager.playerData.totalTickets < currentMaxTicket );
		ticketText.text = string.Format( "{0}/{1}", SaveManager.playerData.totalTickets, currentMaxTicket );

		adsIcon.gameObject.SetActive( (SaveManager.playerData.totalTickets == 0) && WrapperClass.IsAdReady( AdsID.Neutral, AdsTarget.MinigameTicket ) );
		adsCount.gameObject.SetActive( false );
		playBtn.image.sprite = Core.Instance.windowAtlas[ "blue_button" ];
		playBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("play");

		// A full pool returns without crediting time or saving.
		if (SaveManager.playerData.totalTickets >= currentMaxTicket)
			return;

		TimeSpan pastTimeSpan = serverTime.Subtract( SaveManager.playerData.lastTicketsTimeUpdated );
		// Integer division truncates toward zero, so number is negative only when the saved time
		// lies at least one whole interval ahead of now; a smaller gap ahead gives 0 and a
		// negative remainder.
		int number = (int) pastTimeSpan.TotalSeconds / currentTotalSecondNeededToRefill;
		double timeLeft = (int) pastTimeSpan.TotalSeconds % currentTotalSecondNeededToRefill;

		SaveManager.playerData.totalTickets = Math.Max( SaveManager.playerData.totalTickets, 0 );
		// With the current total as the lower bound, elapsed time only adds tickets, never removes
		// them.
		SaveManager.playerData.totalTickets = Mathf.Clamp( SaveManager.playerData.totalTickets + number, SaveManager.playerData.totalTickets, currentMaxTicket );
		if (number >= 0)
		{
			// With number 0 the timestamp is unchanged.
			SaveManager.playerData.lastTicketsTimeUpdated = SaveManager.playerData.lastTicketsTimeUpdated.AddSeconds( currentTotalSecondNeededToRefill * number );
		}else{

			// For a negative number, the raw elapsed seconds, multiplied by the accelerator amount
			// when that booster is active, become the cooldown.
			timeLeft = pastTimeSpan.TotalSeconds;
			var booster = Utilities.GetActiveMiniGameBooster( BoosterID.ticket_accelerator );
			if (booster != null)
			{
				timeLeft *= booster.amount;
			}
		}
			
		if (SaveManager.playerData.totalTickets < currentMaxTicket)
		{
			// The cooldown is the progress already made in the interval, and OnUpdateTime
			// continues from it.
			currentCooldown = TimeSpan.FromSeconds( timeLeft );
			TimeSpan timeSpentAfterTicket = new TimeSpan( 0, 0, currentTotalSecondNeededToRefill ).Subtract( currentCooldown );
			cooldownText.text = ((int) timeSpentAfterTicket.TotalHours).ToString( "D2" ) + ":" + timeSpentAfterTicket.Minutes.ToString( "D2" ) + ":" + timeSpentAfterTicket.Seconds.ToString( "D2" );
		}

		ticketText.text = string.Format( "{0}/{1}", SaveManager.playerData.totalTickets, currentMaxTicket );
		// With no tickets, the button becomes a yellow watch button with the remaining ad count
		// when an ad is ready, else a red play button; Play reads the ad icon set here to decide
		// whether to show an ad.
		if (SaveManager.playerData.totalTickets <= 0)
		{
			if (WrapperClass.IsAdReady(AdsID.Neutral, AdsTarget.MinigameTicket))
			{
				playBtn.image.sprite = Core.Instance.windowAtlas[  "yellow_button" ];
				playBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("watch");
				adsIcon.gameObject.SetActive( true );
				adsCount.gameObject.SetActive( true );

				adsCount.GetComponentInChildren <TextMeshProUGUI>().text = "" + (WrapperClass.ADS_BONUS_LIMIT[14] - SaveManager.playerData.limitAdsBonusCounter[14]);
			}else{
				playBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("play");
				playBtn.image.sprite = Core.Instance.windowAtlas[ "red_button" ];
			}
		}else{
			playBtn.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("play");
			playBtn.image.sprite = Core.Instance.windowAtlas[ "blue_button" ];
		}

		SaveManager.SaveGame();
	}

	public void Play()
	{
		// With no tickets, an ad is requested only if RefreshTime left the ad icon visible, which
		// needs an ad to be ready.
		if (SaveManager.playerData.totalTickets <= 0)
		{
			if (adsIcon.gameObject.activeSelf)
			{
				WrapperClass.LogEvent( "Watch MinigameTicket Ads" );
				WrapperClass.ShowAd( AdsID.Neutral, AdsTarget.MinigameTicket );
			}
			return;
		}

		GameObject gameController = GameObject.FindGameObjectWithTag( "GameController" );
		DecorSceneController decorSceneController = gameController.GetComponent<DecorSceneController>();
		decorSceneController.RemovePopUpCor();

		// While a dialogue is showing, the game starts without spending a ticket.
		if (!Core.Instance.dialogueManager.IsShowing)
		{
			Core.Instance.tooltipManager.ShowGotSomethingText( "- 1" + Utilities.GetIcon( "ticket" ), playBtn.transform.position, default( Color ), 24, 2 );
			ReduceTicket( 1 );
		}

		// After 0.1 seconds the dialogue event fires, RefreshTime redraws and saves the deducted
		// ticket, and the next minigame starts.
		DOVirtual.DelayedCall( 0.1f, delegate
			{
				Core.Instance.dialogueManager.DialogueEvent.Invoke( "click_play" );

				WrapperClass.LogEvent( "Play Minigame Blueprint" );
				RefreshTime();
				LevelingManager.PlayNextMinigame();
			} );
	}


	/// <summary>
	/// Does nothing when the cap is zero or below or fewer tickets than requested remain, so the
	/// count never goes negative here; it does not save.
	/// </summary>
	public static void ReduceTicket( int amount )
	{
		if (currentMaxTicket <= 0)
			return;
		
		if (SaveManager.playerData.totalTickets < amount)
			return;

		// Leaving full, or above the cap, starts the refill clock now. Below the cap the clock is
		// already running and is left alone.
		if (SaveManager.playerData.totalTickets >= currentMaxTicket)
		{
			if (Core.Instance.timeManager.isServerTimeAvailable)
			{
				SaveManager.playerData.lastTicketsTimeUpdated = Core.Instance.timeManager.serverTime;
			}else{
				SaveManager.playerData.lastTicketsTimeUpdated = DateTime.UtcNow;
			}
		}

		SaveManager.playerData.totalTickets -= amount;
	}
	/// <summary>
	/// The result is capped at currentMaxTicket, so a total above the cap drops to it; with
	/// resetTime the refill interval restarts at now. It does not save.
	/// </summary>
	public static void AddTicket( int amount, bool resetTime = true )
	{
		if (currentMaxTicket <= 0)
			return;

		SaveManager.playerData.totalTickets = Math.Min(SaveManager.playerData.totalTickets + amount, currentMaxTicket);

		if (resetTime)
		{
			if (Core.Instance.timeManager.isServerTimeAvailable)
			{
				SaveManager.playerData.lastTicketsTimeUpdated = Core.Instance.timeManager.serverTime;
			}else{
				SaveManager.playerData.lastTicketsTimeUpdated = DateTime.UtcNow;
			}
		}
	}
}
