// Stand-in for the Circular Scrolling List asset: the list controller type that scrollcontainer.cs names.
public class ListPositionCtrl : UnityEngine.MonoBehaviour
{
}
