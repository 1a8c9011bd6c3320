/// <summary>
/// Payload for the shop window; a null or empty currentTab opens the first tab.
/// </summary>
public struct WIAPData
{
    public string currentTab;
}
