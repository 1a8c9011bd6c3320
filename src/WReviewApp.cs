/*
 * Drives a rating window. Tapping one star image lights that star and every star before it. The
 * rate button then opens a market: store link for a score of four or five, or a mail draft that
 * carries the score for three or fewer. Start shows all stars lit and presets the index to 5. Tap
 * handlers are attached on enable and detached on disable, and both buttons close the window
 * through its WindowController.
 */
using System;
using System.Collections.Generic;
using AlveZo.Assets.Scripts.Model;
using Lean.Localization;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

public class WReviewApp : MonoBehaviour {
    public List<Image> stars;
    /// <summary>
    /// Zero-based index of the tapped star. Adding one to it gives the score written into the mail
    /// subject, and any value above 2 sends the player to the store instead.
    /// </summary>
    private int selectedStars;
    private const string subject = "Home Designer - Rating ";
    /// <summary>
    /// Built once per instance and ends with a separator row of 20 '=' characters, which is
    /// appended after the subject in the mail link.
    /// </summary>
    private string messageBody = "Our aim is to provide the best for our players. " + "Please tell us what you dislike from our game. We would also be very pleased if you also " + "provide us improvements and features we can add to this game. Please write below this line. Thank you!\n" + new string('=', 20);

    private void OnEnable()
    {
        // Paired with the removal in OnDisable so each enable attaches onStarsTapped once. Without
        // that removal, re-enabling the window would stack handlers and run the method several
        // times per tap.
        for (int i = 0; i < stars.Count; i++) {
            stars[i].GetComponent<TapGesture>().Tapped += onStarsTapped;
        }
    }

    private void onStarsTapped(object sender, EventArgs e)
    {
        // The sender is a star's TapGesture, so its Image is looked up in stars to get the
        // position. The loop then lights indices up to and including it: tapping the third star
        // gives 2 and lights stars 0 to 2.
        selectedStars = stars.IndexOf(((TapGesture)sender).gameObject.GetComponent<Image>());
        for (int i = 0; i < stars.Count; i++) {
            if (i <= selectedStars) {
                stars[i].sprite = Singleton<Core>.Instance.windowAtlas["star_active"];
            } else {
                stars[i].sprite = Singleton<Core>.Instance.windowAtlas["star_inactive"];
            }
        }
    }

    private void OnDisable()
    {
        for (int i = 0; i < stars.Count; i++) {
            stars[i].GetComponent<TapGesture>().Tapped -= onStarsTapped;
        }
    }

    public void OnRateButtonClick(string name)
    {
        switch (name) {
            case "rate":

                // An index above 2 means a score of 4 or 5, or the preset 5 when no star was
                // tapped. Tapping the third star gives index 2, so a mail draft with "Rating 3" is
                // opened instead.
                if (selectedStars > 2) {
                    Application.OpenURL("market://details?id=com.example.homedesigner");
                } else {
                    Debug.Log("mailto:support@studio.example?subject=Home Designer - Rating " + (selectedStars + 1) + "★&body=" + messageBody);
                    Application.OpenURL("mailto:support@studio.example?subject=Home Designer - Rating " + (selectedStars + 1) + "★&body=" + messageBody);
                }

                // Runs after either branch, so the window closes whether the store or the mail
                // draft was opened.
                GetComponent<WindowController>().CloseWindow();

                break;
            case "close":
                GetComponent<WindowController>().CloseWindow();

                break;
        }
    }

    // Use this for initialization
    private void Start()
    {
        // Preset above 2 so rating without tapping takes the store route, which matches the
        // all-lit stars shown below.
        selectedStars = 5;
        for (int i = 0; i < stars.Count; i++) {
            stars[i].sprite = Singleton<Core>.Instance.windowAtlas["star_active"];
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
