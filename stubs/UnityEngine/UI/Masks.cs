// Stand-in for Unity's engine (UnityEngine.UI): RectMask2D; it clips nothing (nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class RectMask2D : UIBehaviour
	{
	}
}
