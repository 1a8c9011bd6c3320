// Stand-in for UniAndroidPermission (UniAndroidPermission, AndroidPermission): there is no Android
// here, so no permission is granted; a request is answered as denied.
using System;

public enum AndroidPermission
{
	WRITE_EXTERNAL_STORAGE
}

public static class UniAndroidPermission
{
	public static bool IsPermitted(AndroidPermission permission)
	{
		return false;
	}

	public static void RequestPermission(AndroidPermission permission, Action onAllow = null, Action onDeny = null, Action onDenyAndNeverAskAgain = null)
	{
		if (onDeny != null)
			onDeny();
	}
}
