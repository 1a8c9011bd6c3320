/*
 * Shows and hides a credits panel with fade and scale tweens, and any left click closes it.
 * isShowing turns true as soon as Show starts and false only after the hide tween ends. This makes
 * repeat calls during an animation do nothing.
 */
using UnityEngine;
using Elvevan.UI;
using DG.Tweening;

public class CreditsController : MonoBehaviour {
    public bool isShowing;

	void Awake () {
        isShowing = false;
	}
	void Update () {
        // Update only runs while the panel is active, so this only closes an open panel. A click
        // on the panel itself also closes it.
        if (Input.GetMouseButtonDown(0))
            Hide();
    }

    public void Show()
    {
        if (isShowing)
            return;
        gameObject.SetActive(true);
        // Starts at 70% scale and springs to full size with OutBack while fading to opaque.
        gameObject.transform.localScale = Vector3.one * 0.7f;
        this.GetComponent<CanvasGroup>().DOFade(1, 0.3f);
        gameObject.transform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
        isShowing = true;
    }

    public void Hide()
    {
        if (!isShowing)
            return;
        this.GetComponent<CanvasGroup>().DOFade(0, 0.2f);
        // Fades out while growing to 1.5x. The scale is reset in HideComplete.
        gameObject.transform.DOScale(1.5f, 0.2f).OnComplete(HideComplete);
    }

    private void HideComplete()
    {
        gameObject.SetActive(false);
        gameObject.transform.localScale = Vector3.one;
        isShowing = false;
    }
}
