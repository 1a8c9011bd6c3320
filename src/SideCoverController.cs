/*
 * Positions two cover images so they fill the letterbox bars around a 1024x600 reference layout.
 * On every active-scene change, or when called directly, UpdateSideCover refreshes the canvas
 * match and resets the covers. It then compares the screen aspect with 1024/600. Wider screens get
 * the covers rotated 90° at the left and right edges; other screens get them at the top and
 * bottom. The y scale stretches each cover to the bar's thickness, and a negative scale mirrors
 * the second cover.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SideCoverController : MonoBehaviour {

    [HideInInspector]
    public GameObject sideCover;
    [HideInInspector]
    public GameObject sideCover2;
    public CanvasMatchScreen canvasMatchScreen;
    float sideCoverImgWidth = 150;

    void Awake()
    {
        // Subscribing in Awake and unsubscribing in OnDestroy ties the static scene event to this
        // object's lifetime.
        SceneManager.activeSceneChanged += OnSceneChanged;
    }
    void OnDestroy()
    {
        SceneManager.activeSceneChanged -= OnSceneChanged;
    }
    void Update () {
        
	}
    void OnSceneChanged(Scene arg0, Scene arg1)
    {
        UpdateSideCover();
    }

    public void UpdateSideCover()
    {
        canvasMatchScreen.UpdateSize();
                                           // Force di reset dulu, aneh kalo trus di scene normalnya belom ganti beberapa angle
        sideCover.transform.rotation = Quaternion.identity;
        sideCover2.transform.rotation = Quaternion.identity;

        sideCover.transform.localScale = Vector2.one;
        sideCover2.transform.localScale = Vector2.one;

        float imgWidth = sideCoverImgWidth * Screen.height / 600f;
        // For width 1024 
        float heightScale = Screen.height / 600f;
        float widthScale = Screen.width / 1024f;


        // Mentok di horizontal
       
        if((float)Screen.width/ (float)Screen.height > 1024f / 600f)
        {
            imgWidth = sideCoverImgWidth * Screen.width / 1024f;
            // For example, at 1920x1080 the aspect is 1.78, which is above 1.71. imgWidth =
            // 150*1920/1024 = 281.25, the bar is (1920 - 1843.2)/2 = 38.4, and xScale is about
            // 0.137.
            float xScale = ((Screen.width - 1024 * (Screen.height / 600f)) / 2) / imgWidth;
            sideCover.transform.localScale = new Vector2(1, xScale);
            sideCover2.transform.localScale = new Vector2(1, -xScale);

            sideCover.transform.Rotate(0, 0, 90);
            // Screen.width/2 divided by widthScale always comes to 512, so the covers sit at x =
            // -512 and +512 in reference units.
            sideCover.GetComponent<RectTransform>().localPosition = new Vector2(-Screen.width / 2f / widthScale, 0);

            sideCover2.transform.Rotate(0, 0, 90);
            sideCover2.GetComponent<RectTransform>().localPosition = new Vector2(Screen.width/ 2f / widthScale, 0);

        }
        else
        {
            // For example, at 1024x768 the bar is (768 - 600)/2 = 84 and imgWidth = 150*768/600 =
            // 192, so yScale = 0.4375.
            float yScale = ((Screen.height - 600 * (Screen.width / 1024f)) / 2) / imgWidth;
            sideCover.transform.localScale = new Vector2(1, yScale);
            sideCover2.transform.localScale = new Vector2(1, -yScale);

            // Screen.height/2 divided by heightScale always comes to 300, so the covers sit at y =
            // +300 and -300.
            sideCover.GetComponent<RectTransform>().localPosition = new Vector2(0, Screen.height/2f/heightScale);

            sideCover2.GetComponent<RectTransform>().localPosition = new Vector2(0,-Screen.height / 2f / heightScale);
        }
    }
}
