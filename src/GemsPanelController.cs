/*
 * Shows the gem total through the base panel behaviour and opens the gem shop when the add button
 * is tapped. While enabled it snaps to the saved total whenever gemsManager raises
 * OnDisplayUpdated. On disable it unsubscribes, then raises the event for any remaining
 * subscribers.
 */
using DG.Tweening;
using Google2u;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GemsPanelController : GlobalPanelController {
    public override void OnEnable() {
        var gemsManager = Singleton<Core>.Instance.gemsManager;
        gemsManager.OnDisplayUpdated += OnDisplayUpdatedHandler;

        base.OnEnable();
    }

    public void OnDisable() {
        if (Core.isQuitting) return;

        var gemsManager = Singleton<Core>.Instance.gemsManager;
        gemsManager.OnDisplayUpdated -= OnDisplayUpdatedHandler;

        if (Singleton<Core>.Instance.gemsManager.OnDisplayUpdated != null)
            Singleton<Core>.Instance.gemsManager.OnDisplayUpdated();
    }

    private void OnDisplayUpdatedHandler() {
        UpdateValueToActualTotalValue();
        OnCompleteUpdateValue();
    }

    public void OnTappedAdd() {
        Singleton<Core>.Instance.gemsManager.ShowBuyShop();
    }
}
