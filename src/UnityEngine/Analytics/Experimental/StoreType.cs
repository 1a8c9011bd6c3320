/*
 * Two store kinds, Soft as 0 and Premium as 1, so an unset value means Soft.
 */
namespace UnityEngine.Analytics.Experimental
{
	public enum StoreType
	{
		Soft,
		Premium
	}
}
