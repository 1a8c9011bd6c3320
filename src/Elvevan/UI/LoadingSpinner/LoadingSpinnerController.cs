using UnityEngine;

namespace Elvevan.UI.LoadingSpinner
{
    /// <summary>
    /// A loading spinner: while isLoading is set, the object turns clockwise at a steady speed, on
    /// unscaled time so it also turns while the game is paused.
    /// </summary>
    public class LoadingSpinnerController : MonoBehaviour
    {
        public bool isLoading = true;
        /// <summary>
        /// Degrees per second.
        /// </summary>
        public float speed = 360f;

        private void Update()
        {
            if (!isLoading) return;

            transform.Rotate(0f, 0f, -speed * Time.unscaledDeltaTime);
        }
    }
}
