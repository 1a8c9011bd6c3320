// Stand-in for Unity's engine (UnityEngine.EventSystems): the UI event system; there is no pointer or selection here, so
// it raises nothing.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
	}
}
