/*
 * Fills one teaser row with an achievement's icon, name and percentage, then animates it. The row
 * can first slide to local x 0 over half a second. After a three-second hold it slides to x 200
 * and deactivates. isStarting marks the item busy from the show call until the exit tween
 * finishes. The achievement index is the tween id and also an entry in Core's globalTweens list.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class AchievementTeaserItem : MonoBehaviour {

    public bool isStarting;
    public Image achievementIcon;
    public TextMeshProUGUI achivementName;
    public Slider progress;
    public Image fillImage;
    public TextMeshProUGUI progressText;
    public int idx;

    private int percent;
    private int max;

    public void showAchievement(int idx, int percent, bool tweenOut)
    {
        gameObject.SetActive(true);
        fillImage.sprite = Core.Instance.windowAtlas["yellow_fill"];
        achievementIcon.sprite = Core.Instance.windowAtlas[Core.Instance.achievementsManager.GetAchievementTexture(idx)];
        achivementName.text = Google2u.Achievements.Instance.Rows[idx]._TextureName;
        max = -1;
        progressText.text = percent + " %";
        // At 100 or more, the text reads "Complete!" in white and the fill turns blue. Below 100
        // it keeps the yellow fill and the "n %" text.
        if (percent >= 100)
        {
            progressText.text = "Complete!";
            progressText.color = Color.white;
            fillImage.sprite = Core.Instance.windowAtlas["blue_fill"];
        }

        this.idx = idx;
        this.percent = percent;
        progress.minValue = 0;
        progress.maxValue = 1.0f;
        // The slider runs from 0 to 1, so a percent of 45 gives a value of 0.45.
        progress.value = (float)percent / 100.0f;
        isStarting = true;
        // With tweenOut false, the slide-in and the globalTweens entry are skipped. Only a new
        // exit is scheduled from the current position.
        if (tweenOut)
        {
            Core.Instance.globalTweens.Add(idx);
            transform.DOLocalMoveX(0, 0.5f).SetId(idx).OnComplete(OnTweenComplete);
        }
        else
        {
            OnTweenComplete();
        }
    }

    private void OnTweenComplete()
    {
        // The exit waits 3 seconds. Its completion clears isStarting, which lets the controller
        // pick this item again.
        transform.DOLocalMoveX(200, 0.5f).SetId(idx).SetDelay(3.0f).OnComplete(() => {
            Core.Instance.globalTweens.Remove(idx);
            isStarting = false;
            gameObject.SetActive(false);
        });
    }

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
