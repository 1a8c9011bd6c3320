/*
 * Base for a counter panel showing coins, gems, experience or energy. The value comes from saved
 * player data, or from a GlobalPanelBase's totalValue when that base is not global. UpdateValue
 * tweens valueDisplayed toward the total, with the text component as the tween id, so a new call
 * or OnDestroy kills the running tween. OnUpdateValue writes the text at each step, and
 * OnCompleteUpdateValue applies pending panel changes. Temporary widgets keep their text in Core's
 * globalTweens while tweening. Once objTweenedToThisWidget is 0, they destroy themselves one
 * second after completing.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;

public class GlobalPanelController : MonoBehaviour {
    [HideInInspector]
    public TextMeshProUGUI text;
    [Tooltip("Only Assign this if this panel is local")]
    public GlobalPanelBase globalPanelBase;

    public GlobalPanelType type;
    public bool isAboveBlackBG = false;
    [HideInInspector]
    public bool isTemporaryWidget = false;
    [HideInInspector]
    public uint objTweenedToThisWidget = 0;
    public bool useFloatingPoint = false;
    [HideInInspector]
    public bool needUpdateAfterTween = false;
    public bool timeScaleDependent = false;

    /// <summary>
    /// Kept as a double so the tween can interpolate; it is cast to int for display unless
    /// useFloatingPoint is set.
    /// </summary>
    protected double valueDisplayed = 0;
    /// <summary>
    /// Set when player data is not loaded yet at enable, so Start snaps the value instead.
    /// </summary>
    private bool updateValueOnStart;

    public virtual void OnEnable() {
        if (text == null) {
            text = transform.Find("Text").GetComponent<TextMeshProUGUI>();
        }

        if (SaveManager.playerData != null) {
            UpdateValueToActualTotalValue();
        } else {
            updateValueOnStart = true;
        }
    }

    public virtual void Start() {
        if (updateValueOnStart) {
            UpdateValueToActualTotalValue();
            updateValueOnStart = false;
        }
    }

    public bool tweeningValue {
        // Also true during the delayed self-destroy call, which shares the same id.
        get { return DG.Tweening.DOTween.IsTweening(text); }
    }

    public virtual void UpdateValue() {
        bool tweeningWasStopped = DOTween.Kill(text) > 0;

        double totalValue = GetTotalValue();
        float diffValue = (float)Math.Abs(totalValue - valueDisplayed);
        // Gaps above 20 take 1 second; smaller gaps scale down. A gap of 5 takes 0.25 s, and a gap
        // of 0 takes 0 s.
        float actualUpdateValueTime = diffValue > 20 ? 1 : diffValue / 20;
        DOTween.To(() => valueDisplayed, x => valueDisplayed = x, totalValue, actualUpdateValueTime)
            .OnUpdate(OnUpdateValue)
            .OnComplete(OnCompleteUpdateValue)
            .SetEase(Ease.OutSine)
            .SetId(text)
            .SetUpdate(!timeScaleDependent);

        // we do this, manually for less processing (direct call to delegate instead of using DoTween)
        if (actualUpdateValueTime <= 0) {
            OnCompleteUpdateValue();
        }

        //this kind of widget needs to be added so that tween won't get killed from unparenting it
        if (isTemporaryWidget && !tweeningWasStopped)
            Singleton<Core>.Instance.globalTweens.Add(text);
    }

    public virtual void UpdateValueToActualTotalValue() {
        valueDisplayed = GetTotalValue();
        OnUpdateValue();
    }

    protected virtual void OnUpdateValue() {
        if (text == null) return;
        if (useFloatingPoint) {
            text.SetText(Utilities.AddCommas(valueDisplayed));
        } else {
            // The cast truncates, so 12.7 shows as "12".
            text.SetText(Utilities.AddCommas((int) valueDisplayed));
        }
    }

    protected virtual void OnCompleteUpdateValue() {
        if (needUpdateAfterTween) {
            needUpdateAfterTween = false;
            UpdateValueToActualTotalValue();
        }

        //temporary widget need to stay alive so that the total value will be calculated shorthly after tween
        if (isTemporaryWidget)
            Singleton<Core>.Instance.globalTweens.Remove(text);

        // The field is unsigned, so this holds only at exactly 0.
        if (isTemporaryWidget && objTweenedToThisWidget <= 0) {
            // Pending panel changes are applied before the widget destroys itself.
            DOVirtual.DelayedCall(1f, () => {
                   CheckToSetPanelToNullImmediate();
                   CheckToSetNewPanelImmediate();

                   if (isTemporaryWidget)
                       Singleton<Core>.Instance.globalTweens.Remove(text);
                   if (this.gameObject != null)
                       Destroy(gameObject);

                   if (globalPanelBase != null)
                       globalPanelBase.SetPanelToNull(false);
               }, !timeScaleDependent)
                .SetId(text);

            if (isTemporaryWidget)
                Singleton<Core>.Instance.globalTweens.Add(text);
        } else {
            CheckToSetPanelToNullImmediate();
            CheckToSetNewPanelImmediate();
        }
    }

    public virtual void TweenIconComplete() { }

    protected double GetTotalValue() {
        // Global panels and panels without a base read player data; other types return 0.
        if (
            globalPanelBase == null || //This is for panel that do not use GlobalPanelBase, and just displaying their value directly
            (globalPanelBase != null && globalPanelBase.isGlobal) //We are global under GlobalPanelBase
        ) {
            if (type == GlobalPanelType.Coin) {
                return SaveManager.playerData.totalCoins;
            } else if (type == GlobalPanelType.Gem) {
                return SaveManager.playerData.totalGems;
            } else if (type == GlobalPanelType.Experience) {
                return SaveManager.playerData.experience[SaveManager.playerData.currentRoom];
            } else if (type == GlobalPanelType.Energy) {
                return SaveManager.playerData.energy;
            }
            return 0;
        } else {
            return globalPanelBase.totalValue;
        }
    }

    protected void CheckToSetPanelToNullImmediate() {
        if (globalPanelBase == null) return;

        // The flag is cleared before use, so each request to null the panel is carried out once.
        if (globalPanelBase.setToNull) {
            globalPanelBase.setToNull = false;
            globalPanelBase.SetPanelToNull(true);
        }
    }

    protected void CheckToSetNewPanelImmediate() {
        if (globalPanelBase == null) return;

        // The pending panel is cleared only after it has been applied.
        if (globalPanelBase.newPanelToSet != null) {
            globalPanelBase.SetPanel(globalPanelBase.newPanelToSet);
            if (globalPanelBase != null) {
                globalPanelBase.newPanelToSet = null;
            }
        }
    }

    private void OnDestroy() {
        if (Core.isQuitting) return;

        // Kills this panel's tweens so their callbacks no longer run for a destroyed panel; this
        // is skipped while quitting.
        DOTween.Kill(text);
    }
}
