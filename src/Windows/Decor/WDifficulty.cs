/*
 * A difficulty picker that keeps a pending choice, 0 for normal and 1 for challenging, starting
 * from the saved value. The normal and challenging buttons change only the pending value and the
 * shadow images. Only "ok" writes the choice to player data and saves before closing, while
 * "cancel" closes and leaves the saved value as it was.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Windows.Decor
{
    public class WDifficulty : MonoBehaviour
    {
        GameObject tmpWindow;
        public Action onSelectDifficulty;
        public Image shadowNormal;
        public Image shadowChallenging;
        public int currentDifficulty;

        private void Start()
        {
            currentDifficulty = SaveManager.playerData.difficultyLevel;
            UpdateDifficulty();
        }

        public void OnButtonClick(string btnName)
        {
            // The click sound plays for every name, including unknown ones that otherwise do
            // nothing.
            SoundManager.PlaySFX("button_click");
            switch (btnName)
            {
                case "cancel":
                    Core.Instance.windowManager.CloseActiveWindow(true);
                    break;

                case "ok":
                    SaveManager.playerData.difficultyLevel = currentDifficulty;
                    SaveManager.SaveGame();
                   Core.Instance.windowManager.CloseActiveWindow(true);

                    break;
                case "normal":
                    currentDifficulty = 0;
                    UpdateDifficulty();
                    break;
                case "challenging":
                    currentDifficulty = 1;
                    UpdateDifficulty();
                    break;

            }
        }

        /// <summary>
        /// The shadow is shown on the option that is not selected, and any value other than 0 is
        /// shown as challenging.
        /// </summary>
        public void UpdateDifficulty()
        {
            if (currentDifficulty == 0)
            {
                shadowNormal.gameObject.SetActive(false);
                shadowChallenging.gameObject.SetActive(true);
            }
            else
            {
                shadowNormal.gameObject.SetActive(true);
                shadowChallenging.gameObject.SetActive(false);
            }

        }

        private void OnWindowClosed()
        {
            onSelectDifficulty?.Invoke();
        }
    }

}
