using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The game's settings file (Resources/Settings.xml, root element "Settings"). No setting in it is
/// read yet; Load gives null when the file is missing.
/// </summary>
[XmlRoot("Settings")]
public class XML_Settings
{
    public static XML_Settings Load(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null)
        {
            Debug.LogError("XML_Settings.Load() : no file at Resources/" + path);
            return null;
        }

        XmlSerializer serializer = new XmlSerializer(typeof(XML_Settings));
        using (StringReader reader = new StringReader(textAsset.text))
        {
            return (XML_Settings)serializer.Deserialize(reader);
        }
    }
}
