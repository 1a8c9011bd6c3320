// Stand-in for Unity's engine (UnityEngine.EventSystems): the base of every UI component; it sits on a RectTransform.
namespace UnityEngine.EventSystems
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class UIBehaviour : MonoBehaviour
	{
	}
}
