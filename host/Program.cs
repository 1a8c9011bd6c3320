// The Unity player's part: gives the engine stand-in the build's scenes, loads scene 0 and runs
// frames. Usage: dotnet run --project host [-- frames]  (0 runs until the game quits).
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 1800;
        UnityEngine.SceneManagement.SceneManager.activeSceneChanged += (from, to) => Debug.Log("Host: scene " + to.name);
        PlayerHost.SetScenes(Scenes.All());
        PlayerHost.LoadScene(0);
        if (frames > 0) PlayerHost.RunFrames(frames);
        else while (PlayerHost.RunFrames(60)) { }
        Debug.Log("Host: stopped after " + PlayerHost.FrameCount + " frames in scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        return 0;
    }
}
