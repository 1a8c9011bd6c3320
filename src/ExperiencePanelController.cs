/*
 * Shows the current room's experience toward the next level as two fill bars and a "current /
 * needed" text, tweening the displayed value up to the saved total. UpdateValue caps the tween at
 * expNeeded and blocks input while the bar is full. OnCompleteUpdateValue then opens a level-up
 * window, or calls onLevelUpWindowClose directly. That callback's coroutine subtracts one level's
 * worth of experience, raises the level, saves, and tweens the remainder from zero, so a large
 * gain rolls over one level at a time. expManager's OnDisplayUpdated event refreshes expNeeded,
 * snaps the bar and rechecks for a full bar.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ExperiencePanelController : GlobalPanelController
{
    public Image fillBar;
    public Image secondaryFillBar;
    public TextMeshProUGUI playerNameText;
    public TextMeshProUGUI levelText;

    public GameObject panelNameExp;

    /// <summary>
    /// Whether the name/experience panel is slid in; OnClick toggles it.
    /// </summary>
    private bool showNameExpPanel = false;

    /// <summary>
    /// Experience required for the current level, taken from the level table; it is 0 when no row
    /// matches.
    /// </summary>
    int expNeeded = 0;
    /// <summary>
    /// blockInput value saved before the bar filled, restored when the level-up flow starts.
    /// </summary>
    bool prevBlockInput = false;
    /// <summary>
    /// Guards the save of prevBlockInput, so repeated UpdateValue calls on a full bar don't
    /// overwrite the saved value with true.
    /// </summary>
    bool shouldSetBlockInput = false;

    public override void OnEnable()
    {
        var expManager = Singleton<Core>.Instance.expManager;
        expManager.OnDisplayUpdated += OnDisplayUpdatedHandler;

        // Assigning text before base.OnEnable makes the base skip its lookup of the "Text" child.
        text = transform.Find("Panel/Bar Bg/Prestige").GetComponent<TextMeshProUGUI>();

        // Folds whole levels silently while experience strictly exceeds what expManager requires.
        // If it requires 100 at the current level and 150 at the next, 250 becomes 150 at level +1
        // and stops; an exact match is left for the animated level-up flow.
        while (SaveManager.playerData.experience[SaveManager.playerData.currentRoom] > Singleton<Core>.Instance.expManager.GetExpNeeded() && !Singleton<Core>.Instance.expManager.IsMaxLevel())
        {
            SaveManager.playerData.experience[SaveManager.playerData.currentRoom] -=
                Singleton<Core>.Instance.expManager.GetExpNeeded();
            SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom]++;
        }

        if (SaveManager.playerData != null)
        {
            // expNeeded must be set before base.OnEnable, because that snaps the value and
            // OnUpdateValue divides by it.
            UpdateExpNeeded();
        }

        base.OnEnable();
    }

    public void OnDisable()
    {
        if (Core.isQuitting) return;

        var expManager = Singleton<Core>.Instance.expManager;
        expManager.OnDisplayUpdated -= OnDisplayUpdatedHandler;

        // After this panel unsubscribes, the event is raised for any remaining subscribers.
        if (Singleton<Core>.Instance.expManager.OnDisplayUpdated != null)
            Singleton<Core>.Instance.expManager.OnDisplayUpdated();
    }

    public override void Start()
    {
        showNameExpPanel = false;

        UpdateExpNeeded();
        levelText.SetText(SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom].ToString());
        playerNameText.SetText(SaveManager.playerData.playerName);

        base.Start();

        // base.Start may have snapped the value; this checks whether the bar is already full and,
        // if so, starts the level-up flow.
        OnCompleteUpdateValue();
    }

    /// <summary>
    /// Same silent folding as OnEnable, followed by a full refresh with no animation.
    /// </summary>
    public void UpdateLevelImmediate()
    {
        while (SaveManager.playerData.experience[SaveManager.playerData.currentRoom] > Singleton<Core>.Instance.expManager.GetExpNeeded() && !Singleton<Core>.Instance.expManager.IsMaxLevel())
        {
            SaveManager.playerData.experience[SaveManager.playerData.currentRoom] -=
                Singleton<Core>.Instance.expManager.GetExpNeeded();
            SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom]++;
        }

        showNameExpPanel = false;
        levelText.SetText(SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom].ToString());
        playerNameText.SetText(SaveManager.playerData.playerName);

        OnDisplayUpdatedHandler();
    }

    protected override void OnUpdateValue()
    {
        if (Singleton<Core>.Instance.expManager.IsMaxLevel())
        {
            fillBar.fillAmount = 1;
            secondaryFillBar.fillAmount = 1;
            text.SetText(Lean.Localization.LeanLocalization.GetTranslationText("maxed"));
        }
        else
        {
            // For example, 40 displayed with 160 needed fills a quarter of the bar and shows "40 /
            // 160".
            fillBar.fillAmount = (float) valueDisplayed / expNeeded;
            secondaryFillBar.fillAmount = (float) valueDisplayed / expNeeded;

            text.SetText(Utilities.AddCommas((int) valueDisplayed) + " / " + Utilities.AddCommas(expNeeded));
        }
    }

    public override void UpdateValue()
    {
        // The text component is the tween id, so any running experience tween is stopped before a
        // new one starts.
        bool tweeningWasStopped = DOTween.Kill(text) > 0;

        int totalValue = (int) GetTotalValue();

        if (totalValue >= expNeeded)
        {
            // The bar stops at full; experience beyond it is handled by the level-up coroutine
            // after the window closes.
            totalValue = expNeeded;

            if (!shouldSetBlockInput)
            {
                prevBlockInput = Singleton<Core>.Instance.blockInput;
                Singleton<Core>.Instance.blockInput = true;

                shouldSetBlockInput = true;
            }
        }

        // When already at or past the target, the value snaps and completion runs at once, with no
        // tween.
        if (valueDisplayed >= totalValue)
        {
            valueDisplayed = totalValue;

            OnUpdateValue();
            OnCompleteUpdateValue();
        }
        else
        {
            // Duration is 3 seconds per full bar. Going from 20 to 80 with 120 needed takes 3 × 60
            // / 120 = 1.5 s.
            DOTween.To(() => valueDisplayed, x => valueDisplayed = x, totalValue, 3f * (totalValue - (int) valueDisplayed) / expNeeded)
                .OnUpdate(OnUpdateValue)
                .OnComplete(OnCompleteUpdateValue)
                .SetEase(Ease.OutSine)
                .SetId(text);
        }

        // The text is added to globalTweens only when no tween was killed, so it is registered
        // once per run.
        if (isTemporaryWidget && !tweeningWasStopped)
            Singleton<Core>.Instance.globalTweens.Add(text);
    }

    public override void UpdateValueToActualTotalValue()
    {
        base.UpdateValueToActualTotalValue();
        levelText.SetText(SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom].ToString());
    }

    /// <summary>
    /// Close callback handed to the level-up window. OnCompleteUpdateValue also calls it directly
    /// when no window is shown.
    /// </summary>
    public void onLevelUpWindowClose()
    {
        if (isTemporaryWidget)
            Singleton<Core>.Instance.globalTweens.Remove(text);

        // StartCoroutine cannot run on an inactive GameObject, so the rollover is skipped while
        // the panel is hidden.
        if (this.gameObject.activeSelf)
            StartCoroutine(LevelUpWindowCloseCor());
    }

    IEnumerator LevelUpWindowCloseCor()
    {
        Singleton<Core>.Instance.blockInput = Singleton<Core>.Instance.dialogueManager.IsShowing;
        // Waits frame by frame while the active window is the level-up or package window. Any
        // other named window, or no window, ends the wait.
        while (Singleton<Core>.Instance.windowManager.currentActiveWindow && Singleton<Core>.Instance.windowManager.currentActiveWindow.name != string.Empty)
        {
            if (Singleton<Core>.Instance.windowManager.currentActiveWindow.name != "WLevelUp" &&
                Singleton<Core>.Instance.windowManager.currentActiveWindow.name != "WOpenPackage")
            {
                break;
            }
            yield return 0;
        }

        Singleton<Core>.Instance.blockInput = true;

        // Subtracts exactly one level's requirement and keeps the overflow. With 130 experience
        // and 100 needed, 30 carries into the next level.
        SaveManager.playerData.experience[SaveManager.playerData.currentRoom] -= expNeeded;

        SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom]++;
        Singleton<Core>.Instance.expManager.TriggerLevelUp(SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom]);

        SaveManager.SaveGame(true);

        levelText.SetText(SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom].ToString());

        // The bar restarts from empty for the new level and UpdateValue tweens the carried
        // experience. If it still fills the bar, the whole cycle repeats.
        valueDisplayed = 0;
        expNeeded = Singleton<Core>.Instance.expManager.GetExpNeeded();

        UpdateValue();
    }

    protected override void OnCompleteUpdateValue()
    {
        // Full-bar branch: the bar has reached expNeeded and a further level exists.
        if (valueDisplayed >= expNeeded && !Singleton<Core>.Instance.expManager.IsMaxLevel())
        {
            if (shouldSetBlockInput)
            {
                Singleton<Core>.Instance.blockInput = prevBlockInput;

                shouldSetBlockInput = false;
            }

            if (Singleton<Core>.Instance.expManager.IsMaxLevel())
            {
                Singleton<Core>.Instance.blockInput = Singleton<Core>.Instance.dialogueManager.IsShowing;
            }

            List<string> rewards = null;

            // Rewards and bonus gems come from the row for the level just completed; the window is
            // given that level + 1.
            PlayerLevelRow playerLevelRow = PlayerLevel.Instance.Rows.Find(x =>
                x._RoomIdx == SaveManager.playerData.currentRoom &&
                x._Level == SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom]);

            if (playerLevelRow != null)
            {
                rewards = playerLevelRow._Reward;
            }

            // Only one level-up window may be open, and none while the scene's loading title
            // exists. Otherwise, with no level-up window open, the close handler runs directly;
            // an open one runs it when it closes.
            if (Singleton<Core>.Instance.windowManager.GetWindowController<WLevelUp>() == null &&
                !Singleton<Core>.Instance.expManager.IsMaxLevel() && GameObject
                    .FindGameObjectWithTag("GameController")
                    .GetComponent<DecorSceneController>().loadingTitle == null)
            {
                Singleton<Core>.Instance.windowManager.ShowWindow("Decor/WLevelUp",
                    new WLevelUpData(SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom] + 1, rewards,
                        onLevelUpWindowClose, playerLevelRow != null ? playerLevelRow._BonusGem : default));
            }
            else if (Singleton<Core>.Instance.windowManager.GetWindowController<WLevelUp>() == null)
            {
                onLevelUpWindowClose();
            }
        }
        else
        {
            // Normal finish: the base class handles temporary widgets, then input is unblocked
            // unless a dialogue is showing.
            base.OnCompleteUpdateValue();
            Singleton<Core>.Instance.blockInput = Singleton<Core>.Instance.dialogueManager.IsShowing;

            var decorSceneController = GameObject
                .FindGameObjectWithTag("GameController")
                .GetComponent<DecorSceneController>();

            // New-room checks are skipped while the scene's loading title exists.
            if (decorSceneController != null && decorSceneController.loadingTitle == null)
            {
                decorSceneController.CheckForNewRoomUnlocked();
            }
        }
    }

    public override void TweenIconComplete() { }

    public void OnClick()
    {
        string desc = null;
        if (Singleton<Core>.Instance.expManager.IsMaxLevel())
        {
            desc = Lean.Localization.LeanLocalization.GetTranslationText("level_cap_reached");
        }
        else
        {
            desc = Lean.Localization.LeanLocalization.GetTranslationText("exp_bar_info");
            // Remaining experience is based on the displayed value, so during a tween it matches
            // the bar. For example, 160 needed and 40 shown gives 120.
            desc = desc.Replace("{0}", (expNeeded - (int) valueDisplayed).ToString());
        }

        showNameExpPanel = !showNameExpPanel;
        tweenBar(showNameExpPanel, desc);
        return;
    }

    /// <summary>
    /// Slides panelNameExp to local x 122 when shown and -89 when hidden, keeping y. The tooltip
    /// appears only after the slide-in finishes and only for a non-empty desc. Hiding closes the
    /// tooltip first.
    /// </summary>
    public void tweenBar(bool show, string desc = null, bool animate = true)
    {
        if (show)
        {
            if (animate)
            {
                panelNameExp.transform.DOLocalMoveX(122, 0.5f).OnComplete(() =>
                {
                    if (!string.IsNullOrEmpty(desc))
                    {
                        Singleton<Core>.Instance.tooltipManager.ShowTooltip(
                            Lean.Localization.LeanLocalization.GetTranslationText("prestige"),
                            desc, fillBar.transform.position, TooltipArrow.AUTO, 200f, 0.3f, 4f, TooltipTheme.White);
                    }
                });
            }
            else
            {
                panelNameExp.transform.localPosition = new Vector2(122, panelNameExp.transform.localPosition.y);
            }
        }
        else
        {
            Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
            if (animate)
            {
                panelNameExp.transform.DOLocalMoveX(-89, 0.5f);
            }
            else
            {
                panelNameExp.transform.localPosition = new Vector2(-89, panelNameExp.transform.localPosition.y);
            }
        }
    }

    public void UpdateExpNeeded()
    {
        // The row is matched on both room index and the room's current level.
        var playerLevelRow = PlayerLevel.Instance.Rows.Find(x =>
            x._RoomIdx == SaveManager.playerData.currentRoom &&
            x._Level == SaveManager.playerData.playerLevel[SaveManager.playerData.currentRoom]);

        if (playerLevelRow == null)
        {
            expNeeded = 0;
        }
        else
        {
            expNeeded = playerLevelRow._GoalPrestige;
        }
    }

    /// <summary>
    /// Order matters: the new requirement is read, the value snapped, and then the full-bar check
    /// runs.
    /// </summary>
    private void OnDisplayUpdatedHandler()
    {
        UpdateExpNeeded();
        UpdateValueToActualTotalValue();
        OnCompleteUpdateValue();
    }
}
