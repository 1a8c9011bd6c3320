// Stand-in for the Facebook SDK for Unity (Facebook.Unity): it initialises; a login succeeds as the
// stand-in's own user (an id made once per save folder and kept there, a name) until LogOut; the
// Graph calls the game makes are answered from that user; photo posts and link shares are logged and
// answered as posted; app requests go to nobody (there are no friends here).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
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
		public IDictionary<string, object> ResultDictionary { get; set; }
		public Texture2D Texture { get; set; }

		// A response with these fields, parsed as the SDK parses its JSON.
		public static Result Of(Dictionary<string, object> fields)
		{
			return new Result { RawResult = JsonConvert.SerializeObject(fields), ResultDictionary = fields };
		}

		public static Result Failed(string error)
		{
			return new Result { Error = error, RawResult = JsonConvert.SerializeObject(new { error }) };
		}
	}

	public class AccessToken
	{
		/// <summary>
		/// Null while nobody is logged in.
		/// </summary>
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; internal set; }
		public string UserId { get; internal set; }
		public List<string> Permissions { get; internal set; }

		// The user a token was given to, or null for a token that is not the current one: the game
		// server asks this of Facebook.
		internal static string UserIdOf(string tokenString)
		{
			AccessToken token = CurrentAccessToken;
			return token != null && token.TokenString == tokenString ? token.UserId : null;
		}
	}

	/// <summary>
	/// Callbacks are called at once, before the call returns.
	/// </summary>
	public static class FB
	{
		const string UserName = "Facebook User";

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		// The user's id, made at the first login and kept in the save folder.
		static string UserId
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "facebook_user_id");
				if (!File.Exists(path))
					File.WriteAllText(path, NewId());
				return File.ReadAllText(path).Trim();
			}
		}

		static string NewId()
		{
			return System.Random.Shared.NextInt64(100000000000000, 1000000000000000).ToString();
		}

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
			LogIn(permissions ?? new[] { "public_profile" }, callback);
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, Action<ILoginResult> callback = null)
		{
			LogIn(permissions, callback);
		}

		// The user accepts: the permissions asked for are added to those already given.
		static void LogIn(IEnumerable<string> permissions, Action<ILoginResult> callback)
		{
			var granted = new List<string>(IsLoggedIn ? AccessToken.CurrentAccessToken.Permissions : new List<string>());
			foreach (string permission in permissions)
				if (!granted.Contains(permission))
					granted.Add(permission);
			AccessToken token = new AccessToken { TokenString = Guid.NewGuid().ToString("N"), UserId = UserId, Permissions = granted };
			AccessToken.CurrentAccessToken = token;
			if (callback != null)
				callback(Result.Of(new Dictionary<string, object> { { "access_token", token.TokenString }, { "user_id", token.UserId }, { "granted_permissions", string.Join(",", granted) } }));
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		/// <summary>
		/// The Graph paths the game asks for, answered for the logged-in user.
		/// </summary>
		public static void API(string query, HttpMethod method, Action<IGraphResult> callback = null, WWWForm formData = null)
		{
			string path = query.TrimStart('/').Split('?')[0];
			Result result;
			if (!IsLoggedIn)
				result = Result.Failed("An active access token must be used to query information about the current user.");
			else if (method == HttpMethod.GET && path == "me")
				result = Result.Of(new Dictionary<string, object> { { "name", UserName }, { "id", AccessToken.CurrentAccessToken.UserId } });
			else if (method == HttpMethod.GET && path == "me/picture")
				result = new Result { RawResult = string.Empty, Texture = new Texture2D(50, 50) };
			else if (method == HttpMethod.GET && path == "me/apprequests")
				result = Result.Of(new Dictionary<string, object> { { "data", new object[0] } });
			else if (method == HttpMethod.POST && path == "me/photos")
			{
				string id = NewId();
				Debug.Log("Facebook: " + UserName + " posted photo " + id);
				result = Result.Of(new Dictionary<string, object> { { "id", id }, { "post_id", AccessToken.CurrentAccessToken.UserId + "_" + id } });
			}
			else
				result = Result.Failed("(#803) Some of the aliases you requested do not exist: " + path);
			if (callback != null)
				callback(result);
		}

		/// <summary>
		/// There are no friends here: the request is sent to nobody.
		/// </summary>
		public static void AppRequest(string message, OGActionType? actionType = null, string objectId = null, IEnumerable<string> to = null, string data = "", string title = "", Action<IAppRequestResult> callback = null)
		{
			if (callback != null)
				callback(Result.Of(new Dictionary<string, object> { { "request", NewId() }, { "to", new string[0] } }));
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, Action<IShareResult> callback = null)
		{
			string id = NewId();
			Debug.Log("Facebook: shared " + contentURL + " (" + contentTitle + ": " + contentDescription + ") as post " + id);
			if (callback != null)
				callback(Result.Of(new Dictionary<string, object> { { "postId", id } }));
		}
	}
}
