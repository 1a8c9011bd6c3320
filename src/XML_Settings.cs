using System.Xml.Serialization;

/// <summary>
/// The game's settings file (Resources/Settings.xml, root element "Settings"). No setting in it is
/// read yet; Load gives null when the file is missing.
/// </summary>
[XmlRoot("Settings")]
public class XML_Settings
{
    public static XML_Settings Load(string path)
    {
        return XML_HOItemsData.Load<XML_Settings>(path);
    }
}
