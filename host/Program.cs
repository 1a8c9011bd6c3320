// The Unity player's part: gives the engine stand-in the build's scenes, loads scene 0 and runs
// frames. Usage: dotnet run --project host [-- steps], where each step is a number of frames to
// run (0: until the game quits), click:NAME, a finger's tap on the active button named NAME, or
// tap:NAME, a finger's tap on the active object named NAME (a hidden object, the background): the
// touch hits it and its tap gestures. With no steps it runs 1800 frames.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        UnityEngine.SceneManagement.SceneManager.activeSceneChanged += (from, to) => Debug.Log("Host: scene " + to.name);
        PlayerHost.SetScenes(Scenes.All());
        PlayerHost.LoadScene(0);
        foreach (string step in args.Length > 0 ? args : new[] { "1800" })
        {
            if (step.StartsWith("click:")) Click(step.Substring(6));
            else if (step.StartsWith("tap:")) Tap(step.Substring(4));
            else if (int.Parse(step) > 0) PlayerHost.RunFrames(int.Parse(step));
            else while (PlayerHost.RunFrames(60)) { }
        }
        Debug.Log("Host: stopped after " + PlayerHost.FrameCount + " frames in scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        return 0;
    }

    public static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null || !button.interactable) Debug.Log("Host: no button " + name + " to click");
        else { Debug.Log("Host: click " + name); button.onClick.Invoke(); }
    }

    public static void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) { Debug.Log("Host: nothing named " + name + " to tap"); return; }
        Debug.Log("Host: tap " + name);
        Vector2 at = Camera.main != null ? (Vector2)Camera.main.WorldToScreenPoint(go.transform.position) : Vector2.zero;
        var touch = TouchScript.TouchManagerInstance.Instance.SimulateTouchBegan(go, at);
        TouchScript.TouchManagerInstance.Instance.SimulateTouchEnded(touch);
        foreach (var gesture in go.GetComponents<TouchScript.Gestures.TapGesture>()) gesture.SimulateTap(go, at);
    }
}
