using UnityEngine;

namespace Elvevan.UI.LoadingSpinner
{
    /// <summary>
    /// A loading spinner; isLoading tells whether it is shown as loading (nothing draws or turns it here).
    /// </summary>
    public class LoadingSpinnerController : MonoBehaviour
    {
        public bool isLoading = true;
    }
}
