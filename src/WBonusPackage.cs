/*
 * Shows a bonus package that can be claimed once COOLDOWN hours have passed since the last claim
 * and a saved counter has reached TARGET. CheckState derives the state from save data and server
 * time. Start, and a poll once a second, compare that state with the cached previousState, and
 * only a change plays or stops the confetti and redraws texts, sprites and grayscale. Claiming in
 * READY opens the package, resets the timestamp and counter, and saves. Any other state saves and
 * starts the next level. The static members let other code add to the counter, but only while the
 * state is IN_REQUIREMENT.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;
using System.Collections.Generic;
using Lean.Localization;
using AlveZo.Assets.Scripts.Model;

public class WBonusPackage : MonoBehaviour 
{
    /// <summary>
    /// Measured in hours: CheckState compares it with TotalHours and CooldownTimeRemaining passes
    /// it to AddHours.
    /// </summary>
    public static float COOLDOWN = 1f;
    /// <summary>
    /// Counter value at or above which an elapsed cooldown becomes READY instead of IN_REQUIREMENT.
    /// </summary>
    public static int TARGET = 20;
    public Image characterImg;
    public Image packageImg;
    public TextMeshProUGUI titleText;
    public TextMeshProUGUI cooldownText;
    public TextMeshProUGUI descText;
    public TextMeshProUGUI rewardText;
    public Button claimBtn;
    public Button infoBtn;
    public GameObject cooldownStripeGO;
    public ParticleSystem confettiPS;

    private TextMeshProUGUI claimBtnText;
    /// <summary>
    /// Last state drawn; UpdateView and the claim button read this field rather than calling
    /// CheckState, so it must be assigned before UpdateView runs.
    /// </summary>
    private BonusPackageState previousState;

    private void Start()
    {
        previousState = CheckState();
        if (previousState == BonusPackageState.READY)
        {
            confettiPS.Play();
        }

        UpdateView();
        UpdateCooldownText();
        // The method is named by string, so renaming CheckForUpdateView stops the poll without a
        // compile error.
        InvokeRepeating("CheckForUpdateView", 1f, 1f);
    }

    public void OnButtonClicked(string btnName)
    {
        if (Singleton<Core>.Instance.tooltipManager.IsShowing)
        {
            Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
        }

        // One row serves both the claim and info cases: it is the package opened and the source of
        // the tooltip text.
        PackageListRow packageData = PackageList.Instance.Rows.FirstOrDefault(x => x._Sprite == "free_package");
        switch (btnName)
        {
            case "claim":

                GameObject controller = GameObject.FindGameObjectWithTag("GameController");
                DecorSceneController decorCon = null;
                if (controller)
                {
                    decorCon = controller.GetComponent<DecorSceneController>();
                }

                // Acts on the state last drawn, which can trail the real state by up to the
                // one-second poll interval.
                if (previousState == BonusPackageState.READY)
                {
                    // Without a DecorSceneController in the current scene, the decor scene is
                    // loaded and this window reopened there, so the package is only opened inside
                    // that scene.
                    if (!decorCon)
                    {
                        Singleton<Core>.Instance.LoadScene(SceneID.DecorScene, delegate (object param) { Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WBonusPackage"); });
                        return;
                    }

                    Utilities.OpenPackage(packageData);

                    WrapperClass.LogEvent("Open Package", new Dictionary<string, object>() { { "Name", "Bonus Package" } }, true);
                    // Stamping server time and zeroing the counter puts CheckState back into
                    // IN_COOLDOWN for the next COOLDOWN hours.
                    SaveManager.playerData.bonusPackageLastCooldown = Singleton<Core>.Instance.timeManager.serverTime;
                    SaveManager.playerData.bonusPackageCounter = 0;

                    SaveManager.SaveGame();
                }
                else
                {
                    // In every non-READY state the button is labelled "play", so it leaves the
                    // popup and moves on to the next level.
                    if (decorCon)
                        decorCon.RemovePopUpCor();

                    SaveManager.SaveGame();
                    LevelingManager.PlayNextLevel();
                }
                break;
            case "info":

                // The tooltip is anchored slightly right of the info button with its arrow at the
                // bottom.
                Singleton<Core>.Instance.tooltipManager.ShowTooltip(string.Empty, packageData._Description, new Vector2(infoBtn.transform.position.x + 0.08f, infoBtn.transform.position.y), TooltipArrow.BOTTOM, 200f, 0.3f, 4f, TooltipTheme.White);
                break;
            case "close":

                Singleton<Core>.Instance.windowManager.CloseActiveWindow();
                break;
        }
    }

    private void CheckForUpdateView()
    {
        UpdateCooldownText();
        BonusPackageState currentState = CheckState();
        if (previousState != currentState)
        {
            if(currentState == BonusPackageState.READY)
            {
                confettiPS.Play();
            }
            else if(confettiPS.isPlaying)
            {
                confettiPS.Stop();
            }

            previousState = currentState;
            UpdateView();
        }
    }

    private void UpdateView()
    {
        claimBtnText = claimBtn.GetComponentInChildren<TextMeshProUGUI>();

        // The final else also handles LOCKED, since LOCKED has no branch of its own.
        if (previousState == BonusPackageState.OFFLINE)
        {
            descText.text = LeanLocalization.GetTranslationText("bonuspackage_offline_desc");
            rewardText.text = LeanLocalization.GetTranslationText("currently_not_available");
            claimBtnText.text = LeanLocalization.GetTranslationText("play");
            titleText.text = LeanLocalization.GetTranslationText("warning");
            characterImg.sprite = Singleton<Core>.Instance.windowAtlas["char_tired"];

            Utilities.AddGrayscaleEffect(packageImg.gameObject);
        }
        else if (previousState == BonusPackageState.IN_COOLDOWN)
        {
            descText.text = LeanLocalization.GetTranslationText("bonuspackage_incooldown_desc");
            rewardText.text = LeanLocalization.GetTranslationText("currently_not_available");
            titleText.text = LeanLocalization.GetTranslationText("time_for_break");
            characterImg.sprite = Singleton<Core>.Instance.windowAtlas["char_thinking"];
            claimBtnText.text = LeanLocalization.GetTranslationText("play");

            Utilities.AddGrayscaleEffect(packageImg.gameObject);
        }
        else if (previousState == BonusPackageState.IN_REQUIREMENT)
        {
            // The first string gets TARGET, and the counter line gets progress and TARGET, e.g. 7
            // and 20.
            descText.text = string.Format(LeanLocalization.GetTranslationText("bonuspackage_inrequirement_desc"), TARGET);
            rewardText.text = string.Format(LeanLocalization.GetTranslationText("bonuspackage_counter_info"), SaveManager.playerData.bonusPackageCounter, TARGET);
            titleText.text = LeanLocalization.GetTranslationText("bonuspackage_time");
            characterImg.sprite = Singleton<Core>.Instance.windowAtlas["char_noting"];
            claimBtnText.text = LeanLocalization.GetTranslationText("play");

            Utilities.RemoveGrayscaleEffect(packageImg.gameObject);
        }
        else
        {
            descText.text = LeanLocalization.GetTranslationText("bonuspackage_ready_desc");
            rewardText.text = LeanLocalization.GetTranslationText("bonus_package");
            titleText.text = LeanLocalization.GetTranslationText("congratulations");
            characterImg.sprite = Singleton<Core>.Instance.windowAtlas["char_congratulations"];
            claimBtnText.text = LeanLocalization.GetTranslationText("claim");

            Utilities.RemoveGrayscaleEffect(packageImg.gameObject);
        }
    }

    private void UpdateCooldownText()
    {
        double totalTime = CooldownTimeRemaining();

        // The remaining milliseconds are cast to int. Offline gives -1, which yields a negative
        // span and is caught below.
        TimeSpan time = new TimeSpan(0, 0, 0, 0, (int)totalTime);

        // Only the offline sentinel reaches this branch, because CooldownTimeRemaining clamps
        // other results at 0.
        if (totalTime < 0)
            cooldownText.text = LeanLocalization.GetTranslationText("bonus_package_available_in") + "\n-- : -- : --";
        else
        {
            // Wrapping the span's ticks in a DateTime allows HH:mm:ss formatting, e.g. 90000 ms
            // prints 00:01:30. The hour field only covers spans under one day.
            DateTime dt = new DateTime(time.Ticks);
            cooldownText.text = LeanLocalization.GetTranslationText("bonus_package_available_in") + "\n" + dt.ToString("HH:mm:ss");
        }

        BonusPackageState currentState = CheckState();
        // The stripe is hidden once the cooldown is over, whether or not the counter has reached
        // TARGET.
        if (currentState == BonusPackageState.IN_REQUIREMENT || currentState == BonusPackageState.READY)
        {
            cooldownStripeGO.gameObject.SetActive(false);
        }
        else
        {
            cooldownStripeGO.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Checks run in a fixed order: tutorial flag 13 gives LOCKED, no server time gives OFFLINE,
    /// then elapsed time, then counter. With a last claim at 10:00 and server time 11:30, 1.5 ≥ 1
    /// gives READY if the counter is 20, or IN_REQUIREMENT if it is 12. At 10:40 the result is
    /// IN_COOLDOWN.
    /// </summary>
    public static BonusPackageState CheckState()//cooldown is in hours
    {
        if (!SaveManager.playerData.dialogueShowed[13])
        {
            return BonusPackageState.LOCKED;
        }
        else if (!Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
        {
            return BonusPackageState.OFFLINE;
        }
        else
        {
            TimeSpan cooldownState = Singleton<Core>.Instance.timeManager.serverTime.Subtract(SaveManager.playerData.bonusPackageLastCooldown);

            if(cooldownState.TotalHours >= COOLDOWN)
            {
                if (SaveManager.playerData.bonusPackageCounter >= TARGET)
                    return BonusPackageState.READY;
                else
                    return BonusPackageState.IN_REQUIREMENT;
            }

            return BonusPackageState.IN_COOLDOWN;
        }
    }

    static bool RequirementIsAvailableToAdd()
    {
        BonusPackageState currentState = CheckState();
        return currentState == BonusPackageState.IN_REQUIREMENT;
    }

    /// <summary>
    /// Progress made during the cooldown, while offline or once READY is not recorded. Each
    /// accepted increment saves the game immediately.
    /// </summary>
    public static void IncreaseRequirementCounter(int value = 1)
    {
        if (RequirementIsAvailableToAdd())
        {
            SaveManager.playerData.bonusPackageCounter += value;
            SaveManager.SaveGame();
        }
    }

    /// <summary>
    /// Returns the milliseconds until the last claim plus COOLDOWN hours, clamped at 0, or -1
    /// without server time. For example, a claim at 10:00 checked at 10:45 gives 900000.
    /// </summary>
    public static double CooldownTimeRemaining()
    {
        if(!Singleton<Core>.Instance.timeManager.isServerTimeAvailable)
        {
            return  -1;
        }

        DateTime currentTime = Singleton<Core>.Instance.timeManager.serverTime;
        DateTime cooldownTime = SaveManager.playerData.bonusPackageLastCooldown.AddHours(COOLDOWN);
        TimeSpan ts = cooldownTime.Subtract(currentTime);
        return Math.Max(0, ts.TotalMilliseconds);
    }

    /// <summary>
    /// Drops any tooltip opened by the info button so it does not stay on screen after the window
    /// closes.
    /// </summary>
    void OnWindowClosed()
    {
        if (Singleton<Core>.Instance.tooltipManager.IsShowing)
        {
            Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
        }
    }
}
