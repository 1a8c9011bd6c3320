// Stand-in for the PlayFab client SDK (PlayFab.ClientModels): the requests and results of the calls
// the game makes.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
	public class LoginWithCustomIDRequest
	{
		public string TitleId;
		public string CustomId;
		public bool CreateAccount;
	}

	public class LoginWithAndroidDeviceIDRequest
	{
		public string TitleId;
		public string AndroidDeviceId;
		public string OS;
		public string AndroidDevice;
		public bool CreateAccount;
	}

	public class LoginWithIOSDeviceIDRequest
	{
		public string TitleId;
		public string DeviceId;
		public string OS;
		public string DeviceModel;
		public bool CreateAccount;
	}

	public class LoginWithFacebookRequest
	{
		public string TitleId;
		public string AccessToken;
		public bool CreateAccount;
	}

	public class LoginResult
	{
		/// <summary>
		/// The SDK's LoginResult also carries the session ticket and whether the account was just
		/// created; this stub keeps only PlayFabId.
		/// </summary>
		public string PlayFabId;
	}

	public class LinkFacebookAccountRequest
	{
		public string AccessToken;
		public bool ForceLink;
	}

	public class LinkFacebookAccountResult
	{
	}

	public class GetTitleDataRequest
	{
		public List<string> Keys;
	}

	public class GetTitleDataResult
	{
		public Dictionary<string, string> Data;
	}

	public class UserDataRecord
	{
		public string Value;
	}

	public class UpdateUserDataRequest
	{
		public Dictionary<string, string> Data;
	}

	public class UpdateUserDataResult
	{
	}

	public class GetUserDataRequest
	{
		public string PlayFabId;
		public List<string> Keys;
	}

	public class GetUserDataResult
	{
		public Dictionary<string, UserDataRecord> Data;
	}

	public class UpdateUserTitleDisplayNameRequest
	{
		public string DisplayName;
	}

	public class UpdateUserTitleDisplayNameResult
	{
	}

	public class StatisticUpdate
	{
		public string StatisticName;
		public int Value;
	}

	public class UpdatePlayerStatisticsRequest
	{
		public List<StatisticUpdate> Statistics;
	}

	public class UpdatePlayerStatisticsResult
	{
	}

	public class GetPlayerTagsRequest
	{
		public string PlayFabId;
	}

	public class GetPlayerTagsResult
	{
		public List<string> Tags;
	}

	public class GetTimeRequest
	{
	}

	public class GetTimeResult
	{
		public DateTime Time;
	}

	public class ExecuteCloudScriptRequest
	{
		public string FunctionName;
		public object FunctionParameter;
		public bool GeneratePlayStreamEvent;
	}

	public class ScriptExecutionError
	{
		public string Error;
		public string Message;
	}

	public class ExecuteCloudScriptResult
	{
		public object FunctionResult;
		public ScriptExecutionError Error;
	}

	public class RedeemCouponRequest
	{
		public string CouponCode;
	}

	public class RedeemCouponResult
	{
	}
}
