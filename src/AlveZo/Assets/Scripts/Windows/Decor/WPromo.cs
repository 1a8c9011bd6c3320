/*
 * Plays the click sound on every button press, and closes the active window when the button named
 * "ok" is clicked; any other name only plays the sound.
 */
using UnityEngine;
using UnityEngine.UI;
using AlveZo.Assets.Scripts.Model;
using DG.Tweening;
using TMPro;

namespace AlveZo.Assets.Scripts.Windows.Decor
{
    public class WPromo : MonoBehaviour
    {
        public void OnButtonClick(string btnName)
        {
            SoundManager.PlaySFX("button_click", false, 0, float.MaxValue, float.MaxValue, Vector3.zero, null, SoundDuckingSetting.DoNotDuck);

            switch (btnName)
            {
                case "ok":
                    Core.Instance.windowManager.CloseActiveWindow();
                    break;
            }
        }
    }
}
