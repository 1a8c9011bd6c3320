/*
 * Shows a tooltip through Core's tooltipManager when the attached Button is clicked, and hides it
 * on deselect or destroy. The text comes from one of two sources: the sprite name of an Image,
 * parsed by Utilities.ParseRegular, or the manual title and description fields. The manual fields
 * are used as raw text or looked up as translation keys. When all three sources are empty, Start
 * falls back to the button's own Image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ShowTooltipOnClick : MonoBehaviour, IDeselectHandler {
    [Tooltip("Assign this only if you want to show tooltip based on texture name")]
    public Image imageContainingTextureForTooltip;

    [Tooltip("Assign this only if you want to assign tooltip title manually")]
    public string tooltipTitleText;
    [Tooltip("Assign this only if you want to assign tooltip description manually")]
    public string tooltipDescriptionText;
    [Tooltip("Set to true if Tooltip Text is not translation phrase name")]
    public bool isRawText;

    public TooltipArrow tooltipArrowPosition;
    public float tooltipOffsetY = 0.5f;


    void Start()
    {
        
        // The listener is added in Start, so clicks are handled only after this component has
        // started.
        GetComponent<Button>().onClick.AddListener(() => 
        {
            OnClick();
        });

        // The fallback applies only when the image and both text fields are all unset.
        if (imageContainingTextureForTooltip == null && 
            string.IsNullOrEmpty(tooltipTitleText) && 
            string.IsNullOrEmpty(tooltipDescriptionText))
        {
            imageContainingTextureForTooltip = GetComponent<Image>();
        }
    }

    void OnClick ()
    {
        // The image path takes precedence, so manual text is ignored whenever an image with a
        // sprite is present.
        if (imageContainingTextureForTooltip != null && imageContainingTextureForTooltip.sprite != null)
        {
            // Underscores in the sprite name become spaces before parsing, and only the first
            // parsed entry is used.
            var regularData = Utilities.ParseRegular(imageContainingTextureForTooltip.sprite.name.Replace('_', ' '), ParseRegularFormat.Normal)[0];
            // Entries of type Chest get " Chest" appended to their name.
            string tooltipTitle = regularData.type == RegularType.Chest ? regularData.name + " Chest" : regularData.name;
            string tooltipDesc = regularData.GetDescription();
            Singleton<Core>.Instance.tooltipManager.ShowTooltip(tooltipTitle, tooltipDesc, transform.position, tooltipArrowPosition, 200, tooltipOffsetY, 4);
        }
        else if (!string.IsNullOrEmpty(tooltipDescriptionText) || !string.IsNullOrEmpty(tooltipTitleText))
        {
            // When isRawText is false, both fields are treated as translation phrase names.
            if (!isRawText)
            {
                Singleton<Core>.Instance.tooltipManager.ShowTooltip(Lean.Localization.LeanLocalization.GetTranslationText(tooltipTitleText),
                                                                Lean.Localization.LeanLocalization.GetTranslationText(tooltipDescriptionText),
                                                                transform.position, tooltipArrowPosition, 200, tooltipOffsetY, 4);
            }
            else
            {
                Singleton<Core>.Instance.tooltipManager.ShowTooltip(tooltipTitleText,
                                                                tooltipDescriptionText , transform.position, tooltipArrowPosition, 200, tooltipOffsetY, 4);
            }
        }
    }

    public void OnDeselect(BaseEventData data) {
        // During quit the tooltip manager isn't reached through the singleton.
        if (!Core.isQuitting)
        {
            Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
        }
    }
    private void OnDestroy()
    {
        if (!Core.isQuitting)
        {
            Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
        }
    }
}
