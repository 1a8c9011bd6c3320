// Stand-in for Unity's engine (UnityEngine.EventSystems): EventTrigger, the component that forwards UI events to its
// entries; no UI event is raised here, so it has none.
namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour
	{
	}
}
