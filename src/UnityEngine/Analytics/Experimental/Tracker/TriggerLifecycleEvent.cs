namespace UnityEngine.Analytics.Experimental.Tracker
{
	/// <summary>
	/// Lifecycle event names with None first at 0, so an unassigned field names no event.
	/// </summary>
	public enum TriggerLifecycleEvent
	{
		None,
		Awake,
		Start,
		OnEnable,
		OnDisable,
		OnApplicationPause,
		OnApplicationUnpause,
		OnDestroy
	}
}
