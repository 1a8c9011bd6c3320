/*
 * Holds one announcement record and decides whether it may be shown. Showing it needs a positive
 * id, a loaded "announcement" asset bundle whose version equals the record's bundle version, and
 * an app version that passes the record's minimum. InvokeBtnCallback dispatches on the record's
 * button task. SaveAnnouncementShowed writes the shown flags to save data and saves at once.
 */
using System;
using System.Linq;
using AlveZo.Assets.Scripts.Utils;
using UnityEngine;

public class AnnouncementManager : MonoBehaviour
{
    /// <summary>
    /// Button task names compared against btnTask in InvokeBtnCallback; a task that matches none of
    /// them does nothing.
    /// </summary>
    public const string GOTO_LINK = "goto_link";
    public const string GIVE_REWARD = "give_reward";
    public const string OPEN_WINDOW = "open_window";
    public const string SIMULATE_DECOR_CLICKED = "simulate_decor_clicked";

    private AnnouncementData currentAnnouncementData;
    public AnnouncementData Data
    {
        get { return currentAnnouncementData; }
    }

    // Use this for initialization
    private void Start()
    {
        // Start replaces the stored record with a fresh instance, so data passed to
        // SetAnnouncementData before Start runs is discarded.
        currentAnnouncementData = new AnnouncementData();
    }
    public void SetAnnouncementData(AnnouncementData data)
    {
        currentAnnouncementData = data;
    }

    public bool AnnouncementAvailableToShow() {
        if (currentAnnouncementData.id <= 0) {
            return false;
        }
        if (LoadAssetBundle.assetBundleDict.ContainsKey("announcement") 
           && LoadAssetBundle.assetBundleDict["announcement"].version == currentAnnouncementData.bundleVersion // new bundle version
            && Core.Instance.versionManager.CheckIfVersionIsPassed(Application.version, currentAnnouncementData.minVersion)) // minimum required game version
        {
            // A daily announcement is shown while today's flag is unset, even if its id matches
            // the last one shown.
            if (currentAnnouncementData.showDaily && !SaveManager.playerData.dailyAnnouncementShowed)
            {
                return true;
            }
            else {
                return currentAnnouncementData.id != SaveManager.playerData.lastAnnouncementShowed; // the new announcement ID must be different from previously already show announcement
            }

        }
        return false;
    }

    public void InvokeBtnCallback()
    {
        switch (currentAnnouncementData.btnTask)
        {
            case GOTO_LINK:
                Application.OpenURL(currentAnnouncementData.btnTaskParam);
                break;

            case GIVE_REWARD:
                // btnTaskParam format: "coin|amount"
                Utilities.AddRegular(Utilities.ParseRegular(currentAnnouncementData.btnTaskParam.Split('|').ToList(), ParseRegularFormat.NormalWithAmount, null));
                // Of the four tasks, only the reward task records the announcement as shown, which
                // also sets the daily flag for a daily announcement.
                SaveAnnouncementShowed();
                break;

            case OPEN_WINDOW:
                Core.Instance.windowManager.ShowWindow(currentAnnouncementData.btnTaskParam);
                break;

            case SIMULATE_DECOR_CLICKED:
                GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().OnButtonClicked(currentAnnouncementData.btnTaskParam,null);
                break;
        }
    }

    public void SaveAnnouncementShowed()
    {
        // The daily flag is set only for daily announcements, but the last shown id is stored for
        // every announcement.
        if (currentAnnouncementData.showDaily)
        {
            SaveManager.playerData.dailyAnnouncementShowed = true;            
        }
        SaveManager.playerData.lastAnnouncementShowed = currentAnnouncementData.id;
        SaveManager.SaveGame(true);
    }
}
