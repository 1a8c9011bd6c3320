/*
 * Builds and refreshes a list of purchasable packages from the shared PackageList rows, sorted by
 * _Order, with one UI object per row index and the template itself as slot zero. Each visible slot
 * shows a name, an icon, an info tooltip and a discounted gem price. Its buy button spends gems
 * or, for package id 0, uses up a free-package charge, then opens the package and rebuilds the
 * list. A once-per-second timer refreshes the "Free Package" slot, adding one charge per
 * three-hour cooldown up to two, measured from server time against a checkpoint saved in player
 * data. The static helpers run the same cooldown math without touching the UI.
 */
using System;
using System.Collections.Generic;
using Lean.Localization;
using AlveZo.Assets.Scripts.Model;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WPackages : MonoBehaviour
{
    public Transform listParent;

    public GameObject listGOTemplate;

    /// <summary>
    /// Slot objects indexed like the sorted rows; the list only grows, so slot i always belongs to
    /// row i.
    /// </summary>
    private List<GameObject> listGOAr;

    public ScrollRect scrollRect;

    private List<float> offsetX = new List<float>() { 20, 0, 0, 0, 0 };

    private List<float> offsetY = new List<float>() { 25, 0, 0, 0, 25 };

    /// <summary>
    /// Three hours; every cooldown calculation below converts it to 10800 seconds.
    /// </summary>
    public const double COOLDOWN_IN_HOURS = 3;

    // Use this for initialization
    private void Start()
    {
        listGOAr = new List<GameObject>();
        // The template itself is slot 0, so the first row reuses it instead of a clone.
        listGOAr.Add(listGOTemplate);

        // When the current dialogue id is 13, horizontal scrolling is locked and the package list
        // is reset through InitDefault before the first build.
        if (Core.Instance.dialogueManager.currentDialogueId == 13)
        {
            scrollRect.horizontal = false;

            PackageList.InitDefault();
        }

        UpdateList();

        // Must follow UpdateList, because UpdateFreePackage indexes listGOAr by row position and
        // needs every slot to exist; it runs at once and then every second.
        InvokeRepeating("UpdateFreePackage", 0, 1);
    }

    public void UpdateList()
    {
        // Sorts the shared rows in place by ascending _Order, so the FindIndex in
        // UpdateFreePackage sees the same order as the slots.
        PackageList.Instance.Rows.Sort((x, y) =>
        {
            if (x._Order > y._Order)
            {
                return 1;
            }
            else if (x._Order < y._Order)
            {
                return -1;
            }

            return 0;
        });

        for (int i = 0; i < PackageList.Instance.Rows.Count; i++)
        {
            PackageListRow dataRow = PackageList.Instance.Rows[i];
            int packageID = dataRow._Id;

            GameObject packageGO;
            // A clone is made under listParent only when there are more rows than slots; existing
            // slots are rewired on each rebuild.
            if (i >= listGOAr.Count)
            {
                packageGO = Instantiate(listGOTemplate, Vector3.zero, Quaternion.identity, listParent);
                listGOAr.Add(packageGO);
            }
            else
            {
                packageGO = listGOAr[i];
            }

            // Rows whose sprite is missing from the atlas keep their slot, but its object is
            // hidden, so slot and row index stay aligned.
            packageGO.SetActive(Core.Instance.windowAtlas.ContainsKey(dataRow._Sprite));
            if (Core.Instance.windowAtlas.ContainsKey(dataRow._Sprite))
            {
                TextMeshProUGUI title = packageGO.transform.Find("Title").GetComponent<TextMeshProUGUI>();
                TextMeshProUGUI text = packageGO.transform.Find("Stripe/Text").GetComponent<TextMeshProUGUI>();

                Image iconImg = packageGO.transform.Find("Icon").GetComponent<Image>();
                Button btnCheat = packageGO.transform.Find("Cheat Quad").GetComponent<Button>();

                Button btnBuy = Utilities.FindDeepChild(packageGO.transform, "Current Price Text").parent.GetComponent<Button>();

                Button buttonInfo = packageGO.transform.Find("Info Button").GetComponent<Button>();
                // Listeners are cleared first because UpdateList runs again after each purchase
                // and on reactivation, on the same objects; otherwise handlers would stack and one
                // click would fire several times.
                buttonInfo.onClick.RemoveAllListeners();
                buttonInfo.onClick.AddListener(() =>
                {
                    Core.Instance.tooltipManager.ShowTooltip(string.Empty, dataRow._Description, new Vector2(buttonInfo.transform.position.x + 0.08f, buttonInfo.transform.position.y), TooltipArrow.BOTTOM, 200, 0.3f, 4, TooltipTheme.White);
                });

                btnBuy.name = PackageList.Instance.Rows[i]._Name + " Button";
                
                title.text = dataRow._Name;

                iconImg.sprite = Core.Instance.windowAtlas[dataRow._Sprite];
                Utilities.FitImageIntoRect(iconImg, 250, 210);

                // Optional "x,y" icon offset, parsed with the invariant culture. For example,
                // "12.5,-4" places the icon at (12.5, 46). Any other number of parts, or a part
                // that fails to parse, leaves that axis at 0.
                float offsetX = 0;
                float offsetY = 0;
                if (!string.IsNullOrEmpty(PackageList.Instance.Rows[i]._Offset))
                {
                    string[] offsets = PackageList.Instance.Rows[i]._Offset.Split(',');
                    if (offsets.Length == 2)
                    {
                        float.TryParse(offsets[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out offsetX);
                        float.TryParse(offsets[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out offsetY);
                    }
                }

                (iconImg.rectTransform as Transform).localPosition = new Vector3(offsetX, 50 + offsetY);

                btnCheat.onClick.RemoveAllListeners();

                // Only package id 0 gets a cheat action. With cheats on, setting the checkpoint to
                // DateTime.MinValue makes the elapsed time huge, so the next UpdateFreePackage
                // call tops the charges up to the cap of 2.
                if (packageID == 0)
                {
                    btnCheat.onClick.AddListener(() =>
                    {
                        if (Settings.cheatActivate == false) return;

                        SaveManager.playerData.freePackageCheckPointTime = DateTime.MinValue;
                        SaveManager.SaveGame(true, false);

                        UpdateFreePackage();
                    });
                }

                GameObject strikePriceContainer = btnBuy.transform.Find("Strike Price Container").gameObject;
                TextMeshProUGUI strikePriceText = strikePriceContainer.transform.Find("Strike Price Text").GetComponent<TextMeshProUGUI>();
                TextMeshProUGUI currentPriceText = btnBuy.transform.Find("Current Price Text").GetComponent<TextMeshProUGUI>();

                Image ribbon = packageGO.transform.Find("Ribbon").GetComponent<Image>();
                TextMeshProUGUI discountPriceText = ribbon.transform.Find("Text").GetComponent<TextMeshProUGUI>();

                // The discount is a percentage and the result is truncated: 99 gems at 15% gives
                // 84.15, which shows as 84.
                float discountItem = Discount.GetItemDiscount(dataRow);

                int price = (int)((float)dataRow._Price * (1.0f - discountItem / 100.0f));

                // A zero or negative base price shows the localized free label with no strike
                // price or ribbon. Otherwise the ribbon and the struck-out original price appear
                // only when a discount applies.
                if (dataRow._Price <= 0)
                {
                    strikePriceContainer.gameObject.SetActive(false);
                    ribbon.gameObject.SetActive(false);
                    currentPriceText.text = LeanLocalization.GetTranslationText("free");
                }
                else
                {
                    if (discountItem > 0)
                    {
                        strikePriceContainer.gameObject.SetActive(true);
                        ribbon.gameObject.SetActive(true);
                        strikePriceText.text = Utilities.GetIcon("gem") + " " + dataRow._Price;
                        discountPriceText.text = "-" + discountItem + "%";
                    }
                    else
                    {
                        strikePriceContainer.gameObject.SetActive(false);
                        ribbon.gameObject.SetActive(false);
                    }

                    currentPriceText.text = Utilities.GetIcon("gem") + " " + price;
                }

                btnBuy.onClick.RemoveAllListeners();

                // Affordability is judged at build time. A package the player can't afford gets a
                // red button with no listener, and only a later rebuild can enable it.
                if (Core.Instance.gemsManager.HasAmount(price))
                {
                    btnBuy.onClick.AddListener(() =>
                    {
                        // Checked again at click time because the gem balance can change after the
                        // list was built; package id 0 skips the check since it costs a charge,
                        // not gems.
                        if (Core.Instance.gemsManager.HasAmount(price) == false && packageID != 0)
                        {
                            return;
                        }

                        Core.Instance.dialogueManager.DialogueEvent.Invoke("button_clicked");

                        if (packageID == 0)
                        {
                            // Claiming a free package needs server time, except while a dialogue
                            // is showing.
                            if (!Core.Instance.timeManager.isServerTimeAvailable && !Core.Instance.dialogueManager.IsShowing)
                            {
                                Core.Instance.windowManager.ShowInfo(
                                    LeanLocalization.GetTranslationText("internet_connection_needed"),
                                    LeanLocalization.GetTranslationText("info"),
                                    true,
                                    null,
                                    true
                                    );
                                return;
                            }

                            // With both charges stored no cooldown is running, so this claim
                            // starts one from now. With only one charge, the running cooldown
                            // keeps its checkpoint.
                            if (SaveManager.playerData.freePackageAvailableCount > 1)
                                SaveManager.playerData.freePackageCheckPointTime = Core.Instance.timeManager.serverTime;

                            SaveManager.playerData.freePackageAvailableCount--;
                            SaveManager.SaveGame(true, false);
                        }
                        else
                        {
                            Core.Instance.gemsManager.Subtract(price);
                        }

                        WrapperClass.LogEvent(
                            "Open Package",
                            new Dictionary<string, object>()
                            {
                                {"Name", dataRow._Name}
                            }
                        );

                        Core.Instance.tooltipManager.HideTooltipImmediately();
                        Utilities.OpenPackage(dataRow, null);

                        // Rebuilds so that prices and affordability reflect the spent gems or
                        // charge.
                        UpdateList();
                    });

                    btnBuy.image.sprite = Core.Instance.windowAtlas["blue_button"];
                }
                else
                {
                    btnBuy.image.sprite = Core.Instance.windowAtlas["red_button"];
                }

                text.text = dataRow._Info;
            }
        }
    }

    private void OnWindowReactivated()
    {
        UpdateList();
    }

    private void UpdateFreePackage()
    {
        // Looks up the slot by row name in the sorted rows; the index matches listGOAr because
        // UpdateList made one slot per row.
        int freePackageIndex = PackageList.Instance.Rows.FindIndex(0, PackageList.Instance.Rows.Count, (data) => { return data._Name == "Free Package"; });
        GameObject packageGO = listGOAr[freePackageIndex];

        Image iconImg = packageGO.transform.Find("Icon").GetComponent<Image>();
        // The icon starts dimmed to mid-grey and is set back to white below whenever server time
        // is available or a dialogue is running.
        iconImg.color = Color.Lerp(Color.white, Color.black, 0.5f);

        Button btnBuy = packageGO.transform.Find("Free Package Button").GetComponent<Button>();

        TextMeshProUGUI text = packageGO.transform.Find("Free Text").GetComponent<TextMeshProUGUI>();
        TextMeshProUGUI amount = packageGO.transform.Find("Amount Text").GetComponent<TextMeshProUGUI>();
        amount.text = string.Empty;
        amount.gameObject.SetActive(false);

        // Without server time and outside any dialogue, the timer shows a placeholder and the
        // claim button is hidden.
        if (!Core.Instance.timeManager.isServerTimeAvailable && Core.Instance.dialogueManager.currentDialogueId < 0)
        {
            text.gameObject.SetActive(true);
            text.text = "-- : -- : --";
            btnBuy.gameObject.SetActive(false);
        }
        else
        {
            iconImg.color = Color.white;

            btnBuy.gameObject.SetActive(true);
            btnBuy.GetComponentInChildren<TextMeshProUGUI>().text = LeanLocalization.GetTranslationText("free");

            text.gameObject.SetActive(false);

            amount.gameObject.SetActive(true);

            if (Core.Instance.dialogueManager.currentDialogueId < 0)
            {
                amount.text = "x" + SaveManager.playerData.freePackageAvailableCount;
            }

            // Charges grow back only below the cap and outside dialogues. For example, 25000 s
            // since the checkpoint gives floor(25000/10800) = 2 new charges, and the checkpoint
            // moves to now minus 3400 s so the partial cycle carries over; the total is then
            // clamped to 0..2.
            if (SaveManager.playerData.freePackageAvailableCount < 2 && Core.Instance.dialogueManager.currentDialogueId < 0)
            {
                double totalSecondsPassed = GetFreePackageTimePassed();
                int newAmount = (int)Math.Floor(totalSecondsPassed / (COOLDOWN_IN_HOURS * 60d * 60d));

                if (newAmount > 0)
                {
                    SaveManager.playerData.freePackageCheckPointTime = Core.Instance.timeManager.serverTime.AddSeconds((newAmount * COOLDOWN_IN_HOURS * 60d * 60d) - totalSecondsPassed);
                }

                SaveManager.playerData.freePackageAvailableCount = Mathf.Clamp(SaveManager.playerData.freePackageAvailableCount + newAmount, 0, 2);
                amount.text = "x" + SaveManager.playerData.freePackageAvailableCount;

                // With no charges left, the button is replaced by a countdown, whose text is only
                // set while server time is available.
                if (SaveManager.playerData.freePackageAvailableCount == 0)
                {
                    btnBuy.gameObject.SetActive(false);
                    amount.gameObject.SetActive(false);

                    text.gameObject.SetActive(true);

                    if (Core.Instance.timeManager.isServerTimeAvailable)
                    {
                        text.text = LeanLocalization.GetTranslationText("available_in") + " " + Core.Instance.cooldownManager.GetCooldownTextFromTimeLeft(GetNewFreePackageTimeLeft());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Seconds from the saved checkpoint to server time. Without server time it returns 999, which
    /// is less than one 10800-second cooldown, so the floor divisions yield no new charge.
    /// </summary>
    public static double GetFreePackageTimePassed()
    {
        if (!Core.Instance.timeManager.isServerTimeAvailable)
        {
            double time = 999;

            return time;
        }

        TimeSpan timePassed = Core.Instance.timeManager.serverTime.Subtract(SaveManager.playerData.freePackageCheckPointTime);

        return timePassed.TotalSeconds;
    }

    /// <summary>
    /// Returns -1 when server time is missing or both charges are held. Otherwise it returns the
    /// seconds left in the current cycle; for example, 4000 s passed gives 6800.
    /// </summary>
    public static double GetNewFreePackageTimeLeft()
    {
        if (!Core.Instance.timeManager.isServerTimeAvailable)
        {
            return -1;
        }

        if (SaveManager.playerData.freePackageAvailableCount >= 2)
        {
            return -1;
        }

        double totalSecondsPassed = GetFreePackageTimePassed();

        return (COOLDOWN_IN_HOURS * 60d * 60d) - totalSecondsPassed;
    }

    /// <summary>
    /// Reports whether a charge is held or at least one full cooldown has passed since the
    /// checkpoint, without changing or saving the count.
    /// </summary>
    public static bool CheckForPackageAvailableToClaim()
    {
        if (SaveManager.playerData.freePackageAvailableCount <= 0)
        {
            double totalSecondsPassed = GetFreePackageTimePassed();
            int newAmount = (int)Math.Floor(totalSecondsPassed / (COOLDOWN_IN_HOURS * 60d * 60d));

            return newAmount > 0;
        }

        return true;
    }

    public void OnButtonClicked(string btnName)
    {
        switch(btnName)
        {
            case "close":
                Core.Instance.windowManager.CloseActiveWindow();
                break;
        }
    }

    /// <summary>
    /// On close, refreshes the scene controller's UI and clears any tooltip opened from an info
    /// button.
    /// </summary>
    private void OnWindowClosed()
    {
        GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>().UpdateUIView();

        Core.Instance.tooltipManager.HideTooltipImmediately();
    }
}
