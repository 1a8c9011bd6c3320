/*
 * Drives scripted tutorial dialogues and free-text popups on a UI panel. It uses two tables:
 * DialogueEventData, with one row per dialogue holding a step range and requirements, and
 * DialogueData, with one row per step holding text, buttons, arrow target and triggers. A dialogue
 * starts through CheckForAvailableTutorial, ShowDialogueIfMetRequirement or the int ShowDialogue,
 * which resolves a step row and passes it to the string ShowDialogue for display. Button clicks go
 * to ExecuteAction, which calls NextDialogue to show the following step, to hide until a trigger
 * string arrives through DialogueEvent, or to finish via EndDialogue. currentDialogueId and
 * currentDialogueCounter carry the position between calls: -1 means idle and int.MaxValue marks
 * free text.
 */
using Google2u;
using AlveZo.Assets.Scripts.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Analytics.Experimental;
using UnityEngine.Events;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// AUTO lets GetArrowAutoPosition choose the direction from the target's world position; the
    /// other values name the way the arrow points.
    /// </summary>
    public enum DialogueArrow
    {
        AUTO,
        LEFT,
        RIGHT,
        UP,
        DOWN
    };

    public delegate void DialogueShownEventHandler(object sender, int dialogueId);

    /// <summary>
    /// Raised by SetDialogShowed with the id of each table dialogue recorded as watched.
    /// </summary>
    public event DialogueShownEventHandler DialogueShowed = null;

    [SerializeField]
    public Transform charTransform;

    [SerializeField]
    public TMPro.TextMeshProUGUI charNameText;
        
    [SerializeField]
    public TMPro.TextMeshProUGUI textboxText;

    [SerializeField]
    public Transform textboxBG;

    [SerializeField]
    public RectTransform textbox;

    [SerializeField]
    public RectTransform charBG;

    [SerializeField]
    public RectTransform buttonsPanel;

    [SerializeField]
    public Button firstButton;

    [SerializeField]
    public Button secondButton;

    [SerializeField]
    public TMPro.TextMeshProUGUI firstButtonText;

    [SerializeField]
    public TMPro.TextMeshProUGUI secondButtonText;

    [SerializeField]
    public GameObject arrow;

    [SerializeField]
    public Image characterImg;

    [SerializeField]
    public Button skipButton;

    [SerializeField]
    public Image highlight;

    [SerializeField]
    public Image highlightMask;

    private RectTransform rectTransform;

    /// <summary>
    /// True for both a table dialogue and free text, and also while a table dialogue is hidden
    /// waiting for an appear trigger, because HideDialogue leaves the id in place.
    /// </summary>
    public bool IsShowing { get { return currentDialogueId >= 0;  } }
    public CharacterID currentCharacterId;
    /// <summary>
    /// -1 when idle, int.MaxValue for free text, otherwise a row index into DialogueEventData.
    /// </summary>
    public int currentDialogueId;
    /// <summary>
    /// Offset of the shown step from the dialogue's _DialogueStart; 0 is the first step.
    /// </summary>
    public int currentDialogueCounter;

    /// <summary>
    /// Hold the action names the two buttons pass to ExecuteAction; an empty name means the button
    /// only advances.
    /// </summary>
    public string firstButtonAction;
    public string secondButtonAction;

    /// <summary>
    /// Remembers whether the panel is mirrored, so the layout is flipped only when the requested
    /// facing changes.
    /// </summary>
    private bool flippedDisplay;


    /// <summary>
    /// Leaves the panel hidden and idle, caches the button labels from each button's child named
    /// Text, and creates the two events when the inspector did not assign them. It also subscribes
    /// the trigger handler so DialogueEvent strings drive appear and hide steps.
    /// </summary>
    void Awake()
    {
        arrow.SetActive(false);
        skipButton.gameObject.SetActive(false);
        secondButton.gameObject.SetActive(false);
        highlight.gameObject.SetActive(false);

        currentCharacterId = CharacterID.None;
        currentDialogueId = -1;
        currentDialogueCounter = -1;

        firstButtonText = firstButton.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();
        secondButtonText = secondButton.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();

        if (DialogueEvent == null)
        {
            DialogueEvent = new UnityEventString();
        }

        if (DialogueActionEvent == null)
        {
            DialogueActionEvent = new UnityEventString();
        }

        DialogueEvent.AddListener(OnDialogueEventTriggered);

        rectTransform = transform.Find("Container").GetComponent<RectTransform>();
        rectTransform.gameObject.SetActive(false);
        flippedDisplay = false;
    }
    
    /// <summary>
    /// Walks the table in row order and starts the first dialogue whose requirements pass for the
    /// current room and that has not been watched; force lets watched ones through. It returns true
    /// as soon as one row qualifies, and false when tutorials are off, a dialogue is open or no row
    /// qualifies.
    /// </summary>
    public bool CheckForAvailableTutorial(bool force = false)
    {
        if (!Settings.showTutorials)
        {
            return false;
        }

        if (currentDialogueId >= 0 || currentDialogueId == Int32.MaxValue)
            return false;

        for (int i = 0; i < DialogueEventData.Instance.Rows.Count; ++i)
        {
            DialogueEventDataRow row = DialogueEventData.Instance.Rows[i];

            bool check = Utilities.CheckRequirements(SaveManager.playerData.currentRoom, row._Requirement);

            if (SaveManager.playerData.dialogueShowed[row._Id] && !force)
            {
                check = false;
            }

            bool met = check;

            if (met)
            {
                AnalyticsEvent.TutorialStart(row._Events);
                ShowDialogue(row._Id, 0, force);
                
                return true;
            }
        }

        return false;
    }
    // returns true if this dialogue id found
    public bool ShowDialogueIfMetRequirement(DialogueID id)
    {
        // Tests one dialogue chosen by id instead of scanning the table; returns false when
        // tutorials are off, a dialogue is open, the requirements fail or the dialogue was already
        // watched.
        if (!Settings.showTutorials)
        {
            return false;
        }

        if (currentDialogueId >= 0 || currentDialogueId == Int32.MaxValue)
            return false;

        DialogueEventDataRow row = DialogueEventData.Instance.Rows[(int) id];

        // The marker is removed from a copy so the shared table row stays unchanged while the
        // remaining requirements are tested; List.Remove drops only the first occurrence.
        List<string> requirementsModified = Utilities.DeepCopy(row._Requirement);
        requirementsModified.Remove("CHECK_FROM_CODE");

        bool check = Utilities.CheckRequirements(SaveManager.playerData.currentRoom, requirementsModified);

        if (SaveManager.playerData.dialogueShowed[row._Id])
        {
            check = false;
        }

        bool met = check;

        if (met)
        {
            ShowDialogue(row._Id);
        }

        return met;
    }

    /// <summary>
    /// Shows one step of a table dialogue. dialogueCounter 0 is the first step, and force lets a
    /// watched dialogue replay, which NextDialogue uses for every later step.
    /// </summary>
    public void ShowDialogue(int dialogueId, int dialogueCounter = 0, bool force = false)
    {
        if (SaveManager.playerData.dialogueShowed[dialogueId] && !force)
        {
            return;
        }

        //player doesn't have to do any more tutorial after finishing gameplay, simply flag them as watched.
        if (SaveManager.playerData.difficultyLevel == 1 && !Google2u.DialogueEventData.Instance.Rows[dialogueId]._IgnoreChallenge)
        {
            // At difficulty level 1, a dialogue without _IgnoreChallenge is recorded and saved as
            // watched without appearing, and the current ids stay untouched.
            SaveManager.playerData.dialogueShowed[dialogueId] = true;
            SaveManager.SaveGame(true, false, false);
            return;
        }

        currentDialogueId = dialogueId;
        currentDialogueCounter = dialogueCounter;

        // _DialogueStart is one-based, hence the -1: with _DialogueStart 5 and counter 2 the step
        // is DialogueData row index 6.
        int dialogueIndex = DialogueEventData.Instance.Rows[dialogueId]._DialogueStart + dialogueCounter;
        DialogueDataRow data = DialogueData.Instance.Rows[dialogueIndex - 1];

        // Steps of any type other than tutorial or script are not displayed; NextDialogue moves on
        // from the counter just stored, so such rows are passed over.
        if (!data._Type.Equals("tutorial", StringComparison.OrdinalIgnoreCase) && !data._Type.Equals("script", StringComparison.OrdinalIgnoreCase))
        {
            NextDialogue();
            return;
        }

        string btn1Label = string.Empty;
        string btn2Label = string.Empty;

        firstButtonAction = secondButtonAction = string.Empty;

        // A single entry is the label itself. Two entries are read by prefix, so ["label:Go",
        // "action:open_shop"] gives label Go and action open_shop, and an unprefixed entry is
        // taken as the label. Any other count leaves the label empty, which hides the button.
        if (data._Button_1.Count == 1)
        {
            btn1Label = data._Button_1[0];
        }
        else if (data._Button_1.Count == 2)
        {
            foreach (string ls in data._Button_1)
            {
                if (ls.StartsWith("label:"))
                {
                    btn1Label = ls.Substring(ls.IndexOf(":") + 1);
                }
                else if (ls.StartsWith("action:"))
                {
                    firstButtonAction = ls.Substring(ls.IndexOf(":") + 1);
                }
                else
                {
                    btn1Label = ls;
                }
            }
        }

        // Same parsing as the first button, filling the second label and action.
        if (data._Button_2.Count == 1)
        {
            btn2Label = data._Button_2[0];
        }
        else if (data._Button_2.Count == 2)
        {
            foreach (string ls in data._Button_2)
            {
                if (ls.StartsWith("label:"))
                {
                    btn2Label = ls.Substring(ls.IndexOf(":") + 1);
                }
                else if (ls.StartsWith("action:"))
                {
                    secondButtonAction = ls.Substring(ls.IndexOf(":") + 1);
                }
                else
                {
                    btn2Label = ls;
                }
            }
        }

        // Asks the scene controller, when one is present, to refresh its buttons for the step
        // about to appear.
        GameObject obj = GameObject.FindGameObjectWithTag("GameController");
        if (obj != null)
        {
            DecorSceneController ctlr = obj.GetComponent<DecorSceneController>();

            if (ctlr != null)
            {
                ctlr.UpdateAllButtons();
            }
        }

        // The previous step's arrow is removed first, so a step without _Arrow shows none.
        HideArrow();

        if (!string.IsNullOrEmpty(data._Arrow))
        {
            GameObject pointedItem = GameObject.Find(data._Arrow);

            if (pointedItem == null)
            {
                Debug.LogException(new Exception("Item not found for showing arrow. Item name: " + data._Arrow));
            }
            else
            {
                // The gap between arrow and target starts at 0.5 world units and grows with the
                // target's size below.
                float arrowOffset = 0.5f;
                DialogueArrow arrowDir = GetArrowAutoPosition(pointedItem.transform.position);

                RectTransform pointedRect = pointedItem.GetComponent<RectTransform>();
                if (pointedRect != null)
                {
                    if (!string.IsNullOrEmpty(data._ArrowDirection))
                    {
                        // Enum.Parse throws for a name that is not a DialogueArrow value after
                        // upper-casing.
                        arrowDir = (DialogueArrow)Enum.Parse(typeof(DialogueArrow), data._ArrowDirection.ToUpper());
                    }
                    else
                    {
                        arrowDir = GetArrowAutoPosition(pointedItem.transform.position);
                    }

                    if (arrowDir == DialogueArrow.DOWN || arrowDir == DialogueArrow.UP)
                    {
                        // UI sizes are divided by 200 and floored at 0.5; a rect 300 units high,
                        // pointed at vertically, gives 1.5.
                        arrowOffset = pointedRect.rect.height / 200f;
                    }
                    else
                    {
                        arrowOffset = pointedRect.rect.width / 200f;
                    }

                    arrowOffset = Mathf.Max(0.5f, arrowOffset);
                }

                // When the target also has a BoxCollider2D, half its bounds on the pointing axis
                // replaces the RectTransform value, again at least 0.5.
                BoxCollider2D pointedCollider = pointedItem.GetComponent<BoxCollider2D>();
                if (pointedCollider != null)
                {
                    if (!string.IsNullOrEmpty(data._ArrowDirection))
                    {
                        arrowDir = (DialogueArrow)Enum.Parse(typeof(DialogueArrow), data._ArrowDirection.ToUpper());
                    }
                    else
                    {
                        arrowDir = GetArrowAutoPosition(pointedItem.transform.position);
                    }

                    if (arrowDir == DialogueArrow.DOWN || arrowDir == DialogueArrow.UP)
                    {
                        arrowOffset = pointedCollider.bounds.size.y / 2f;
                    }
                    else
                    {
                        arrowOffset = pointedCollider.bounds.size.x / 2f;
                    }

                    arrowOffset = Mathf.Max(0.5f, arrowOffset);
                }

                // Without an explicit direction AUTO is passed, and ShowArrow works out the same
                // direction itself.
                if (!string.IsNullOrEmpty(data._ArrowDirection))
                {
                    ShowArrow(pointedItem.transform.position, arrowDir, arrowOffset);
                }
                else
                {
                    ShowArrow(pointedItem.transform.position, DialogueArrow.AUTO, arrowOffset);
                }
            }
        }

        // The highlight is shown only for dialogue 15 at step 1.
        highlight.gameObject.SetActive(dialogueId == 15 && dialogueCounter == 1);

        // Only clicks on the listed objects get past the input block; the previous step's list is
        // cleared first.
        Singleton<Core>.Instance.ClearUnblockableObjects();
        for (int i = 0; i < data._ForceClickObject.Count; ++i)
        {
            if (!string.IsNullOrEmpty(data._ForceClickObject[i]))
            {
                // FindObjectsOfTypeAll also returns inactive objects, so each name match is
                // registered only when it is active in the hierarchy.
                List<GameObject> objects = Resources.FindObjectsOfTypeAll<GameObject>().Where(candidate => candidate.name == data._ForceClickObject[i]).ToList();
                foreach(GameObject clickableObj in objects)
                {
                    if (clickableObj.activeInHierarchy)
                        Singleton<Core>.Instance.SetUnblockableObject(clickableObj);
                }
            }
        }

        if (DialogueEventData.Instance.Rows[dialogueId]._Skippable)
        {
            ShowSkipButton();
        }

        bool aboveWindow = data._AboveWindow;
        // isCustomText false keeps the table ids and the parsed actions, which the text overload
        // would otherwise reset.
        ShowDialogue(data._Text, Utilities.ParseEnum<CharacterID>(data._Char), data._Expression, btn1Label, firstButtonAction, btn2Label, secondButtonAction, data._Position, aboveWindow, data._FlipDisplay, false);
    }

    /// <summary>
    /// Casts the enum to the table row index.
    /// </summary>
    public void ShowDialogue(DialogueID dialogueId, int dialogueCounter = 0, bool force = false)
    {
        ShowDialogue((int)dialogueId, dialogueCounter, force);
    }

    /// <summary>
    /// Displays the panel with the given text and buttons. It blocks input and disables saving
    /// until EndDialogue or SetDialogShowed allows them again.
    /// </summary>
    public void ShowDialogue(string text, CharacterID charId = CharacterID.Hazel, string expression = null, string button1Label = "OK",
        string button1Action = "next", string button2Label = "OK", string button2Action = "next", Vector2 position = new Vector2(), 
        bool aboveWindow = false, bool flipFacing = false, bool isCustomText = true)
    {
        Singleton<Core>.Instance.isSaveDataAllowed = false;
        Singleton<Core>.Instance.blockInput = true;

        // The panel starts at zero scale and grows to full size over 0.2 s; SetUpdate(true) runs
        // the tween on unscaled time, so it plays even when the game's time scale is zero.
        rectTransform.localScale = Vector3.zero;
        rectTransform.gameObject.SetActive(true);
        // The (player_name) placeholder is replaced with the saved player name.
        text = text.Replace("(player_name)", SaveManager.playerData.playerName);
        textboxText.SetText(text);
        expression = expression != null ? expression.ToLower() : null;

        // The portrait prefab is replaced only when the speaker changes; CharacterID.None keeps
        // the current portrait.
        if (charId != currentCharacterId && charId != CharacterID.None)
        {
            if (characterImg != null)
            {
                Destroy(characterImg.gameObject);
            }

            GameObject obj = (GameObject)Instantiate(Resources.Load<GameObject>("AllScene/CharacterIcons/dpbig_" + ((int)charId)), charTransform, false);
            characterImg = obj.GetComponent<Image>();
            characterImg.raycastTarget = false;
        }

        charNameText.SetText(charId.ToString());
        // Mirrors the textbox, portrait background and button panel horizontally only when the
        // facing differs from the current one, so repeated calls with the same facing leave the
        // layout in place.
        if (flipFacing != flippedDisplay)
        {
            textbox.anchoredPosition = new Vector2(-textbox.anchoredPosition.x, textbox.anchoredPosition.y);
            charBG.anchoredPosition = new Vector2(-charBG.anchoredPosition.x, charBG.anchoredPosition.y);
            buttonsPanel.anchoredPosition = new Vector2(-buttonsPanel.anchoredPosition.x, buttonsPanel.anchoredPosition.y);
        }

        if (flipFacing)
        {
            flippedDisplay = true;
            characterImg.transform.localScale = new Vector3(-1, 1, 1);
            textboxBG.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            flippedDisplay = false;
            characterImg.transform.localScale = new Vector3(1, 1, 1);
            textboxBG.localScale = new Vector3(-1, 1, 1);
        }

        // A Cut_Scene speaker leaves the panel hidden while input stays blocked.
        if (charId == CharacterID.Cut_Scene)
        {
            rectTransform.gameObject.SetActive(false);
        }

        // An empty label hides its button.
        if (string.IsNullOrEmpty(button1Label))
        {
            firstButton.gameObject.SetActive(false);
        }
        else
        {
            firstButton.gameObject.SetActive(true);
            firstButtonText.SetText(button1Label);
        }

        if (string.IsNullOrEmpty(button2Label))
        {
            secondButton.gameObject.SetActive(false);
        }
        else
        {
            secondButton.gameObject.SetActive(true);
            secondButtonText.SetText(button2Label);
        }

        firstButtonAction = button1Action;
        secondButtonAction = button2Action;

        rectTransform.anchoredPosition = position;
        highlight.rectTransform.anchoredPosition = -position;

        // Above-window dialogs become the last sibling and are drawn over the other siblings; the
        // rest go first, behind them.
        if (aboveWindow)
        {
            transform.SetAsLastSibling();
        }
        else
        {
            transform.SetAsFirstSibling();
        }

        // DOKill stops a running scale tween, so a quick second call does not compete with the
        // first.
        rectTransform.DOKill();
        rectTransform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutSine).SetUpdate(true);

        currentCharacterId = charId;

        // Free text sets currentDialogueId to int.MaxValue and clears both actions and the arrow,
        // so either button ends it through NextDialogue's fallback.
        if (isCustomText)
        {
            currentDialogueId = int.MaxValue;
            currentDialogueCounter = -1;
            firstButtonAction = secondButtonAction = string.Empty;
            HideArrow();
        }
    }

    /// <summary>
    /// Returns, as an int, the RoomID named by the dialogue's first failing requirement when that
    /// requirement mentions force_decor. The text after the first colon is lower-cased, converted
    /// from snake case and parsed as a RoomID. It returns -1 when tutorials are off, a dialogue is
    /// open, the dialogue was watched or no such requirement fails.
    /// </summary>
    public int CheckForForceDecorRoom(DialogueID id)
    {
        if (!Settings.showTutorials)
        {
            return -1;
        }

        if (currentDialogueId >= 0 || currentDialogueId == Int32.MaxValue)
        {
            return -1;
        }

        if (SaveManager.playerData.dialogueShowed[(int)id])
        {
            return -1;
        }

        DialogueEventDataRow row = DialogueEventData.Instance.Rows[(int)id];

        List<string> requirementsModified = Utilities.DeepCopy(row._Requirement);
        requirementsModified.Remove("CHECK_FROM_CODE");

        string notPassedRequirement = Utilities.GetNotPassedRequirement(requirementsModified, SaveManager.playerData.currentRoom);

        if (!string.IsNullOrEmpty(notPassedRequirement) && notPassedRequirement.Contains("force_decor"))
        {
            string[] splitted = notPassedRequirement.Split(new char[]{':'});
            RoomID result = Utilities.ParseEnum<RoomID>(Utilities.SnakeCaseToPascalCase(splitted[1].ToLower()));
            return (int)result;
        }

        return -1;
    }

    /// <summary>
    /// Moves the dialogue back to the top when the current table step is marked above-window; it
    /// never moves the panel down.
    /// </summary>
    public void RefreshDialogHierarchy()
    {
        if (Singleton<Core>.Instance.dialogueManager.currentDialogueId != -1 && Singleton<Core>.Instance.dialogueManager.currentDialogueId != Int32.MaxValue)
        {
            int dialogueIndex = DialogueEventData.Instance.Rows[Singleton<Core>.Instance.dialogueManager.currentDialogueId]._DialogueStart + Singleton<Core>.Instance.dialogueManager.currentDialogueCounter;
            DialogueDataRow data = DialogueData.Instance.Rows[dialogueIndex - 1];

            if (data._AboveWindow)
            {
                Singleton<Core>.Instance.dialogueManager.transform.SetAsLastSibling();
            }
        }
    }

    /// <summary>
    /// Hides the panel, arrow and skip button and clears the click exceptions. It keeps
    /// currentDialogueId and the input block, so an appear trigger can resume the dialogue.
    /// </summary>
    public void HideDialogue()
    {
        rectTransform.gameObject.SetActive(false);
        HideArrow();
        HideSkipButton();
        Singleton<Core>.Instance.ClearUnblockableObjects();
    }

    /// <summary>
    /// Closes any dialogue. A table dialogue is first recorded as watched, which saves the game,
    /// and dialogue 13 also initialises the local package list and sends a tracking event.
    /// </summary>
    public void EndDialogue()
    {
        if (currentDialogueId >= 0 && currentDialogueId != Int32.MaxValue)
        {
            SetDialogShowed(currentDialogueId);

            
            if (currentDialogueId == 13)
            {
                PackageList.InitLocal();
                AppsFlyer.trackRichEvent("Finished Tutorfial", new Dictionary<string, string>());
            }           
        }

        // This runs even when currentDialogueId is not a table id; only a table id is reported.
        if (currentDialogueId >= 0 && currentDialogueId < DialogueEventData.Instance.Rows.Count)
            AnalyticsEvent.TutorialComplete(DialogueEventData.Instance.Rows[currentDialogueId]._Events);

        HideDialogue();

        // Input is released, and both ids return to -1, only after the panel is hidden.
        Singleton<Core>.Instance.blockInput = false;

        currentDialogueId = -1;
        currentDialogueCounter = -1;
    }

    /// <summary>
    /// Advances from the shown step, where dialogueIndex is the zero-based index of the next row.
    /// With start 5, end 7 and counter 1 it is 6, below 7, so counter 2 is shown; at counter 2 it
    /// reaches 7 and the dialogue ends. If the next row has an appear trigger, the panel hides and
    /// waits for it. Free text and the idle state go straight to EndDialogue.
    /// </summary>
    public void NextDialogue()
    {
        
        if (currentDialogueId >= 0 && currentDialogueId != Int32.MaxValue)
        {
            int firstDialogueIndex = DialogueEventData.Instance.Rows[currentDialogueId]._DialogueStart;
            int dialogueIndex = firstDialogueIndex + currentDialogueCounter;
            int lastDialogueIndex = DialogueEventData.Instance.Rows[currentDialogueId]._DialogueEnd;

            if (dialogueIndex >= lastDialogueIndex)
            {
                EndDialogue();
            }
            else if (string.IsNullOrEmpty(DialogueData.Instance.Rows[dialogueIndex]._AppearTrigger))
            {
                ShowDialogue(currentDialogueId, dialogueIndex - firstDialogueIndex + 1, true);
            }
            else
            {
                HideDialogue();
            }

        }
        else
        {
            EndDialogue();
        }
    }
    
    /// <summary>
    /// Handles DialogueEvent strings for table dialogues only. The next row's appear trigger shows
    /// the next step; the shown row's hide trigger ends the dialogue on its last step and hides it
    /// otherwise.
    /// </summary>
    private void OnDialogueEventTriggered(string evt)
    {
        if (currentDialogueId >= 0 && currentDialogueId != Int32.MaxValue)
        {
            int firstDialogueIndex = DialogueEventData.Instance.Rows[currentDialogueId]._DialogueStart;
            int dialogueIndex = firstDialogueIndex + currentDialogueCounter;
            int lastDialogueIndex = DialogueEventData.Instance.Rows[currentDialogueId]._DialogueEnd;

            // When the next index is past the end of the step table, the dialogue ends instead of
            // reading that row.
            if (dialogueIndex >= DialogueData.Instance.Rows.Count)
            {
                EndDialogue();
                return;
            }

            string appearEvtStr = DialogueData.Instance.Rows[dialogueIndex]._AppearTrigger;
            if (!string.IsNullOrEmpty(appearEvtStr) && appearEvtStr.Equals(evt))
            {
                ShowDialogue(currentDialogueId, dialogueIndex - firstDialogueIndex + 1, true);
            }

            // The indices were computed before any appear step above, so this still tests the row
            // that was showing when the event arrived.
            string hideEvtStr = DialogueData.Instance.Rows[dialogueIndex - 1]._HideTrigger;
            if (!string.IsNullOrEmpty(hideEvtStr) && hideEvtStr.Equals(evt))
            {
                if (dialogueIndex >= lastDialogueIndex)
                {
                    EndDialogue();
                }
                else
                {
                    HideDialogue();
                }
            }

        }
    }

    /// <summary>
    /// button1 and button2 run their step's action. skip runs the last step's first-button action,
    /// when it is given in the two-entry form with an action: prefix, and then ends the dialogue.
    /// </summary>
    public void OnButtonClick(string btnName)
    {
        SoundManager.PlaySFX("button_click");

        switch (btnName)
        {
            case "button1":
                ExecuteAction(firstButtonAction);
                break;
            case "button2":
                ExecuteAction(secondButtonAction);
                break;
            case "skip":

                // _DialogueEnd is one-based, so subtracting one gives the dialogue's final step.
                int dialogueIndex = DialogueEventData.Instance.Rows[currentDialogueId]._DialogueEnd;
                DialogueDataRow data = DialogueData.Instance.Rows[dialogueIndex - 1];

                string skipButtonAction = null;
                if (data._Button_1.Count == 2)
                {
                    foreach (string ls in data._Button_1)
                    {
                        if (ls.StartsWith("action:"))
                        {
                            skipButtonAction = ls.Substring(ls.IndexOf(":") + 1);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(skipButtonAction))
                {
                    // ExecuteAction advances the dialogue through NextDialogue before EndDialogue
                    // closes it.
                    ExecuteAction(skipButtonAction);
                }

                EndDialogue();

                break;
        }
    }

    /// <summary>
    /// Targets more than 4 units from centre horizontally get LEFT or RIGHT, then those more than
    /// 2.5 units vertically get DOWN or UP, and the rest follow the sign of x. So (5, 3) gives
    /// RIGHT, (1, -3) gives DOWN and (-1, 0) gives LEFT.
    /// </summary>
    public DialogueArrow GetArrowAutoPosition(Vector2 position)
    {
        DialogueArrow result;
        if (position.x < -4.0f)
        {
            result = DialogueArrow.LEFT;
        }
        else if (position.x > 4.0f)
        {
            result = DialogueArrow.RIGHT;
        }
        else if (position.y < -2.5f)
        {
            result = DialogueArrow.DOWN;
        }
        else if(position.y > 2.5f)
        {
            result = DialogueArrow.UP;
        }
        else if (position.x < 0.0f)
        {
            result = DialogueArrow.LEFT;
        }
        else
        {
            result = DialogueArrow.RIGHT;
        }

        return result;
    }

    /// <summary>
    /// The arrow sits posOffset away on the side it points from: RIGHT at target (2, 1) with offset
    /// 0.5 places it at (1.5, 1), facing right.
    /// </summary>
    public void ShowArrow(Vector2 position, DialogueArrow arrowDir = DialogueArrow.AUTO, float posOffset = 0.5f)
    {
        if (arrowDir == DialogueArrow.AUTO)
        {
            arrowDir = GetArrowAutoPosition(position);
        }


        Vector3 dir = Vector3.zero;
        if (arrowDir == DialogueArrow.RIGHT)
        {
            arrow.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            arrow.transform.position = new Vector2(position.x - posOffset, position.y);
            dir.x = 0.2f;
        }
        else if (arrowDir == DialogueArrow.UP)
        {
            arrow.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
            arrow.transform.position = new Vector2(position.x, position.y - posOffset);
            dir.y = 0.2f;
        }
        else if (arrowDir == DialogueArrow.LEFT)
        {
            arrow.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
            arrow.transform.position = new Vector2(position.x + posOffset, position.y);
            dir.x = -0.2f;
        }
        else if (arrowDir == DialogueArrow.DOWN)
        {
            arrow.transform.rotation = Quaternion.Euler(0f, 0f, 270f);
            arrow.transform.position = new Vector2(position.x, position.y + posOffset);
            dir.y = -0.2f;
        }

        arrow.SetActive(true);
        // The old bounce is stopped before a new one starts. The new bounce moves 0.2 units toward
        // the target and loops back and forth every 0.5 s, without end, on unscaled time.
        arrow.transform.DOKill();
        arrow.transform.DOMove(arrow.transform.position + dir, 0.5f).SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
    }

    /// <summary>
    /// Stops the bounce tween before hiding, so it does not keep moving the inactive arrow.
    /// </summary>
    public void HideArrow()
    {
        arrow.transform.DOKill();
        arrow.SetActive(false);
    }

    public void ShowSkipButton()
    {
        skipButton.gameObject.SetActive(true);
    }

    public void HideSkipButton()
    {
        skipButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Re-enables the saving that the text overload disabled, records the id, saves, then notifies
    /// DialogueShowed subscribers.
    /// </summary>
    public void SetDialogShowed(int dialogueId)
    {
        Singleton<Core>.Instance.isSaveDataAllowed = true;
        SaveManager.playerData.dialogueShowed[dialogueId] = true;
        SaveManager.SaveGame(true, false, false);
        if (DialogueShowed != null)
        {
            DialogueShowed(this, dialogueId);
        }
    }

    public void SetDialogShowed(DialogueID dialogueId)
    {
        SetDialogShowed((int)dialogueId);
    }

    public bool IsDialogueShown(int dialogueId)
    {
        return SaveManager.playerData.dialogueShowed[dialogueId];
    }

    /// <summary>
    /// With tutorials off every dialogue counts as shown, unlike the int overload, which reads only
    /// the save data.
    /// </summary>
    public bool IsDialogueShown(DialogueID dialogueId)
    {
        if (!Settings.showTutorials)
        {
            return true;
        }

        return IsDialogueShown((int)dialogueId);
    }

    /// <summary>
    /// The dialogue advances before the action event fires, so listeners see the next step or the
    /// closed state; an empty action only advances.
    /// </summary>
    public void ExecuteAction(string action)
    {
        NextDialogue();

        if (string.IsNullOrEmpty(action))
        {
            return;
        }
        else
        {
            DialogueActionEvent.Invoke(action);
        }
    }

    /// <summary>
    /// A non-generic subclass that Unity can serialize, so the two events can be wired in the
    /// inspector.
    /// </summary>
    public class UnityEventString : UnityEvent<string>
    {
    }

    public DialogueManager.UnityEventString DialogueEvent;
    public DialogueManager.UnityEventString DialogueActionEvent;


}
