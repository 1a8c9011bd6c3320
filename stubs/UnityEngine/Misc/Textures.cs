// Stand-in for Unity's engine (UnityEngine): textures and sprites; a texture holds a real pixel array, a sprite is a
// rectangle of a texture (blank placeholders when loaded from Resources). PNG and JPEG are written by StbImageWriteSharp.
using System;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color32[] pixels;

		// A blank placeholder texture (Resources.Load) is 100 by 100 pixels.
		Texture2D() : this(100, 100) { }

		public Texture2D(int width, int height)
		{
			this.width = Math.Max(1, width);
			this.height = Math.Max(1, height);
			pixels = new Color32[this.width * this.height];
		}

		// Reads the screen into the texture at (destX, destY); nothing is drawn here, so the screen is black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x < width && destY + y < height) pixels[(destY + y) * width + destX + x] = new Color32(0, 0, 0, 255);
		}

		// The pixels are kept in memory; there is no graphics card to upload them to.
		public void Apply() { }

		public byte[] EncodeToPNG() { return Encode(false); }
		public byte[] EncodeToJPG() { return Encode(true); }

		// The pixels as RGBA bytes, top row first (rows are kept bottom-up, as in Unity); JPEG at Unity's quality, 75.
		byte[] Encode(bool jpeg)
		{
			var data = new byte[pixels.Length * 4];
			for (int i = 0; i < pixels.Length; i++)
			{
				Color32 c = pixels[(height - 1 - i / width) * width + i % width];
				data[i * 4] = c.r; data[i * 4 + 1] = c.g; data[i * 4 + 2] = c.b; data[i * 4 + 3] = c.a;
			}
			var stream = new MemoryStream();
			if (jpeg) new ImageWriter().WriteJpg(data, width, height, ColorComponents.RedGreenBlueAlpha, stream, 75);
			else new ImageWriter().WritePng(data, width, height, ColorComponents.RedGreenBlueAlpha, stream);
			return stream.ToArray();
		}
	}

	public class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;
		Vector2 m_Pivot;
		float m_PixelsPerUnit = 100f;

		// A blank placeholder sprite (Resources.Load, atlases): 100 by 100 pixels of a blank texture.
		Sprite() : this(null, new Rect(0f, 0f, 100f, 100f), new Vector2(50f, 50f), 100f) { }

		Sprite(Texture2D texture, Rect rect, Vector2 pivotPixels, float pixelsPerUnit)
		{
			m_Texture = texture;
			m_Rect = rect;
			m_Pivot = pivotPixels;
			m_PixelsPerUnit = pixelsPerUnit;
		}

		public Texture2D texture { get { if (m_Texture == null) m_Texture = new Texture2D((int)m_Rect.width, (int)m_Rect.height) { name = name }; return m_Texture; } }
		public Rect rect { get { return m_Rect; } }

		// Local bounds in world units, around the pivot.
		public Bounds bounds
		{
			get
			{
				var size = new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0f);
				var center = new Vector3((m_Rect.width / 2f - m_Pivot.x) / m_PixelsPerUnit, (m_Rect.height / 2f - m_Pivot.y) / m_PixelsPerUnit, 0f);
				return new Bounds(center, size);
			}
		}

		// pivot is given as a fraction of the rectangle, as in Unity.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite(texture, rect, new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit);
		}
	}
}
