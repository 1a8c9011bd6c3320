using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Google Play Games sign-in, leaderboard and achievements. Every call needs a connection; without
/// one it does nothing. Each tier of an achievement row is its own Google achievement, named by
/// GetGoogleAchievementName.
/// </summary>
public class GoogleGamesController : MonoBehaviour
{
    public const string LEADERBOARD_NAME = "Top Earners";

    /// <summary>
    /// The player's Google achievements by name, read when the connection is made.
    /// </summary>
    public Dictionary<string, GPAchievement> achievements = new Dictionary<string, GPAchievement>();

    void Awake()
    {
        GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResultReceived;
    }

    void OnDestroy()
    {
        GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResultReceived;
    }

    bool IsConnected
    {
        get { return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED; }
    }

    public void TryLogin()
    {
        if (!IsConnected)
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect();
    }

    void OnConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (!result.IsSuccess)
            return;

        achievements.Clear();
        foreach (GPAchievement achievement in SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.Achievements)
        {
            achievements[achievement.Name] = achievement;
        }
    }

    public void AddScoreToLeaderboard(long score)
    {
        if (IsConnected)
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScore(LEADERBOARD_NAME, score);
    }

    /// <summary>
    /// Tier step (0 for the first) of the achievement row whose texture name is given, e.g.
    /// "Gold Digger" step 1 is "Gold Digger 2".
    /// </summary>
    public string GetGoogleAchievementName(string textureName, int step)
    {
        return textureName + " " + (step + 1);
    }

    public void UnlockAchievement(string textureName, int step)
    {
        UnlockAchievement(GetGoogleAchievementName(textureName, step));
    }

    public void UnlockAchievement(string googleName)
    {
        if (IsConnected)
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievement(googleName);
    }
}
