/*
 * Owns two kinds of feedback on the top-layer canvas: short floating texts drawn from a pool, and
 * one reusable tooltip widget. Start must run before either Show method because it builds the text
 * template and its pool, instantiates the tooltip prefab and caches that prefab's children by
 * name. ShowGotSomethingText uses a count of visible texts to stack default-placed texts downward,
 * then floats each one away. ShowTooltip sizes the widget to its content, picks an arrow side
 * (from the target position when AUTO), places the widget and arrow, and fades the widget in and
 * out with tweens tagged "tooltip".
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using EZObjectPools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class TooltipManager : MonoBehaviour
{
    /// <summary>
    /// Floating text objects built from the template created in Start.
    /// </summary>
    private EZObjectPool textPool;

    public GameObject tooltipWidget;
    public float gotSomethingTextDuration = 2f;
    
    private RectTransform tooltipRectTransform;
    private RectTransform tooltipArrowRectTransform;
    private RectTransform tooltipDescRectTransform;
    private TextMeshProUGUI tooltipTitle;
    private TextMeshProUGUI tooltipDescription;
    private CanvasGroup tooltipCG;

    /// <summary>
    /// Number of floating texts still animating; new default-positioned texts are offset by it so
    /// they do not overlap.
    /// </summary>
    private int totalGotSomethingTextVisible;
    
    private void Start()
    {
        // The template is 300x30, centered at font size 24, and is not a raycast target, so
        // floating texts never catch clicks.
        var gotSomethingInfoObject = new GameObject("Got Something Text Info");
        var gotSomethingText = gotSomethingInfoObject.AddComponent<TextMeshProUGUI>();
        gotSomethingText.transform.SetParent(Core.Instance.topLayerCanvas.transform, false);
        gotSomethingText.transform.SetAsFirstSibling();
        gotSomethingText.fontSize = 24;
        gotSomethingText.rectTransform.sizeDelta = new Vector2(300, 30);
        gotSomethingText.alignment = TextAlignmentOptions.Midline;
        gotSomethingText.raycastTarget = false;
        
        textPool = EZObjectPool.CreateObjectPool(gotSomethingInfoObject, "Got Something Text Pool", 20, true, true, true);
        
        textPool.transform.SetParent(Core.Instance.topLayerCanvas.transform, false);
        textPool.transform.SetAsFirstSibling();
        // The template itself stays hidden; ShowGotSomethingText activates the pooled objects.
        gotSomethingInfoObject.SetActive(false);
        
        tooltipWidget = Instantiate(
            Resources.Load<GameObject>("AllScene/Tooltip Widget"),
            Core.Instance.topLayerCanvas.transform,
            false);
        
        // As first sibling it draws beneath later children of the top-layer canvas.
        tooltipWidget.transform.SetAsFirstSibling();
        tooltipWidget.SetActive(false);
        
        // These lookups go by child name, so renaming these children in the prefab makes Find
        // return null and Start throw.
        tooltipArrowRectTransform = tooltipWidget.transform.Find("Tooltip Arrow").GetComponent<RectTransform>();
        
        tooltipTitle = tooltipWidget.transform.Find("Tooltip Title Text").GetComponent<TextMeshProUGUI>();
        tooltipDescription = tooltipWidget.transform.Find("Tooltip Text").GetComponent<TextMeshProUGUI>();
        tooltipDescRectTransform = tooltipDescription.gameObject.GetComponent<RectTransform>();
        
        tooltipRectTransform = tooltipWidget.GetComponent<RectTransform>();
        tooltipCG = tooltipWidget.GetComponent<CanvasGroup>();
    }

    public void ShowGotSomethingText(string text, Vector2 position = default, Color color = default, int fontSize = 24,
        float showDuration = 2f)
    {
        GameObject gotSomethingTextGO;
        // If the pool has no free object, nothing is shown and the visible count stays the same.
        if (textPool.TryGetNextObject(position, Quaternion.identity, out gotSomethingTextGO))
        {
            var tmpText = gotSomethingTextGO.GetComponent<TextMeshProUGUI>();
            // The zero default stacks texts: the first sits at y 0.5, the second at 0.2, the third
            // at -0.1, each 0.3 lower per text still visible.
            if(position == Vector2.zero)
                position = new Vector2(0, 0.5f - totalGotSomethingTextVisible * 0.3f);
            tmpText.rectTransform.position = position;
            tmpText.fontSize = fontSize;
            tmpText.SetText(text);

            // The default Color is all zeros, equal to Color.clear, so an omitted color shows as
            // white.
            if (color.Equals(Color.clear))
            {
                tmpText.color = Color.white;
            }
            else
            {
                tmpText.color = color;
            }

            gotSomethingTextGO.SetActive(true);

            // The text rises 0.35 units over showDuration, or sinks 0.35 when it starts above y 2;
            // SetUpdate(true) runs the tween on unscaled time, so it still plays while timeScale
            // is 0.
            tmpText.rectTransform.DOMoveY(position.y + (position.y > 2 ? -0.35f : 0.35f), showDuration)
                .SetEase(Ease.OutExpo)
                .SetId("global")
                .SetUpdate(true)
                .OnComplete(() =>
                {
                    gotSomethingTextGO.SetActive(false);
                    // This guard keeps the count from going below zero.
                    if (totalGotSomethingTextVisible > 0) 
                        totalGotSomethingTextVisible--;
                });
            totalGotSomethingTextVisible++;
        }        
    }

    public void ShowTooltip(string title = "", string desc = "", Vector2 position = default,
        TooltipArrow tooltipArrow = TooltipArrow.AUTO,
        float width = 200, float tooltipOffset = 0.5f, float tooltipDuration = 4f, TooltipTheme theme = TooltipTheme.White)
    {
        // Kills fades still running on the canvas group, so the previous tooltip's pending
        // fade-out cannot hide the new one.
        DOTween.Kill(tooltipCG);

        tooltipTitle.SetText(title);
        tooltipDescription.SetText(desc);

        // Only the width is forced here; the height comes from the layout rebuild below.
        tooltipRectTransform.sizeDelta = new Vector2(width, tooltipRectTransform.sizeDelta.y);

        tooltipWidget.SetActive(true);

        tooltipTitle.gameObject.SetActive(!string.IsNullOrEmpty(title));
        tooltipDescRectTransform.gameObject.SetActive(!string.IsNullOrEmpty(desc));

        // Rebuilds the layout now, so the sizeDelta read next reflects the new text and hidden
        // parts rather than the previous size.
        LayoutRebuilder.ForceRebuildLayoutImmediate(tooltipRectTransform);

        Vector2 widgetSizeDelta = tooltipRectTransform.sizeDelta;

        if (theme == TooltipTheme.White)
        {
            tooltipWidget.GetComponent<Image>().color = Color.white;
            tooltipArrowRectTransform.gameObject.GetComponent<Image>().color = Color.white;

            tooltipDescription.color = Color.black;
        }
        else if (theme == TooltipTheme.Black)
        {
            tooltipWidget.GetComponent<Image>().color = Color.black;
            tooltipArrowRectTransform.gameObject.GetComponent<Image>().color = Color.black;

            tooltipDescription.color = Color.white;
        }

        // For AUTO, a target above y 0 gets a top arrow, with the widget below it, and a target at
        // or below y 0 gets a bottom arrow. An x below -4 or above 4 picks the left or right
        // variant; for example, (5, 1) gives TOP_RIGHT.
        if (tooltipArrow == TooltipArrow.AUTO)
        {
            if (position.y > 0)
            {
                if (position.x < -4)
                {
                    tooltipArrow = TooltipArrow.TOP_LEFT;
                }
                else if (position.x > 4)
                {
                    tooltipArrow = TooltipArrow.TOP_RIGHT;
                }
                else
                {
                    tooltipArrow = TooltipArrow.TOP;
                }
            }
            else
            {
                if (position.x < -4)
                {
                    tooltipArrow = TooltipArrow.BOTTOM_LEFT;
                }
                else if (position.x > 4)
                {
                    tooltipArrow = TooltipArrow.BOTTOM_RIGHT;
                }
                else
                {
                    tooltipArrow = TooltipArrow.BOTTOM;
                }
            }
        }

        // Anchors place the arrow along the widget's edge as a 0 to 1 fraction, and the positions
        // shift the widget away from the target using its pixel size. For example, width 200 with
        // a LEFT arrow and offset 0.5 gives xPosition 200*0.005+0.5 = 1.5.
        float xAnchor, yAnchor, xPosition, yPosition;

        if (tooltipArrow == TooltipArrow.LEFT || tooltipArrow == TooltipArrow.LEFT_BOTTOM
                                              || tooltipArrow == TooltipArrow.LEFT_TOP)
        {
            xAnchor = 0;
            xPosition = widgetSizeDelta.x * 0.005f + tooltipOffset;
        }
        else if (tooltipArrow == TooltipArrow.BOTTOM_LEFT || tooltipArrow == TooltipArrow.TOP_LEFT)
        {
            xAnchor = 0.1f;
            xPosition = widgetSizeDelta.x * 0.004f;
        }
        else if (tooltipArrow == TooltipArrow.TOP || tooltipArrow == TooltipArrow.BOTTOM)
        {
            xAnchor = 0.5f;
            xPosition = 0;
        }
        else if (tooltipArrow == TooltipArrow.BOTTOM_RIGHT || tooltipArrow == TooltipArrow.TOP_RIGHT)
        {
            xAnchor = 0.9f;
            xPosition = -widgetSizeDelta.x * 0.004f;
        }
        else
        {
            xAnchor = 1;
            xPosition = -widgetSizeDelta.x * 0.005f - tooltipOffset;
        }

        // Bottom arrows lift the widget above the target: height 100 with offset 0.5 gives
        // yPosition 1.0. The final else covers TOP, TOP_LEFT and TOP_RIGHT, which move it down by
        // the same amount.
        if (tooltipArrow == TooltipArrow.BOTTOM || tooltipArrow == TooltipArrow.BOTTOM_LEFT
                                                || tooltipArrow == TooltipArrow.BOTTOM_RIGHT)
        {
            yAnchor = 0;
            yPosition = widgetSizeDelta.y * 0.005f + tooltipOffset;
        }
        else if (tooltipArrow == TooltipArrow.LEFT_BOTTOM || tooltipArrow == TooltipArrow.RIGHT_BOTTOM)
        {
            yAnchor = 0.2f;
            yPosition = widgetSizeDelta.y * 0.003f;
        }
        else if (tooltipArrow == TooltipArrow.RIGHT || tooltipArrow == TooltipArrow.LEFT)
        {
            yAnchor = 0.5f;
            yPosition = 0;
        }
        else if (tooltipArrow == TooltipArrow.LEFT_TOP || tooltipArrow == TooltipArrow.RIGHT_TOP)
        {
            yAnchor = 0.8f;
            yPosition = -widgetSizeDelta.y * 0.003f;
        }
        else
        {
            yAnchor = 1;
            yPosition = -widgetSizeDelta.y * 0.005f - tooltipOffset;
        }

        tooltipArrowRectTransform.anchorMax = tooltipArrowRectTransform.anchorMin = new Vector2(xAnchor, yAnchor);

        tooltipRectTransform.position = position + new Vector2(xPosition, yPosition);

        // Each edge group gets a fixed rotation: 90 for top, -90 for bottom, 0 for left and 180
        // for the right-side arrows.
        if (tooltipArrow == TooltipArrow.TOP || tooltipArrow == TooltipArrow.TOP_LEFT
                                             || tooltipArrow == TooltipArrow.TOP_RIGHT)
        {
            tooltipArrowRectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        }
        else if (tooltipArrow == TooltipArrow.BOTTOM || tooltipArrow == TooltipArrow.BOTTOM_LEFT
                                                     || tooltipArrow == TooltipArrow.BOTTOM_RIGHT)
        {
            tooltipArrowRectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, -90));
        }
        else if (tooltipArrow == TooltipArrow.LEFT || tooltipArrow == TooltipArrow.LEFT_BOTTOM
                                                   || tooltipArrow == TooltipArrow.LEFT_TOP)
        {
            tooltipArrowRectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            tooltipArrowRectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }

        // Fades in over 0.5 s, while a second tween waits tooltipDuration seconds and then fades
        // out. Both share the "tooltip" id, so HideTooltipImmediately can kill them together.
        tooltipCG.alpha = 0;
        tooltipCG.DOFade(1, 0.5f).SetId("tooltip");
        tooltipCG.DOFade(0, 0.5f).SetDelay(tooltipDuration).OnComplete(OnFadeTooltipComplete).SetId("tooltip");

        Core.Instance.globalTweens.Add("tooltip");
    }

    /// <summary>
    /// True from ShowTooltip until the fade-out completes or HideTooltipImmediately runs.
    /// </summary>
    public bool IsShowing => tooltipWidget.activeInHierarchy;

    public void HideTooltipImmediately()
    {
        // Kills both fades first, so the pending fade-out callback does not fire after the widget
        // is hidden.
        DOTween.Kill("tooltip");
        tooltipWidget.SetActive(false);
        tooltipCG.alpha = 0;
    }

    private void OnFadeTooltipComplete()
    {
        // Runs when the delayed fade-out ends; alpha is already 0 by then.
        tooltipWidget.SetActive(false);
    }
}
