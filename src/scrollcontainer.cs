/*
 * A carousel that shows a list of sprites through a fixed pool of child ScrollItems. Items slide,
 * wrap from one bound to the other and take the previous or next entry of data, while firstIdx and
 * lastIdx track the visible window. Mouse wheel, the up and down buttons, and TouchScript drags
 * all start per-item slides. When a slide ends, each item asks findDeltaPositionToCenter for one
 * shared offset that snaps the nearest item to the center. Start must compute the bounds before
 * the items' init copies them.
 */
using UnityEngine;
using System.Collections.Generic;
using TouchScript.Gestures;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform))]
public class ScrollContainer : MonoBehaviour {
	public enum Direction{
		VERTICAL,
		HORIZONTAL
	}

	public static ListPositionCtrl Instance;
	public float divideFactor = 2f;
	/// <summary>
	/// Most steps and flings use a quarter of this (35 &gt;&gt; 2 = 8 frames), a reset downward
	/// uses half, and centering snaps use all of it.
	/// </summary>
	public int slidingFrames = 35;
	/// <summary>
	/// Fraction of the remaining distance an item covers on each frame of a slide.
	/// </summary>
	[Range(0,1)]
	public float slidingFactor = 0.2f;

	public Direction direction;
	public ScrollItem[] scrollItems;
	public Vector2 unitPos;
	[Range(0,180)]
	public float radialAngle;

	public DecorShopManager decorShopManager;

	public GameObject upButton;
	public GameObject downButton;

	private RectTransform rectTransform;
	private Image imageBg;
	private MetaGesture gesture;
	private EventTrigger eventTrigger;

	public Vector2 canvasMaxPos{
		get{
			return _canvasMaxPos;	
		}
	}
	public Vector2 lowerBoundPos{
		get{
			return _lowerBoundPos;
		}
	}
	public Vector2 upperBoundPos{
		get{
			return _upperBoundPos;	
		}
	}

	private Vector2 _canvasMaxPos;
	private Vector2 _lowerBoundPos;
	private Vector2 _upperBoundPos;

	/// <summary>
	/// Content indices at the top and bottom of the visible window; -1 and data.Count are the
	/// one-past-the-end states that hide the up or down button.
	/// </summary>
	[HideInInspector]
	public int firstIdx, lastIdx;
	[HideInInspector]
	public Transform firstItem;
	[HideInInspector]
	public Transform lastItem;

	private Vector3 _startInputPos;
	private Vector3 _lastInputPos;
	private Vector3 _currentInputPos;
	private Vector3 _deltaInputPos;
	private int _numofSlideFrames;
	private bool isScrolling = false;

	private bool isClicking = false;

	/// <summary>
	/// Cached center-snap offset; NaN components mark it stale, so the next
	/// findDeltaPositionToCenter call recomputes it.
	/// </summary>
	private Vector3 _alignToCenterDistance;

	public List<object> data;

	void Awake(){
		rectTransform = this.transform.GetComponent<RectTransform>();
		imageBg = this.transform.GetComponent<Image> ();
		gesture = this.transform.GetComponent<MetaGesture> ();
	}

	void Start () {
		scrollItems = this.transform.GetComponentsInChildren<ScrollItem> ();

		_canvasMaxPos = new Vector2 (rectTransform.rect.width / 2, rectTransform.rect.height / 2);
		// Bounds lie one unit beyond the outermost rest slots. With 5 items and unit u, -5 / 2 - 1
		// = -3 gives -3u to 3u; with 4 items, the half-unit shift below gives -2.5u to 2.5u.
		_lowerBoundPos = unitPos * ((-1) * scrollItems.Length / 2 - 1);
		_upperBoundPos = unitPos * (scrollItems.Length / 2 + 1);

		if ((scrollItems.Length & 1) == 0) {
			_lowerBoundPos = _lowerBoundPos + unitPos / 2;
			_upperBoundPos = _upperBoundPos - unitPos / 2;
		}

		data = new List<object> ();
		firstIdx = 0;
		lastIdx = (data.Count < 3) ? data.Count : 2;

		// init must run on every item before any unitMove, because unitMove reads the container
		// and unit vector that init stores.
		foreach (ScrollItem item in scrollItems) {
			item.init ();
		}

		foreach (ScrollItem item in scrollItems) {
			item.unitMove (1, false, slidingFrames >> 2);
		}

		firstItem = scrollItems [0].transform;
		if (data.Count < 3) {
			lastItem = scrollItems [1].transform;
		} else {
			lastItem = null;
		}
	}

	public void resetToPosition(int index){
		foreach (ScrollItem si in scrollItems) {
			si.shouldTrigger = false;
			si.validatePosition ();
			si.content_id = si.id;
		}

		firstIdx = 0;
		lastIdx = (data.Count < 3) ? data.Count : 2;

		// shouldTrigger was cleared above, so items passing the center during this slide do not
		// notify the shop. An index above 0 slides up by index - 1 units.
		if (index > 0) {
			foreach (ScrollItem item in scrollItems) {
				item.unitMove (index - 1, true, slidingFrames);
				item.updateContent ();
			}
		} else {
			foreach (ScrollItem item in scrollItems) {
				item.unitMove (1, false, slidingFrames>> 1);
				item.updateContent ();
			}
		}
		firstItem = scrollItems [0].transform;
		if (data.Count < 3) {
			lastItem = scrollItems [1].transform;
		} else {
			lastItem = null;
		}
	}

	void Update(){
		float scrollValue = Input.GetAxis("Mouse ScrollWheel");
		RaycastHit2D hit;
		// A zero-direction 2D raycast at the mouse's world point finds the collider under the
		// cursor. The wheel only scrolls when that object is named ScrollContainer and no touch is
		// held.
		hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero, 10f, -1);

		if (hit.transform != null && hit.transform.gameObject.name.Equals ("ScrollContainer")) {
			if (!isClicking) {
				if (scrollValue > 0) {
					if (lastIdx < data.Count) {
						foreach (ScrollItem item in scrollItems) {
							item.needToAlignToCenter = true;
							item.unitMove (1, true, slidingFrames >> 2);
							item.shouldTrigger = true;
						}
						// Marks the center offset stale, so the snap after this step is measured
						// from the new positions.
						_alignToCenterDistance = new Vector3 (float.NaN, float.NaN, 0);
					} else {
						return;
					}
				} else if (scrollValue < 0) {
					if (firstIdx >= 0) {
						foreach (ScrollItem item in scrollItems) {
							item.needToAlignToCenter = true;
							item.unitMove (1, false, slidingFrames >> 2);
							item.shouldTrigger = true;
						}
						_alignToCenterDistance = new Vector3 (float.NaN, float.NaN, 0);
					} else {
						return;
					}
				}
			}
		}
	}

	#region Gesture Listener
	void OnEnable(){
		gesture.TouchBegan += touchBegan;
		gesture.TouchMoved += touchMoved;
		gesture.TouchEnded += touchEnded;
	}

	void OnDisable(){
		gesture.TouchBegan -= touchBegan;
		gesture.TouchMoved -= touchMoved;
		gesture.TouchEnded -= touchEnded;
	}
	#endregion

	public void onUpButtonClick(){
		if (firstIdx >= 0) {
			foreach (ScrollItem item in scrollItems) {
				item.needToAlignToCenter = true;
				item.unitMove (1, false, slidingFrames >> 2);
				item.shouldTrigger = true;
			}
			_alignToCenterDistance = new Vector3 (float.NaN, float.NaN, 0);
		} else {
			return;
		}
	}

	public void onDownButtonClick(){
		if (lastIdx < data.Count) {
			foreach (ScrollItem item in scrollItems) {
				item.needToAlignToCenter = true;
				item.unitMove (1, true, slidingFrames >> 2);
				item.shouldTrigger = true;
			}
			_alignToCenterDistance = new Vector3 (float.NaN, float.NaN, 0);
		} else {
			return;
		}
	}

	public void updateButton(){
		upButton.SetActive (true);
		downButton.SetActive (true);

		if (firstIdx == -1) {
			upButton.SetActive (false);
			downButton.SetActive (true);
		} else if (lastIdx == data.Count) {
			upButton.SetActive (true);
			downButton.SetActive (false);
		}
	}

	#region Touch Listener
	private void touchBegan(object sender, MetaGestureEventArgs e){
		_lastInputPos = (Vector3)e.Touch.Position;
		_startInputPos = _lastInputPos;
		_numofSlideFrames = 0;

		isClicking = true;

		foreach (ScrollItem item in scrollItems) {
			item.shouldTrigger = true;
		}
	}

	private void touchMoved(object sender, MetaGestureEventArgs e){
		_currentInputPos = (Vector3)e.Touch.Position;
		_deltaInputPos = _currentInputPos - _lastInputPos;
		// Dragging up stops once the item showing the last entry reaches y >= 5, and dragging down
		// once the first entry's item is at y <= 5. Returning here skips the update of
		// _lastInputPos, so the next delta is measured from the last accepted position.
		if (_deltaInputPos.y > 0) {
			if (lastItem) {
				if (lastItem.localPosition.y >= 5f) {
					_deltaInputPos = Vector2.zero;
					return;
				}
			}
		} else {
			if (firstItem) {
				if (firstItem.localPosition.y <= 5f) {
					_deltaInputPos = Vector2.zero;
					return;
				}
			}
		}
		// Large jumps are capped: a 45-unit move becomes 20, while 25 passes unchanged.
		if (_deltaInputPos.y > 30) {
			_deltaInputPos.y = 20;
		} else if (_deltaInputPos.y < -30) {
			_deltaInputPos.y = -20;
		}
		foreach (ScrollItem item in scrollItems) {
			item.updatePosition (_deltaInputPos);
		}
		_lastInputPos = _currentInputPos;
		_numofSlideFrames++;
		// More than five move events count as a scroll, so a short tap does not start a fling on
		// release.
		if (_numofSlideFrames > 5) {
			isScrolling = true;
		}

		updateButton ();
	}

	private void touchEnded(object sender, MetaGestureEventArgs e){
		isClicking = false;
		if (isScrolling) {
			setSlidingEffect ();
			isScrolling = false;
		}
	}

	private void setSlidingEffect(){
		// The fling distance is only the last move event's delta, not the whole drag.
		Vector3 distanceOfTouchMoved = _deltaInputPos;
		foreach (ScrollItem item in scrollItems) {
			item.needToAlignToCenter = true;
			item.setSlidingDistance(distanceOfTouchMoved, slidingFrames >> 2);
		}
		_alignToCenterDistance = new Vector3 (float.NaN, float.NaN, 0);
	}
	#endregion

	public Vector3 findDeltaPositionToCenter(){
		float minDistance = float.PositiveInfinity;
		float distance = 0f;

		if (!float.IsNaN (_alignToCenterDistance.x) && !float.IsNaN (_alignToCenterDistance.y)) {
			// The cache gives every item the same snap offset, even though the items call this one
			// after another.
			return _alignToCenterDistance;
		}

		switch (direction) {
		case Direction.VERTICAL:
			foreach (ScrollItem item in scrollItems) {
				// The offset that brings an item to the center is its negated position, and the
				// smallest by magnitude wins; items at y = 30 and y = -10 give 10.
				distance = (-1) * item.transform.localPosition.y;
				if (Mathf.Abs(distance) < Mathf.Abs(minDistance)) {
					minDistance = distance;
				}
			}
			_alignToCenterDistance = new Vector3 (0, minDistance, 0);
			break;
		case Direction.HORIZONTAL:
			foreach (ScrollItem item in scrollItems) {
				distance = (-1) * item.transform.localPosition.x;
				if (Mathf.Abs(distance) < Mathf.Abs(minDistance)) {
					minDistance = distance;
				}
			}
			_alignToCenterDistance = new Vector3 (minDistance, 0, 0);
			break;
		default:
			_alignToCenterDistance = Vector3.zero;
			break;
		}

		return _alignToCenterDistance;
	}

	public void moveToCenter(ScrollItem scrollItem){
		// Only an item showing the window's last or first entry shifts the carousel, by one unit
		// up or down; any other item does nothing.
		if (scrollItem.content_id == lastIdx) {
			foreach (ScrollItem item in scrollItems) {
				item.unitMove (1, true, slidingFrames);
			}
		} else if (scrollItem.content_id == firstIdx) {
			foreach (ScrollItem item in scrollItems) {
				item.unitMove (1, false, slidingFrames);
			}
		}
	}
}
