// Stand-in for the Facebook SDK for Unity (Facebook.Unity): it initialises, nobody is logged in, a
// login is answered as cancelled, and Graph calls, app requests and shares answer with an error.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public enum OGActionType
	{
		SEND
	}

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IShareResult : IResult
	{
	}

	class Result : ILoginResult, IGraphResult, IAppRequestResult, IShareResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public IDictionary<string, object> ResultDictionary { get { return null; } }
		public Texture2D Texture { get { return null; } }

		public static Result Cancel()
		{
			return new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" };
		}

		public static Result NotLoggedIn()
		{
			const string error = "Nobody is logged in on Facebook";
			return new Result { Error = error, RawResult = "{\"error\":\"" + error + "\"}" };
		}
	}

	public class AccessToken
	{
		/// <summary>
		/// Null: nobody is logged in.
		/// </summary>
		public static AccessToken CurrentAccessToken { get { return null; } }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public List<string> Permissions { get; private set; }
	}

	/// <summary>
	/// Callbacks are called at once, before the call returns.
	/// </summary>
	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return false; } }

		public static void Init(Action onInitComplete, Action<bool> onHideUnity = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
				onInitComplete();
		}

		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, Action<ILoginResult> callback = null)
		{
			if (callback != null)
				callback(Result.Cancel());
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, Action<ILoginResult> callback = null)
		{
			if (callback != null)
				callback(Result.Cancel());
		}

		public static void LogOut()
		{
		}

		public static void API(string query, HttpMethod method, Action<IGraphResult> callback = null, WWWForm formData = null)
		{
			if (callback != null)
				callback(Result.NotLoggedIn());
		}

		public static void AppRequest(string message, OGActionType? actionType = null, string objectId = null, IEnumerable<string> to = null, string data = "", string title = "", Action<IAppRequestResult> callback = null)
		{
			if (callback != null)
				callback(Result.NotLoggedIn());
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, Action<IShareResult> callback = null)
		{
			if (callback != null)
				callback(Result.NotLoggedIn());
		}
	}
}
