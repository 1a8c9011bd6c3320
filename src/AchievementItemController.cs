/*
 * Shows one row of the achievements window and lets the player claim that achievement's rewards
 * level by level. Init stores the row index and draws the row. UpdateView reads the claimed level
 * from SaveManager.playerData.achievementState, takes targets, rewards and description from the
 * Google2u.Achievements row at the same index, and gets progress from the achievements manager. A
 * claim grants the current level's reward, unlocks the matching games-service achievement, raises
 * the saved level and clears its counter. It then redraws the row when a particle tween reaches
 * the newly lit star.
 */
using DG.Tweening;
using Lean.Localization;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AchievementItemController : MonoBehaviour
{
    public TextMeshProUGUI desc;
    public Image image;
    public Image lockImage;
    public Slider progressSlider;
    public TextMeshProUGUI progressText;
    public Button cheatQuad;
    public List<Image> starList;
    public Button claimButton;
    public Image prizeImage;
    public TextMeshProUGUI prizeAmount;
    /// <summary>
    /// Row index shared by the saved achievement arrays and the Google2u.Achievements rows. Init
    /// sets it, and it must be set before any other member runs.
    /// </summary>
    int idx;

    public void Init(int idx)
    {
        this.idx = idx;
        // Only the last row hides its divider, so the list ends without a trailing line.
        if (idx == Google2u.Achievements.Instance.Rows.Count - 1) transform.Find("Divider").gameObject.SetActive(false);
        // The atlas key is the texture name lowercased with spaces turned into underscores, so
        // "Big Win" looks up "big_win".
        image.sprite = Core.Instance.windowAtlas[Google2u.Achievements.Instance.Rows[idx]._TextureName.ToLower().Replace(" ", "_")];
        image.SetNativeSize();
        UpdateView();
    }

    public void CheckForAchievementMissingStep()
    {
        // achievementState[idx] counts claimed levels, so steps 0 through state-1 should already
        // be unlocked on the games service; any step still only revealed there is unlocked again
        // here.
        for(int i = 0; i < SaveManager.playerData.achievementState[idx]; ++i)
        {
            string googleName = Core.Instance.googleGamesController.GetGoogleAchievementName(Google2u.Achievements.Instance.Rows[idx]._TextureName, i);
            if (Core.Instance.googleGamesController.achievements.ContainsKey(googleName) && Core.Instance.googleGamesController.achievements[googleName].State == GPAchievementState.STATE_REVEALED)
                Core.Instance.googleGamesController.UnlockAchievement(googleName);
        }
    }

    void UpdateView()
    {
        // A row with no claimed level shows the lock image instead of its artwork.
        if (SaveManager.playerData.achievementState[idx] > 0)
        {
            image.gameObject.SetActive(true);
            lockImage.gameObject.SetActive(false);
        }
        else
        {
            image.gameObject.SetActive(false);
            lockImage.gameObject.SetActive(true);
        }

        for (int i = 0; i < starList.Count; ++i)
        {
            // One star lights per claimed level; with state 2 and three stars, stars 0 and 1 are
            // active and star 2 is inactive.
            if (i < SaveManager.playerData.achievementState[idx])
                starList[i].sprite = Core.Instance.windowAtlas["star_active"];
            else
                starList[i].sprite = Core.Instance.windowAtlas["star_inactive"];
        }

        // A claimed level equal to the target count means every level is claimed; the last target
        // and last reward are then shown, because the current-level index would point one past the
        // end.
        bool isMaxLevel = SaveManager.playerData.achievementState[idx] == Google2u.Achievements.Instance.Rows[idx]._Target.Count;
        string desc = isMaxLevel ?
            string.Format(Google2u.Achievements.Instance.Rows[idx]._Description, Utilities.AddCommas(Google2u.Achievements.Instance.Rows[idx]._Target[Google2u.Achievements.Instance.Rows[idx]._Target.Count - 1])) :
            string.Format(Google2u.Achievements.Instance.Rows[idx]._Description, Utilities.AddCommas(Google2u.Achievements.Instance.Rows[idx]._Target[SaveManager.playerData.achievementState[idx]]));
        this.desc.SetText(desc);
        // Reward entries are "type:amount"; "coin:1500" gives the atlas key "coin" and the text
        // that AddCommas makes from 1500.
        var parse = isMaxLevel ? Google2u.Achievements.Instance.Rows[idx]._Reward[Google2u.Achievements.Instance.Rows[idx]._Reward.Count-1].Split(':')
                               : Google2u.Achievements.Instance.Rows[idx]._Reward[SaveManager.playerData.achievementState[idx]].Split(':');
        string type = parse[0];
        string value = Utilities.AddCommas(int.Parse(parse[1]));
        prizeAmount.SetText(value);
        prizeImage.sprite = Core.Instance.windowAtlas[type];
        prizeImage.SetNativeSize();
        Utilities.FitImageIntoRect(prizeImage, 80, 80);

        // A fully claimed row returns here, so the progress text, button colour and ratio below,
        // which read the current target, are never computed for it.
        if (isMaxLevel) {
            progressSlider.value = 100;
            claimButton.image.sprite = Core.Instance.windowAtlas["red_button"];
            claimButton.GetComponentInChildren<TextMeshProUGUI>().SetText(LeanLocalization.GetTranslationText("complete"));
            progressText.text = LeanLocalization.GetTranslationText("complete");

            return;
        }

        // A blue button marks a level ready to claim; a red one marks a level still in progress.
        var isCompleted = Core.Instance.achievementsManager.IsAchievementCompleted(idx);
        if (!isCompleted) {
            claimButton.image.sprite = Core.Instance.windowAtlas["red_button"];
            progressText.text = Utilities.AddCommas(Core.Instance.achievementsManager.GetAchievementProgress(idx)) + " / " + Utilities.AddCommas(Core.Instance.achievementsManager.GetCurrentAchievementTarget(idx));
        } else {
            claimButton.image.sprite = Core.Instance.windowAtlas["blue_button"];
            progressText.text = LeanLocalization.GetTranslationText("complete");
        }
        
        // The slider gets the progress ratio, so 250 of a 1000 target gives 0.25.
        progressSlider.value = (float)Core.Instance.achievementsManager.GetAchievementProgress(idx) / (float)Core.Instance.achievementsManager.GetCurrentAchievementTarget(idx);
    }

    public void onButtonClick(string name)
    {
        switch (name)
        {
            case "cheat":
                if (Settings.cheatActivate)
                {
                    // In cheat mode the whole current target is added to the counter, which makes
                    // the current level claimable; nothing is added once all levels are claimed.
                    if (SaveManager.playerData.achievementState[idx] == Google2u.Achievements.Instance.Rows[idx]._Target.Count) return;
                    Core.Instance.achievementsManager.IncreaseCounter((AchievementID)idx, Core.Instance.achievementsManager.GetCurrentAchievementTarget(idx));
                }
                UpdateView();
                break;
            case "claim":
                // A claim is refused once every level is claimed or while the current level is not
                // complete.
                if (SaveManager.playerData.achievementState[idx] == Google2u.Achievements.Instance.Rows[idx]._Target.Count) return;
                if (!Core.Instance.achievementsManager.IsAchievementCompleted(idx)) return;
                var parse = Google2u.Achievements.Instance.Rows[idx]._Reward[SaveManager.playerData.achievementState[idx]].Split(':');
                string type = parse[0], value = parse[1];
                var globalPs = Core.Instance.windowManager.GetWindowController<WAchievement>().ClaimPS;
                globalPs.transform.position = claimButton.transform.position;
                globalPs.Play();
                // The star position is read before the level is raised, so the tween aims at the
                // star this claim lights; starList therefore needs an entry for every level.
                float x = starList[SaveManager.playerData.achievementState[idx]].transform.position.x;
                float y = starList[SaveManager.playerData.achievementState[idx]].transform.position.y;
                Utilities.AddRegular(Utilities.ParseRegular(value + " " + type, ParseRegularFormat.NormalWithAmount), true, new Vector2(claimButton.transform.position.x, claimButton.transform.position.y));
                // The games-service unlock uses the level before the increment, which matches the
                // step just claimed.
                Core.Instance.googleGamesController.UnlockAchievement(Google2u.Achievements.Instance.Rows[idx]._TextureName, SaveManager.playerData.achievementState[idx]);
                SaveManager.playerData.achievementState[idx]++;
                // The counter is reset so that progress toward the next level starts from zero.
                SaveManager.playerData.achievementCounter[idx] = 0;
                // The particle flies from the claim button through a point half a unit right of
                // the star, at its own height, to the star over 0.75 s after a 0.5 s delay; the
                // row redraws only when it lands.
                globalPs.transform.DOPath(new Vector3[] { new Vector2(x + 0.5f, globalPs.transform.position.y), new Vector2(x, y) }, 0.75f, PathType.CatmullRom).SetDelay(0.5f).OnComplete(() => {
                    globalPs.Stop();
                    UpdateView();
                });
                break;
            default:
                break;
        }
    }
}
