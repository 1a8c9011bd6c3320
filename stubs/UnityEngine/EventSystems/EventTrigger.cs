// Stand-in for Unity's engine (UnityEngine.EventSystems): EventTrigger, a component that forwards UI events to entries.
namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour
	{
	}
}
