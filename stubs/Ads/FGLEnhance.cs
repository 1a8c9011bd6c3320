// Stand-in for the Enhance ads SDK (FGLEnhance, Enhance): no ad is ever ready; showing a rewarded ad
// answers "unavailable" on the next frame, after the call has returned, as the SDK answers; data
// consent is asked for only where the setting GAME_GDPR=1 says so.
using System;
using UnityEngine;

public static class FGLEnhance
{
	/// <summary>
	/// No member: no reward is ever granted here.
	/// </summary>
	public enum RewardType
	{
	}

	public static bool IsRewardedAdReady(string placement)
	{
		return false;
	}

	public static bool IsInterstitialReady(string placement)
	{
		return false;
	}

	public static void ShowRewardedAd(string placement, Action<RewardType, int> onRewardGranted, Action onRewardDeclined, Action onRewardUnavailable)
	{
		Action answer = null;
		answer = () =>
		{
			PlayerHost.FrameTick -= answer;
			if (onRewardUnavailable != null)
				onRewardUnavailable();
		};
		PlayerHost.FrameTick += answer;
	}

	public static void ShowInterstitialAd(string placement)
	{
	}
}

public static class Enhance
{
	/// <summary>
	/// Consent is asked for on a device where the law wants it (the setting GAME_GDPR=1) until the
	/// player has opted in there; elsewhere no ad network collects data, so none is needed.
	/// </summary>
	public static void RequiresDataConsentOptIn(Action onRequired, Action onNotRequired)
	{
		bool required = Environment.GetEnvironmentVariable("GAME_GDPR") == "1" && !PlayerPrefs.HasKey("enhance_data_consent");
		Action answer = required ? onRequired : onNotRequired;
		if (answer != null)
			answer();
	}

	/// <summary>
	/// The opt-in is kept on the device.
	/// </summary>
	public static void ServiceTermsOptIn()
	{
		PlayerPrefs.SetInt("enhance_data_consent", 1);
		PlayerPrefs.Save();
	}
}
