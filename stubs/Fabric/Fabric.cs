// Stand-in for the Fabric SDK (Fabric.Runtime, Fabric.Answers): there is no analytics service here;
// calls are ignored.
using System.Collections.Generic;

namespace Fabric.Runtime
{
	public static class Fabric
	{
		public static void Initialize()
		{
		}
	}
}

namespace Fabric.Answers
{
	public static class Answers
	{
		public static void LogContentView(string contentName, string contentType, string contentId)
		{
		}

		public static void LogCustom(string eventName, Dictionary<string, object> customAttributes)
		{
		}
	}
}
