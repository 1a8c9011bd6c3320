using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Info window that lists rewards as icons with amounts. It grants nothing itself; the caller's
/// closedAction runs when the window closes.
/// </summary>
public class WRewardInfo : MonoBehaviour
{
    public GameObject goTitle;
    public TextMeshProUGUI txtTitle;
    public TextMeshProUGUI txtMessage;
    /// <summary>
    /// First reward tile (children "Icon" and "Amount"); the other tiles are copies of it.
    /// </summary>
    public GameObject rewardTemplate;

    public Action closedAction;

    public void SetTitle(string title)
    {
        goTitle.SetActive(!string.IsNullOrEmpty(title));
        txtTitle.SetText(title);
    }

    public void SetMessage(string desc)
    {
        txtMessage.SetText(desc);
    }

    /// <summary>
    /// Items are reward texts in "amount name" form, e.g. "100 money".
    /// </summary>
    public void SetRegularItems(List<string> items)
    {
        ShowRewards(rewardTemplate, Utilities.ParseRegular(items, ParseRegularFormat.NormalWithAmount));
    }

    /// <summary>
    /// One tile a reward: the template and copies of it beside it, each with its "Icon" and "Amount".
    /// </summary>
    public static void ShowRewards(GameObject rewardTemplate, List<RegularData> rewards)
    {
        for (int i = 0; i < rewards.Count; i++)
        {
            GameObject tile = i == 0 ? rewardTemplate : Instantiate(rewardTemplate, rewardTemplate.transform.parent);
            Image icon = tile.transform.Find("Icon").GetComponent<Image>();
            icon.sprite = Singleton<Core>.Instance.windowAtlas[rewards[i].texture];
            Utilities.FitImageIntoRect(icon, 80, 80);
            tile.transform.Find("Amount").GetComponent<TextMeshProUGUI>().SetText(Utilities.AddCommas(rewards[i].amount));
        }
        rewardTemplate.SetActive(rewards.Count > 0);
    }

    public void OnButtonClick(string btnName)
    {
        SoundManager.PlaySFX("button_click");

        switch (btnName)
        {
            case "close":
            case "ok":
                Core.Instance.windowManager.CloseActiveWindow(true);
                break;
        }
    }

    public void OnWindowClosed()
    {
        if (closedAction != null) closedAction();
    }
}
