using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Elvevan.UI
{
    /// <summary>
    /// A game timer shown on the Slider beside it. Every frame the value moves by
    /// Time.deltaTime * timeScale (a negative scale counts down) within 0 and the maximum; it runs
    /// from the start until StopTimer. TimerEmptyEvent is raised once when the value reaches 0, and
    /// again only after the value was set above 0.
    /// </summary>
    [RequireComponent(typeof(Slider))]
    public class GameTimerController : MonoBehaviour
    {
        public Slider slider;
        public float timeScale = -1f;
        public UnityEvent TimerEmptyEvent = new UnityEvent();

        private bool running = true;
        private bool emptied = false;

        private void Awake()
        {
            // The level-complete windows read the Slider on this object, so the timer uses that one.
            slider = GetComponent<Slider>();
        }

        private void Update()
        {
            if (!running) return;

            slider.value = Mathf.Clamp(slider.value + Time.deltaTime * timeScale, 0f, slider.maxValue);

            if (slider.value <= 0f && !emptied)
            {
                emptied = true;
                TimerEmptyEvent.Invoke();
            }
        }

        public void StartTimer()
        {
            running = true;
        }

        public void StopTimer()
        {
            running = false;
        }

        public void SetTimeScale(float timeScale)
        {
            this.timeScale = timeScale;
        }

        public void setMaxValue(float value)
        {
            slider.maxValue = value;
        }

        public float getMaxValue()
        {
            return slider.maxValue;
        }

        public void setValue(float value)
        {
            slider.value = Mathf.Clamp(value, 0f, slider.maxValue);
            if (slider.value > 0f) emptied = false;
        }

        public float getValue()
        {
            return slider.value;
        }

        /// <summary>
        /// The value as a share of the maximum, 0 to 1.
        /// </summary>
        public float getNormalizedValue()
        {
            return slider.maxValue > 0f ? slider.value / slider.maxValue : 0f;
        }
    }
}
