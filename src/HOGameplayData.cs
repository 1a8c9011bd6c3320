/// <summary>
/// Result of a finished hidden-object round, handed to HOGameplayManager.GamePlayed.
/// </summary>
public struct HOGameplayData
{
    public int sceneIdx;
    public string gameMode;
    public int achievedExperience;
    public int customerServedCount;
    public bool zoomUsed;
    public int itemSoldCount;
}
