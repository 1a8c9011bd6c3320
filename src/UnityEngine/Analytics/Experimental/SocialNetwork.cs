/*
 * Named social networks as an enum; None is value 0, so an unset field of this type reads as None.
 */
namespace UnityEngine.Analytics.Experimental
{
	public enum SocialNetwork
	{
		None,
		Facebook,
		Twitter,
		Instagram,
		GooglePlus,
		Pinterest,
		WeChat,
		Weibo,
		QQ,
		Zhihu,
		VK,
		OK_ru
	}
}
