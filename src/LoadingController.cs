/*
 * Drives a loading screen. setText fills the content panel with a scene image, a level label, a
 * mode name and an optional localized tip. playAnimIn starts the "loading_anim" animator state,
 * and Update polls the animator every frame: once that state has played past its end, Update
 * disables the animator and invokes loadingAnimationDone. playAnimOut re-enables the animator and
 * plays "loading_leave"; when that state ends, Update deactivates this object and its content.
 * setClickAnyWhereToContinue swaps the status text once per playAnimIn, and taps set mouseClicked
 * only while Core reports a scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using DG.Tweening;
using TouchScript.Gestures;
using Lean.Localization;

public class LoadingController : MonoBehaviour
{
    public GameObject content;
    public Animator animator;

    public TextMeshProUGUI sceneText;
    public Image sceneImage;
    public Image tipsBG;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI loadingText;
    public TextMeshProUGUI gameModeText;
    public TextMeshProUGUI gameModeTipsText;

    /// <summary>
    /// isDoneTweenIn and isDoneTweenOut are always flipped together in Update. Each one guards one
    /// completion branch, so that branch runs once until the other branch flips them back.
    /// </summary>
    private bool isDoneTweenIn;
    private bool isDoneTweenOut;
    private bool isSetToContinue;

    /// <summary>
    /// Update invokes this without a null check, so a handler must be assigned before playAnimIn
    /// runs. Otherwise the frame on which the in-animation finishes throws.
    /// </summary>
    public System.Action loadingAnimationDone;

    public TapGesture tapGesture;

    /// <summary>
    /// This class only ever sets mouseClicked to true; whatever reads it has to clear it.
    /// </summary>
    public bool mouseClicked;

    //=================================================
    // INIT 
    //=================================================

    void Awake()
    {
        // Awake runs before the first OnEnable, so this field is set by the time OnEnable
        // subscribes to Tapped.
        tapGesture = GetComponent<TapGesture>();
            
        isDoneTweenIn = false;
        // Starting with isDoneTweenOut true means the leave branch in Update can't fire until an
        // in-animation has completed and set it to false.
        isDoneTweenOut = true;

    }
    void Start()
    {

    }
    //=================================================
    // LOGICS 
    //=================================================

    void Update()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("loading_anim"))
        {
            // normalizedTime goes above 1.0 only after one full pass of the state. The
            // IsInTransition check skips frames where the animator is still blending into it.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f && !animator.IsInTransition(0) && !isDoneTweenIn)
            {
                isDoneTweenIn = true;
                isDoneTweenOut = false;
                // Disabling the animator holds the last pose of the in-animation; playAnimIn and
                // playAnimOut re-enable it before playing.
                animator.enabled = false;
                loadingAnimationDone();
            }
        }
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("loading_leave"))
        {
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f && !animator.IsInTransition(0) && !isDoneTweenOut)
            {
                isDoneTweenIn = false;
                isDoneTweenOut = true;
                // Deactivating this object also stops Update, so no further polling happens until
                // something activates it again.
                gameObject.transform.gameObject.SetActive(false);
                content.SetActive(false);
            }
        }
    }

    public bool IsDoneTweenIn {
        get {
            return isDoneTweenIn;
        }
        set
        {
            isDoneTweenIn = value;
        }
    }
    public bool IsDoneTweenOut
    {
        get
        {
            return isDoneTweenOut;
        }
    }


    public void setText(string scene,  int level,Sprite image,string gameMode)
    {
    
        content.SetActive(true);
        sceneImage.sprite = image;
        // SetNativeSize resets the image to the sprite's own pixel size, so FitImageIntoRect
        // always starts from the same size rather than from the previous sprite's fitted size.
        sceneImage.SetNativeSize();

        // Scene names are matched as literal strings. "Minigame" and "Match 3" images fit a
        // 380x380 box, and every other scene fits 1024x450.
        if (scene == "Minigame" || scene=="Match 3")
        {
            // Bigger for minigame                
            Utilities.FitImageIntoRect(sceneImage, 380, 380);
        }
        else
        {
            Utilities.FitImageIntoRect(sceneImage, 1024, 450);
        }

        // For example, a scene named "Old_Library" is shown as "Old Library".
        sceneText.text = scene.Replace("_", " ");

        if (LevelingManager.levelMode == LevelingManager.LevelMode.Event) {
            levelText.text = "Event";
        }
        else if (LevelingManager.levelMode == LevelingManager.LevelMode.Minigame) {
            if (scene == "Match 3")
            {
                levelText.text = "Blueprint";
            } else {
                levelText.text = "Minigame";

            }
        }
        else {
            // For example, level 7 shows "Level:" and "7" on two lines.
            levelText.text = "Level:\n"+level;
        }

        // This check runs after the branches above, so in Story mode level 0 replaces "Level:\n0"
        // with "Opening".
        if (level == 0 && LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            levelText.text = "Opening";
        }

        gameModeTipsText.text = string.Empty;
        if (scene == "Minigame")
        {
            // SET MINIGAME MODE
            gameModeText.text = gameMode;
        }else if(scene=="Match 3")
        {
            gameModeText.text = gameMode;
        }
        else
        {
            // SET HIDDEN OBJECT MODE
            if (HOGameplayManager.HOGameMode == HOGameMode.Normal)
            {
                // NORMAL GAME MODE
                gameModeText.text = Utilities.AddSpacesToSentence(HOGameplayManager.HOSearchMode.ToString()) + " Mode";
            }else if(HOGameplayManager.HOGameMode == HOGameMode.OneByOne)
            {
                // SPECIAL MODE
                gameModeText.text = "Bonus Mode";
            }
            else
            {
                // SPECIAL MODE
                gameModeText.text = Utilities.AddSpacesToSentence(HOGameplayManager.HOGameMode.ToString()) + " Mode";

            }
            // Game modes and search modes are checked in one chain, so the first match wins. For
            // example, a Night game with Anagram search shows only the night tip.
            if (HOGameplayManager.HOGameMode == HOGameMode.MemoryFlash)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_memoryflash");
            }else if (HOGameplayManager.HOGameMode == HOGameMode.Night)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_night");
            }
            else if (HOGameplayManager.HOGameMode == HOGameMode.MagicLens)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_magiclens");
            }
            else if (HOGameplayManager.HOSearchMode == HOSearchMode.Anagram)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_anagram");
            }
            else if (HOGameplayManager.HOSearchMode == HOSearchMode.HalfBaked)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_halfbaked");
            }
            else if (HOGameplayManager.HOGameMode == HOGameMode.Express)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_express");
            }
            else if (HOGameplayManager.HOGameMode == HOGameMode.Difference)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_difference");
            }
            else if (HOGameplayManager.HOGameMode == HOGameMode.ClueSearch)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_cluesearch");
            }
            else if (HOGameplayManager.HOSearchMode == HOSearchMode.Mystery)
            {
                gameModeTipsText.text = LeanLocalization.GetTranslationText("ho_info_mystery");
            }
        }
        tipsBG.gameObject.SetActive(!string.IsNullOrEmpty(gameModeTipsText.text));

    }

    public void playAnimIn()
    {
        
        if (!animator.enabled)
        {
            animator.enabled = true;
        }
        animator.Play("loading_anim");
        SoundManager.PlaySFX("rollup_shade");
        loadingText.text = LeanLocalization.GetTranslationText("loading_caps") + "...";
        // Resetting this flag lets setClickAnyWhereToContinue swap the text again in the new
        // loading cycle.
        isSetToContinue = false;
    }
    public void playAnimOut()
    {
        if (!animator.enabled)
        {
            animator.enabled = true;
        }
        SoundManager.PlaySFX("rollup_shade");
        animator.Play("loading_leave");
    }

    public void setClickAnyWhereToContinue()
    {
        if (isSetToContinue)
        {
            return;
        }
        isSetToContinue = true;
        // The text fades out over 0.3 s, is replaced while invisible, then fades back in over 0.3
        // s, so the swap takes 0.6 s in total.
        loadingText.DOFade(0, 0.3f).OnComplete(() =>
        {
            loadingText.text = LeanLocalization.GetTranslationText("click_to_continue");
            loadingText.DOFade(1, 0.3f);
        });
    }

    //=================================================
    // EVENT TOUCH 
    //=================================================
    void OnTouch(System.Object obj, EventArgs e){
        var tapGesture = (TapGesture)obj;
        
        GameObject target = tapGesture.gameObject;
        // A tap counts only while Core's isLoadingScene flag is set.
        if (target && Singleton<Core>.Instance.isLoadingScene) {
            mouseClicked = true;
        }
    }
    void OnEnable() {
        // Subscribing here and unsubscribing in OnDisable keeps exactly one handler attached
        // across the deactivation that Update performs.
        tapGesture.Tapped += OnTouch;
    }
    void OnDisable() {
        tapGesture.Tapped -= OnTouch;
    }
    //=================================================
}
