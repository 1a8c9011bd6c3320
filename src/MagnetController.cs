/*
 * Drops the object in from 5 units above, plays its particles while shaking for 3 s, then lifts it
 * away and destroys it.
 */
using UnityEngine;
using DG.Tweening;

public class MagnetController : MonoBehaviour
{
    public ParticleSystem magnetPS;

    void Start ()
    {
        transform.Translate(0f, 5f, 0f);

        Sequence seq = DOTween.Sequence();

        seq.Append(transform.DOMoveY(0f, 1f));
        seq.AppendCallback(() => { magnetPS.Play(); });

        seq.Append(transform.DOShakeRotation(3f, 30f, 10, 90f, false));

        seq.AppendCallback(() => { magnetPS.Stop(); });

        seq.Append(transform.DOMoveY(5f, 1f)).OnComplete(() => { Destroy(gameObject); });
	}
}
