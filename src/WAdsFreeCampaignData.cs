/// <summary>
/// Payload for the ads-free campaign window: which campaign (1 to 3) and its texts.
/// </summary>
public struct WAdsFreeCampaignData
{
    public int idx;
    public string title;
    public string body;
    public string button;
}
