/*
 * Shows one playing card that flips with a DOTween rotation and swaps its sprite partway through
 * the turn. Open starts from a mirrored pose and turns back to the card's current angle, showing
 * the face; Close turns to the mirrored pose, shows the back, then snaps back to the starting
 * angle. Destroy shrinks the card to nothing before removing it. Each method runs its optional
 * callback when its tween ends.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Card : MonoBehaviour
{
    public Sprite CloseCard;
    public Sprite OpenCard;

    /// <summary>
    /// Set to true as soon as Open starts, and set to false only when Close's tween completes;
    /// PairsSceneController ignores taps on a card while this is true.
    /// </summary>
    public bool isOpen;

    // Start is called before the first frame update
    void Start()
    {
        isOpen = false;
    }

    public void Open(Action onComplete)
    {        
        //play open card sfx
        
        SoundManager.PlaySFX(SoundManager.Load("card_open"));
        bool isChangeSprite = false;
     
        isOpen = true;
        // A card at (0, 0, 10) jumps to (0, 180, -10) with its back toward the camera, then turns
        // back to (0, 0, 10).
        Vector3 rotateTarget = transform.rotation.eulerAngles;
        Vector3 tmpRotation = transform.rotation.eulerAngles;
        tmpRotation.y = 180;
        tmpRotation.z *= -1;
        transform.rotation = Quaternion.Euler(tmpRotation.x, tmpRotation.y, tmpRotation.z);
        transform.DORotate(rotateTarget, 0.35f).OnUpdate(delegate {
            // The flag makes the face sprite get set only once, on the first update at or below 92
            // degrees, just before the card is edge-on.
            if (transform.eulerAngles.y <= 92f && !isChangeSprite)
            {
                isChangeSprite = true;
                gameObject.GetComponent<SpriteRenderer>().sprite = OpenCard;
            }
        }).OnComplete(delegate {
            if(onComplete != null) onComplete();
        });
    }

    public void Destroy(Action onComplete)
    {
        gameObject.transform.DOScale(0, 0.3f).OnComplete(delegate
        {
            // Resolves to Unity's Object.Destroy because the argument is a GameObject, not an
            // Action; the removal is deferred, so the callback still runs first.
            Destroy(gameObject);
            if (onComplete != null) onComplete();
        });
    }

    public void Close(Action onComplete)
    {
        bool isChangeSprite = false;
        
        //play close card sfx
        SoundManager.PlaySFX(SoundManager.Load("card_close"));

        Vector3 rotateTarget = transform.rotation.eulerAngles;
        // The start pose is kept so OnComplete can restore it, leaving the card at its original
        // angle with the back sprite.
        Vector3 tmpRotation = transform.rotation.eulerAngles;
        rotateTarget.y = 180;
        rotateTarget.z *= -1;

        transform.DORotate(rotateTarget, 0.35f).OnUpdate(delegate {
            if (transform.eulerAngles.y >= 92f && !isChangeSprite)
            {
                isChangeSprite = true;
                gameObject.GetComponent<SpriteRenderer>().sprite = CloseCard;
            }
        }).OnComplete(delegate {
            isOpen = false;
            transform.rotation = Quaternion.Euler(tmpRotation.x, tmpRotation.y, tmpRotation.z);
            if (onComplete != null) onComplete();
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
