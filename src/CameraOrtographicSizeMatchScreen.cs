/*
 * Sets the camera's orthographic size from the screen's height/width ratio when resolution
 * changes, so taller screens show more vertically.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraOrtographicSizeMatchScreen : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        resizeCamera();
    }

    void OnEnable()
    {
        Singleton<Core>.Instance.onResolutionChanged += resizeCamera;
    }

    void OnDisable()
    {
        // Skips unsubscribing while Core is shutting down.
        if (Core.isQuitting)
            return;

        Singleton<Core>.Instance.onResolutionChanged -= resizeCamera;
    }

    public void resizeCamera()
    {
        float initalRatio = 0.5859375f;

        float height = Screen.height;
        float width = Screen.width;

        float screenRatio = height / (float)width;

        // Only ratios at or above 0.5859375 (within 0.01) resize: 1024x768 gives 0.75, so size
        // 3*1.28 = 3.84, while 1920x1080 (0.5625) leaves the size unchanged.
        if (screenRatio > initalRatio || Utilities.Approximately(screenRatio, initalRatio, 0.01f))
        {
            Camera camera = GetComponent<Camera>();

            camera.orthographicSize = 3 * (screenRatio / initalRatio);
        }
    }
}
