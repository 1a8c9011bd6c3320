using UnityEngine;

/// <summary>
/// Payload for the photo-sharing window: the picture shown before it is shared.
/// </summary>
public struct WPhotoData
{
    public Texture2D currentImage;
}
