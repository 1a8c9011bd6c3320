namespace UnityEngine.Analytics.Experimental.Tracker
{
	/// <summary>
	/// Comparison operators numbered by declared order from Equals at 0; inserting a member shifts
	/// every later value.
	/// </summary>
	public enum TriggerOperator
	{
		Equals,
		DoesNotEqual,
		IsGreaterThan,
		IsGreaterThanOrEqualTo,
		IsLessThan,
		IsLessThanOrEqualTo,
		IsBetween,
		IsBetweenOrEqualTo
	}
}
