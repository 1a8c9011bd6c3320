// Stand-in for Unity's engine (UnityEngine): renderers; they keep the values set on them and draw nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_Material;

		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }

		// Never null, as in Unity: a renderer without a material of its own has a default one.
		public Material material
		{
			get { return m_Material ??= new Material { name = "Default-Material" }; }
			set { m_Material = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }

		// World bounds of the sprite under the transform (position and scale).
		public Bounds bounds
		{
			get
			{
				if (sprite == null) return new Bounds(transform.position, Vector3.zero);
				return transform.WorldBounds(sprite.bounds.center, sprite.bounds.size);
			}
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];

		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;

		public int numPositions { get { return positions.Length; } set { System.Array.Resize(ref positions, System.Math.Max(0, value)); } }

		// Sets the first positions; their number stays as it is, as in Unity.
		public void SetPositions(Vector3[] newPositions)
		{
			for (int i = 0; i < newPositions.Length && i < positions.Length; i++) positions[i] = newPositions[i];
		}
	}
}
