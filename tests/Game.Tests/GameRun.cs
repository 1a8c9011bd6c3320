using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game keeps static state, as one run of the app does: the tests of a run share one game,
// started from scene 0 as the host starts it, with the run's own save folder.
public static class GameRun
{
    static bool started;

    [ModuleInitializer]
    public static void Init()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
        PlayerHost.SetScenes(Scenes.All());   // prefabs get their content even if a test reaches the game first
    }

    // Back at the decor scene's main menu, where a player starts each job.
    public static DecorSceneController ToDecorScene()
    {
        if (!started)
        {
            started = true;
            PlayerHost.LoadScene(0);
        }
        else if (SceneManager.GetActiveScene().name != "DecorScene")
            Singleton<Core>.Instance.LoadScene(SceneID.DecorScene, null, null, true, false);
        Assert.True(PlayerHost.RunUntil(() => SceneManager.GetActiveScene().name == "DecorScene", 3000));
        PlayerHost.RunFrames(120);
        return GameObject.FindGameObjectWithTag("GameController").GetComponent<DecorSceneController>();
    }

    // The save on disk, once the game has written it (half a second after a change).
    public static PlayerData Saved()
    {
        PlayerHost.RunFrames(60);
        return SaveManager.LoadGame();
    }

    // The host as a user runs it, in a process of its own, on the save folder given or a new one
    // (GAME_GDPR "1": where the law asks for data consent): its log, exit code and folder.
    public static (string, int, string) RunHost(string dataDir, string gdpr, params string[] steps)
    {
        var info = new ProcessStartInfo("dotnet", "Host.dll \"" + string.Join("\" \"", steps) + "\"") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true };
        dataDir ??= Path.Combine(Path.GetTempPath(), "game-host-" + Guid.NewGuid().ToString("N"));
        info.Environment["GAME_DATA_DIR"] = dataDir;
        info.Environment["GAME_GDPR"] = gdpr;
        using var host = Process.Start(info);
        string log = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return (log, host.ExitCode, dataDir);
    }
}
