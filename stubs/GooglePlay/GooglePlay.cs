// Stand-in for Stan's Assets Android Native Google Play (GooglePlayConnection, GooglePlayManager,
// GooglePlusAPI, SA.Common.Pattern.Singleton): there is no Google Play here; a connection attempt
// fails at once, and there are no achievements.
using System;
using System.Collections.Generic;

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
	STATE_REVEALED
}

public enum GP_ConnectionResultCode
{
	SERVICE_MISSING
}

public class GPAchievement
{
	public string Name { get; }
	public GPAchievementState State { get; }
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess { get; internal set; }
	public GP_ConnectionResultCode code { get; internal set; }
}

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public static GPConnectionState State { get { return GPConnectionState.STATE_DISCONNECTED; } }

	public void Connect()
	{
		if (ActionConnectionResultReceived != null)
			ActionConnectionResultReceived(new GooglePlayConnectionResult { IsSuccess = false, code = GP_ConnectionResultCode.SERVICE_MISSING });
	}
}

public class GooglePlusAPI : SA.Common.Pattern.Singleton<GooglePlusAPI>
{
	public void ClearDefaultAccount()
	{
	}
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
	public List<GPAchievement> Achievements { get; } = new List<GPAchievement>();

	public void SubmitScore(string leaderboardName, long score)
	{
	}

	public void UnlockAchievement(string achievementName)
	{
	}
}
