using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Captures the screen once the frame is drawn. TakeScreenshot saves the whole screen as a PNG in
/// the save folder; TakeSnapshot hands back a part of the screen as a texture.
/// </summary>
public class Screenshot : MonoBehaviour
{
    public string lastScreenshotFileName;

    private Texture2D lastScreenshotTexture;

    public string GetSaveFolderLocation()
    {
        return Path.Combine(Application.persistentDataPath, "Screenshots");
    }

    /// <summary>
    /// onSaved gets the full path of the saved file.
    /// </summary>
    public void TakeScreenshot(Action<string> onSaved)
    {
        StartCoroutine(TakeSnapshot(0, 0, Screen.width, Screen.height, (Texture2D texture) =>
        {
            ClearLastScreenshotTextureData();
            lastScreenshotTexture = texture;
            lastScreenshotFileName = "Screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png";

            string folder = GetSaveFolderLocation();
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, lastScreenshotFileName);
            File.WriteAllBytes(path, texture.EncodeToPNG());

            if (onSaved != null) onSaved(path);
        }));
    }

    /// <summary>
    /// x and y are the lower-left corner in screen pixels.
    /// </summary>
    public IEnumerator TakeSnapshot(float x, float y, float width, float height, Action<Texture2D> onComplete)
    {
        // The screen can only be read after everything in this frame has been drawn.
        yield return new WaitForEndOfFrame();

        Texture2D texture = new Texture2D((int)width, (int)height);
        texture.ReadPixels(new Rect(x, y, width, height), 0, 0);
        texture.Apply();

        if (onComplete != null) onComplete(texture);
    }

    /// <summary>
    /// Frees the texture kept from the last screenshot; the saved file stays.
    /// </summary>
    public void ClearLastScreenshotTextureData()
    {
        if (lastScreenshotTexture != null)
            Destroy(lastScreenshotTexture);
        lastScreenshotTexture = null;
    }
}
