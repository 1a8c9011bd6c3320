// Stand-in for Stan's Assets Android Native Google Play (GooglePlayConnection, GooglePlayManager,
// GooglePlusAPI, SA.Common.Pattern.Singleton): a connection attempt succeeds at once; submitted
// scores are logged and unlocked achievements are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> where T : Singleton<T>, new()
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
					instance = new T();
				return instance;
			}
		}
	}
}

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public enum GPAchievementState
{
	STATE_UNLOCKED,
	STATE_REVEALED
}

public enum GP_ConnectionResultCode
{
	SUCCESS
}

public class GPAchievement
{
	public string Name { get; internal set; }
	public GPAchievementState State { get; internal set; }
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess { get; internal set; }
	public GP_ConnectionResultCode code { get; internal set; }
}

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public static GPConnectionState State { get; private set; }

	public void Connect()
	{
		State = GPConnectionState.STATE_CONNECTED;
		if (ActionConnectionResultReceived != null)
			ActionConnectionResultReceived(new GooglePlayConnectionResult { IsSuccess = true, code = GP_ConnectionResultCode.SUCCESS });
	}
}

public class GooglePlusAPI : SA.Common.Pattern.Singleton<GooglePlusAPI>
{
	/// <summary>
	/// No account is picked here, so there is none to forget; the connection stays.
	/// </summary>
	public void ClearDefaultAccount()
	{
	}
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
	/// <summary>
	/// The achievements the player has unlocked.
	/// </summary>
	public List<GPAchievement> Achievements { get; } = new List<GPAchievement>();

	public void SubmitScore(string leaderboardName, long score)
	{
		Debug.Log("Google Play: score " + score + " submitted to " + leaderboardName);
	}

	public void UnlockAchievement(string achievementName)
	{
		if (Achievements.Exists(achievement => achievement.Name == achievementName))
			return;
		Achievements.Add(new GPAchievement { Name = achievementName, State = GPAchievementState.STATE_UNLOCKED });
		Debug.Log("Google Play: achievement " + achievementName + " unlocked");
	}
}
