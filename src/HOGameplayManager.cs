/// <summary>
/// Relays hidden-object results and mastery-star changes to subscribers through three events, and
/// counts plays made during this session. The static fields hold the settings of the current
/// hidden-object round and are shared by all callers without needing an instance.
/// </summary>
public class HOGameplayManager
{
    public delegate void GlobalMasteryStarAchievedEventHandler (object sender, int masteryStarCount, int prevMasteryStarCount);
    public delegate void MasteryStarAchievedEventHandler (object sender, int sceneIdx, int masteryStarCount, int prevMasteryStarCount);
    public delegate void GamePlayedHandler (object sender, HOGameplayData data);
    public event MasteryStarAchievedEventHandler MasteryStarAchieved;
    public event GlobalMasteryStarAchievedEventHandler GlobalMasteryStarAchieved;
    public event GamePlayedHandler GamePlayed;
    public static bool storyMode;
    public static bool extrasMode;
    public static bool hoIsQuest;
    public static int HOSceneIdx;
    public static GameDifficulty HODifficulty;
    public static HOGameMode HOGameMode;
    public static HOSearchMode HOSearchMode;
    public static int energyCost;
    public static int lastListedIndex;
    public int sessionPlayCount;
    /// <summary>
    /// Reads the played count from HOUtilities rather than from sessionPlayCount.
    /// </summary>
    public int GetHOPlayedCount () {
        return HOUtilities.GetHOPlayedCount();
    }
    public void TriggerGlobalMasteryStarChangedEvent (int masteryStar, int prevMasteryStar) {
        // Each trigger raises its event only when something is subscribed, so calling it with no
        // listeners does nothing.
        if (GlobalMasteryStarAchieved != null) {
            GlobalMasteryStarAchieved(this, masteryStar, prevMasteryStar);
        }
    }
    public void TriggerSceneMasteryStarChangedEvent (int sceneIdx, int masteryStar, int prevMasteryStar) {
        if (MasteryStarAchieved != null) {
            MasteryStarAchieved(this, sceneIdx, masteryStar, prevMasteryStar);
        }
    }
    public void AssignPlayResult (HOGameplayData data) {
        if (GamePlayed != null) {
            GamePlayed(this, data);
        }
        // The counter rises after subscribers have handled the result, so handlers still see the
        // earlier count.
        sessionPlayCount++;
    }
}
