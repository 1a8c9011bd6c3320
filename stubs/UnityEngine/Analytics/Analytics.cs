// Stand-in for Unity's engine (UnityEngine.Analytics): Unity Analytics; the events go nowhere (there is no network).
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { }
	}
}

// The standard events of Unity's Analytics package, in the namespace of its version that the game uses.
namespace UnityEngine.Analytics.Experimental
{
	public static class AnalyticsEvent
	{
		public static void TutorialStart(string tutorialId = null, IDictionary<string, object> eventData = null) { }
		public static void TutorialComplete(string tutorialId = null, IDictionary<string, object> eventData = null) { }
		public static void LevelStart(int levelIndex, IDictionary<string, object> eventData = null) { }
		public static void LevelComplete(int levelIndex, IDictionary<string, object> eventData = null) { }
	}
}
