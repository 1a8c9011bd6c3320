/*
 * Gates a skip button behind a fill timer. Update fills the image by elapsed time until it is
 * full, then makes the button interactable, and onSkipClick opens the skip window only at full
 * fill. ratio stretches the timer: the fill takes 30 s normally, 60 s at difficulty 1 and 3 s with
 * the cheat flag, all at a time scale of 1. The controller hides itself in Event mode.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SkipController : MonoBehaviour {


    public Image fill;
    Button button;
    public Button clickLayer;
    static public readonly int SKIP_LIMIT = 3;
    static public readonly int SKIP_COST = 5;
    float ratio = 1f;

    void Awake()
    {
        button = GetComponent<Button>();
        if (SaveManager.playerData.difficultyLevel == 1)
        {
            ratio = 2f;
        }

        // The cheat check runs after the difficulty check, so it overrides it.
        if (Settings.cheatActivate)ratio = .1f;
    }
    // Use this for initialization
    void Start () {
        button.interactable = false;
        if (LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
		if (Singleton<Core>.Instance.isLoadingScene)
        {
            return;
        }
        if (fill.fillAmount < 1f)
        {
            // max fillama = 30 detik
            fill.fillAmount += Time.deltaTime*Time.timeScale / (30 * ratio);
        }else if(fill.fillAmount == 1f&& button.interactable == false)
        {
            // Image.fillAmount is clamped to the range 0 to 1, so the last increment lands exactly
            // on 1 and this branch can be reached.
            button.interactable = true;        
        }
	}
    public void onSkipClick()
    {
        if (fill.fillAmount >= 1)
        {
            Singleton<Core>.Instance.windowManager.ShowWindow("AllScene/WSkipMiniGame");            
        }
    }
}
