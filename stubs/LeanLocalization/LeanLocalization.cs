// Stand-in for Lean Localization (Lean.Localization): the phrases of each language and the texts that show them.
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Lean.Localization
{
	/// <summary>
	/// Holds every phrase's text per language. A loader adds them with AddTranslation and then
	/// calls UpdateTranslations. The current language is the first one added.
	/// </summary>
	public class LeanLocalization : MonoBehaviour
	{
		static readonly Dictionary<string, Dictionary<string, string>> phrases = new Dictionary<string, Dictionary<string, string>>();
		static string currentLanguage;

		public static void AddTranslation(string language, string phraseName, string text)
		{
			if (currentLanguage == null)
				currentLanguage = language;
			Dictionary<string, string> translations;
			if (!phrases.TryGetValue(phraseName, out translations))
				phrases[phraseName] = translations = new Dictionary<string, string>();
			translations[language] = text;
		}

		/// <summary>The phrase's text in the current language.</summary>
		public static string GetTranslationText(string phraseName)
		{
			Dictionary<string, string> translations;
			string text;
			if (phraseName != null && currentLanguage != null && phrases.TryGetValue(phraseName, out translations) && translations.TryGetValue(currentLanguage, out text))
				return text;
			// The phrases are set in the game's scenes, which are not here: a missing phrase shows its name.
			return phraseName;
		}

		/// <summary>Shows the current texts on every enabled localized text.</summary>
		public static void UpdateTranslations()
		{
			foreach (LeanLocalizedTextMeshPro localized in LeanLocalizedTextMeshPro.Enabled.ToArray())
				localized.UpdateTranslation();
		}
	}

	/// <summary>Shows its phrase on the TextMesh Pro text of its object; with no phrase name it leaves the text as it is.</summary>
	public class LeanLocalizedTextMeshPro : MonoBehaviour
	{
		internal static readonly List<LeanLocalizedTextMeshPro> Enabled = new List<LeanLocalizedTextMeshPro>();

		[SerializeField] string phraseName;

		public string PhraseName
		{
			get { return phraseName; }
			set
			{
				phraseName = value;
				UpdateTranslation();
			}
		}

		internal void UpdateTranslation()
		{
			string text = LeanLocalization.GetTranslationText(phraseName);
			TextMeshProUGUI target = GetComponent<TextMeshProUGUI>();
			if (text != null && target != null)
				target.text = text;
		}

		void OnEnable()
		{
			Enabled.Add(this);
			UpdateTranslation();
		}

		void OnDisable() { Enabled.Remove(this); }
	}
}
