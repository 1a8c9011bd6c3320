// Stand-in for Unity's engine (UnityEngine.UI): Graphic and the drawn UI components; they keep what is set on them and draw nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		Material m_Material;
		Material m_DefaultMaterial;

		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		// Never null: without a material of its own a graphic uses a default one, as in Unity.
		public virtual Material material
		{
			get { return m_Material ?? (m_DefaultMaterial ??= new Material { name = "Default UI Material" }); }
			set { m_Material = value; }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		float m_FillAmount = 1f;
		// Serialized, as in Unity: an image of scene or prefab content has its (blank) art.
		[SerializeField] Sprite m_Sprite;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		// The object takes the sprite's size in pixels.
		public void SetNativeSize()
		{
			if (sprite == null || rectTransform == null) return;
			rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}
}
