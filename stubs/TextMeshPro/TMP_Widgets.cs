// Stand-in for TextMesh Pro (TMPro): the dropdown, the input field, font assets and settings; they keep the values set on them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public class TMP_Dropdown : Selectable
	{
		public class OptionData
		{
			public string text;

			public OptionData(string text) { this.text = text; }
		}

		int m_value;

		public List<OptionData> options { get; set; } = new List<OptionData>();

		/// <summary>Held inside the options; with no options it stays as it was.</summary>
		public int value
		{
			get { return m_value; }
			set
			{
				if (options.Count > 0)
					m_value = Mathf.Clamp(value, 0, options.Count - 1);
			}
		}

		/// <summary>No list is ever shown here.</summary>
		public void Hide() { }

		// The open list ("Dropdown List") is the dropdown's own child, never here.
		internal override bool MakesChild(string name) { return name == "Dropdown List"; }
	}

	public class TMP_InputField : Selectable
	{
		public string text { get; set; } = "";

		/// <summary>There is no keyboard to focus.</summary>
		public void ActivateInputField() { }
	}

	public class TMP_FontAsset : Object
	{
		Material m_material;

		public Material material
		{
			get { return m_material ?? (m_material = (Material)CreatePlaceholder(typeof(Material), name + " Material")); }
		}
	}

	public static class TMP_Settings
	{
		static TMP_FontAsset m_defaultFontAsset;

		public static TMP_FontAsset defaultFontAsset
		{
			get { return m_defaultFontAsset ?? (m_defaultFontAsset = new TMP_FontAsset { name = "LiberationSans SDF" }); }
		}

		public static void ChangeDefaultFontAsset(TMP_FontAsset asset) { m_defaultFontAsset = asset; }
	}
}
