/// <summary>
/// The notice NoticeLoader fetched at start, for the notice popup.
/// </summary>
public static class Globals
{
    public static string content;
    public static string title;
}
