/*
 * Feedback window buttons: "close" closes this window and "fill_out_form" opens an external form
 * in the browser, while any other name does nothing.
 */
using UnityEngine;

public class WFeedback : MonoBehaviour
{
    public WFeedback()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void onButtonClick(string name)
    {
        switch (name)
        {
            case "close":
                GetComponent<WindowController>().CloseWindow();
                break;
            case "fill_out_form":
                Application.OpenURL("https://feedback.example/form");
                break;
        }
    }
}
