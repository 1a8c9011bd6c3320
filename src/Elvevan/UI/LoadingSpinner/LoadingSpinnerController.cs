using UnityEngine;

namespace Elvevan.UI.LoadingSpinner
{
    /// <summary>
    /// A loading spinner, turning while isLoading is set (there is no drawing here).
    /// </summary>
    public class LoadingSpinnerController : MonoBehaviour
    {
        public bool isLoading = true;
    }
}
