/*
 * Sends an achievement progress update to a row of teaser items. The first idle item in the array
 * shows the update and slides in. Busy items that come before it and already show the same
 * achievement are refreshed where they are.
 */
using UnityEngine;

public class AchievementTeaserController : MonoBehaviour
{
    public AchievementTeaserItem[] itemList;

    public void showAchievement(int idx, int percent)
    {
        // Items are checked in array order. The loop stops at the first idle item, so items after
        // it are never checked.
        for(int i = 0; i < itemList.Length; i++)
        {
            if (!itemList[i].isStarting)
            {
                itemList[i].showAchievement(idx, percent, true);
                break;
            }
            else
            {
                if(itemList[i].idx == idx)
                {
                    itemList[i].showAchievement(idx, percent, false);
                }
            }
        }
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
