/*
 * Every button click on the licenses window only plays the button_click sound, whatever the button
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Windows.Decor
{
	public class WLicenses : MonoBehaviour
	{
		public ScrollRect scrollRect;

        public WLicenses()
		{
		}

		private void Start()
		{
		}

		public void OnButtonClick(string btnName)
		{
			SoundManager.PlaySFX("button_click", false, 0f, 3.40282347E+38f, 3.40282347E+38f, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
		}

		private void OnWindowClosed()
		{
		}
	}

}
