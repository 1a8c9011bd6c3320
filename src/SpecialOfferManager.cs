/*
 * Matches time-limited offers defined in SpecialOfferData rows against their saved state in
 * playerData.specialOffers. The first time an offer passes its checks, a record is added with
 * lastShown set to now. After that, ValidateOffer lets it show while it is unbought and within
 * _Duration hours, or again once _RestockDuration days have passed after it expired, which
 * restarts lastShown. Listeners are told through OnSpecialOfferActivated and OnSpecialOfferBought.
 * Awake prunes saved records whose offer ID no longer appears in the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DG.Tweening;
using Google2u;

public class SpecialOfferManager : MonoBehaviour {

    public List<SpecialOfferDataRow> currentActiveOffers;

    /// <summary>
    /// The count of distinct offer IDs is computed once and cached; -1 means not computed yet.
    /// </summary>
    public static int TOTAL_OFFER {
        get {
            if (storedTotalOffer < 0)
                storedTotalOffer = SpecialOfferData.Instance.Rows.Select(x => x._OfferID).Distinct().Count();
            return storedTotalOffer;
        }
    }

    private static int storedTotalOffer = -1;

    public Action<SpecialOfferDataRow> OnSpecialOfferActivated;
    public Action<SpecialOfferDataRow> OnSpecialOfferBought;

    // Use this for initialization
    void Awake() {
        // Reading playerData here can trigger Core initialisation if no data is loaded.
        CleanUnusedOffers();
        currentActiveOffers = new List<SpecialOfferDataRow>();
    }

    public void CleanUnusedOffers() {
        SaveManager.playerData.specialOffers.RemoveAll((SpecialOfferSaveData saveData) => {
            var offerID = saveData.offerID;
            return !SpecialOfferData.Instance.Rows.Any(data => data._OfferID == offerID);
        });
    }

    /// <summary>
    /// The first pass activates rows with a button ID whose requirements pass. The second pass
    /// revalidates every saved offer, so an offer that passes in both passes raises
    /// OnSpecialOfferActivated twice in one call.
    /// </summary>
    public bool ActivateAvailableOfferForButtonID() {
        bool result = false;

        var allOffers = SpecialOfferData.Instance.Rows;
        for (int i = 0; i < allOffers.Count; i++) {
            var data = allOffers[i];
            if (string.IsNullOrEmpty(data._ButtonID))
                continue;

            if (ActivateOfferIfMetRequirement(data)) {
                result = true;
            }
        }

        for (int i = 0; i < SaveManager.playerData.specialOffers.Count; i++) {
            var data = SpecialOfferData.Instance.Rows.FirstOrDefault(dat => dat._OfferID == SaveManager.playerData.specialOffers[i].offerID && !string.IsNullOrEmpty(dat._ButtonID));
            if (ValidateOffer(data)) {
                result = true;
            }
        }

        return result;
    }

    public bool ActivateOfferIfMetRequirement(int offerID) {
        // Only rows that have a button ID are matched.
        SpecialOfferDataRow data = SpecialOfferData.Instance.Rows.FirstOrDefault(dat => dat._OfferID == offerID && !string.IsNullOrEmpty(dat._ButtonID));
        return ActivateOfferIfMetRequirement(data, true);
    }

    public bool ActivateOfferIfMetRequirement(SpecialOfferDataRow data, bool checkFromCode = false) {
        // The requirements are copied, so removing the CHECK_FROM_CODE key never changes the table
        // row itself.
        var requirement = data._Requirement.DeepCopy();
        if (checkFromCode) {
            requirement.Remove("CHECK_FROM_CODE");
        }

        if (!Utilities.CheckRequirements(SaveManager.playerData.currentRoom, requirement)) {
            return false;
        }

        if (!ValidateOffer(data)) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Example with _Duration 24 and _RestockDuration 2: at 10h after lastShown the offer is valid;
    /// at 30h it has been expired for 6h, under 2 days, so it returns false; at 72h or later
    /// lastShown resets to now, a save is queued, and it is valid again. With activateIfValid false
    /// no record is added and no event fires, but the restock reset still happens.
    /// </summary>
    public bool ValidateOffer(SpecialOfferDataRow data, bool activateIfValid = true) {
        var currentOffer = SaveManager.playerData.specialOffers.FirstOrDefault(dat => dat.offerID == data._OfferID);
        bool offerBought = currentOffer != null && currentOffer.boughtCount > 0;
        if (offerBought) {
            // if it bought just return
            return false;
        }
        if (currentOffer != null) {
            DateTime now = DateTime.UtcNow;
            if (now.Subtract(currentOffer.lastShown).TotalHours >= data._Duration) {
                // if the offer already expired but still having restock duration lets check
                DateTime offerExpiredDate = currentOffer.lastShown.AddHours(data._Duration);
                if (data._RestockDuration > 0) {
                    if (now.Subtract(offerExpiredDate).TotalDays >= data._RestockDuration) {
                        currentOffer.lastShown = now;
                        SaveManager.SaveGame();
                    }
                    else {
                        // not restock yet
                        return false;
                    }
                }
                else {
                    // expired and not having any restock dur
                    return false;
                }
            }
            if (activateIfValid && OnSpecialOfferActivated != null)
                OnSpecialOfferActivated(data);
        }
        else {
            if (activateIfValid) {
                ActivateOffer(data);
            }
        }

        return true;
    }

    public void ActivateOffer(SpecialOfferDataRow data) {
        // Appends unconditionally; ValidateOffer calls it only when no record exists yet.
        SaveManager.playerData.specialOffers.Add(new SpecialOfferSaveData() {
            offerID = data._OfferID,
            lastShown = DateTime.UtcNow,
            boughtCount = 0
        });

        if (OnSpecialOfferActivated != null)
            OnSpecialOfferActivated(data);
    }

    public double GetOfferTimeLeft(SpecialOfferDataRow data) {
        var currentOffer = SaveManager.playerData.specialOffers.FirstOrDefault(dat => dat.offerID == data._OfferID);
       
        // Seconds until lastShown plus _Duration hours; the value is negative once the offer has
        // expired.
        return currentOffer.lastShown.AddHours(data._Duration).Subtract(DateTime.UtcNow).TotalSeconds;
    }

    public void BoughtOffer(SpecialOfferDataRow data) {
        var currentOffer = SaveManager.playerData.specialOffers.FirstOrDefault(dat => dat.offerID == data._OfferID);
        // A bought offer fails ValidateOffer from then on; the save is debounced through SaveGame.
        currentOffer.boughtCount++;
        SaveManager.SaveGame();

        if (OnSpecialOfferBought != null) {
            var originData = SpecialOfferData.Instance.Rows.FirstOrDefault(dat => dat._OfferID == data._OfferID && !string.IsNullOrEmpty(dat._ButtonID));
            OnSpecialOfferBought(data);
        }
    }

    public bool IsAnyOfferActiveForButtonID(SpecialOfferButtonID id) {
        return SaveManager.playerData.specialOffers.Any(saveData => {
            // Matches the button by the enum member's name, using the check-only form of
            // ValidateOffer.
            var data = SpecialOfferData.Instance.Rows.FirstOrDefault(dat => dat._OfferID == saveData.offerID && dat._ButtonID == id.ToString() && !string.IsNullOrEmpty(dat._ButtonID));

            return data != null && ValidateOffer(data, false);
        });
    }

    public bool IsAnyOfferJustEndedInHoursBefore(float hours) {
        return SaveManager.playerData.specialOffers.Any(saveData => {
            var data = SpecialOfferData.Instance.Rows.FirstOrDefault(dat => dat._OfferID == saveData.offerID && !string.IsNullOrEmpty(dat._ButtonID));
            // The difference is negative for offers not yet expired, so those also count as just
            // ended.
            DateTime expiredTime = saveData.lastShown.AddHours(data._Duration);

            return DateTime.UtcNow.Subtract(expiredTime).TotalHours < hours;
        });
    }

    /// <summary>
    /// Returns true once the offer has been bought and _RestockDuration has passed since
    /// boughtDate. That span is counted in minutes when cheats are active and in days otherwise.
    /// </summary>
    public bool CheckForChainedSpecialOffer(int offerID) {
        var saveData = SaveManager.playerData.specialOffers.FirstOrDefault(x => x.offerID == offerID); 
        
        if (saveData == null)
            return false;

        var originData = SpecialOfferData.Instance.Rows.FirstOrDefault(data => data._OfferID == offerID && !string.IsNullOrEmpty(data._ButtonID));

        if (saveData.boughtCount <= 0)
            return false;

        // debug
        if (Settings.cheatActivate)
            return DateTime.UtcNow.Subtract(saveData.boughtDate).TotalMinutes >= originData._RestockDuration;
        else
            return DateTime.UtcNow.Subtract(saveData.boughtDate).TotalDays >= originData._RestockDuration;
    }

    public void ResetData() {
        currentActiveOffers = new List<SpecialOfferDataRow>();
        // Requires an object tagged GameController that has a DecorSceneController; otherwise this
        // line throws.
        var specialOfferController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().specialOfferButtonController;
        if (specialOfferController != null) {
            specialOfferController.ResetOffers();
        }
    }
}
