// The Unity player's part: gives the engine stand-in the build's scenes, loads scene 0 and runs
// frames. Usage: dotnet run --project host [-- steps], where each step is a number of frames to run
// (0: until the game quits), click:NAME, a finger's tap on the active button named NAME (or in the
// controller's field NAME), tap:NAME, a finger's tap on the object named NAME (TouchScript's touch
// on it, as the hidden-object scene follows, and the TapGesture or MetaGesture on it or above it,
// then the ReleaseGesture above it; the log gives the object's turn), turn:NAME, taps on the object
// named NAME until it stands upright (a square puzzle piece), drag:NAME, a finger dragging the
// jigsaw piece named NAME onto its place, press:NAME:Method[:ARG], a tap on a control that the
// scene's or prefab's wiring (not here) sends to Method(ARG) of a component on the object named
// NAME (e.g. press:WPackages:OnButtonClicked:close; a dialogue's button:
// press:DialogueManager:OnButtonClick:button1), type:NAME:TEXT, TEXT typed into the input field or
// text named NAME (OBJECT/CHILD: the child of the object named OBJECT), look:NAME, which logs what
// the screen shows of the objects under NAME (each one's name, sprite or text and own children with
// their images; a bar such as a level's clock, its value), level:N, which sets the saved level
// counter to N as the game's save holds it, to start at a later level of the sequence, pause or
// resume, the app sent to the background and back, or time:UTC, the network time server answering
// with that time (e.g. time:2030-01-01T09:00; offline here nothing answers). A step "-" reads the
// next steps from standard input, one a line, as they are typed, so a player can answer what the
// log shows. Before each step it logs the window that has come on top (a message window with its
// title | message) and the dialogue line that has come up (with its button's label when it has
// one), after it the links the game opened. With no steps it runs 1800 frames.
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
        string shown = null, spoken = null;
        int opened = 0;
        var steps = new System.Collections.Generic.List<string>(args.Length > 0 ? args : new[] { "1800" });
        for (int i = 0; i < steps.Count; i++)
        {
            string step = steps[i];
            if (step == "-" && Console.ReadLine() is string line) steps.InsertRange(i + 1, new[] { line.Trim(), "-" });
            if (step == "-" || step == "") continue;
            WindowManager windows = UnityEngine.Object.FindObjectOfType<WindowManager>();
            string window = windows == null || windows.currentActiveWindow == null ? null : windows.currentActiveWindow.name;
            WInfo info = window == null ? null : windows.currentActiveWindow.GetComponentInChildren<WInfo>();
            if (window != shown) Debug.Log("Host: window " + (window ?? "closed") + (info == null ? "" : ": " + info.txtTitle.text + " | " + info.txtMessage.text));
            shown = window;
            DialogueManager talk = UnityEngine.Object.FindObjectOfType<DialogueManager>();
            string said = talk != null && talk.transform.Find("Container").gameObject.activeSelf ? talk.textboxText.text + (talk.firstButton.gameObject.activeSelf ? " [" + talk.firstButtonText.text + "]" : "") : null;
            if (said != null && said != spoken) Debug.Log("Host: dialogue " + said);
            spoken = said;
            // As in the player, a handler's exception is logged and play goes on.
            try {
            if (step.StartsWith("click:")) Click(step.Substring(6));
            else if (step.StartsWith("tap:")) Tap(step.Substring(4));
            else if (step.StartsWith("look:")) Look(step.Substring(5));
            else if (step.StartsWith("turn:")) { for (int k = 0; k < 3 && Turn(step.Substring(5)) != 0; k++) Tap(step.Substring(5)); }
            else if (step.StartsWith("drag:")) Drag(step.Substring(5));
            else if (step.StartsWith("level:")) { SaveManager.playerData.currentLevelPlayed = int.Parse(step.Substring(6)); SaveManager.SaveGame(); }
            else if (step.StartsWith("press:")) Press(step.Substring(6).Split(':'));
            else if (step == "pause" || step == "resume") PlayerHost.Pause(step == "pause");
            else if (step.StartsWith("time:")) ServerTime(DateTime.Parse(step.Substring(5), System.Globalization.CultureInfo.InvariantCulture));
            else if (step.StartsWith("type:")) Type(step.Substring(5).Split(':', 2));
            else if (int.Parse(step) > 0) PlayerHost.RunFrames(int.Parse(step));
            else while (PlayerHost.RunFrames(60)) { }
            } catch (Exception e) { Debug.LogException(e is System.Reflection.TargetInvocationException ? e.InnerException : e); }
            for (; opened < Application.OpenedURLs.Count; opened++) Debug.Log("Host: opened " + Application.OpenedURLs[opened]);
        }
        Debug.Log("Host: stopped after " + PlayerHost.FrameCount + " frames in scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        return 0;
    }

    public static void Click(string name)
    {
        GameObject go = GameObject.Find(name) ?? Held(name);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null || !button.interactable) Debug.Log("Host: no button " + name + " to click");
        else { Debug.Log("Host: click " + name); button.onClick.Invoke(); }
    }

    // A shown button that the scene's controller holds, by its field's name (click:questButton is
    // the "Daily Quest Button").
    static GameObject Held(string name)
    {
        GameObject controller = GameObject.FindWithTag("GameController");
        foreach (MonoBehaviour c in controller == null ? new MonoBehaviour[0] : controller.GetComponents<MonoBehaviour>())
            if (c.GetType().GetField(name)?.GetValue(c) is Component held && held.gameObject.activeInHierarchy) return held.gameObject;
        return null;
    }

    public static void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) { Debug.Log("Host: nothing to tap at " + name); return; }
        Vector2 at = Camera.main.WorldToScreenPoint(go.transform.position);
        TouchScript.TouchManagerInstance.Instance.SimulateTouchEnded(TouchScript.TouchManagerInstance.Instance.SimulateTouchBegan(go, at));
        bool tapped = false, released = false;
        for (Transform t = go.transform; t != null; t = t.parent)
            foreach (TouchScript.Gestures.Gesture gesture in t.GetComponents<TouchScript.Gestures.Gesture>())
            {
                if (!tapped && gesture is TouchScript.Gestures.MetaGesture meta && meta.SimulateTouchBegan(go, at) is TouchScript.TouchPoint touch) { meta.SimulateTouchEnded(touch); tapped = true; }
                else if (!tapped && gesture is TouchScript.Gestures.TapGesture tap) tapped = tap.SimulateTap(go, at);
                else if (!released && gesture is TouchScript.Gestures.ReleaseGesture release) released = release.SimulateRelease(go, at);
            }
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

    public static void Look(string name)
    {
        GameObject go = GameObject.Find(name);
        var seen = new System.Collections.Generic.List<string>();
        foreach (Transform child in go == null ? new Transform[0] : (System.Collections.IEnumerable)go.transform)
        {
            SpriteRenderer shown = child.GetComponent<SpriteRenderer>();
            string look = child.name + (shown != null && shown.sprite != null ? "=" + shown.sprite.name : "")
                + (child.GetComponents<TMPro.TMP_Text>() is [TMPro.TMP_Text text] ? " '" + text.text + "'" : "");
            foreach (Transform part in child) look += "+" + part.name + (part.GetComponents<Image>() is [Image image] && image.sprite != null ? "=" + image.sprite.name : "");
            seen.Add(look);
        }
        Debug.Log("Host: look " + name + ": " + string.Join(" ", seen) + (go != null && go.GetComponents<Slider>() is [Slider bar] ? " (bar " + bar.value + ")" : ""));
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

    // What the game's time server fetch does when the server answers.
    public static void ServerTime(DateTime utc)
    {
        TimeManager time = Core.Instance.timeManager;
        time.serverTime = utc;
        time.serverStatus = ServerTimeStatus.Available;
        time.willSetLoginInfo = true;
        Debug.Log("Host: server time " + utc.ToString("u"));
    }

    public static void Type(params string[] step)
    {
        string[] path = step[0].Split('/', 2);
        GameObject go = GameObject.Find(path[0]);
        if (go != null && path.Length > 1) go = go.transform.Find(path[1])?.gameObject;
        TMPro.TMP_Text text = go == null ? null : go.GetComponent<TMPro.TMP_Text>();
        TMPro.TMP_InputField field = go == null || text != null ? null : go.GetComponent<TMPro.TMP_InputField>();
        if (text == null && field == null) Debug.Log("Host: no input field " + step[0]);
        else { Debug.Log("Host: type " + step[1] + " into " + step[0]); if (text != null) text.text = step[1]; else field.text = step[1]; }
    }
}
