using Lean.Localization;
using UnityEngine;

public class WSkipMiniGame : MonoBehaviour
{
	public void OnButtonClick(string btnName)
	{
		SoundManager.PlaySFX("button_click");

		switch (btnName)
		{
			case "skip":
				// A day allows SKIP_LIMIT skips (TimeManager resets the count on a new day). The skipped
				// level counts as played, with no reward; the gems' save keeps the count too.
				if (SaveManager.playerData.skipMinigameCount >= SkipController.SKIP_LIMIT)
				{
					Singleton<Core>.Instance.windowManager.ShowInfo(LeanLocalization.GetTranslationText("currently_not_available"));
				}
				else if (Singleton<Core>.Instance.gemsManager.TrySubtract(SkipController.SKIP_COST))
				{
					SaveManager.playerData.skipMinigameCount++;
					LevelingManager.IncreaseLevelPlayed();
					Singleton<Core>.Instance.LoadScene(SceneID.DecorScene);
				}
				break;
			case "close":
				GetComponent<WindowController>().CloseWindow();
				break;
		}
	}
}
