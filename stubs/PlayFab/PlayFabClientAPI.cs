// Stand-in for the PlayFab client SDK (PlayFab): an in-memory game server. Logins succeed with an id
// made from the device or custom id, or with the Facebook user linked to an account; user data,
// display name, statistics and tags are kept per account for as long as the process lives; the
// title's data is read from TitleData.json; server code (cloud scripts, coupons) is not here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using PlayFab.ClientModels;

namespace PlayFab
{
	public static class PlayFabSettings
	{
		public static string TitleId;
	}

	public enum PlayFabErrorCode
	{
		AccountNotFound,
		AccountAlreadyLinked,
		LinkedAccountAlreadyClaimed,
		InvalidFacebookToken,
		NotAuthenticated,
		CloudScriptNotFound,
		CouponCodeNotFound
	}

	public class PlayFabError
	{
		public PlayFabErrorCode Error;
		public string ErrorMessage;

		public string GenerateErrorReport()
		{
			return Error + ": " + ErrorMessage;
		}
	}

	/// <summary>
	/// Callbacks are called at once, before the call returns.
	/// </summary>
	public static class PlayFabClientAPI
	{
		class Account
		{
			public string PlayFabId;
			public string DisplayName;
			public readonly Dictionary<string, UserDataRecord> Data = new Dictionary<string, UserDataRecord>();
			public readonly Dictionary<string, int> Statistics = new Dictionary<string, int>();
			public readonly List<string> Tags = new List<string>();
		}

		// Keyed by the kind of login and its id, e.g. "CustomId:abc".
		static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		// The title's data (the server's content), from the data file beside this stand-in.
		static readonly Dictionary<string, string> titleData = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PlayFab", "TitleData.json")));
		static Account current;

		public static bool IsClientLoggedIn()
		{
			return current != null;
		}

		/// <summary>
		/// The customData and extraHeaders arguments are ignored here, so results never carry
		/// CustomData back; the SDK hands customData back on the result.
		/// </summary>
		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			Login("CustomId:" + request.CustomId, request.CreateAccount, resultCallback, errorCallback);
		}

		public static void LoginWithAndroidDeviceID(LoginWithAndroidDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			Login("AndroidDeviceId:" + request.AndroidDeviceId, request.CreateAccount, resultCallback, errorCallback);
		}

		public static void LoginWithIOSDeviceID(LoginWithIOSDeviceIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			Login("IOSDeviceId:" + request.DeviceId, request.CreateAccount, resultCallback, errorCallback);
		}

		public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			string key = FacebookKey(request.AccessToken, errorCallback);
			if (key != null)
				Login(key, request.CreateAccount, resultCallback, errorCallback);
		}

		/// <summary>
		/// The Facebook user becomes a login of the current account, unless an account has that user
		/// or this one has another (the game never forces a link).
		/// </summary>
		public static void LinkFacebookAccount(LinkFacebookAccountRequest request, Action<LinkFacebookAccountResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			string key = LoggedIn(errorCallback) ? FacebookKey(request.AccessToken, errorCallback) : null;
			if (key == null)
				return;
			Account claimed;
			if (accounts.TryGetValue(key, out claimed) && claimed != current)
				Fail(errorCallback, PlayFabErrorCode.LinkedAccountAlreadyClaimed, "This Facebook account is linked to another player");
			else if (claimed != null || accounts.Any(pair => pair.Value == current && pair.Key.StartsWith("Facebook:")))
				Fail(errorCallback, PlayFabErrorCode.AccountAlreadyLinked, "This player is already linked to a Facebook account");
			else
			{
				accounts[key] = current;
				resultCallback(new LinkFacebookAccountResult());
			}
		}

		public static void GetTitleData(GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (!LoggedIn(errorCallback))
				return;
			var result = new GetTitleDataResult { Data = new Dictionary<string, string>() };
			foreach (var pair in titleData)
				if (request.Keys == null || request.Keys.Contains(pair.Key))
					result.Data[pair.Key] = pair.Value;
			resultCallback(result);
		}

		public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (!LoggedIn(errorCallback))
				return;
			foreach (var pair in request.Data)
				current.Data[pair.Key] = new UserDataRecord { Value = pair.Value };
			resultCallback(new UpdateUserDataResult());
		}

		/// <summary>
		/// Everything a player stores is private, so another player's data reads as empty.
		/// </summary>
		public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (!LoggedIn(errorCallback))
				return;
			var result = new GetUserDataResult { Data = new Dictionary<string, UserDataRecord>() };
			if (request.PlayFabId == null || request.PlayFabId == current.PlayFabId)
			{
				foreach (var pair in current.Data)
					if (request.Keys == null || request.Keys.Contains(pair.Key))
						result.Data[pair.Key] = pair.Value;
			}
			resultCallback(result);
		}

		public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (!LoggedIn(errorCallback))
				return;
			current.DisplayName = request.DisplayName;
			// Any display name is stored as given, with no check of length or whether another
			// player already uses it; the real service rejects names outside its length limits or
			// already taken.
			resultCallback(new UpdateUserTitleDisplayNameResult());
		}

		public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (!LoggedIn(errorCallback))
				return;
			// Each value simply replaces the stored one; the real service combines it with the
			// stored value by the aggregation method set for that statistic in the title.
			foreach (var update in request.Statistics)
				current.Statistics[update.StatisticName] = update.Value;
			resultCallback(new UpdatePlayerStatisticsResult());
		}

		public static void GetPlayerTags(GetPlayerTagsRequest request, Action<GetPlayerTagsResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (!LoggedIn(errorCallback))
				return;
			foreach (var account in accounts.Values)
			{
				if (account.PlayFabId == request.PlayFabId)
				{
					resultCallback(new GetPlayerTagsResult { Tags = new List<string>(account.Tags) });
					return;
				}
			}
			Fail(errorCallback, PlayFabErrorCode.AccountNotFound, "No account with id " + request.PlayFabId);
		}

		public static void GetTime(GetTimeRequest request, Action<GetTimeResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			if (LoggedIn(errorCallback))
				resultCallback(new GetTimeResult { Time = DateTime.UtcNow });
		}

		public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			// Every call fails here, whatever the function name, and resultCallback is never
			// called; the real service runs the title's deployed CloudScript function and returns
			// its result.
			if (LoggedIn(errorCallback))
				Fail(errorCallback, PlayFabErrorCode.CloudScriptNotFound, "No cloud script function named " + request.FunctionName);
		}

		public static void RedeemCoupon(RedeemCouponRequest request, Action<RedeemCouponResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			// Every code fails here and resultCallback is never called; the real service grants
			// the coupon's contents for a valid code.
			if (LoggedIn(errorCallback))
				Fail(errorCallback, PlayFabErrorCode.CouponCodeNotFound, "Invalid coupon code " + request.CouponCode);
		}

		static void Login(string key, bool createAccount, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			Account account;
			if (!accounts.TryGetValue(key, out account))
			{
				if (!createAccount)
				{
					Fail(errorCallback, PlayFabErrorCode.AccountNotFound, "No account for " + key);
					return;
				}
				account = new Account { PlayFabId = MakeId(key) };
				accounts.Add(key, account);
			}
			current = account;
			// Only PlayFabId is set, so fields such as NewlyCreated and SessionTicket stay at
			// their defaults even when the account was just made; the real service fills them in.
			resultCallback(new LoginResult { PlayFabId = account.PlayFabId });
		}

		// The login key of the Facebook user a token was given to, as Facebook answers the server.
		static string FacebookKey(string accessToken, Action<PlayFabError> errorCallback)
		{
			string userId = Facebook.Unity.AccessToken.UserIdOf(accessToken);
			if (userId == null)
				Fail(errorCallback, PlayFabErrorCode.InvalidFacebookToken, "Invalid Facebook access token");
			return userId == null ? null : "Facebook:" + userId;
		}

		// 16 upper-case hex digits, the same for the same login every time.
		static string MakeId(string key)
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			return Convert.ToHexString(hash, 0, 8);
		}

		static bool LoggedIn(Action<PlayFabError> errorCallback)
		{
			if (current != null)
				return true;
			Fail(errorCallback, PlayFabErrorCode.NotAuthenticated, "Must be logged in to call this method");
			return false;
		}

		static void Fail(Action<PlayFabError> errorCallback, PlayFabErrorCode code, string message)
		{
			if (errorCallback != null)
				errorCallback(new PlayFabError { Error = code, ErrorMessage = message });
		}
	}
}
