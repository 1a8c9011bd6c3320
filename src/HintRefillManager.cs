/// <summary>
/// Drives a fill image as a refill meter for one hint type, storing progress as the image's
/// fillAmount, a fraction of MaxValue. AddValue and SetValue change the fill, and then
/// CheckForEvent enables the required Button and fires TimerFullEvent when the meter is full, or
/// disables the Button and fires TimerEmptyEvent when it is empty.
/// </summary>
[UnityEngine.RequireComponent(typeof(UnityEngine.UI.Button))]
public class HintRefillManager : UnityEngine.MonoBehaviour
{
    public enum HintRefillTarget
    {
        Hammer = 75,
        ColorBomb = 7,
    }
    public enum HintRefillType
    {
        M3NormalChip,
        M3Bomb,
    }
    public UnityEngine.UI.Image fill;
    private UnityEngine.UI.Button button;
    public HintRefillManager.HintRefillType type;
    private int _maxValue;
    public UnityEngine.Events.UnityEvent TimerFullEvent;
    public UnityEngine.Events.UnityEvent TimerEmptyEvent;
    public int MaxValue { get { return _maxValue; } set { _maxValue = value; } }
    private void Awake () {
        if (!button) {
            button = GetComponent<UnityEngine.UI.Button>();
        }
    }
    /// <summary>
    /// Calls for another hint type are ignored; with MaxValue 10, adding 3 raises the fill by 0.3.
    /// Events fire only if the fill actually moved, so adding to a full meter fires nothing.
    /// </summary>
    public void AddValue (HintRefillManager.HintRefillType _type, float value) {
        if (_type != type) {
            return;
        }
        float previousFill = fill.fillAmount;
        fill.fillAmount += GetNormalizedValue(value);
        if (previousFill != fill.fillAmount) {
            CheckForEvent();
        }
    }
    /// <summary>
    /// Between empty and full neither branch runs, so the button keeps its current interactable
    /// state.
    /// </summary>
    private void CheckForEvent () {
        if (!button) {
            button = GetComponent<UnityEngine.UI.Button>();
        }
        if (IsFull()) {
            button.interactable = true;
            if (TimerFullEvent != null) {
                TimerFullEvent.Invoke();
            }
        } else if (IsEmpty()) {
            button.interactable = false;
            if (TimerEmptyEvent != null) {
                TimerEmptyEvent.Invoke();
            }
        }
    }
    public bool IsFull () {
        return fill.fillAmount >= GetNormalizedValue(MaxValue);
    }
    public bool IsEmpty () {
        return fill.fillAmount <= 0f;
    }
    public float GetValue () {
        return fill.fillAmount * MaxValue;
    }
    public void SetValue (int value) {
        fill.fillAmount = GetNormalizedValue(value);
        CheckForEvent();
    }
    private float GetNormalizedValue (float value) {
        return UnityEngine.Mathf.Clamp(value / MaxValue * 1f, 0f, 1f);
    }
}
