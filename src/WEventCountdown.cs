/*
 * Shows the whole days left until the event countdown date against server time, computed once at
 * start, with partial days rounded up.
 */
using TMPro;
using UnityEngine;

public class WEventCountdown : MonoBehaviour
{
    public TextMeshProUGUI countdownText;

    public WEventCountdown()
    {
    }

    private void Start()
    {
        int countdown = Mathf.CeilToInt((float)WEvent.countdownDate.Subtract(Singleton<Core>.Instance.timeManager.serverTime).TotalDays);
        countdownText.text = string.Empty + countdown;
    }
}
