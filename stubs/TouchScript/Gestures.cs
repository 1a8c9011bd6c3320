// Stand-in for TouchScript (TouchScript.Gestures): gestures and their events; with no device, a host or test raises them through the Simulate methods.
using System;
using TouchScript.Hit;
using TouchScript.Utils;
using UnityEngine;

namespace TouchScript.Gestures
{
	/// <summary>
	/// A gesture on an object. Each Simulate method acts as a finger on the object hit at a screen
	/// position: it records the hit and raises the gesture's event, and does nothing (returns
	/// false) while the gesture is not active and enabled.
	/// </summary>
	public abstract class Gesture : MonoBehaviour
	{
		TouchHit hit;
		bool hasHit;
		Vector2 screenPosition;

		public Vector2 NormalizedScreenPosition
		{
			get { return new Vector2(screenPosition.x / Screen.width, screenPosition.y / Screen.height); }
		}

		/// <summary>Friendly gestures may run at the same time; every gesture may here.</summary>
		public void AddFriendlyGesture(Gesture gesture) { }

		public bool GetTargetHitResult(out TouchHit hit)
		{
			hit = this.hit;
			return hasHit;
		}

		internal bool Touch(GameObject hitObject, Vector2 screenPosition)
		{
			if (!isActiveAndEnabled)
				return false;
			hit = HitUtils.Make(hitObject, screenPosition);
			hasHit = hitObject != null;
			this.screenPosition = screenPosition;
			return true;
		}
	}

	public class TapGesture : Gesture
	{
		public event EventHandler<EventArgs> Tapped;

		public float TimeLimit { get; set; } = float.PositiveInfinity;
		public float DistanceLimit { get; set; } = float.PositiveInfinity;

		public bool SimulateTap(GameObject hit, Vector2 screenPosition)
		{
			if (!Touch(hit, screenPosition))
				return false;
			Tapped?.Invoke(this, EventArgs.Empty);
			return true;
		}
	}

	public class ReleaseGesture : Gesture
	{
		public event EventHandler<EventArgs> Released;

		public bool SimulateRelease(GameObject hit, Vector2 screenPosition)
		{
			if (!Touch(hit, screenPosition))
				return false;
			Released?.Invoke(this, EventArgs.Empty);
			return true;
		}
	}

	public class MetaGestureEventArgs : EventArgs
	{
		public TouchPoint Touch { get; private set; }

		public MetaGestureEventArgs(TouchPoint touch) { Touch = touch; }
	}

	/// <summary>Reports each touch on its object: SimulateTouchBegan gives the touch that SimulateTouchEnded takes.</summary>
	public class MetaGesture : Gesture
	{
		public event EventHandler<MetaGestureEventArgs> TouchBegan;
		public event EventHandler<MetaGestureEventArgs> TouchMoved;
		public event EventHandler<MetaGestureEventArgs> TouchEnded;

		public TouchPoint SimulateTouchBegan(GameObject hit, Vector2 screenPosition)
		{
			if (!Touch(hit, screenPosition))
				return null;
			TouchPoint touch = new TouchPoint { Position = screenPosition, PreviousPosition = screenPosition, Target = hit != null ? hit.transform : null };
			GetTargetHitResult(out TouchHit touchHit);
			touch.Hit = touchHit;
			TouchBegan?.Invoke(this, new MetaGestureEventArgs(touch));
			return touch;
		}

		public void SimulateTouchEnded(TouchPoint touch)
		{
			if (!Touch(touch.Target != null ? touch.Target.gameObject : null, touch.Position))
				return;
			TouchEnded?.Invoke(this, new MetaGestureEventArgs(touch));
		}
	}

	/// <summary>Pan and zoom of the last frame; no finger moves it here.</summary>
	public class TransformGesture : Gesture
	{
		public Vector3 DeltaPosition { get { return Vector3.zero; } }
		public float DeltaScale { get { return 1f; } }
	}
}
