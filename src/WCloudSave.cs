/*
 * Lets the player choose between the local save and a cloud save, and, when backups are enabled,
 * up to six dated cloud saves, then acts on the choice. Start wires the six date buttons, renders
 * the local save in localView and starts LoadDataFromCloud for the latest cloud key. That
 * coroutine fires up to four PlayFab requests at once (server time, cloud data, latest save date,
 * backup keys), polls their flags every frame until all have answered, then renders cloudView and
 * fills the backup slots. Choosing the local save writes it to the cloud; choosing a cloud save
 * resets the game with it; a date button loads its save on the first click and reuses the cached
 * data on later clicks.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using System;
using PlayFab;
using PlayFab.ClientModels;

public class WCloudSave : MonoBehaviour
{
    public GameObject cloudSelect;
    public PlayerDataView cloudView;
    public PlayerDataView localView;

    public Action afterLocalChooseAction;
    public Action beforeReinitAction;

    /// <summary>
    /// Backup slots found in Start: date0 is for the latest save, and date1 to date5 are for today,
    /// yesterday, 2–7 days, 8–14 days and older.
    /// </summary>
    Transform date0, date1, date2, date3, date4, date5;
    /// <summary>
    /// Maps each slot to the save key it shows; an empty string means the slot is hidden. It is
    /// rebuilt each time the backup keys load without error.
    /// </summary>
    Dictionary<Transform, string> keysDict = new Dictionary<Transform, string>();
    /// <summary>
    /// PlayerData cached per slot by the cloudLoadedAction in dateClickedHandler; a slot with an
    /// entry is rendered from here instead of being loaded again.
    /// </summary>
    Dictionary<Transform, PlayerData> playerDateDicts = new Dictionary<Transform, PlayerData>();
    /// <summary>
    /// Incremented by every LoadDataFromCloud call, so a run can tell whether a newer run started
    /// while it was waiting.
    /// </summary>
    int lastCloudRequestId = 0;

    /// <summary>
    /// When set before Start, the backup panel is shown, the window is widened and backup keys are
    /// requested.
    /// </summary>
    public bool shouldLoadBackups;

    // Use this for initialization
    void Start()
    {
        // Find returns null when no child has this exact name, and the AddListener calls below
        // would then throw, so these names must match the hierarchy.
        date0 = cloudSelect.transform.Find("date (0)");
        date1 = cloudSelect.transform.Find("date (1)");
        date2 = cloudSelect.transform.Find("date (2)");
        date3 = cloudSelect.transform.Find("date (3)");
        date4 = cloudSelect.transform.Find("date (4)");
        date5 = cloudSelect.transform.Find("date (5)");
        date0.GetComponent<Button>().onClick.AddListener(() => dateClickedHandler(date0));
        date1.GetComponent<Button>().onClick.AddListener(() => dateClickedHandler(date1));
        date2.GetComponent<Button>().onClick.AddListener(() => dateClickedHandler(date2));
        date3.GetComponent<Button>().onClick.AddListener(() => dateClickedHandler(date3));
        date4.GetComponent<Button>().onClick.AddListener(() => dateClickedHandler(date4));
        date5.GetComponent<Button>().onClick.AddListener(() => dateClickedHandler(date5));

        // An unknown local save time is passed on as DateTime.MinValue.
        DateTime lastSavedWithServerTime = SaveManager.GetLocalSaveTime();
        // Only shown in the local view; the save at choose time reads SaveManager.playerData
        // again.
        PlayerData playerData = SaveManager.playerData;

        // The local age is measured against the device clock, while cloud ages below are measured
        // against PlayFab server time.
        localView.RenderData(
            timeString: Utilities.TimeFrom(DateTime.Now, lastSavedWithServerTime), 
            playerData: playerData, 
            onChooseAction: () =>
            {
                // The save is requested only once the window has finished closing.
                GetComponent<WindowController>().CloseWindow(closedAction: () =>
                {
                    Core.Instance.playfabManager.SavePlayerDataToCloud(playerData: SaveManager.playerData, /* replace */
                        action: (ExecuteCloudScriptResult executeCloudScriptResult) =>
                        {
                            if (Debug.isDebugBuild) 
                                Debug.Log("Saved to Cloud. By WCloudSave for player chooses local save data. PlayerData has been automatically saved to Cloud, replacing data in our cloud");
                        }, failAction: (PlayFabError error) =>
                        {
                            if (Debug.isDebugBuild) 
                                Debug.Log("Fail saving to Cloud. WCloudSave was trying to replace data in our cloud using current local player data. Should wait for the next auto cloud save event");
                        });
                    // Runs as soon as the save request has been sent, without waiting for its
                    // result.
                    if (afterLocalChooseAction != null) afterLocalChooseAction();
                });
            });

        if (shouldLoadBackups)
        {
            cloudSelect.SetActive(true);
            // 780x500 makes room for the backup column; the narrow layout without it is 580x500.
            GetComponent<RectTransform>().sizeDelta = new Vector2(780,500);
        }
        
        StartCoroutine(LoadDataFromCloud("playerData_latest", shouldLoadBackups: shouldLoadBackups));
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Debug-build buttons that reload with or without backups; each press starts a new coroutine,
    /// and any run still waiting then discards its results because of the request id.
    /// </summary>
    void OnGUI()
    {
        if (!Debug.isDebugBuild) return;
        if (GUI.Button(new Rect(10,60,100,50),"w/ Backups"))
        {
            cloudSelect.SetActive(true);
            GetComponent<RectTransform>().sizeDelta = new Vector2(780, 500);
            StartCoroutine(LoadDataFromCloud("playerData_latest",shouldLoadBackups:true));
        }
        if (GUI.Button(new Rect(10,110,100,50),"w/o Backups"))
        {
            cloudSelect.SetActive(false);
            GetComponent<RectTransform>().sizeDelta = new Vector2(580, 500);
            StartCoroutine(LoadDataFromCloud("playerData_latest",shouldLoadBackups: false));
        }
    }

	/// <summary>
	/// Takes the text between the first and second underscore and parses it as a date.
	/// "playerData_latest" gives "latest", which fails to parse and returns DateTime.MinValue; a
	/// key with no underscore throws inside the try and also returns MinValue.
	/// </summary>
	private DateTime TryParseKeyToDate(string key)
	{
		try
		{
			string[] split = key.Split("_".ToCharArray()[0]);
			string dateString = split[1];
			// DateTime.Parse uses the current culture's date format.
			return DateTime.Parse(dateString);
		}
		catch (Exception)
		{
			return DateTime.MinValue;
		}
	}
		
    /// <summary>
    /// cloudLoadedAction runs only when the cloud data loads without error, and it runs before the
    /// other requests have necessarily finished.
    /// </summary>
    IEnumerator LoadDataFromCloud(string playerDataKey,bool shouldLoadBackups = false, Action<PlayerData> cloudLoadedAction = null)
    {
        cloudView.SetState(PlayerDataView.State.Loading);
        GameObject icon = cloudSelect.transform.Find("icon").gameObject;
        GameObject backupsLoadingSpinner = cloudSelect.transform.Find("loading_spinner").gameObject;

        // While backups load, the spinner replaces the icon and every slot.
        if (shouldLoadBackups)
        {
            backupsLoadingSpinner.SetActive(true);
            date0.gameObject.SetActive(false);
            date1.gameObject.SetActive(false);
            date2.gameObject.SetActive(false);
            date3.gameObject.SetActive(false);
            date4.gameObject.SetActive(false);
            date5.gameObject.SetActive(false);
            icon.SetActive(false);
        }

        bool isCloudDataLoading = false;
        string cloudDataError = string.Empty;

        bool isLatestDateLoading = false;
        string latestDateError = string.Empty;

        bool isBackupDatesKeysLoading = false;
        string backupDatesKeysError = string.Empty;

        bool isServerTimeRequesting = false;
        string serverTimeError = string.Empty;

        // Taken before any request starts; compared against lastCloudRequestId after the wait.
        int cloudRequestId = ++lastCloudRequestId;

		// Get server time
        DateTime servertime = DateTime.MinValue;
        isServerTimeRequesting = true;

        // When not logged in, no time request is made and the error makes every age string
        // "Unknown Time".
        if (!PlayfabManager.IsLoggedIn)
        {
            isServerTimeRequesting = false;
            serverTimeError = "Not Logged In";
        }
		else
        {
            PlayFab.PlayFabClientAPI.GetTime(new PlayFab.ClientModels.GetTimeRequest(),
            (result) =>
            {
                isServerTimeRequesting = false;
                // Converted to local time so it lines up with the dates parsed from the keys.
                servertime = result.Time.ToLocalTime();
            },(error) =>
            {
                isServerTimeRequesting = false;
                serverTimeError = "No Server Time";
            });

        }


		// Get cloud data
		PlayerData cloudDataResult = null;

        isCloudDataLoading = true;

        // The three callbacks are success, no data and error; the last two fill cloudDataError and
        // leave cloudDataResult null.
        Core.Instance.playfabManager.LoadPlayerDataFromCloud(playerDataKey, (data) =>
        {
            isCloudDataLoading = false;
            cloudDataResult = data;
            if (cloudLoadedAction != null) cloudLoadedAction(cloudDataResult);
        }, () =>
        {
            isCloudDataLoading = false;
            cloudDataError = "No Data";
        }, (error) =>
        {
            isCloudDataLoading = false;
            cloudDataError = error;
        });

        // Get latest date
        string latestDateString = string.Empty;
        DateTime latestDate = DateTime.MinValue;

        isLatestDateLoading = true;

        Core.Instance.playfabManager.GetPlayerDataLatestDate((dateString) =>
   {
       isLatestDateLoading = false;
       latestDateString = dateString;
       // An empty date string leaves latestDate at MinValue, which later shows "Unknown Time" and
       // leaves slot date0 empty.
       if (!string.IsNullOrEmpty(latestDateString)) latestDate = DateTime.Parse(latestDateString);
   }, (string error) =>
   {
       isLatestDateLoading = false;
       latestDateError = error;
   });

        // Get backup dates

        string backupDatesKeysResult = string.Empty;

        // Without backups this flag stays false, so the wait below does not depend on it.
        if (shouldLoadBackups)
        {
            isBackupDatesKeysLoading = true;

            Core.Instance.playfabManager.GetPlayerDataBackupDateString((result) =>
            {
                isBackupDatesKeysLoading = false;
                backupDatesKeysResult = result;
            }, (error) =>
            {
                isBackupDatesKeysLoading = false;
                backupDatesKeysError = error;
            });
        }
		// End Get backup dates

		while (isCloudDataLoading || isLatestDateLoading || isBackupDatesKeysLoading || isServerTimeRequesting)
            yield return null;

        // If another LoadDataFromCloud started during the wait, for example from a date click,
        // this run stops here so it cannot overwrite the newer run's view.
        if (cloudRequestId != lastCloudRequestId) yield break;

		// Handle cloud data

		if (String.IsNullOrEmpty(cloudDataError))
        {
            string timeAgoString = string.Empty;

            string unknownTimeString = "Unknown Time";
            if (!string.IsNullOrEmpty(serverTimeError) || servertime == DateTime.MinValue) // Server connection issue cannot get server time
            {
                timeAgoString = unknownTimeString;
            }
            else
            {
                // The latest save's age comes from the separately fetched latest date; a backup's
                // age comes from the date in its own key.
                if (playerDataKey == "playerData_latest") // latest data
                {
                    if (!string.IsNullOrEmpty(latestDateError) || latestDate == DateTime.MinValue) // Server connection issue cannot get latest date for whatever reason
                        timeAgoString = unknownTimeString;
                    else // Generate from latest date
                        timeAgoString = Utilities.TimeFrom(servertime, latestDate);
                }
                else // backup data
                {
                    timeAgoString = Utilities.TimeFrom(servertime, TryParseKeyToDate(playerDataKey));
                }
            }

            // Choosing the cloud save closes the window, runs beforeReinitAction and resets the
            // game with this data; the sync time and cloud write below run from the reset's
            // completion callback.
            cloudView.RenderData(timeString: timeAgoString, playerData: cloudDataResult,
                onChooseAction: () =>
                    {
                        GetComponent<WindowController>().CloseWindow(closedAction:()=>
                        {
                            if (beforeReinitAction != null) beforeReinitAction();
                            Core.ResetGame(cloudDataResult,()=>
                            {
                                // Stores the device time as text in the current culture's format.
                                PlayerPrefs.SetString("last_sync_player_data_to_cloud_time",DateTime.Now.ToString());

                                // If the latest cloud save was loaded and has a server date, that
                                // date is stored locally. Otherwise the loaded data is written back
                                // to the cloud so it gets treated as the latest save.
                                if (playerDataKey == "playerData_latest" && !string.IsNullOrEmpty(latestDateString))
                                {
                                    PlayfabManager.StoreServerCloudSaveTimeLocally(timeInString: latestDateString);
                                }
                                else
                                {
                                    Core.Instance.playfabManager.SavePlayerDataToCloud(playerData: SaveManager.playerData, /* replace */
                                        action: (ExecuteCloudScriptResult executeCloudScriptResult) =>
                                            {
                                                if (Debug.isDebugBuild) Debug.Log("Saved to Cloud. Player has loaded data from old version of HM4 from the cloud, and it has been successfully saved to cloud to be treated as latest data");

                                            }, failAction: (PlayFabError error) =>
                                            {
                                                if (Debug.isDebugBuild) Debug.LogWarning("Fail saving to Cloud. Player has loaded data from old version of HM4 from the cloud, and was trying to save this data to cloud immediately so that it could be treated as latest data. Since this is a failure, we should wait for the next auto cloud save event");
                                            });
                                }
                            });
                        });
                    });
        }
        else
        {
            // On a cloud error only the message is shown and no choose action is set.
            cloudView.ShowMessage(cloudDataError);
        }

		// Handle backups

		if (shouldLoadBackups)
        {
            icon.SetActive(true);
            backupsLoadingSpinner.SetActive(false);

            // Re-shows the slots that had keys from the previous run. On the first run keysDict is
            // empty, and on a backup-key error the slots stay as set here.
            foreach (var dict in keysDict)
                dict.Key.gameObject.SetActive(!string.IsNullOrEmpty(dict.Value));

            if (string.IsNullOrEmpty(backupDatesKeysError))
            {
                // Slot date0 offers the latest save only when its date came back.
                keysDict = new Dictionary<Transform, string>();
                keysDict[date0] = string.Empty;
                if (latestDate != DateTime.MinValue)
                    keysDict[date0] = "playerData_latest";

                // An empty result gives a single empty key, which parses to MinValue and falls
                // into the oldest bucket.
                string[] keys = backupDatesKeysResult.Split(',');

                string today = string.Empty, yesterday = string.Empty, weekAgo = string.Empty, twoWeekAgo = string.Empty, longTimeAgo = string.Empty;
                foreach (string key in keys)
                {
                    DateTime date = TryParseKeyToDate(key);
                    TimeSpan span = servertime.Subtract(date);
					// Whole days since the key's date: a span of 1 day 20 hours still has Days 1.
					// Example: server time the 10th 09:00 and a key from the 9th 20:00 give Days 0
					// and a different day, so it is "yesterday". Only the first key for today and
					// for yesterday is kept; later matches for a filled slot are dropped.
					if (span.Days <= 1 && date.Day == servertime.Day && string.IsNullOrEmpty(today))
                    {
                        today = key;
                    }
                    else if (span.Days <= 1 && date.Day != servertime.Day && string.IsNullOrEmpty(yesterday))
                    {
                        yesterday = key;
                    }
                    else if (span.Days > 1 && span.Days <= 7)
                    {
                        if (string.IsNullOrEmpty(weekAgo)) weekAgo = key;
                        else
                        {
                            DateTime weekAgoDate = TryParseKeyToDate(weekAgo);
                            // CompareTo < 1 means the new date is earlier or equal, so each of the
                            // last three buckets ends up holding its oldest key.
                            if (date.CompareTo(weekAgoDate) < 1) weekAgo = key;
                        }
                    }
                    else if (span.Days > 7 && span.Days <= 14)
                    {
                        if (string.IsNullOrEmpty(twoWeekAgo)) twoWeekAgo = key;
                        else
                        {
                            DateTime twoWeekAgoDate = TryParseKeyToDate(twoWeekAgo);
                            if (date.CompareTo(twoWeekAgoDate) < 1) twoWeekAgo = key;
                        }
                    }
                    else if (span.Days > 14)
                    {
                        if (string.IsNullOrEmpty(longTimeAgo)) longTimeAgo = key;
                        else
                        {
                            DateTime longTimeAgoDate = TryParseKeyToDate(longTimeAgo);
                            if (date.CompareTo(longTimeAgoDate) < 1) longTimeAgo = key;
                        }
                    }
                }

                keysDict[date1] = today;
                keysDict[date2] = yesterday;
                keysDict[date3] = weekAgo;
                keysDict[date4] = twoWeekAgo;
                keysDict[date5] = longTimeAgo;

                // Each slot with a key is shown with the time since its date, and each empty slot
                // is hidden and its label cleared.
                foreach (var dict in keysDict)
                {
					Transform Date  = dict.Key;
					string key = dict.Value;
					try
					{
						if (!string.IsNullOrEmpty(key))
						{
							Date.gameObject.SetActive(true);
						
							if (key == "playerData_latest")
							{
								Date.Find("text").GetComponent<TextMeshProUGUI>().text = Utilities.TimeFrom(servertime,latestDate);
							}
							else
							{
								Date.Find("text").GetComponent<TextMeshProUGUI>().text = Utilities.TimeFrom(servertime,TryParseKeyToDate(key));
							}
						}
						else
						{
							Date.gameObject.SetActive(false);
							Date.Find("text").GetComponent<TextMeshProUGUI>().text = string.Empty;
						}
					}
					catch(NullReferenceException e)
					{
						if (Debug.isDebugBuild) Debug.LogWarning("WCloudSave : object might have been destroy when trying to render updates");
					}
					catch(MissingReferenceException e)
					{
						if (Debug.isDebugBuild) Debug.LogWarning("WCloudSave : object might have been destroy when trying to render updates");
					}
				}
            }
            else
            {
                // The backup error is shown in cloudView, after the cloud data was handled there.
                cloudView.ShowMessage(backupDatesKeysError);
                icon.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Called from the slot buttons set up in Start.
    /// </summary>
    void dateClickedHandler(Transform date)
    {
        string key = keysDict[date];
        // The slot's label (its age text) is reused as the time string in cloudView.
        string dateStringPre = date.Find("text").GetComponent<TextMeshProUGUI>().text;

        // Second and later clicks: choosing this save writes it to the cloud first, and the game
        // resets only in the success callback; no fail callback is passed.
        if (playerDateDicts.ContainsKey(date))
        {
            PlayerData playerData = playerDateDicts[date];

            cloudView.RenderData(timeString: dateStringPre, playerData: playerData,
                onChooseAction: () =>
                    {
                        GetComponent<WindowController>().CloseWindow(closedAction:()=>
                        {
                            if (beforeReinitAction != null) beforeReinitAction();
                            Core.Instance.playfabManager.SavePlayerDataToCloud(playerData,action:
                                    (ExecuteCloudScriptResult cloudScriptResult) =>
                                    {
                                        Core.ResetGame(playerData);
                                    }
                                    );
                        });
                    });
        }
        else
        {
            // First click: loads this key without backups, which renders it in cloudView with the
            // reset-then-save choose path, and caches the data so the next click takes the branch
            // above.
            StartCoroutine(LoadDataFromCloud(playerDataKey: key,
                cloudLoadedAction: (PlayerData data) =>
                {
                    playerDateDicts[date] = data;
                }));
        }
    }
}
