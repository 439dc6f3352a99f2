/*
 * Static helpers that pass messages and optional context objects straight to UnityEngine.Debug.
 * LogColor wraps a message in a rich-text color tag, and LogGreen, LogRed and LogBlue call it with
 * a fixed color name.
 */
using UnityEngine;

/// <summary>
/// Logging with colour tags, over Debug. Lua reaches it through SampleDebugerWrap.
/// </summary>
public class SampleDebuger
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    /// <summary>
    /// Object resolves to UnityEngine.Object here, since UnityEngine is the only namespace
    /// imported.
    /// </summary>
    public static void Log(object message, Object context)
    {
        Debug.Log(message, context);
    }

    public static void LogColor(object message, string color)
    {
        // LogColor(42, "red") logs "<color=red>42</color>". The color string is inserted
        // unchecked, and a null message concatenates as empty text.
        Debug.Log("<color=" + color + ">" + message + "</color>");
    }

    public static void LogGreen(object message)
    {
        LogColor(message, "green");
    }

    public static void LogRed(object message)
    {
        LogColor(message, "red");
    }

    public static void LogBlue(object message)
    {
        LogColor(message, "blue");
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogError(object message, Object context)
    {
        Debug.LogError(message, context);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarning(object message, Object context)
    {
        Debug.LogWarning(message, context);
    }
}
