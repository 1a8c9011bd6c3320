/// <summary>
/// An announcement from the server (JSON). An id of zero or less means there is none. Each text
/// is a localisation key, with the *FBStr text used where the key has no translation.
/// </summary>
public class AnnouncementData
{
    public int id;
    public uint bundleVersion;
    public string minVersion;
    public bool showDaily;
    public bool closeable;

    public string titleStr;
    public string titleFBStr;
    public string bodyStr;
    public string bodyFBStr;
    public string btnStr;
    public string btnFBStr;

    /// <summary>
    /// One of AnnouncementManager's GOTO_LINK, GIVE_REWARD, OPEN_WINDOW or SIMULATE_DECOR_CLICKED,
    /// with its parameter.
    /// </summary>
    public string btnTask;
    public string btnTaskParam;
}
