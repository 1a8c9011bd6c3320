/*
 * For a feature that featuresManager reports locked at Start, greys the button out, switches off
 * its first persistent onClick listener, and adds a listener that shows the feature's name and
 * locked description in a tooltip. Deselecting or destroying the button hides the tooltip, except
 * while the app is quitting.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class FeaturesButtonController : MonoBehaviour, IDeselectHandler
{
    public FeaturesID id;

    private void Start()
    {
        if (!Singleton<Core>.Instance.featuresManager.IsUnlocked(id))
        {
            Utilities.AddGrayscaleEffect(gameObject);

            var button = gameObject.GetComponent<Button>();
            // Index 0 is the first listener set in the Inspector. Switching it off leaves it in
            // the serialized event rather than removing it.
            button.onClick.SetPersistentListenerState(0, UnityEventCallState.Off);
            button.onClick.AddListener(() => OnClick());
        }
    }

    private void OnClick()
    {
        Singleton<Core>.Instance.tooltipManager.ShowTooltip(Singleton<Core>.Instance.featuresManager.GetFeatureName(id),
            Singleton<Core>.Instance.featuresManager.GetLockedDescription(id), transform.position, TooltipArrow.AUTO, 200f, 0.5f, 4f, TooltipTheme.White);
    }

    public void OnDeselect(BaseEventData data)
    {
        if (!Core.isQuitting)
            Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
    }

    private void OnDestroy()
    {
        if (!Core.isQuitting)
            Singleton<Core>.Instance.tooltipManager.HideTooltipImmediately();
    }
}
