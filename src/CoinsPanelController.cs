/// <summary>
/// Coin counter that redraws whenever the coins manager reports a display change.
/// </summary>
public class CoinsPanelController : GlobalPanelController {
    public override void OnEnable() {
        var coinsManager = Singleton<Core>.Instance.coinsManager;
        // Subscribes before base.OnEnable runs, so a display change raised during it already
        // reaches this panel.
        coinsManager.OnDisplayUpdated += OnDisplayUpdatedHandler;

        base.OnEnable();
    }

    public void OnDisable() {
        // While Core reports quitting, nothing is unsubscribed or raised.
        if (Core.isQuitting) return;

        var coinsManager = Singleton<Core>.Instance.coinsManager;
        coinsManager.OnDisplayUpdated -= OnDisplayUpdatedHandler;

        // Once this panel has unsubscribed, the remaining subscribers are told to redraw; with
        // none left the event is null and the call is skipped.
        if (Singleton<Core>.Instance.coinsManager.OnDisplayUpdated != null)
            Singleton<Core>.Instance.coinsManager.OnDisplayUpdated();
    }

    private void OnDisplayUpdatedHandler() {
        UpdateValueToActualTotalValue();
        OnCompleteUpdateValue();
    }
}
