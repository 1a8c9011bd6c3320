using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test run keeps its save in its own folder; every test starts the game afresh from scene 0.
public static class GameRun
{
    [ModuleInitializer]
    public static void Init()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")));
    }

    public static void Start(bool newGame = true)
    {
        PlayerHost.Reset();
        if (newGame) PlayerPrefs.DeleteAll();
        PlayerHost.SetScenes(Scenes.All());
        PlayerHost.LoadScene(0);
    }
}
