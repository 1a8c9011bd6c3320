// The Unity player's part: gives the engine stand-in the build's scenes, loads scene 0 and runs
// frames. Usage: dotnet run --project host [-- steps], where each step is a number of frames to
// run (0: until the game quits), click:NAME, a finger's tap on the active button named NAME,
// tap:NAME, a finger's tap on the object named NAME (its TapGesture), or press:NAME:Method[:ARG],
// a tap on a control that the scene's or prefab's wiring (not here) sends to Method(ARG) of a
// component on the object named NAME (e.g. press:WPackages:OnButtonClicked:close), or
// type:NAME:TEXT, TEXT typed into the text field named NAME (OBJECT/CHILD: the child of the object
// named OBJECT). Before each step it logs the window that has come on top (a message window with
// its title | message). With no steps it runs 1800 frames.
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
        string shown = null;
        foreach (string step in args.Length > 0 ? args : new[] { "1800" })
        {
            WindowManager windows = UnityEngine.Object.FindObjectOfType<WindowManager>();
            string window = windows == null || windows.currentActiveWindow == null ? null : windows.currentActiveWindow.name;
            WInfo info = window == null ? null : windows.currentActiveWindow.GetComponentInChildren<WInfo>();
            if (window != shown) Debug.Log("Host: window " + (window ?? "closed") + (info == null ? "" : ": " + info.txtTitle.text + " | " + info.txtMessage.text));
            shown = window;
            if (step.StartsWith("click:")) Click(step.Substring(6));
            else if (step.StartsWith("tap:")) Tap(step.Substring(4));
            else if (step.StartsWith("press:")) Press(step.Substring(6).Split(':'));
            else if (step.StartsWith("type:")) Type(step.Substring(5).Split(':', 2));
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
        TouchScript.Gestures.TapGesture tap = go == null ? null : go.GetComponent<TouchScript.Gestures.TapGesture>();
        if (tap == null || !tap.SimulateTap(go, new Vector2(Screen.width / 2, Screen.height / 2))) Debug.Log("Host: nothing to tap at " + name);
        else Debug.Log("Host: tap " + name);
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
        string[] path = step[0].Split('/', 2);
        GameObject go = GameObject.Find(path[0]);
        if (go != null && path.Length > 1) go = go.transform.Find(path[1])?.gameObject;
        TMPro.TMP_Text text = go == null ? null : go.GetComponent<TMPro.TMP_Text>();
        if (text == null) Debug.Log("Host: no text field " + step[0]);
        else { Debug.Log("Host: type " + step[1] + " into " + step[0]); text.text = step[1]; }
    }
}
