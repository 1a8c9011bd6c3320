/*
 * Drives the settings window and the small windows around it by calling their button handlers by
 * name, as a player's taps would, then lets the host run frames so the window manager can bring up
 * the next window. Window checks that the expected window is on top before handing back its
 * component, so a test fails at the first wrong window. All but the last two tests share one
 * running game and its save, so each puts back what it changed (mutes, dyslexic mode, difficulty,
 * level, seen dialogues) and closes its windows for the next test. The last two start the host
 * process from scratch instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.SceneManagement;
using Windows.Decor;
using Windows.HO;
using Xunit;

// The settings window and the small windows, through the handlers that a player's taps reach.
public class SettingsTests
{
    /// <summary>
    /// Runs 60 frames so an opening or closing window can settle, then asserts the top window's
    /// name; GetComponent gives null if T is not on that window.
    /// </summary>
    static T Window<T>(string name)
    {
        PlayerHost.RunFrames(60);
        Assert.Equal(name, Core.Instance.windowManager.currentActiveWindow.name);
        return Core.Instance.windowManager.currentActiveWindow.GetComponent<T>();
    }

    static WSetting OpenSettings()
    {
        // The button is fired through its onClick event, which reaches the same listener a click
        // would.
        GameRun.ToDecorScene().settingButton.onClick.Invoke();
        return Window<WSetting>("WSetting");
    }

    // The decor scene entered again (not from the title), by a player who has seen the tutorials
    // so that none holds the scene and its saves up, its pop-ups closed until the one named shows;
    // gives back what the player had seen.
    static List<bool> ReloadDecorScene(string until = null)
    {
        // The decor scene is entered first so the overlay canvas and any menus on it exist before
        // they are destroyed.
        GameRun.ToDecorScene();
        foreach (var menu in Core.Instance.overlayCanvas.GetComponentsInChildren<OverlayMenuController>(true))
            UnityEngine.Object.Destroy(menu.gameObject);   // a title menu left open goes, as on a reset
        // A new list is copied before every flag is set to true, so a caller assigning it back
        // restores exactly what the player had seen.
        var seen = new List<bool>(SaveManager.playerData.dialogueShowed);
        for (int i = 0; i < seen.Count; i++) SaveManager.playerData.dialogueShowed[i] = true;
        Core.Instance.LoadScene(SceneID.DecorScene, null, null, true, false);
        // Waits up to 600 frames for the load to end; the assertion fails if it never does.
        Assert.True(PlayerHost.RunUntil(() => !Core.Instance.isLoadingScene, 600));
        // Closes the top window at most 20 times, and stops early once no window shows within 120
        // frames or the named one is on top.
        for (int i = 0; i < 20 && PlayerHost.RunUntil(() => Core.Instance.windowManager.currentActiveWindow != null, 120)
            && !Core.Instance.windowManager.IsWindowCurrentlyActive(until); i++)
        {
            Core.Instance.windowManager.CloseActiveWindow();
            PlayerHost.RunFrames(30);
        }
        return seen;
    }

    // Back to the title menu from a decor scene that has left it, as the settings window does.
    static OverlayMenuController MainMenu()
    {
        // The settings window's main_menu button is the way back to the title menu, and 60 frames
        // let it come up.
        OpenSettings().OnButtonClick("main_menu");
        PlayerHost.RunFrames(60);
        // The title menu is reached through the decor scene's loadingTitle object.
        return GameRun.ToDecorScene().loadingTitle.GetComponent<OverlayMenuController>();
    }

    static void CloseWindows()
    {
        // Runs 30 frames after closing so the next test starts with no window on top.
        Core.Instance.windowManager.CloseAllWindow();
        PlayerHost.RunFrames(30);
    }

    [Fact]
    public void MusicAndSoundMutesAreSavedAndGoToTheSoundManager()
    {
        WSetting setting = OpenSettings();
        setting.OnButtonClick("music");
        setting.OnButtonClick("sound");
        // One tap each mutes both, and the mute must show in the sound manager as well as in the
        // save.
        Assert.True(SoundManager.IsMusicMuted() && SoundManager.IsSFXMuted());
        Assert.True(GameRun.Saved().muteMusic && GameRun.Saved().muteSound);
        // A second tap toggles each back, so the test leaves sound on.
        setting.OnButtonClick("music");
        setting.OnButtonClick("sound");
        Assert.False(SoundManager.IsMusicMuted() || GameRun.Saved().muteSound);
        CloseWindows();
    }

    [Fact]
    public void WindowedAndPlainCursorAreSaved()
    {
        WSetting setting = OpenSettings();
        setting.OnButtonClick("full_screen");
        setting.OnButtonClick("cursor");
        Assert.False(Screen.fullScreen);
        Assert.True(GameRun.Saved().isWindowed && GameRun.Saved().disableCustomCursor);
        // Toggled back so later tests run full screen with the custom cursor.
        setting.OnButtonClick("full_screen");
        setting.OnButtonClick("cursor");
        Assert.True(Screen.fullScreen);
        CloseWindows();
    }

    [Fact]
    public void DyslexicFontReachesEveryTextAndWindowsOpenedLater()
    {
        WSetting setting = OpenSettings();
        setting.OnButtonClick("dyslexicfont");
        Assert.True(GameRun.Saved().isDyslexicFont);
        // FindObjectsOfTypeAll also returns inactive objects, so hidden texts are checked as well.
        Assert.All(Resources.FindObjectsOfTypeAll<TextMeshProUGUI>(), text => Assert.Same(Core.Instance.dyslexicFont, text.font));
        // A window opened after the switch must pick up the font too.
        Core.Instance.windowManager.ShowWindow("AllScene/WConfirmation", new WConfirmationData("title", "text", null));
        Assert.Same(Core.Instance.dyslexicFont, Window<WConfirmation>("WConfirmation").desc.font);
        // The mode is turned off directly, without going through the button.
        Settings.DyslexicMode = false;
        CloseWindows();
    }

    [Fact]
    public void DifficultyChosenInItsWindowIsSavedAndShown()
    {
        WSetting setting = OpenSettings();
        setting.OnButtonClick("difficulty");
        WDifficulty difficulty = Window<WDifficulty>("WDifficulty");
        difficulty.OnButtonClick("challenging");
        difficulty.OnButtonClick("ok");
        Window<WSetting>("WSetting");
        // Challenging is saved as level 1 and its name shows on the settings window.
        Assert.Equal(1, GameRun.Saved().difficultyLevel);
        Assert.Equal("challenging", setting.difficultyText.text);
        // Level 0 is put back for later tests.
        SaveManager.playerData.difficultyLevel = 0;
        CloseWindows();
    }

    [Fact]
    public void ResetKeepsTheDeviceSettingsAndStartsAgainAtTheDecorScene()
    {
        WSetting setting = OpenSettings();
        // Music is muted before the reset so its survival can show that device settings are kept.
        setting.OnButtonClick("music");
        SaveManager.playerData.playerName = "Before";
        setting.OnButtonClick("reset_game");
        Window<WConfirmation>("WConfirmation").OnButtonClick("yes");
        // The reset passes through InitScene before DecorScene comes back, with up to 600 frames
        // for each.
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "InitScene", 600));
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "DecorScene", 600));
        Assert.Equal("Guest", GameRun.Saved().playerName);
        Assert.True(GameRun.Saved().muteMusic);
        Assert.Equal(AlveZo.Assets.Scripts.Model.PackageList.Instance.Rows.Count, SaveManager.playerData.packageOpenCount.Count);   // a counter for each package, as at a start
        // The assignment's value, false, is what MuteMusic gets, so the save and the sound manager
        // are unmuted in one statement.
        SoundManager.MuteMusic(SaveManager.playerData.muteMusic = false);
    }

    [Fact]
    public void MainMenuComesBackAndShowsTheCreditsAndLicenses()
    {
        // Reloading leaves the title menu behind, so MainMenu can bring it back.
        List<bool> seen = ReloadDecorScene();
        OverlayMenuController menu = MainMenu();
        menu.OnButtonClicked("credits");
        Window<WCredits>("WCredits").OnButtonClick("licenses");
        // Licenses is closed through its WindowController, which leaves credits on top again.
        Window<WLicenses>("WLicenses").GetComponent<WindowController>().CloseWindow();
        Window<WCredits>("WCredits").OnButtonClick("close");
        PlayerHost.RunFrames(30);
        Assert.Null(Core.Instance.windowManager.currentActiveWindow);
        SaveManager.playerData.dialogueShowed = seen;
    }

    [Fact]
    public void NewNameIsSavedAndOfflineStartsTheGame()
    {
        List<bool> seen = ReloadDecorScene();
        OverlayMenuController menu = MainMenu();
        int level = SaveManager.playerData.currentLevelPlayed;
        // With nameChangeOffered false, play opens the rename window first.
        SaveManager.playerData.nameChangeOffered = false;
        SaveManager.playerData.currentLevelPlayed = 1;   // a player back from a level: the menu slides away
        menu.OnButtonClicked("play");
        WChangeName changeName = Window<WChangeName>("WChangeName");
        changeName.inputText.text = "Alice";
        // The handler the input field's change would reach is called after the text is set.
        changeName.OnTextChanged();
        changeName.OnButtonClick("ok");
        Assert.Equal("Alice", GameRun.Saved().playerName);
        Window<WConnectInfo>("WConnectInfo").OnButtonClicked("offline");
        PlayerHost.RunFrames(120);
        // The == test uses Unity's overload, so a destroyed title object counts as null.
        Assert.True(GameRun.ToDecorScene().loadingTitle == null);
        SaveManager.playerData.dialogueShowed = seen;
        SaveManager.playerData.currentLevelPlayed = level;
    }

    [Fact]
    public void StarsRateInTheStoreOrByMail()
    {
        int level = SaveManager.playerData.currentLevelPlayed;
        SaveManager.playerData.currentLevelPlayed = 31;   // the rating is asked for once, past level 30
        // Cleared so the scene may show the rating window again.
        SaveManager.playerData.alreadyShowReviewAppWindow = false;
        // The closing loop stops at the rating window and leaves it open.
        List<bool> seen = ReloadDecorScene("WReviewApp");
        WReviewApp review = Window<WReviewApp>("WReviewApp");
        // The second star is tapped through its TapGesture, so the rating becomes 2.
        review.stars[1].GetComponent<TapGesture>().SimulateTap(review.stars[1].gameObject, Vector2.zero);
        review.OnRateButtonClick("rate");
        // OpenedURLs[^1] is the last address the game asked to open; two stars give a mail whose
        // text carries the rating.
        Assert.StartsWith("mailto:", Application.OpenedURLs[^1]);
        Assert.Contains("Rating 2", Application.OpenedURLs[^1]);
        Assert.True(GameRun.Saved().alreadyShowReviewAppWindow);
        PlayerHost.RunFrames(30);
        // Opened by hand because the saved flag now keeps the scene from showing it; rating from
        // this new window goes to the store.
        Core.Instance.windowManager.ShowWindow("Decor/WReviewApp");
        Window<WReviewApp>("WReviewApp").OnRateButtonClick("rate");
        Assert.StartsWith("market://", Application.OpenedURLs[^1]);
        SaveManager.playerData.dialogueShowed = seen;
        SaveManager.playerData.currentLevelPlayed = level;
        CloseWindows();
    }

    [Fact]
    public void FeedbackOpensTheForm()
    {
        GameRun.ToDecorScene().feedbackButton.onClick.Invoke();
        WFeedback feedback = Window<WFeedback>("WFeedback");
        feedback.onButtonClick("fill_out_form");
        // The form's address is checked against the last URL opened.
        Assert.Equal("https://feedback.example/form", Application.OpenedURLs[^1]);
        feedback.onButtonClick("close");
        PlayerHost.RunFrames(30);
        Assert.Null(Core.Instance.windowManager.currentActiveWindow);
    }

    [Fact]
    public void ScreenshotIsSavedToAFileAndItsWindowSaysWhere()
    {
        GameRun.ToDecorScene().screenshotButton.onClick.Invoke();
        // 90 frames give the capture time to be written before its window shows.
        PlayerHost.RunFrames(90);
        WScreenshotSaved saved = Window<WScreenshotSaved>("WScreenshotSaved");
        Assert.True(File.Exists(saved.path));
        Assert.StartsWith(Core.Instance.screenshot.GetSaveFolderLocation(), saved.path);
        saved.OnButtonClick("ok");
        PlayerHost.RunFrames(30);
    }

    [Fact]
    public void ConsentDialogHoldsTheStartUntilAccepted()
    {
        var (log, _, _) = GameRun.RunHost(null, "1", "600", "press:Meldazo GDPR(Clone):Accept", "600");
        // IndexOf gives -1 for a missing line, so the title line must exist and come after the
        // press.
        Assert.True(log.IndexOf("Host: scene TitleScene") > log.IndexOf("Host: press Meldazo GDPR(Clone):Accept"));
        Assert.Contains("Host: scene DecorScene", log);
    }

    [Fact]
    public void ConfirmedExitQuitsTheGame()
    {
        var (log, exitCode, _) = GameRun.RunHost(null, "", "900", "click:settingButton", "60", "press:WSetting:OnButtonClick:exit_game", "60", "press:WConfirmExit:OnButtonClick:yes", "0");
        Assert.Contains("Host: window WConfirmExit", log);
        // No stop line means the process ended on quitting before the host could stop it.
        Assert.DoesNotContain("Host: stopped", log);
        Assert.Equal(137, exitCode);   // outside the editor the game kills its own process on quitting
    }
}
