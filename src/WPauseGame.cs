using UnityEngine;

/// <summary>
/// The levels' pause window. The game's time stands while it is open; the windows' tweens run on
/// unscaled time, so the window itself still moves.
/// </summary>
public class WPauseGame : MonoBehaviour
{
	void OnWindowActivated()
	{
		Time.timeScale = 0f;
	}

	void OnWindowClosed()
	{
		Time.timeScale = 1f;

		// Pairs stops its card taps when it opens this window.
		PairsSceneController pairs = FindObjectOfType<PairsSceneController>();
		if (pairs != null)
			pairs.isShowWindow = false;
	}

	public void OnButtonClick(string btnName)
	{
		SoundManager.PlaySFX("button_click");

		switch (btnName)
		{
			case "resume":
				GetComponent<WindowController>().CloseWindow();
				break;
			case "leave":
				// Loading the scene closes every window; the level is not counted.
				Singleton<Core>.Instance.LoadScene(SceneID.DecorScene);
				break;
		}
	}
}
