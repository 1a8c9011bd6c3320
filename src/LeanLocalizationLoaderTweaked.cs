using System;
using UnityEngine;
using Lean.Localization;

/// <summary>
/// Loads a translation text into Lean Localization: one phrase per line written
/// "name{Separator}text", with everything from Comment on dropped and NewLine in the text turned
/// into a line break. Lines without a separator are skipped. Every phrase goes to SourceLanguage.
/// </summary>
public class LeanLocalizationLoaderTweaked : MonoBehaviour
{
    public TextAsset Source;
    public string SourceLanguage;
    public string Separator = " = ";
    public string NewLine = "\\n";
    public string Comment = " // ";

    public void LoadFromSource()
    {
        string[] lines = Source.text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string rawLine in lines)
        {
            string line = rawLine.TrimEnd('\r');

            if (!string.IsNullOrEmpty(Comment))
            {
                // A line that starts with the comment mark is a comment as a whole.
                if (line.TrimStart().StartsWith(Comment.Trim(), StringComparison.Ordinal))
                    continue;
                int commentIdx = line.IndexOf(Comment, StringComparison.Ordinal);
                if (commentIdx >= 0)
                    line = line.Substring(0, commentIdx);
            }

            int separatorIdx = line.IndexOf(Separator, StringComparison.Ordinal);
            if (separatorIdx < 0)
                continue;

            string phraseName = line.Substring(0, separatorIdx).Trim();
            string text = line.Substring(separatorIdx + Separator.Length);
            if (!string.IsNullOrEmpty(NewLine))
                text = text.Replace(NewLine, "\n");

            LeanLocalization.AddTranslation(SourceLanguage, phraseName, text);
        }

        LeanLocalization.UpdateTranslations();
    }
}
