using UnityEngine;
using System;
using UTNotifications;

/// <summary>
/// Schedules the app's local reminders when it goes to the background and cancels them when it
/// returns, driven by Unity's pause callback.
/// </summary>
public class LocalNotificationManager : MonoBehaviour 
{
	/// <summary>
	/// Runs top to bottom in one pass with two early exits, desktop mode and missing server time,
	/// so every reminder after the server-time check depends on a known server time.
	/// </summary>
	public void ScheduleLocalNotifications()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("SCHEDULE LOCAL NOTIFICATIONS!");
		}


        //----------------------------------- ADD LOCAL NOTIFICATION ----------------------------------------------
        if (Singleton<Core>.Instance.desktopMode)
        {
            //------ NO NOTIFICATION IN DESKTOP MODE -------
            return;
        }

        //--- WEEKLY REMINDER LOCAL NOTIFICATION ---
        int _duration = (int)TimeSpan.FromDays(6).TotalSeconds;
        // The delay is six days in seconds (518400), and the last argument is the notification ID,
        // a different number for each kind of reminder.
        UTNotifications.Manager.Instance.ScheduleNotification(_duration, "Home Designer", Lean.Localization.LeanLocalization.GetTranslationText("weekly_notif_info"), 0);

        //--- MONTHLY REMINDER LOCAL NOTIFICATION ---
        _duration = (int)TimeSpan.FromDays(29).TotalSeconds;
        // Twenty-nine days is 2505600 seconds.
        UTNotifications.Manager.Instance.ScheduleNotification(_duration, "Home Designer", Lean.Localization.LeanLocalization.GetTranslationText("monthly_notif_info"), 1);

        //--- SPECIAL OFFER LOCAL NOTIFICATION ---
        if (Singleton<Core>.Instance.specialOfferManager.currentActiveOffers.Count > 0)
        {
            double _timeLeft = 0;
            for (int i = 0; i < Singleton<Core>.Instance.specialOfferManager.currentActiveOffers.Count; i++)
            {
                _timeLeft = Singleton<Core>.Instance.specialOfferManager.GetOfferTimeLeft(Singleton<Core>.Instance.specialOfferManager.currentActiveOffers[i]);

                // Only offers with more than an hour left get a reminder, and it is set to fire
                // one hour before the offer ends; 5400 seconds left gives a delay of 1800.
                if (_timeLeft > 3600/*60 MINUTES LEFT*/)
                {
                    // The offer name, with spaces and apostrophes removed, must exactly match a
                    // LocalNotificationID member name, or Enum.Parse throws and the rest of this
                    // method does not run; the parsed value becomes the notification ID.
                    LocalNotificationID _id = (LocalNotificationID)Enum.Parse(typeof(LocalNotificationID), Utilities.RemoveSpacesAndAposthropes(Singleton<Core>.Instance.specialOfferManager.currentActiveOffers[i]._Name));
                   
                    // The localized text is a format string whose placeholder receives the offer
                    // name as displayed, spaces included.
                    UTNotifications.Manager.Instance.ScheduleNotification((int)(_timeLeft-3600), "Home Designer", String.Format( Lean.Localization.LeanLocalization.GetTranslationText("specialoffer_notif_info"), Singleton<Core>.Instance.specialOfferManager.currentActiveOffers[i]._Name), (int)_id);
                   
                    if (Debug.isDebugBuild)
                    {
                        Debug.Log(string.Format("Notif {0} in {1} seconds.", _id.ToString(), _timeLeft-3600));
                    }
                }
            }
        }


        //--- FREE TICKET TIMER FULL LOCAL NOTIFICATION ---
        if (SaveManager.playerData.totalTickets < WMiniGame.currentMaxTicket)
        {
            // This is only computed while tickets are below the current maximum, and a remainder
            // of zero or less schedules nothing.
            double _totalSec = WMiniGame.GetTimeRemainingToFull();
             
            if (_totalSec > 0)
            {
                Debug.Log(string.Format("Notif Ticket in {0} seconds.", (int)_totalSec));
                UTNotifications.Manager.Instance.ScheduleNotification((int)_totalSec, Lean.Localization.LeanLocalization.GetTranslationText("ticket_notif_title"), Lean.Localization.LeanLocalization.GetTranslationText("ticket_notif_info"), 11);

            }
        }


        // Without server time, the remaining reminders are skipped and the close time is not
        // stored.
        if (!Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
        {
            return;
        }

        DateTime _serverTime = Singleton<Core>.Instance.timeManager.serverTime;
        // Stores the server time at which the app was left and saves the game straight away.
        SaveManager.playerData.lastClosedApp = _serverTime;
        SaveManager.SaveGame(true);


        //------ BONUS PACKAGE LOCAL NOTIFICATION -------
        if (WBonusPackage.CheckState() == BonusPackageState.IN_COOLDOWN)
        {
            double _seconds = WBonusPackage.CooldownTimeRemaining();
            // The cooldown value is divided by 1000 before it is used as the delay in seconds, so
            // 7200000 becomes 7200.
            _seconds /= 1000;

            if(_seconds > 0)
            {
                UTNotifications.Manager.Instance.ScheduleNotification((int)_seconds, Lean.Localization.LeanLocalization.GetTranslationText("bonuspackage_notif_title"), Lean.Localization.LeanLocalization.GetTranslationText("bonuspackage_notif_info"), 10);
            }
        }


        //------ FREE PACKAGE LOCAL NOTIFICATION -------
		if(SaveManager.playerData.freePackageAvailableCount < 2)
        {

            // The returned value is passed straight through as the delay, and the debug log
            // reports it as seconds.
            double _hours = WPackages.GetNewFreePackageTimeLeft();
            if(_hours > 0)
            {
                UTNotifications.Manager.Instance.ScheduleNotification((int)_hours, Lean.Localization.LeanLocalization.GetTranslationText("free_package_notif_title"), Lean.Localization.LeanLocalization.GetTranslationText("free_package_notif_info"), 3);
               
                if (Debug.isDebugBuild)
                {
                    Debug.Log(string.Format("Notif Free Package Available in {0} seconds.", _hours));
                }

				// With no free packages left, a second reminder with its own ID fires three hours
				// (10800 seconds) after the first, so a first delay of 600 gives 11400.
				if(SaveManager.playerData.freePackageAvailableCount <= 0)
				{
                    _hours += 3600 * 3;
					UTNotifications.Manager.Instance.ScheduleNotification((int)_hours, Lean.Localization.LeanLocalization.GetTranslationText("free_package_notif_title"), Lean.Localization.LeanLocalization.GetTranslationText("free_package_notif_info"), 4);
                
                    if (Debug.isDebugBuild)
                    {
                        Debug.Log(string.Format("Second Notif Free Package Available in {0} seconds.", _hours));
                    }
				}
            }
        }

        //------ DAILY QUEST LOCAL NOTIFICATION -------
        if (Singleton<Core>.Instance.dailyQuestManager.CurrentMainPrizeProgress == 1f)
        {

           // This runs only when the main prize progress is exactly 1, and the remaining time is
           // cut to whole seconds without a check that it is positive.
           double _seconds = Singleton<Core>.Instance.dailyQuestManager.GetNewQuestsTimeRemaining();
            UTNotifications.Manager.Instance.ScheduleNotification((int)_seconds, Lean.Localization.LeanLocalization.GetTranslationText("dailyquest_notif_title"), Lean.Localization.LeanLocalization.GetTranslationText("dailyquest_notif_info"), 2);
            
            if (Debug.isDebugBuild)
            {
				Debug.Log(string.Format("Notif New Daily Quest in {0} seconds.", _seconds));
            }
        }

        //------ Special Event LOCAL NOTIFICATION -------
        if (WEvent.isEventActive())
        {

            // Seconds from the current server time to the event's end date.
            double _totalSec = WEvent.gameEvent.endDate.Subtract(Singleton<Core>.Instance.timeManager.serverTime).TotalSeconds;

            // The reminder fires one day (86400 seconds) before the event ends, so an event ending
            // within a day gets none; 90000 seconds left gives a delay of 3600.
            if (_totalSec > 3600 *24 )
            {
                UTNotifications.Manager.Instance.ScheduleNotification((int)(_totalSec-3600*24), "Home Designer", String.Format(Lean.Localization.LeanLocalization.GetTranslationText("specialevent_notif_info"), WEvent.gameEvent.TitleFBText), 8);

                if (Debug.isDebugBuild)
                {
                    Debug.Log(string.Format("Notif Special Event in {0} seconds.", (_totalSec - 3600 * 24)));
                }
            }
        }


    }

	public void ClearAllLocalNotifications()
	{
		if(Debug.isDebugBuild)
		{
			Debug.Log("CLEAR LOCAL NOTIFICATIONS!");
		}
        
        // Cancels pending notifications through the same manager instance that schedules them.
        UTNotifications.Manager.Instance.CancelAllNotifications();

    }

	/// <summary>
	/// Unity passes true when the app is paused and false when it resumes, so reminders are
	/// scheduled on leaving and cleared on return.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
        Debug.Log("ON APPLICATION PAUSE: " + pauseStatus);
        if (pauseStatus) 
		{
			ScheduleLocalNotifications();
		} 
		else
		{
            ClearAllLocalNotifications();

		}
	}
}
