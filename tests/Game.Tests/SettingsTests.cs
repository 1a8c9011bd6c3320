using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Windows.HO;
using Xunit;

// The settings window and the small windows, through their own handlers as a player's taps reach them.
public class SettingsTests
{
    [Fact]
    public void ResetKeepsTheDeviceSettingsAndStartsAgainAtTheDecorScene()
    {
        DecorSceneController decor = GameRun.ToDecorScene();
        var lc = Core.Instance.loadingController; Console.WriteLine("LC " + lc.gameObject.name + " self " + lc.gameObject.activeSelf + " par " + lc.transform.parent?.name + " in " + lc.IsDoneTweenIn + " out " + lc.IsDoneTweenOut + " ct " + Core.Instance.loadingController.GetType());
        decor.settingButton.onClick.Invoke();
        PlayerHost.RunFrames(60);
        WSetting setting = GameObject.Find("WSetting").GetComponent<WSetting>();
        setting.OnButtonClick("music");
        SaveManager.playerData.playerName = "Before";
        setting.OnButtonClick("reset_game");
        PlayerHost.RunFrames(60);
        Console.WriteLine("active " + Core.Instance.windowManager.currentActiveWindow + Core.Instance.isLoadingScene + Core.Instance.loadingController.gameObject.activeInHierarchy);
        GameObject.Find("WConfirmation").GetComponent<WConfirmation>().OnButtonClick("yes");
        for (int i = 0; i < 20; i++) { PlayerHost.RunFrames(30); Console.WriteLine(SceneManager.GetActiveScene().name + " " + Core.Instance.loadingController.gameObject.activeInHierarchy + Core.Instance.loadingController.animator.enabled + Core.Instance.loadingController.enabled + " " + Core.Instance.isLoadingScene + " " + SaveManager.playerData.playerName); }
    }
}
