/*
 * Drives the highlight overlay. show picks the circle or square mask sprite, activates the object
 * and starts fading the overlay material toward targetColor, lerping the mask from the stored
 * start rectangle when asked. dismiss fades the colour back to clear. Awake registers the
 * component in Tutor.tutorObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorObject : MonoBehaviour {
	#region VARIABLES
	public Sprite circleTexture;
	public Sprite squareTexture;
	public Image maskerImage;
	public Image imageMaterial;

	public Color targetColor = new Color(0, 0, 0, 0.7f);
	public Vector3 startPosition;
	public Vector2 startSize;
	#endregion

	#region METHODS
    void Awake()
    {
        Tutor.tutorObject = this.GetComponent<TutorObject>();
    }

	void Start () {
	
	}
	
	void Update () {
	}

	#region MAIN METHODS
	/// <summary>
	/// Stores the start rectangle for AnimateFade and places the mask there at once, so the first
	/// frame shows the start.
	/// </summary>
	public void setAnimationStartState (Vector3 position, float width, float height){
		startPosition = position;
		startSize = new Vector2(width, height);
		maskerImage.rectTransform.position = position;
		maskerImage.rectTransform.sizeDelta = startSize;
	}

	public void show(Vector3 position, float width, float height, bool isCircle, bool hasAnimation){
		if(isCircle){
			maskerImage.sprite = circleTexture;
		}
		else{
			maskerImage.sprite = squareTexture;
		}
		this.gameObject.SetActive(true);

		// Without animation the mask jumps straight to its final rectangle; with animation,
		// AnimateFade moves it.
		if(!hasAnimation){
			maskerImage.rectTransform.position = position;
			maskerImage.rectTransform.sizeDelta = new Vector2(width, height);
		}
		// Stopping earlier coroutines keeps a running fade from fighting the new one.
		StopAllCoroutines();
		StartCoroutine(AnimateFade(position, new Vector2(width, height), hasAnimation));
	}

	IEnumerator AnimateFade(Vector3 position, Vector2 size, bool hasAnimation)
	{
		float startTime = Time.time;
		float duration = 0.25f;
		float t = 0.0f;
		while (t < 1.0f)
		{
			// t passes 1 on the last frame, but Lerp clamps it, so that frame lands exactly on the
			// targets; the duration is fixed at 0.25 seconds.
			t = (Time.time - startTime) / duration;

			// Skips the fade when the alpha already equals the target, so a second show while
			// visible does not flash from clear.
			if(imageMaterial.material.GetColor("_Color").a != targetColor.a){
				imageMaterial.material.SetColor("_Color", Color.Lerp(Color.clear, targetColor, t));
			}

			if(hasAnimation){
	            maskerImage.rectTransform.position = Vector3.Lerp(startPosition, position, t);
	            maskerImage.rectTransform.sizeDelta = Vector2.Lerp(startSize, size, t);
			}

			yield return null;
		}
	}

	public void dismiss(){
		// Only fades the colour; the object stays active and the mask keeps its place.
		StartCoroutine(AnimateDismiss());
	}

	IEnumerator AnimateDismiss()
	{
		float startTime = Time.time;
		float duration = 0.5f;
		float t = 0.0f;
		while (t < 1.0f)
		{
			t = (Time.time - startTime) / duration;

			imageMaterial.material.SetColor("_Color", Color.Lerp(targetColor, Color.clear, t));
			yield return null;
		}
	}
	#endregion
	#endregion
}
