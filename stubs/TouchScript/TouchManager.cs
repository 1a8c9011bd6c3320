// Stand-in for TouchScript (TouchScript, TouchScript.Hit, TouchScript.Layers, TouchScript.Utils): touches and their hits; with no device, a host or test raises them.
using System;
using System.Collections.Generic;
using TouchScript.Hit;
using TouchScript.Utils;
using UnityEngine;

namespace TouchScript
{
	public class TouchPoint
	{
		public Vector2 Position { get; internal set; }
		public Vector2 PreviousPosition { get; internal set; }
		public Transform Target { get; internal set; }
		public TouchHit Hit { get; internal set; }
	}

	/// <summary>
	/// The touches on the screen. There is no device: SimulateTouchBegan and SimulateTouchEnded put
	/// a finger down on an object and lift it, as the device would.
	/// </summary>
	public sealed class TouchManagerInstance
	{
		static TouchManagerInstance instance;
		readonly List<TouchPoint> activeTouches = new List<TouchPoint>();

		public static TouchManagerInstance Instance { get { return instance ?? (instance = new TouchManagerInstance()); } }

		public event EventHandler TouchesBegan;
		public event EventHandler TouchesMoved;
		public event EventHandler TouchesEnded;

		public IList<TouchPoint> ActiveTouches { get { return activeTouches.AsReadOnly(); } }
		public int NumberOfTouches { get { return activeTouches.Count; } }

		/// <summary>A finger goes down at a screen position on the object hit (null for none).</summary>
		public TouchPoint SimulateTouchBegan(GameObject hit, Vector2 screenPosition)
		{
			TouchPoint touch = new TouchPoint
			{
				Position = screenPosition,
				PreviousPosition = screenPosition,
				Target = hit != null ? hit.transform : null,
				Hit = HitUtils.Make(hit, screenPosition),
			};
			activeTouches.Add(touch);
			TouchesBegan?.Invoke(this, EventArgs.Empty);
			return touch;
		}

		/// <summary>The finger is lifted; it is still among the active touches while TouchesEnded is raised.</summary>
		public void SimulateTouchEnded(TouchPoint touch)
		{
			TouchesEnded?.Invoke(this, EventArgs.Empty);
			activeTouches.Remove(touch);
		}
	}
}

namespace TouchScript.Hit
{
	public struct TouchHit
	{
		public Transform Transform;
		public RaycastHit2D RaycastHit2D;
	}
}

namespace TouchScript.Layers
{
	/// <summary>The layers whose objects the camera's touches can hit; kept, not used for hits here.</summary>
	public class CameraLayer2D : MonoBehaviour
	{
		public LayerMask LayerMask { get; set; } = -1;
	}
}

namespace TouchScript.Utils
{
	internal static class HitUtils
	{
		/// <summary>A hit on the object's 2D collider at the world point under the screen position (a placeholder,
		/// standing for content that is touched, gets a blank box collider).</summary>
		internal static TouchHit Make(GameObject hit, Vector2 screenPosition)
		{
			if (hit == null)
				return new TouchHit();
			Camera camera = Camera.main;
			Vector2 point = camera != null ? (Vector2)camera.ScreenToWorldPoint(screenPosition) : (Vector2)hit.transform.position;
			return new TouchHit { Transform = hit.transform, RaycastHit2D = new RaycastHit2D { collider = hit.GetComponent<Collider2D>() ?? hit.GetComponent<BoxCollider2D>(), point = point } };
		}
	}
}
