namespace UnityEngine.Analytics.Experimental.Tracker
{
	/// <summary>
	/// Four trigger kinds, Lifecycle as 0 through ExposedMethod as 3; the default value is
	/// Lifecycle.
	/// </summary>
	public enum TriggerType
	{
		Lifecycle,
		External,
		Timer,
		ExposedMethod
	}
}
