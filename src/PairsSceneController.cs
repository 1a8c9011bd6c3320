/*
 * Runs a pairs memory game. It lays out a grid of Card prefabs, gives their face sprites out two
 * at a time at random, and handles taps by opening two cards and then removing or closing them by
 * comparing sprite names. Init reads the grid size and time from LevelingManager: Story levels use
 * a target string such as "4x5", and other modes use a fixed 5 by 4 grid with 120 seconds. When
 * the last card is removed, or the plus cheat fires, endGame records progress, quests and
 * conditions and opens the level-complete window. When the timer empties, a helper button can
 * appear that refills the timer once it is accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using Elvevan.UI;
using Lean.Localization;
using TouchScript.Gestures;

public class PairsSceneController : MonoBehaviour
{
    private TapGesture tapGesture;

    public GameObject background;

    public int horizontalCount;
    public int verticalCount;
    public GameTimerController timerController;
    public TextMeshProUGUI targetText;

    public Button helperButton;
    bool helperCalled = false;

    private const int defaultHorizontalCount = 6;
    private const int defaultVerticalCount = 6;

    public GameObject cardContainer;
    /// <summary>
    /// Difficulty d uses the first d prefixes. Sprite keys are a prefix, "_", and a number from 1
    /// to 12.
    /// </summary>
    readonly String[] cardPrefix = {"Love", "Spade", "Diamond", "Club"};
    Dictionary<string, Sprite> sprites;
    /// <summary>
    /// Keyed by i * verticalCount + j + 1, so ids start at 1.
    /// </summary>
    Dictionary<int, Card> cards;
    public bool blockClick;
    Card selectedCard;
    int totalCard;
    public bool isShowWindow = false;

    /// <summary>
    /// Holds the tapped cards. It is emptied two at a time as soon as the second card is added, so
    /// the comparison uses captured locals rather than this list.
    /// </summary>
    List<Card> pairToCheck;
    int pairsCompleted;

    void Awake()
    {
        // Runs in Awake, so Core is set up before OnEnable and Start use it.
        Core.Instance.Init(null);

        cards = new Dictionary<int, Card>();
        pairToCheck = new List<Card>();

        // Sprites load here, before Start's Init looks them up.
        sprites = LoadSprites();

        tapGesture = cardContainer.GetComponent<TapGesture>();
    }

    private void OnEnable()
    {
        timerController.TimerEmptyEvent.AddListener (TimerEmptyAction);
        tapGesture.Tapped += OnCardTouch;
    }

    private void OnDisable()
    {
        if (Core.isQuitting)
            return;

        timerController.TimerEmptyEvent.RemoveListener (TimerEmptyAction);
        tapGesture.Tapped -= OnCardTouch;
    }

    private void TimerEmptyAction()
    {
        // The helper button appears only if the helper has not yet been used and an ad is ready,
        // so a second expiry after the helper shows nothing.
        if (!helperCalled && WrapperClass.IsAdReady(AdsID.Helper, AdsTarget.RescueHelper))
        {
            helperButton.gameObject.SetActive(true);
        }
    }

    private void OnHelperSuccess()
    {
        helperCalled = true;
        // Refills the timer to its max.
        timerController.setValue(timerController.getMaxValue());

        helperButton.gameObject.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        Init();

        Core.Instance.GameCondition.Clear();
        Core.Instance.GameCondition.game = Game.Pairs;
    }

    void Init()
    {
        pairsCompleted = 0;
        selectedCard = null;

        int defaultTime = LevelingManager.GetLevelTime();

        if (LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            // A target of "4x5" gives horizontalCount 4 and verticalCount 5; int.Parse throws if
            // either part is not a number.
            string[] target = LevelingManager.GetLevelTarget().Trim().Split('x');
            horizontalCount = int.Parse(target[0]);
            verticalCount = int.Parse(target[1]);
        }
        else
        {
            defaultTime = 120;
            horizontalCount = 5;
            verticalCount = 4;
        }

        timerController.setMaxValue(defaultTime);
        timerController.setValue(defaultTime);

        // A size of zero or less falls back to 6.
        horizontalCount = horizontalCount > 0 ? horizontalCount : defaultHorizontalCount;
        verticalCount = verticalCount > 0 ? verticalCount : defaultVerticalCount;
        totalCard = horizontalCount * verticalCount;

        // These offsets center the grid; for example, a count of 5 gives an offset of 2.0, so
        // columns sit at -2 to 2 card widths, and a count of 4 gives 1.5, so rows sit at -1.5,
        // -0.5, 0.5 and 1.5.
        float offset_x = (float)(horizontalCount / 2.0 - 0.5);
        float offset_y = (float)(verticalCount / 2.0 - 0.5);

        List<int> cardId = new List<int>();
        for (int i = 0; i < horizontalCount; i++) 
        {
            for (int j = 0; j < verticalCount; j++) 
            {

                Card Card_instantiate = (GameObject.Instantiate(Resources.Load ("Card")) as GameObject).GetComponent<Card>();
                float length_x = Card_instantiate.gameObject.GetComponent<SpriteRenderer> ().bounds.size.x;
                float length_y = Card_instantiate.gameObject.GetComponent<SpriteRenderer> ().bounds.size.y;

                Card_instantiate.name = "Card_" + (i * verticalCount + j);
                // The position is set in world space before parenting, and SetParent with true
                // keeps that world position.
                Card_instantiate.gameObject.transform.position = new Vector2 ((i - offset_x) * length_x, (j - offset_y) * length_y);

                Card_instantiate.transform.SetParent (cardContainer.transform, true);

                cards.Add(i * verticalCount + j + 1, Card_instantiate);

                cardId.Add(i * verticalCount + j + 1);
            }
        }

        string[] chooseCardPrefix = new string[LevelingManager.GetCurrentDifficulty()];
        for(int i=0;i< LevelingManager.GetCurrentDifficulty(); i++)
        {
            chooseCardPrefix[i] = cardPrefix[i];
        }

        // Each pass picks one random sprite and gives it to two random ids still free, so every
        // sprite goes to an even number of cards. The same sprite can be picked again, giving
        // several pairs with one face.
        while(cardId.Count > 0)
        {
            Sprite chosenCard = sprites[chooseCardPrefix[UnityEngine.Random.Range(0, chooseCardPrefix.Length)].ToString() + "_" + UnityEngine.Random.Range(1, 13)];
            
            for(int i=0;i<2;i++)
            {
                int chosenId = UnityEngine.Random.Range(0, cardId.Count);

                cards[cardId[chosenId]].OpenCard = chosenCard;
                
                cardId.RemoveAt(chosenId);
            }
        }

        
        UpdateText();
        //initial done
        isShowWindow = false;

        Core.Instance.dialogueManager.CheckForAvailableTutorial();
    }

    public void OnCardTouch(object obj, System.EventArgs e)
    {
        TapGesture tap = obj as TapGesture;
        
        // Taps are ignored until the loading transition has finished.
        if(!Core.Instance.loadingController.IsDoneTweenOut)
        {
            return;
        }

        if (blockClick || isShowWindow)
            return;

        TouchScript.Hit.TouchHit hit;
        tap.GetTargetHitResult(out hit);
        
        Card hitCard = hit.RaycastHit2D.collider.gameObject.GetComponent<Card>();

        // isOpen is set as Open starts, so a second tap on the same card is ignored and cannot
        // fill both slots.
        if (hitCard && !hitCard.isOpen)
        {
            Core.Instance.dialogueManager.DialogueEvent.Invoke("card_clicked");
            pairToCheck.Add(hitCard);
            if (pairToCheck.Count == 1)
            {
                hitCard.Open(null);
                Core.Instance.dialogueManager.DialogueEvent.Invoke("card_openned");
            }
            else
            {
                Card firstCard = pairToCheck[0];
                Card secondCard = pairToCheck[1];
                // The comparison waits for the second flip to end, plus 0.2 s. The true argument
                // makes the delay ignore time scale.
                hitCard.Open(delegate {
                    DOVirtual.DelayedCall(0.2f, delegate {
                        // Cards match by their face sprite's name.
                        if (firstCard.OpenCard.name == secondCard.OpenCard.name)
                        {
                            // totalCard counts the cards left on the board, and reaching zero ends
                            // the game.
                            totalCard -= 2;
                            pairsCompleted++;
                            UpdateText();

                            firstCard.Destroy(null);
                            secondCard.Destroy(null);

                            if (totalCard == 0)
                            {
                                this.endGame();
                            }
                        }
                        else
                        {
                            firstCard.Close(null);
                            secondCard.Close(null);                        
                        }
                    }, true);
                });

                // The pair is cleared at once, so a third tap can start a new pair while the first
                // two are still animating.
                pairToCheck.RemoveRange(0,2);
            }
        }
    }

    void Update()
    {
        
    }

    public void UpdateText()
    {
        // For a 5 by 4 grid, this shows "n / 10".
        targetText.SetText(pairsCompleted + " / " + (horizontalCount * verticalCount / 2));
    }

    public void endGame()
    {
        isShowWindow = true;

        // The bonus is two coins per full 5 units on the slider; for example, 37 gives floor(7.4)
        // * 2 = 14.
        double timeCoinBonus = Math.Floor((double)(timerController.slider.value/5))*2;

        if(LevelingManager.levelMode == LevelingManager.LevelMode.Event)
        {
            SaveManager.playerData.eventData.playCount++;
        }
        else if(LevelingManager.levelMode == LevelingManager.LevelMode.Story)
        {
            LevelingManager.IncreaseLevelPlayed();
            WBonusPackage.IncreaseRequirementCounter();
        }

        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_PAIRS);
        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.PLAY_MINIGAME);
        Core.Instance.dailyQuestManager.TriggerQuest(QuestTaskLabel.FINISH_PAIRS_WITH_TIMEREMAIN, (int)(timerController.getNormalizedValue() * 100));

        Core.Instance.GameCondition.Set(ConditionType.duration, 
            (int)((timerController.getMaxValue() - timerController.getValue()) 
            / timerController.getMaxValue() * 100));
        // Coins are the completion bonus plus the time bonus plus one per card removed (the grid
        // size minus the cards left).
        Core.Instance.GameCondition.Set(ConditionType.earn_coin, (int)(MoneyWorth.COMPLETION_BONUS + timeCoinBonus + (horizontalCount * verticalCount - totalCard)));

        Core.Instance.GameCondition.Set(ConditionType.play_minigame, 1);

        WEvent.AddCompleteCount();
        WEvent.AddDailyCompleteCount();

        // paired counts removed cards, not pairs; for example, 20 cards with 6 left gives 14. The
        // 50 reward is given only when the board is cleared.
        Core.Instance.windowManager.ShowWindow("Pairs/WLevelComplete", new Windows.Pairs.PairsCompleteData(){
            paired = horizontalCount * verticalCount - totalCard,
            completeReward = totalCard == 0? 50 : 0,
            timeBonus = timeCoinBonus,
            helperCalled = helperCalled});
    }

    public void OnButtonClicked(string btnName)
    {
        //click sound

        SoundManager.PlaySFX("button_click");
        
        switch (btnName)
        {

            case "pause":
                // Setting isShowWindow blocks card taps while the pause window is up.
                isShowWindow = true;
                Core.Instance.windowManager.ShowWindow("AllScene/WPauseGame");
                break;

            case "helper":
                Core.Instance.windowManager.ShowWindow("AllScene/WHelper", 
                    new WHelperData(){
                        description = LeanLocalization.GetTranslationText("ho_rescue_info"),
                        acceptedAction = OnHelperSuccess,
                        declinedAction = null
                    });

                break;

            case "minus":
                // The cheat counter is shared with "plus"; the third press, from either button,
                // fires that button's action.
                if (Settings.cheatActivate)
                {
                    cheatTouchCount++;
                    if (cheatTouchCount >= 3)
                    {
                        timerController.setValue(0.15f * timerController.getMaxValue());
                        cheatTouchCount = 0;
                    }
                }
                break;

            case "plus":
                if (Settings.cheatActivate)
                {
                    cheatTouchCount++;
                    if (cheatTouchCount >= 3)
                    {
                        this.endGame();
                        cheatTouchCount = 0;
                    }
                }
                break;
        }
    }

    int cheatTouchCount = 0;
    /// <summary>
    /// The field is filled and also returned. A later sprite with the same name replaces an earlier
    /// one.
    /// </summary>
    public Dictionary<string, Sprite> LoadSprites()
    {
        sprites = new Dictionary<string, Sprite>();

        var loaded = Resources.LoadAll<Sprite>("PairsScene/SolitaireScreen");
        foreach (var sprite in loaded) {
            sprites[sprite.name] = sprite;
        }
        return sprites;
    }
}
