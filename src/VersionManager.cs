/*
 * Tracks the newest app version published in Unity Remote Settings and gates a one-time update
 * reward window. The static settingsFetched flag lets a later instance read the already-fetched
 * value in Awake. OnSettingsUpdated refreshes newestVersion and raises OnNewestVersionUpdated only
 * while an OverlayMenuController exists under the overlay canvas.
 */
using System;
using Facebook.Unity;
using AlveZo.Assets.Scripts.Model;
using Newtonsoft.Json;
using UnityEngine;

public class VersionManager : MonoBehaviour
{
    public static bool giveUpdateReward = false;
    public string newestVersion;
    private static bool settingsFetched;
    
    public static string OnAppOpenedSavedGameVersion = null;
    
    public Action OnNewestVersionUpdated;
    
    private void Awake()
    {
        RemoteSettings.Updated += OnSettingsUpdated;

        if (settingsFetched)
        {
            // Falls back to the running app version when the key is absent.
            newestVersion = RemoteSettings.GetString("newest_version", Application.version);
        }
    }

    private void OnSettingsUpdated()
    {
        settingsFetched = true;
        newestVersion = RemoteSettings.GetString("newest_version", Application.version);
        if(Debug.isDebugBuild)
            Debug.Log("Newest version in server: " + newestVersion);
        if (OnNewestVersionUpdated != null &&
            Singleton<Core>.Instance.overlayCanvas.GetComponentInChildren<OverlayMenuController>() != null)
        {
            OnNewestVersionUpdated.Invoke();
        }
    }
    
    public void CheckForUpdateReward()
    {
        if (giveUpdateReward)
        {
            // The flag is cleared before the reward lookup, so the check runs at most once per set
            // even when no reward is configured.
            giveUpdateReward = false;
            string reward = RemoteSettings.GetString("update_reward", String.Empty);
            // An empty value or "none" means no reward is offered.
            if (reward.Equals(String.Empty) || reward.Equals("none"))
                return;
            Core.Instance.windowManager.ShowWindow("AllScene/WUpdateReward", null);
        }
    }
    
    public bool CheckIfVersionIsPassed(string value, string version)
    {
        // System.Version compares each part numerically, so "1.10" passes "1.9"; a string that is
        // not a valid version throws.
        Version v = new Version(value);
        Version requirement = new Version(version);
        if (v >= requirement)
        {
            return true;
        }

        return false;
    }
}
