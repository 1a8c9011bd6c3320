// Stand-in for Unity's engine (UnityEngine.UI): Selectable and the controls (Button, Toggle, Slider); values are kept and
// clamped as Unity does.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		Graphic m_TargetGraphic;

		public bool interactable { get; set; } = true;

		// A control of content we do not have (a placeholder object) shows itself with the image on
		// its object, as Unity's editor sets it up.
		public Graphic targetGraphic
		{
			get { if (m_TargetGraphic == null && gameObject.isPlaceholder) m_TargetGraphic = GetComponent<Image>(); return m_TargetGraphic; }
		}

		public Image image { get { return targetGraphic as Image; } }
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}

	public class Slider : Selectable
	{
		float m_MinValue;
		float m_MaxValue = 1f;
		float m_Value;

		public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value); } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }
		public float value { get { return m_Value; } set { Set(value); } }

		public float normalizedValue
		{
			get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, m_Value); }
			set { this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
		}

		void Set(float v) { m_Value = Mathf.Clamp(v, m_MinValue, m_MaxValue); }
	}
}
