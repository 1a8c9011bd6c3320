/*
 * Holds a chained builder for one on-screen highlight. Target and size calls record the final
 * rectangle, or, between beginSetStartAnimation and endSetStartAnimation, the rectangle the
 * highlight animates from. Show pads these sizes and passes them to the shared TutorObject, which
 * must exist before Show or Dismiss is called. init spawns that object from a resource prefab,
 * once per instance.
 */
using UnityEngine;

public class Tutor{
	#region VARIABLES
	public static Tutor instance;
    public static TutorObject tutorObject;

	public float width;
	public float height;
	public Vector3 position;

	public float startWidth;
	public float startHeight;
	public Vector3 startPosition;

	public bool isCircle;
	public bool hasAnimation;
	public bool isSetAnimationStartState;

	public float fadeDuration = 0.5f;
	#endregion

	#region CONSTRUCTORS
	public Tutor(){
		startWidth = startHeight = width = height = 0;
		isCircle = false;
		isSetAnimationStartState = false;
		hasAnimation = false;
	}
	#endregion

	#region MAINMETHODS
	/// <summary>
	/// Picks the overload by component, and a RectTransform wins over a SpriteRenderer; with
	/// neither, nothing is recorded and the builder comes back unchanged.
	/// </summary>
	public Tutor target(GameObject gameObject){
		if(gameObject.GetComponent<RectTransform>() != null){
			return target(gameObject.GetComponent<RectTransform>());
		}
		else if(gameObject.GetComponent<SpriteRenderer>() != null){
			return target(gameObject.transform, gameObject.GetComponent<SpriteRenderer>());
		}
		else{
			return this;
		}
	}

	/// <summary>
	/// Position and sprite bounds are both multiplied by 100, so a sprite 1.5 units wide is
	/// recorded as width 150.
	/// </summary>
	public Tutor target(Transform transform, SpriteRenderer renderer){
		if(isSetAnimationStartState)
			startPosition = transform.position * 100;
		else
			position = transform.position * 100;
		return size(renderer.sprite.bounds.size.x * 100, renderer.sprite.bounds.size.y * 100);
	}

	/// <summary>
	/// Unlike the sprite overload, takes the position and sizeDelta with no factor of 100.
	/// </summary>
	public Tutor target(RectTransform rectTransform){
		if(isSetAnimationStartState)
			startPosition = rectTransform.position;
		else
			position = rectTransform.position;
		return size(rectTransform.sizeDelta.x, rectTransform.sizeDelta.y);
	}

	/// <summary>
	/// Sets only the position, so the size must come from a separate size call.
	/// </summary>
	public Tutor target(Vector3 position){
		if(isSetAnimationStartState)
			startPosition = position;
		else
			this.position = position;
		return this;
	}

	/// <summary>
	/// Like the target overloads, writes to the start fields while isSetAnimationStartState is
	/// true, and to the final ones otherwise.
	/// </summary>
	public Tutor size(float _width, float _height){
		if(isSetAnimationStartState){
			startWidth = _width;
			startHeight = _height;
		}
		else{
			width = _width;
			height = _height;
		}
		return this;
	}

	public Tutor introAnimationDuration(float value){
		fadeDuration = value;
		return this;
	}

	public Tutor setCircle(bool value){
		isCircle = value;
		return this;
	}

	/// <summary>
	/// Sets hasAnimation so Show will require and use a start rectangle; calls made until
	/// endSetStartAnimation go to the start fields.
	/// </summary>
	public Tutor beginSetStartAnimation(){
		hasAnimation = true;
		isSetAnimationStartState = true;
		return this;
	}

	public Tutor endSetStartAnimation(){
		isSetAnimationStartState = false;
		return this;
	}

	public void Show(){
	    if (width == 0 || height == 0)
	    {
	        throw new UnityException("Width or Height cannot be zero value");
	    }

		float newWidth = width;
		float newHeight = height;

		// Pads the rectangle so the highlight surrounds the target: a circle adds 35 and a square
		// adds 30, so 100 by 40 becomes 135 by 75 as a circle.
		if(isCircle){
			newWidth = width + 35;
			newHeight = height + 35;
		}
		else{
			newWidth = width + 30;
			newHeight = height + 30;
		}

		if(hasAnimation){
	        if (startWidth == 0 || startHeight == 0)
	        {
	            throw new UnityException("Start Width or Height cannot be zero value");
	        }

			float newStartWidth = startWidth;
			float newStartHeight = startHeight;

			if(isCircle){
				newStartWidth = startWidth + 35;
				newStartHeight = startHeight + 35;
			}
			else{
				newStartWidth = startWidth + 30;
				newStartHeight = startHeight + 30;
			}

			// The start state is sent before show, because an animated show lerps from these
			// stored values.
			tutorObject.setAnimationStartState(startPosition, newStartWidth, newStartHeight);
		}

		tutorObject.show(position, newWidth, newHeight, isCircle, hasAnimation);
		// Clears the animation flags so the next Show is static unless a start state is set again;
		// width, height and position stay until Dismiss.
		isSetAnimationStartState = false;
		hasAnimation = false;
	}

	public void Dismiss(){
		tutorObject.dismiss();
		// With the sizes zeroed, a Show after Dismiss throws until a new size is given.
		startWidth = startHeight = width = height = 0;
	}
	#endregion

	#region STATICMETHODS
	/// <summary>
	/// Tutor.tutorObject is not assigned here; the spawned prefab's TutorObject sets it in Awake.
	/// Once instance exists, later calls do nothing.
	/// </summary>
	public static void init(){
		if(instance == null){
			instance = new Tutor();

			GameObject tutorObject = MonoBehaviour.Instantiate(Resources.Load<GameObject>("TutorShowCaseObject"), Vector3.zero, Quaternion.identity);
			tutorObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same as init(), but parents the prefab under the given transform.
	/// </summary>
	public static void init(Transform parent){
		if(instance == null){
			instance = new Tutor();

			GameObject tutorObject = MonoBehaviour.Instantiate(Resources.Load<GameObject>("TutorShowCaseObject"), Vector3.zero, Quaternion.identity, parent);
			tutorObject.SetActive(false);
		}
	}
	#endregion
}
