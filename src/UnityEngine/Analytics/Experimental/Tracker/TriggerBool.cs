namespace UnityEngine.Analytics.Experimental.Tracker
{
	/// <summary>
	/// Three modes, All, Any and None, numbered 0 to 2 in declared order; the default value is All.
	/// </summary>
	public enum TriggerBool
	{
		All,
		Any,
		None
	}
}
