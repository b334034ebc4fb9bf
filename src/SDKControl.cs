/// <summary>
/// Holds fixed default strings for uid, cid, version and group id.
/// </summary>
public class SDKControl
{
    public static string uid = "0";
    public static string cid = "1";
    public static string ver = "1.0.0";
    public static string groupId = "1";
}
