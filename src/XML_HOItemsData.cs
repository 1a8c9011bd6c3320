using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The items of one hidden-object scene, read from Resources/HO/&lt;scene&gt;_data.xml:
/// &lt;items&gt;&lt;item name="cup,nm" locX="120" locY="340"/&gt;...&lt;/items&gt;, in drawing order.
/// Load gives null when the file is missing.
/// </summary>
[XmlRoot("items")]
public class XML_HOItemsData
{
    [XmlElement("item")]
    public XML_HOItem[] item;

    public static XML_HOItemsData Load(string path)
    {
        return Load<XML_HOItemsData>(path);
    }

    /// <summary>
    /// Reads Resources/path as a T; null, with an error logged, when there is no file.
    /// </summary>
    public static T Load<T>(string path) where T : class
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        if (textAsset == null)
        {
            Debug.LogError(typeof(T).Name + ".Load() : no file at Resources/" + path);
            return null;
        }

        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StringReader reader = new StringReader(textAsset.text))
        {
            return (T)serializer.Deserialize(reader);
        }
    }
}

/// <summary>
/// One item: its name, "base,attributes" (see HOSystem.ReadItems), is also its sprite's name;
/// locX, locY place its top-left corner in pixels from the top-left of the 1024x600 scene.
/// </summary>
public class XML_HOItem
{
    [XmlAttribute]
    public string name;
    [XmlAttribute]
    public float locX;
    [XmlAttribute]
    public float locY;
}
