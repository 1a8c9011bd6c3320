/*
 * Plays a staged reveal of a multi-line TextMeshPro summary. StartAnimation captures the text's
 * layout and colors, then AnimateAlphaToUpText walks the lines: most fade up from below in an
 * overlapping stagger, and wait lines run AnimateMoveTextCount. That coroutine rewrites the whole
 * text each frame while a money value counts between two numbers and particles fly toward it. The
 * coroutines share the cached textInfo, lineInfos, colors and the data list, so StartAnimation
 * must run first. ForceStopAnim and StopParticle cut the sequence short.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using DG.Tweening;
using EZObjectPools;
using UnityEngine.SceneManagement;

// Simple wrapper for the inrich tag text mesh pro when on complete level happen

public class LevelCompleteTextAnim : MonoBehaviour {

    /// <summary>
    /// Holds the most recently spawned particle system; each runParticleSystem call overwrites it,
    /// so StopParticle can only stop the latest one.
    /// </summary>
    private ParticleSystem foundPS;
    /// <summary>
    /// Supplies particle objects; runParticleSystem does nothing when it yields no object.
    /// </summary>
    public EZObjectPool foundParticlePool;
    // Reference to the Text component.
    private TextMeshProUGUI m_Text;

    // Reference to the TMP_TextInfo of the Text Component.
    private TMP_TextInfo textInfo;

    // Reference to the TMP_LineInfo Array of the Text Component.
    private TMP_LineInfo[] lineInfos;

    /// <summary>
    /// Raised at the end of AnimateAlphaToUpText once every started line has finished;
    /// ForceStopAnim does not raise it.
    /// </summary>
    public delegate void OnLevelCompleteAnimationCompletedHandler();
    public OnLevelCompleteAnimationCompletedHandler LevelCompleteAnimationCompleted;

    /// <summary>
    /// Defaults to white with zero alpha, but StartAnimation replaces both colors with values taken
    /// from the text's own color.
    /// </summary>
    private Color32 startColor = new Color32(255, 255, 255, 0);
    private Color32 targetColor = new Color32(255, 255, 255, 255);

    /// <summary>
    /// World position of the text, captured in StartAnimation; particle targets are character
    /// positions divided by 100 plus this point.
    /// </summary>
    private Vector2 textPosition;

    /// <summary>
    /// One entry per rendered line, in line-index order; AnimateMoveTextCount rebuilds the text
    /// from it, so entry i must match line i of the text. The default pairs left-aligned labels
    /// with right-aligned values and is replaced by StartAnimation's textArr.
    /// </summary>
    private List<string> data = new List<string>() {
        "<align=left>Customers Served" + "<line-height=1>", "<align=right>10" + "<line-height=1em>",
        "<align=left>Money Earned" + "<line-height=1>", "<align=right>" + "<sprite name=money>50" + "<line-height=1em>",
        "<align=left>Time Bonus"+ "<line-height=1>", "<align=right>" + "<sprite name=money>50" + "<line-height=1em>",
        "<align=left>Sub Total" + "<line-height=1>", "<align=right>" + "<sprite name=money>50" + "<line-height=1em>",
        "<align=left>Loose coins"+ "<line-height=1>", "<align=right>" + "<sprite name=money>50" + "<line-height=1em>",
        "<align=left>Elvevan Logo" + "<line-height=1>", "<align=right>" + "<sprite name=money>50" + "<line-height=1em>",
        string.Empty, "---------------------------", "<align=left>Total" + "<line-height=1>",
        "<align=right>" + "<sprite name=money>50" + "<line-height=1em>"
    };
    /// <summary>
    /// Line indices that run the counting animation instead of a plain fade; null means every
    /// visible line just fades.
    /// </summary>
    private List<int> idxLineForWait;
    private Dictionary<int, Vector2> fromToValue;

    private Slider slider;

    [SerializeField]
    private Vector2 timerStartPosition;
    [SerializeField]
    private Vector2 timerEndPosition;

    void Awake()
    {
        // Cached once; every other method assumes this object carries a TextMeshProUGUI.
        m_Text = gameObject.GetComponent<TextMeshProUGUI>();
       
    }
    void Start()
    {
        // Clears the skip flag so particles and the slider move to the overlay canvas work until
        // StopParticle sets it.
        skipped = false;
    }

    void Update()
    {
        
        
    }

    /// <summary>
    /// The text must already hold its content, because the line layout is read from the current
    /// mesh, and textArr must list the same lines so the counting rebuilds line up with it.
    /// </summary>
    public void StartAnimation(List<string> textArr, List<int> idxLineForWait = null, Dictionary<int, Vector2> fromToValue = null, Slider slider = null)
    {
        data = textArr;
        this.idxLineForWait = idxLineForWait;
        this.fromToValue = fromToValue;
        this.slider = slider;

        // Reset so that without a slider both positions are the origin.
        timerEndPosition = new Vector2();
        timerStartPosition = new Vector2();
        if (slider != null)
        {
            RectTransform tmpSliderRect = slider.GetComponent<RectTransform>();
            // Example: a slider at x = 3 with sizeDelta.x = 400 gives end x = 3 - 400 / 200 = 1.
            timerEndPosition = slider.transform.position - new Vector3(tmpSliderRect.sizeDelta.x / 200f, 0f);
            // Places the start along the width by the slider's value: with end x = 1 and width
            // 400, a value of 0.75 gives start x = 1 + 4 × 0.75 = 4.
            timerStartPosition = Vector2.Lerp(timerEndPosition, timerEndPosition + new Vector2(tmpSliderRect.sizeDelta.x / 100, 0f), slider.normalizedValue);
        }

        // targetColor keeps the text's RGB but has full alpha, since converting the summed Color
        // to Color32 clamps alpha to 255.
        startColor = m_Text.color;
        targetColor = m_Text.color + new Color(0, 0, 0, 1);

        m_Text.color = startColor;
        // Rebuilds the mesh so textInfo holds current lines and vertices; autosizing is then
        // turned off so later text rewrites do not rescale the layout the animations depend on.
        m_Text.ForceMeshUpdate();
        m_Text.enableAutoSizing = false;
        textPosition = m_Text.transform.position;


        // Get reference to TMP_TextInfo.
        textInfo = m_Text.textInfo;
        // Shared by all coroutines; AnimateMoveTextCount reassigns both after it rewrites the
        // text.
        lineInfos = textInfo.lineInfo;
        
        StartCoroutine(AnimateAlphaToUpText());
    }

    /// <summary>
    /// Abandons every running coroutine and shows the text fully opaque at its autosized layout.
    /// </summary>
    public void ForceStopAnim()
    {
        StopAllCoroutines();
        m_Text.color = targetColor;

        m_Text.enableAutoSizing = true;
        // Regenerating the mesh discards vertex offsets and colors left by interrupted animations
        // before the data is pushed.
        m_Text.ForceMeshUpdate();
        
        m_Text.UpdateVertexData(TMP_VertexDataUpdateFlags.All);

        if (slider != null)
        {
            // Moves the slider to the object tagged UICanvas, undoing the move to the overlay
            // canvas made during the line-5 count.
            slider.transform.SetParent(GameObject.FindGameObjectWithTag("UICanvas").transform);
            slider.normalizedValue = 0f;
        }
        
    }

    /// <summary>
    /// Waits a frame so the mesh is built, then reveals lines top to bottom; plain fades move on
    /// after 0.2 s so they overlap, while counts block until done.
    /// </summary>
    IEnumerator AnimateAlphaToUpText()
    {
        yield return null;
        // Captured once, but lineInfos is re-read each iteration, so lines after a count use the
        // layout of the rebuilt text.
        int lineCount = textInfo.lineCount;
        int taskFinished = 0;
        int taskStarted = 0;

        for (int i = 0; i < lineCount; i++)
        {
            TMP_LineInfo lineInfo = lineInfos[i];

            // Just check if the line is visible
            if (lineInfo.visibleCharacterCount > 0)
            {
                bool needWait = false;
                if (idxLineForWait != null)
                {
                    if (idxLineForWait.IndexOf(i) > -1)
                        needWait = true;
                }
                else
                {
                    needWait = false;
                }

                // Wait lines weigh 2, so every path that completes one below must also add 2.
                taskStarted += needWait ? 2 : 1;

                if (needWait)
                {
                    if (i == 5 && fromToValue[i].y <= 0)
                    {
                        StartCoroutine(AnimateTextPerLine(lineInfo, () => {
                            taskFinished += 2;
                        }));
                        yield return new WaitForSeconds(0.2f);
                    }
                    else
                    {
                        // Yielding on the started coroutine waits for the count to finish, so no
                        // later line is revealed during it.
                        yield return StartCoroutine(AnimateMoveTextCount(i, fromToValue[i].x, fromToValue[i].y));
                        taskFinished += 2;
                    }
                }
                else
                {
                    StartCoroutine(AnimateTextPerLine(lineInfo, () => {
                        taskFinished += 1;
                    }));

                    yield return new WaitForSeconds(0.2f);
                }
            }
        }

        // Each plain line adds 1 and each wait line adds 2. The completion event fires only once
        // the sum reaches the total expected from the lines that were started.
        while (taskFinished < taskStarted)
        {
            yield return null;
        }

        
        // Leaves the text opaque with autosizing back on, the same end state ForceStopAnim sets.
        m_Text.color = targetColor;
        m_Text.enableAutoSizing = true;

        if (LevelCompleteAnimationCompleted != null)
            LevelCompleteAnimationCompleted.Invoke();

        yield return null;
    }

    private bool skipped;
    /// <summary>
    /// Slides each visible character of one line up 50 units into place over 0.25 s while fading it
    /// from startColor, then calls completeAction. Several can run at once on different lines
    /// because each writes only its own line's vertices.
    /// </summary>
    IEnumerator AnimateTextPerLine(TMP_LineInfo lineInfo, Action completeAction = null)
    {
        SoundManager.PlaySFX(SoundManager.Load("levelcomplete_text_show"));

        int materialCount = textInfo.materialCount;

        int firstIndex = lineInfo.firstCharacterIndex;
        int lastIndex = lineInfo.lastCharacterIndex;

        // Setup Fade Timer
        float startTime = Time.time;
        float duration = 0.25f;
        float t = 0;

        // The vertex and color arrays taken below are the mesh's own arrays, so writes change the
        // mesh directly; only baseVertexPosition and vertexFromPosition are copies.
        Vector3[][] temp_VertexBuffers = new Vector3[materialCount][];
        // Copy of the resting layout, the end point of the slide.
        Vector3[][] baseVertexPosition = new Vector3[materialCount][];
        Vector3[][] vertexFromPosition = new Vector3[materialCount][];
        for (int i = 0; i < materialCount; i++)
        {
            // get the temporary vertices buffer
            temp_VertexBuffers[i] = textInfo.meshInfo[i].vertices;
            // get the base vertex info from the mesh material
            baseVertexPosition[i] = (Vector3[])textInfo.meshInfo[i].vertices.Clone();
        }

        // Lowers in place: source and destination are the same array here.
        for (int i = firstIndex; i <= lastIndex; i++)
        {
            // take each of the needed information from each character info
            if (!textInfo.characterInfo[i].isVisible)
                continue;

            // fix vertices position
            int materialIndex = textInfo.characterInfo[i].materialReferenceIndex;
            int vertexIndex = textInfo.characterInfo[i].vertexIndex;
            
            // set starting y offset for animation from
            float fromYPosition = -50f;
            Vector3[] sourceVertices = textInfo.meshInfo[materialIndex].vertices;

            // Offset mode also sets z to 0.
            setVertexPosition(temp_VertexBuffers[materialIndex], vertexIndex, sourceVertices, null, false, fromYPosition);
            
        }

        // get from position after change
        for (int i = 0; i < materialCount; i++)
        {
            // Snapshot of the lowered positions, the start point of the slide.
            vertexFromPosition[i] = (Vector3[])temp_VertexBuffers[i].Clone();
        }



        Color32[][] newVertexColors = new Color32[materialCount][];
        for (int i = 0; i < materialCount; i++)
        {
            newVertexColors[i] = textInfo.meshInfo[i].colors32;
        }

        // Pushes the lowered line before the first frame of motion.
        m_Text.UpdateVertexData(TMP_VertexDataUpdateFlags.All);


        yield return null;

        while (t < 1f)
        {
            // t can pass 1 on the last frame; Vector3.Lerp and Color32.Lerp clamp, so the line
            // lands exactly on its base positions and target color. Example: 0.125 s in, t = 0.5
            // and characters sit 25 units low, halfway to the target alpha.
            t = (Time.time - startTime) / duration;
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                // take each of the needed information from each character info
                if (!textInfo.characterInfo[i].isVisible)
                    continue;

                // fix vertices position
                int materialIndex = textInfo.characterInfo[i].materialReferenceIndex;
                int vertexIndex = textInfo.characterInfo[i].vertexIndex;

                // set new position / animation
                Vector3[] sourceVertices = vertexFromPosition[materialIndex];
                Vector3[] targetVertices = baseVertexPosition[materialIndex];

                // After moving, sprites fade toward white rather than the text color so their
                // images are not tinted.
                setVertexPosition(temp_VertexBuffers[materialIndex], vertexIndex, sourceVertices, targetVertices, true, t);
                // fix alpha one by one
                if (textInfo.characterInfo[i].elementType == TMP_TextElementType.Sprite)
                    setVertexColor(newVertexColors[materialIndex], vertexIndex, Color32.Lerp(startColor, Color.white, t));
                else
                    setVertexColor(newVertexColors[materialIndex], vertexIndex, Color32.Lerp(startColor, targetColor, t));
            }
            m_Text.UpdateVertexData(TMP_VertexDataUpdateFlags.All);
            yield return null;
        }
        
        if (completeAction != null)
            completeAction.Invoke();

        yield return null;
    }

    /// <summary>
    /// Fades in line lineIdx, then for one second rewrites the text each frame so that line shows a
    /// value counting from from to to, spawning particles that fly to its right end, then writes
    /// the final text and restores vertex colors.
    /// </summary>
    IEnumerator AnimateMoveTextCount(int lineIdx, float from, float to)
    {
        SoundManager.PlaySFX(SoundManager.Load("levelcomplete_convert_time"));

        TMP_LineInfo lineInfo = lineInfos[lineIdx];
        
        yield return StartCoroutine(AnimateTextPerLine(lineInfo));
        m_Text.color = targetColor;

        int firstIndex = lineInfo.firstCharacterIndex;
        int lastIndex = lineInfo.lastCharacterIndex;


        // Setup Fade Timer
        float startTime = Time.time;
        float duration = 1f;
        float t = 0;

        float currentTimerValue = 0f;
        int materialCount = textInfo.materialCount;

        TMP_CharacterInfo characterInfo = textInfo.characterInfo[lastIndex];
        Vector2 targetPosition = new Vector2();
        Vector2 midPosition = new Vector2();

        // The right edge's midpoint of the line's last character, divided by 100 and offset by the
        // text position, is the particle target.
        targetPosition = (characterInfo.topRight + characterInfo.bottomRight) / 2 / 100f;
        targetPosition += textPosition;


        if (lineIdx == 5 && slider != null)
        {
            if (!skipped)
                slider.transform.SetParent(Singleton<Core>.Instance.overlayCanvas.transform);
            currentTimerValue = slider.normalizedValue;
        }

        // Particle source lines chosen by active scene: HiddenObjectScene uses 7, 9 and 11,
        // Match3Scene 7 and 9, any other scene 7. The rebuilds also show these lines with
        // fromToValue.x.
        int[][] toTween = new int[3][];
        toTween[0] = new int[3] { 7, 9, 11 };
        toTween[1] = new int[2] { 7, 9 };
        toTween[2] = new int[1] { 7 };

        int[] tmpLine = new int[0];

        if (SceneManager.GetActiveScene().name == "HiddenObjectScene")
            tmpLine = toTween[0];
        else if (SceneManager.GetActiveScene().name == "Match3Scene")
            tmpLine = toTween[1];
        else
            tmpLine = toTween[2];

        // Runs once per frame for about one second.
        while (t < 1f)
        {
            t = (Time.time - startTime) / duration;

            // Only these counted lines spawn particles, and they spawn on every frame of the
            // count.
            if (lineIdx == 5 || lineIdx == 14 || lineIdx == 13 || lineIdx == 11)
            {
                
                Vector2 fromPosition = new Vector2();
                if (lineIdx == 5)
                {
                    fromPosition = Vector2.Lerp(timerStartPosition, timerEndPosition, t);
                    midPosition = Vector2.Lerp(fromPosition, targetPosition, 0.5f) + new Vector2(2f, 0f);
                    runParticleSystem(fromPosition, new Vector3[] { fromPosition, midPosition, targetPosition }, numParticle: 20, maxRandom: 0.5f);
                }
                else
                {
                    for (int i = 0; i < tmpLine.Length; i++)
                    {
                        // Source lines whose starting value is zero or less emit nothing.
                        if (fromToValue[tmpLine[i]].x <= 0f)
                            continue;
                        characterInfo = textInfo.characterInfo[lineInfos[tmpLine[i]].lastCharacterIndex];
                        fromPosition = (characterInfo.topRight + characterInfo.bottomRight) / 2 / 100f;
                        fromPosition += textPosition;
                        midPosition = Vector2.Lerp(fromPosition, targetPosition, 0.5f) + new Vector2(0.25f, 0f);
                        runParticleSystem(fromPosition, new Vector3[] { fromPosition, midPosition, targetPosition }, numParticle: 4, maxRandom: 0.15f);
                    }
                }

                // Drains the slider to 0 in step with the count.
                if (lineIdx == 5 && slider != null)
                    slider.normalizedValue = Mathf.Lerp(currentTimerValue, 0f, t);
            }

            // set text to moving count
            m_Text.text = string.Empty;

            // Lines before 5 come from data, then the counted value, then blank placeholders
            // instead of later entries. With the 16-entry default list, i takes 6, 8 and 10,
            // giving six placeholder lines, then two more, and a third unless the last wait index
            // is 14.
            if (lineIdx == 5)
            {
                for (int i = 0; i < lineIdx; i++)
                {
                    m_Text.text += data[i] + "\n";
                }

                m_Text.text += "<align=right>" + "<sprite name=money>" + Utilities.AddCommas(Mathf.Lerp(from, to, t)) + "<line-height=1em>";
                for (int i = lineIdx + 1; i < data.Count - 4; i += 2)
                {
                    m_Text.text += "\n<align=left> <line-height=1>" + "\n<align=right> <line-height=1em>";
                }
                m_Text.text += "\n<align=left> <line-height=1em>" + "\n<align=right> <line-height=1em>";
                if (idxLineForWait[idxLineForWait.Count - 1] != 14)
                    m_Text.text += "\n<align=right> <line-height=1em>";
            }
            else
            {
                int idx = 0;
                if (tmpLine.Length > 0)
                {
                    for (int i = 0; i < tmpLine.Length; i++)
                    {
                        for (int j = idx; j < tmpLine[i]; j++)
                        {
                            if (Array.IndexOf(tmpLine, j) > -1 || (j == 5 && fromToValue.ContainsKey(j)))
                            {
                                m_Text.text += "<align=right>" + "<sprite name=money>" + Utilities.AddCommas(fromToValue[j].y) + "<line-height=1em>\n";
                            }
                            else
                            {
                                m_Text.text += data[j] + "\n";
                            }
                        }

                        m_Text.text += "<align=right>" + "<sprite name=money>" + Utilities.AddCommas(fromToValue[tmpLine[i]].x) +
                                         "<line-height=1em>\n";

                        idx = tmpLine[i] + 1;
                    }

                    for (int i = idx; i < lineIdx; i++)
                    {
                        m_Text.text += data[i] + "\n";
                    }

                    m_Text.text += "<align=right>" + "<sprite name=money>" + Utilities.AddCommas(Mathf.Lerp(from, to, t)) +
                                     "<line-height=1em>";
                }
            }

            yield return null;
        }

        // Hands the slider back to the UICanvas-tagged object once counting ends, even when
        // skipping kept it from being lifted.
        if (lineIdx == 5 && slider != null)
            slider.transform.SetParent(GameObject.FindGameObjectWithTag("UICanvas").transform);

        m_Text.text = string.Empty;
        for (int i = 0; i < lineIdx; i++)
        {
            if (i == 5 && fromToValue.ContainsKey(i))
                m_Text.text += "<align=right>" + "<sprite name=money>" + Utilities.AddCommas(fromToValue[i].y) + "<line-height=1em>\n";
            else if (Array.IndexOf(tmpLine, i) > -1)
                m_Text.text += "<align=right>" + "<sprite name=money>" + Utilities.AddCommas(fromToValue[i].x) + "<line-height=1em>\n";
            else
                m_Text.text += data[i] + "\n";
        }
        m_Text.text += "<align=right>" + "<sprite name=money>" + Utilities.AddCommas(to) + "<line-height=1em>";
        for (int i = lineIdx + 1; i < data.Count; i++)
        {
            if (Array.IndexOf(tmpLine, i) > -1 || i == 5 || lineIdx == 14 || lineIdx == 13 || lineIdx == 11)
                m_Text.text += "\n<align=right>" + "<sprite name=money>" + Utilities.AddCommas(fromToValue[i].x) + "<line-height=1em>";
            else
                m_Text.text += "\n" + data[i];
        }

        // Resets the whole text to startColor and rebuilds, so lines after lineIdx stay hidden
        // until the main loop fades them in.
        m_Text.color = startColor;
        m_Text.ForceMeshUpdate();

        // refresh vertextcolor
        materialCount = textInfo.materialCount;
        // Every character up to the end of lineIdx then gets its final color again, making the
        // already-revealed lines opaque.
        Color32[][] newVertexColors = new Color32[materialCount][];
        for (int i = 0; i < materialCount; i++)
        {
            newVertexColors[i] = textInfo.meshInfo[i].colors32;
        }

        // The main loop reads this refreshed layout for the remaining lines.
        textInfo = m_Text.textInfo;
        lineInfos = textInfo.lineInfo;
        lastIndex = lineInfos[lineIdx].lastCharacterIndex;

        for (int i = 0; i <= lastIndex; i++)
        {
            int materialIndex = textInfo.characterInfo[i].materialReferenceIndex;
            int vertexIndex = textInfo.characterInfo[i].vertexIndex;

            // fix alpha one by one
            if (textInfo.characterInfo[i].elementType == TMP_TextElementType.Sprite)
                setVertexColor(newVertexColors[materialIndex], vertexIndex, Color.white);
            else
                setVertexColor(newVertexColors[materialIndex], vertexIndex, targetColor);
        }

        m_Text.UpdateVertexData(TMP_VertexDataUpdateFlags.All);
        yield return null;
    }

    /// <summary>
    /// Each TMP character quad has four vertices starting at vertexIndex, so all four take the same
    /// color.
    /// </summary>
    void setVertexColor(Color32[] vertextColor, int vertexIndex, Color32 targetColor)
    {
        // Set all 4 vertex colors
        for (int i = 0; i < 4; i++)
        {
            vertextColor[vertexIndex + i] = targetColor;
        }
    }

    /// <summary>
    /// With usingLerp false, copies the quad's four vertices from fromPosition raised by value on
    /// y, with z set to 0 and toPosition unused; with it true, lerps between the two arrays by
    /// value.
    /// </summary>
    void setVertexPosition(Vector3[] vertextPosition, int vertexIndex, Vector3[] fromPosition, Vector3[] toPosition, bool usingLerp, float value)
    {
        // set vertex for text animate
        for (int i = 0; i < 4; i++)
        {
            if (!usingLerp)
            {
                // set starting y offset animation
                vertextPosition[vertexIndex + i] = new Vector3(fromPosition[vertexIndex + i].x, fromPosition[vertexIndex + i].y + value, 0);
            }
            else
            {
                // animation condition
                vertextPosition[vertexIndex + i] = Vector3.Lerp(fromPosition[vertexIndex + i], toPosition[vertexIndex + i], value);
            }
        }
    }

    /// <summary>
    /// Places one pooled particle object at fromPosition and tweens it along path over a random 0.1
    /// s to maxRandom, then stops and deactivates it. Does nothing after StopParticle or when the
    /// pool gives no object.
    /// </summary>
    void runParticleSystem(Vector3 fromPosition, Vector3[] path, int numParticle = 20, float maxRandom = 0.5f)
    {
        if (skipped)
            return;

        GameObject tmpParObj = null;
        if (!foundParticlePool.TryGetNextObject(fromPosition, Quaternion.identity, out tmpParObj) || tmpParObj == null)
            return;

        foundPS = tmpParObj.GetComponent<ParticleSystem>();
        // Draws on the Overlay Canvas sorting layer at order 1.
        foundPS.GetComponent<Renderer>().sortingLayerName = "Overlay Canvas";
        foundPS.GetComponent<Renderer>().sortingOrder = 1;
        // The int overload of Random.Range returns a whole number from -360 to 359.
        foundPS.startRotation = Random.Range(-360, 360);
        // numParticle caps how many particles the system holds at once.
        foundPS.maxParticles = numParticle;
        foundPS.Play();
        // Local copy so the completion callback stops this system even after later calls overwrite
        // foundPS.
        ParticleSystem tmpFoundSystem = foundPS;

        // The Catmull-Rom curve passes through all three points: source, bowed midpoint, target.
        foundPS.transform.DOPath(path, UnityEngine.Random.Range(0.1f, maxRandom), PathType.CatmullRom, PathMode.Full3D).OnComplete(() =>
        {
            tmpFoundSystem.Stop();

            // kill 
            tmpFoundSystem.transform.DOKill();
            
            // off
            tmpFoundSystem.gameObject.SetActive(false);
        });
    }

    public void StopParticle()
    {
        skipped = true;
        if (foundPS)
            foundPS.Stop();
    }

    /// <summary>
    /// Destroys the slider given to StartAnimation whenever this component is disabled.
    /// </summary>
    private void OnDisable()
    {
        if (slider != null && slider.gameObject != null)
            Destroy(slider.gameObject);
    }
}
