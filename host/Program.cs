// The Unity player's part: gives the engine stand-in the build's scenes, loads scene 0 and runs
// frames. Usage: dotnet run --project host [-- steps], where each step is a number of frames to
// run (0: until the game quits), click:NAME, a finger's tap on the active button named NAME,
// tap:NAME, a finger's tap on the object named NAME (TouchScript's touch on it, as the hidden-object
// scene follows, its TapGesture or the one above it, then the ReleaseGesture above it; the log gives
// the object's turn), turn:NAME, taps on the object named NAME until it stands upright (a square
// puzzle piece), drag:NAME, a finger dragging the jigsaw piece named NAME onto its place, level:N,
// the saved level counter set to N as the game's save holds it (to start at a later level of the
// sequence), press:NAME:Method[:ARG],
// a tap on a control that the scene's or prefab's wiring (not here) sends to Method(ARG) of a
// component on the object named NAME (e.g. press:WPackages:OnButtonClicked:close), or
// type:NAME:TEXT, TEXT typed into the input field named NAME. Before each step it logs the window
// that has come on top and the tutorial dialogue's line, after it the links the game opened. With
// no steps it runs 1800 frames.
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
        string shown = null, said = null;
        int opened = 0;
        foreach (string step in args.Length > 0 ? args : new[] { "1800" })
        {
            WindowManager windows = UnityEngine.Object.FindObjectOfType<WindowManager>();
            string window = windows == null || windows.currentActiveWindow == null ? null : windows.currentActiveWindow.name;
            if (window != shown) Debug.Log("Host: window " + (window ?? "closed"));
            shown = window;
            DialogueManager dialogue = UnityEngine.Object.FindObjectOfType<DialogueManager>();
            string line = dialogue == null || !dialogue.IsShowing ? null : dialogue.textboxText.text;
            if (line != said) Debug.Log("Host: dialogue " + (line ?? "closed"));
            said = line;
            if (step.StartsWith("click:")) Click(step.Substring(6));
            else if (step.StartsWith("tap:")) Tap(step.Substring(4));
            else if (step.StartsWith("turn:")) { for (int i = 0; i < 3 && Turn(step.Substring(5)) != 0; i++) Tap(step.Substring(5)); }
            else if (step.StartsWith("drag:")) Drag(step.Substring(5));
            else if (step.StartsWith("level:")) { SaveManager.playerData.currentLevelPlayed = int.Parse(step.Substring(6)); SaveManager.SaveGame(); }
            else if (step.StartsWith("press:")) Press(step.Substring(6).Split(':'));
            else if (step.StartsWith("type:")) Type(step.Substring(5).Split(':', 2));
            else if (int.Parse(step) > 0) PlayerHost.RunFrames(int.Parse(step));
            else while (PlayerHost.RunFrames(60)) { }
            for (; opened < Application.OpenedURLs.Count; opened++) Debug.Log("Host: opened " + Application.OpenedURLs[opened]);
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
        if (go == null) { Debug.Log("Host: nothing to tap at " + name); return; }
        Vector2 at = Camera.main.WorldToScreenPoint(go.transform.position);
        TouchScript.TouchManagerInstance.Instance.SimulateTouchEnded(TouchScript.TouchManagerInstance.Instance.SimulateTouchBegan(go, at));
        TouchScript.Gestures.TapGesture tap = go.GetComponent<TouchScript.Gestures.TapGesture>() ?? go.GetComponentInParent<TouchScript.Gestures.TapGesture>();
        if (tap != null) tap.SimulateTap(go, at);
        go.GetComponentInParent<TouchScript.Gestures.ReleaseGesture>()?.SimulateRelease(go, at);
        Debug.Log("Host: tap " + name + " (turned " + Turn(name) + ")");
    }

    static int Turn(string name)
    {
        GameObject go = GameObject.Find(name);
        return go == null ? 0 : (int)Math.Round(go.transform.eulerAngles.z) % 360;
    }

    public static void Drag(string name)
    {
        GameObject go = GameObject.Find(name);
        Elvevan.Puzzles.JigsawPuzzle puzzle = go == null ? null : go.GetComponentInParent<Elvevan.Puzzles.JigsawPuzzle>();
        if (puzzle == null) { Debug.Log("Host: nothing to drag at " + name); return; }
        puzzle.BeginDrag(go);
        puzzle.Drag(puzzle.GetHomePosition(go));
        puzzle.Drop();
        Debug.Log("Host: drag " + name + " (" + puzzle.piecesPlaced + "/" + puzzle.pieceCount + " placed)");
    }

    public static void Press(params string[] step)
    {
        GameObject go = GameObject.Find(step[0]);
        foreach (MonoBehaviour c in go == null ? new MonoBehaviour[0] : go.GetComponents<MonoBehaviour>())
            foreach (System.Reflection.MethodInfo m in c.GetType().GetMethods())
                if (m.Name == step[1] && m.GetParameters().Length == step.Length - 2)
                {
                    Debug.Log("Host: press " + string.Join(":", step));
                    m.Invoke(c, step.Length == 2 ? null : new[] { Convert.ChangeType(step[2], m.GetParameters()[0].ParameterType) });
                    return;
                }
        Debug.Log("Host: nothing to press " + string.Join(":", step));
    }

    public static void Type(params string[] step)
    {
        GameObject go = GameObject.Find(step[0]);
        TMPro.TMP_InputField field = go == null ? null : go.GetComponent<TMPro.TMP_InputField>();
        if (field == null) Debug.Log("Host: no input field " + step[0]);
        else { Debug.Log("Host: type " + step[1] + " into " + step[0]); field.text = step[1]; }
    }
}
