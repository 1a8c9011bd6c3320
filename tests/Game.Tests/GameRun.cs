using System;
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
            PlayerHost.SetScenes(Scenes.All());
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
}
