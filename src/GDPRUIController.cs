/*
 * Freezes game time while the consent screen is up; Accept restores time, records the opt-in and
 * removes the screen.
 */
using UnityEngine;

public class GDPRUIController : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 0;
    }
    public void ShowTOS()
    {
        Application.OpenURL("https://www.publisher.example/tos.php");
    }
    public void ShowPrivacyPolicy()
    {
        Application.OpenURL("https://www.publisher.example/pp.php");
    }
    public void Accept()
    {
        Time.timeScale = 1;
        WrapperClass.AcceptGDPROptIn();
        Destroy(gameObject);
    }
}
