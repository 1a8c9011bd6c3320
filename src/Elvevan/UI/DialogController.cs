using UnityEngine;
using UnityEngine.Events;

namespace Elvevan.UI
{
    /// <summary>
    /// A dialog panel: Show opens it and raises openEvent; Close (its close button) hides it and
    /// raises closedEvent.
    /// </summary>
    public class DialogController : MonoBehaviour
    {
        public UnityEvent openEvent = new UnityEvent();
        public UnityEvent closedEvent = new UnityEvent();

        public void Show()
        {
            gameObject.SetActive(true);
            openEvent.Invoke();
        }

        public void Close()
        {
            gameObject.SetActive(false);
            closedEvent.Invoke();
        }
    }
}
