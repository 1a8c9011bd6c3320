// Stand-in for TextMesh Pro (TMPro): text components that keep their values and lay their text out in a plain grid.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public enum TextAlignmentOptions { Left, Center, Midline }
	public enum TMP_TextElementType { Character, Sprite }
	public enum TMP_VertexDataUpdateFlags { All = 255 }

	/// <summary>
	/// A text draws nothing. Its textInfo is rebuilt in place whenever the text or size is set
	/// and on ForceMeshUpdate, in the colour of that time: rich-text tags are left out, a sprite
	/// tag is one sprite element (in mesh 1), each character is fontSize/2 wide and each line
	/// fontSize high, and all of it is one page.
	/// </summary>
	public abstract class TMP_Text : MaskableGraphic
	{
		string m_text = "";
		float m_fontSize = 36f;
		readonly TMP_TextInfo m_textInfo = new TMP_TextInfo();

		public TMP_FontAsset font { get; set; }
		public float fontSizeMin { get; set; } = 18f;
		public float fontSizeMax { get; set; } = 72f;
		/// <summary>
		/// This is unused here, unlike TextMesh Pro, whose auto sizing fits the font size between
		/// fontSizeMin and fontSizeMax.
		/// </summary>
		public bool enableAutoSizing { get; set; }
		public TextAlignmentOptions alignment { get; set; }
		public int pageToDisplay { get; set; } = 1;

		public string text
		{
			get { return m_text; }
			// Setting text rebuilds textInfo at once; TextMesh Pro marks the text dirty and
			// rebuilds it at the next canvas update or ForceMeshUpdate.
			set { m_text = value; ForceMeshUpdate(); }
		}

		public float fontSize
		{
			get { return m_fontSize; }
			set { m_fontSize = value; ForceMeshUpdate(); }
		}

		public TMP_TextInfo textInfo { get { return m_textInfo; } }

		public void SetText(string text) { this.text = text; }

		public void ForceMeshUpdate() { m_textInfo.Build(m_text ?? "", m_fontSize, color); }

		/// <summary>The mesh arrays in textInfo are the mesh itself here, so there is nothing to upload.</summary>
		public void UpdateVertexData(TMP_VertexDataUpdateFlags flags) { }
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TMP_TextInfo
	{
		public int lineCount;
		public int pageCount;
		public int materialCount;
		public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
		public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
		public TMP_PageInfo[] pageInfo = new TMP_PageInfo[1];
		public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];

		internal void Build(string text, float fontSize, Color32 colour)
		{
			var chars = new List<TMP_CharacterInfo>();
			var lines = new List<TMP_LineInfo>();
			int[] vertexCounts = new int[2];
			float advance = fontSize / 2f, x = 0f, y = 0f;
			var line = new TMP_LineInfo();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				var element = TMP_TextElementType.Character;
				// Any '<' before a letter or '/' through the next '>' is dropped as a tag, while
				// TextMesh Pro shows tags it does not know as text.
				int close = c == '<' && i + 1 < text.Length && (char.IsLetter(text[i + 1]) || text[i + 1] == '/') ? text.IndexOf('>', i) : -1;
				if (close > i)
				{
					string tag = text.Substring(i + 1, close - i - 1);
					i = close;
					if (!tag.StartsWith("sprite"))
						continue;
					element = TMP_TextElementType.Sprite;
				}
				var info = new TMP_CharacterInfo
				{
					elementType = element,
					isVisible = element == TMP_TextElementType.Sprite || !char.IsWhiteSpace(c),
					materialReferenceIndex = element == TMP_TextElementType.Sprite ? 1 : 0,
					topRight = new Vector3(x + advance, y, 0f),
					bottomRight = new Vector3(x + advance, y - fontSize, 0f),
				};
				if (info.isVisible)
				{
					info.vertexIndex = vertexCounts[info.materialReferenceIndex];
					vertexCounts[info.materialReferenceIndex] += 4;
					line.visibleCharacterCount++;
				}
				line.lastCharacterIndex = chars.Count;
				chars.Add(info);
				x += advance;
				// Lines break only at a newline; TextMesh Pro also wraps at the width of the rect
				// when wrapping is on.
				if (c == '\n' && element == TMP_TextElementType.Character)
				{
					lines.Add(line);
					line = new TMP_LineInfo { firstCharacterIndex = chars.Count, lastCharacterIndex = chars.Count - 1 };
					x = 0f;
					y -= fontSize;
				}
			}
			if (text.Length > 0)
				lines.Add(line);

			characterInfo = chars.ToArray();
			lineCount = lines.Count;
			lineInfo = lines.ToArray();
			pageCount = 1;
			pageInfo = new[] { new TMP_PageInfo { lastCharacterIndex = chars.Count - 1 } };
			materialCount = vertexCounts[1] > 0 ? 2 : 1;
			meshInfo = new TMP_MeshInfo[materialCount];
			for (int m = 0; m < materialCount; m++)
			{
				meshInfo[m].vertices = new Vector3[vertexCounts[m]];
				meshInfo[m].colors32 = new Color32[vertexCounts[m]];
			}
			foreach (TMP_CharacterInfo info in characterInfo)
			{
				if (!info.isVisible)
					continue;
				Vector3[] v = meshInfo[info.materialReferenceIndex].vertices;
				Vector3 topLeft = info.topRight - new Vector3(advance, 0f, 0f);
				v[info.vertexIndex] = topLeft + new Vector3(0f, -fontSize, 0f);
				v[info.vertexIndex + 1] = topLeft;
				v[info.vertexIndex + 2] = info.topRight;
				v[info.vertexIndex + 3] = info.bottomRight;
				for (int k = 0; k < 4; k++)
					meshInfo[info.materialReferenceIndex].colors32[info.vertexIndex + k] = colour;
			}
		}
	}

	public struct TMP_CharacterInfo
	{
		public TMP_TextElementType elementType;
		public bool isVisible;
		public int materialReferenceIndex;
		public int vertexIndex;
		public Vector3 topRight;
		public Vector3 bottomRight;
	}

	public struct TMP_LineInfo
	{
		public int visibleCharacterCount;
		public int firstCharacterIndex;
		public int lastCharacterIndex;
	}

	public struct TMP_PageInfo
	{
		public int lastCharacterIndex;
	}

	public struct TMP_MeshInfo
	{
		public Vector3[] vertices;
		public Color32[] colors32;
	}
}
