/*
 * One pooled carousel cell. It runs its own eased slide frame by frame, bends onto an ellipse and
 * shrinks away from the center, wraps between the container's bounds and swaps in the previous or
 * next sprite. It reads geometry copied from ScrollContainer in init, and writes the shared
 * firstIdx, lastIdx, firstItem and lastItem that drive the container's buttons and drag limits.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class ScrollItem : MonoBehaviour {
	public int id;
	public bool shouldTrigger{
		get;
		set;
	}
	public bool keepSliding{
		set{ _keepSliding = value;}
	}
	public bool needToAlignToCenter{
		set{ _needToAlignToCenter = value;}
	}

	private ScrollContainer scrollContainer;
	private Image image;
	/// <summary>
	/// Index into the container's data shown by this cell; it starts equal to id, the cell's slot
	/// in scrollItems.
	/// </summary>
	public int content_id;


	private Vector2 _canvasMaxPos;
	private Vector2 _unitPos;
	private Vector2 _lowerBoundPos;
	private Vector2 _upperBoundPos;

	private Vector3 _slidingDistance;
	private Vector3 _slidingDistanceLeft;
	private bool _keepSliding;
	private int _slidingFramesLeft;
	private bool _needToAlignToCenter;

	private Vector3 _originalLocalScale;

	void Awake(){
	}

	void Start(){
	}

	public void init(){
		scrollContainer = transform.GetComponentInParent<ScrollContainer>();
		// GetComponentInParent checks this object first, so this is the cell's own Image when it
		// has one.
		image = transform.GetComponentInParent<Image>();
		_unitPos = scrollContainer.unitPos;
		_lowerBoundPos = scrollContainer.lowerBoundPos;
		_upperBoundPos = scrollContainer.upperBoundPos;
		_canvasMaxPos = scrollContainer.canvasMaxPos;
		_originalLocalScale = Vector3.one;

		id = Array.IndexOf (scrollContainer.scrollItems, this);
		content_id = id;
	}

	void Update(){
		if (_keepSliding) {
			_slidingFramesLeft--;
			// On the last frame the cell either moves the whole remainder at once or, when
			// alignment was requested, drops it and starts a fresh slide toward the shared center
			// offset.
			if (_slidingFramesLeft == 0) {
				_keepSliding = false;
				if (_needToAlignToCenter) {
					setSlidingDistance (scrollContainer.findDeltaPositionToCenter (), scrollContainer.slidingFrames);
					_needToAlignToCenter = false;
					return;
				}
				updatePosition (_slidingDistanceLeft);
			} else {
				updatePosition (_slidingDistance);
				_slidingDistanceLeft = _slidingDistanceLeft - _slidingDistance;
				// Each step is slidingFactor of what is left: with 100 and 0.2, the cell moves 20,
				// then 16, then 12.8, easing out.
				_slidingDistance = Vector3.Lerp (Vector3.zero, _slidingDistanceLeft, scrollContainer.slidingFactor);
			}
		}
	}

	public void setSlidingDistance(Vector3 distance, int slidingFrames){
		_keepSliding = true;
		_slidingFramesLeft = slidingFrames;
		_slidingDistanceLeft = distance;
		_slidingDistance = Vector3.Lerp (Vector3.zero, distance, scrollContainer.slidingFactor);
	}

	public void unitMove(int unit, bool up_right, int frames){
		Vector2 unit_move;
		if(up_right){
			unit_move = _unitPos * unit;
		}else{
			unit_move = _unitPos * unit * (-1);
		}
		switch (scrollContainer.direction) {
		case ScrollContainer.Direction.VERTICAL:
			setSlidingDistance (new Vector3 (0f, unit_move.y), frames);
			break;
		case ScrollContainer.Direction.HORIZONTAL:
			setSlidingDistance (new Vector3 (unit_move.x, 0f), frames);
			break;
		}
	}

	void OnEnable(){
	}

	public void updatePosition(Vector3 deltaPosition){
		switch (scrollContainer.direction) {
		case ScrollContainer.Direction.VERTICAL:
			transform.localPosition = transform.localPosition + new Vector3 (0, deltaPosition.y);
			// Passing within 20 units of the center selects this cell's content in the shop. This
			// can fire on several consecutive frames while shouldTrigger stays set.
			if (transform.localPosition.y > -20 && transform.localPosition.y < 20 && shouldTrigger) {
				scrollContainer.decorShopManager.ClickedDecorateOptionsButton(content_id);
			}
			updateXPosition ();
			checkBoundaryY ();
			break;
		case ScrollContainer.Direction.HORIZONTAL:
			transform.localPosition = transform.localPosition + new Vector3 (deltaPosition.x, 0);
			break;
		}
		scrollContainer.updateButton ();
	}

	public void validatePosition(){
		if ((scrollContainer.scrollItems.Length % 2) == 0) {
			switch (scrollContainer.direction) {
			case ScrollContainer.Direction.VERTICAL:
				// Rest slots count down from the top. With 5 cells and a unit y of 100, ids 0, 2
				// and 4 sit at 200, 0 and -200; with 4 cells, the half-unit shift gives 150 down
				// to -150.
				transform.localPosition = new Vector3 (0, _unitPos.y * (id * (-1) + scrollContainer.scrollItems.Length / 2) - _unitPos.y / 2);
				updateXPosition ();
				break;
			case ScrollContainer.Direction.HORIZONTAL:
				transform.localPosition = new Vector3 (_unitPos.x * (id - scrollContainer.scrollItems.Length / 2) + _unitPos.x / 2, 0);
				updateYPosition ();
				break;
			}
		} else {
			switch (scrollContainer.direction) {
			case ScrollContainer.Direction.VERTICAL:
				transform.localPosition = new Vector3 (0, _unitPos.y * (id * (-1) + scrollContainer.scrollItems.Length / 2));
				updateXPosition ();
				break;
			case ScrollContainer.Direction.HORIZONTAL:
				transform.localPosition = new Vector3 (_unitPos.x * (id - scrollContainer.scrollItems.Length / 2), 0);
				updateYPosition ();
				break;
			}
		}
	}

	private void updateXPosition(){
		// The x position is the canvas half-width minus the ellipse's x at this height. The center
		// cell sits at x 0; with half-width 100, half-height 200 and y 100, x is 100 - 86.6 =
		// 13.4.
		transform.localPosition = new Vector3 (-1f * calculateXY (_canvasMaxPos.x, _canvasMaxPos.y).x + _canvasMaxPos.x,
			transform.localPosition.y, transform.localPosition.z);
		updateSize (_upperBoundPos.y, transform.localPosition.y);
	}

	private void updateYPosition(){
		transform.localPosition = new Vector3 (transform.localPosition.x, _canvasMaxPos.y * Mathf.Cos (transform.localPosition.x / _upperBoundPos.x * Mathf.PI / 2),
			transform.localPosition.z);
	}

	private void checkBoundaryY(){
		float deltaGap = 0;

		// A cell within 5 units of a bound jumps to one unit inside the opposite bound and keeps
		// its overshoot. With bounds ±300 and unit 100, y -297 becomes 203 and takes the previous
		// entry.
		if (transform.localPosition.y < _lowerBoundPos.y + 5f) {
			deltaGap = _lowerBoundPos.y - transform.localPosition.y;
			transform.localPosition = new Vector3 (transform.localPosition.x, _upperBoundPos.y - _unitPos.y - deltaGap, transform.localPosition.z);
			updateToLastContent ();
		} else if (transform.localPosition.y > _upperBoundPos.y - 5f) {
			deltaGap = transform.localPosition.y - _upperBoundPos.y;
			transform.localPosition = new Vector3 (transform.localPosition.x, _lowerBoundPos.y + _unitPos.y + deltaGap, transform.localPosition.z);
			updateToNextContent ();
		}
		updateXPosition ();
	}

	private void checkBoundaryX(){
	}

	private Vector2 calculateXY(float width, float height){
		float x, y;
		float _canvasMaxHeight = height;
		float _canvasMaxWidth = width;

		Vector2 result = new Vector2 ();

		y = transform.localPosition.y;
		result.y = y;

		x = Mathf.Sqrt (Mathf.Abs (1 - (Mathf.Pow (y, 2) / Mathf.Pow (_canvasMaxHeight, 2))) * Mathf.Pow (_canvasMaxWidth, 2));
		result.x = x;

		return result;
	}

	private void updateSize(float smallest_at, float target_value){
		// Scale runs from 1.2 at the center down to 0.2 at the upper bound; InverseLerp clamps, so
		// beyond that bound it stays 0.2.
		transform.localScale = _originalLocalScale * (0.2f + Mathf.InverseLerp (smallest_at, 0, Mathf.Abs(target_value)));
	}

	private void updateToLastContent(){
		// Each wrap shifts the shared window by one entry; a cell wrapping to the top shows the
		// new firstIdx.
		scrollContainer.firstIdx--;
		scrollContainer.lastIdx--;
		content_id = scrollContainer.firstIdx;
		updateContent ();
	}

	private void updateToNextContent(){
		scrollContainer.firstIdx++;
		scrollContainer.lastIdx++;
		content_id = scrollContainer.lastIdx;
		updateContent ();
	}

	public void updateContent(){
		image.color = Color.white;
		// -1 and data.Count are the positions one past each end of the list, shown as a
		// transparent cell.
		if (content_id == -1 || content_id == scrollContainer.data.Count) {
			image.color = Color.clear;
		} else {
			image.sprite = scrollContainer.data [content_id] as Sprite;
			image.SetNativeSize ();
			Utilities.FitImageIntoRect (image, 65, 65);
		}
		// The cells showing entry 0 and the last entry are recorded for the drag limits. A cell
		// that held one of those roles and now shows a middle or end-marker entry clears it.
		if (content_id == 0) {
			scrollContainer.firstItem = transform;
		} else if (content_id == scrollContainer.data.Count - 1) {
			scrollContainer.lastItem = transform;
		} else if (scrollContainer.firstItem == transform) {
			scrollContainer.firstItem = null;
		} else if (scrollContainer.lastItem == transform) {
			scrollContainer.lastItem = null;
		}
	}
}
