// Stand-in for Unity's engine (UnityEngine): Camera; Camera.main is the camera on the object tagged "MainCamera", and
// screen and world points are converted with plain orthographic maths over the whole screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		// The game's cameras show 6 units over the 600-pixel design height (100 pixels per unit).
		public float orthographicSize { get; set; } = 3f;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// The screen's centre sees the camera's position; half the screen height spans orthographicSize units.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = orthographicSize * 2f / pixelHeight;
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - pixelWidth / 2f) * unitsPerPixel, p.y + (position.y - pixelHeight / 2f) * unitsPerPixel, p.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelsPerUnit = pixelHeight / (orthographicSize * 2f);
			Vector3 p = transform.position;
			return new Vector3(pixelWidth / 2f + (position.x - p.x) * pixelsPerUnit, pixelHeight / 2f + (position.y - p.y) * pixelsPerUnit, position.z - p.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
		}
	}
}
