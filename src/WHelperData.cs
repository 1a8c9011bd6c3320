using System;

/// <summary>
/// Payload for the helper window, which offers an ad for a rescue or a free amulet. Without a
/// spriteName the offer is the rescue; with one it is the amulet named by amuletID.
/// </summary>
public struct WHelperData
{
    public string spriteName;
    public string description;
    public AmuletID amuletID;
    public Action acceptedAction;
    public Action declinedAction;
}
