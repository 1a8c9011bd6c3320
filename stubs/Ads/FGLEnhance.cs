// Stand-in for the Enhance ads SDK (FGLEnhance, Enhance): no ad is ever ready; showing a rewarded ad
// answers "unavailable" on the next frame, after the call has returned, as the SDK answers.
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
	/// No ad network collects data here, so no consent is needed.
	/// </summary>
	public static void RequiresDataConsentOptIn(Action onRequired, Action onNotRequired)
	{
		if (onNotRequired != null)
			onNotRequired();
	}

	public static void ServiceTermsOptIn()
	{
	}
}
