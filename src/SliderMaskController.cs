/*
 * Slides a mask RectTransform horizontally to reveal or hide content. Open moves it to local x 308
 * and Close moves it to 1108, either tweened over 0.5 s or set at once. After opening it
 * broadcasts "shop_openned" through the dialogue manager. While dialogue 14 or 16 is current, it
 * also finds the DecorSceneController on the object tagged GameController and calls
 * ClickedDecorateButton(0, 4).
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SliderMaskController : MonoBehaviour
{
    public HideDirection hideDirection;
    public Image closer;
    public RectTransform masker;
    public float maxContentSize;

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

    public void Open(bool withAnim = true)
    {
        if (withAnim)
        {
            // The expression evaluates to 308.
            masker.DOLocalMoveX(-500 + 500 + 300 + 8, 0.5f).OnComplete(() =>
            {
                // In the animated path the event fires only when the tween completes, so listeners
                // see the mask at rest.
                Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("shop_openned");
                if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 14 || Singleton<Core>.Instance.dialogueManager.currentDialogueId == 16)
                {
                    var decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
                    decorSceneController.decorShopManager.ClickedDecorateButton(0, 4);
                }
            });
        }
        else
        {
            // Unlike the tween, which changes only x, this line also sets y and z to 0.
            masker.localPosition = new Vector3(-500 + 500 + 300 + 8, 0);
            Singleton<Core>.Instance.dialogueManager.DialogueEvent.Invoke("shop_openned");
            if (Singleton<Core>.Instance.dialogueManager.currentDialogueId == 14|| Singleton<Core>.Instance.dialogueManager.currentDialogueId == 16)
            {
                var decorSceneController = GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
                decorSceneController.decorShopManager.ClickedDecorateButton(0, 4);
            }
        }
    }

    public void Close(bool withAnim = true)
    {
        if (withAnim)
        {
            // Close broadcasts no event and triggers no dialogue action.
            masker.DOLocalMoveX(1108, 0.5f);
        }
        else
        {
            masker.localPosition = new Vector3(1108, 0);
        }
    }
}
