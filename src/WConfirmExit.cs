/*
 * Exit confirmation. On "yes" it records the server time as the last close time and schedules
 * local notifications before quitting; "no" only closes the window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WConfirmExit : MonoBehaviour
{
	public void OnButtonClick(string btnName)
	{
		SoundManager.PlaySFX("button_click");

		switch (btnName)
		{
			case "yes":

				System.DateTime currDate = Singleton<Core>.Instance.timeManager.serverTime;

				SaveManager.playerData.lastClosedApp = currDate;

				Singleton<Core>.Instance.localNotifManager.ScheduleLocalNotifications();

				Application.Quit();
				break;
			case "no":
				GetComponent<WindowController>().CloseWindow();
				break;
		}
	}
}
