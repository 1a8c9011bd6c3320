// Stand-in for the Enhance ads SDK (FGLEnhance, Enhance): rewarded ads and interstitials are always
// ready; a rewarded ad is watched to its end and grants its reward on the next frame, after the call
// has returned, as the SDK answers; data consent is asked for only where the setting GAME_GDPR=1
// says so.
using System;
using UnityEngine;

public static class FGLEnhance
{
	/// <summary>
	/// The placements grant an item; the game gives its own reward for it.
	/// </summary>
	public enum RewardType
	{
		ITEM
	}

	public static bool IsRewardedAdReady(string placement)
	{
		return true;
	}

	public static bool IsInterstitialReady(string placement)
	{
		return true;
	}

	public static void ShowRewardedAd(string placement, Action<RewardType, int> onRewardGranted, Action onRewardDeclined, Action onRewardUnavailable)
	{
		Action answer = null;
		answer = () =>
		{
			PlayerHost.FrameTick -= answer;
			Debug.Log("Enhance: rewarded ad " + placement + " watched");
			if (onRewardGranted != null)
				onRewardGranted(RewardType.ITEM, 1);
		};
		PlayerHost.FrameTick += answer;
	}

	public static void ShowInterstitialAd(string placement)
	{
		Debug.Log("Enhance: interstitial ad " + placement + " shown");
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
