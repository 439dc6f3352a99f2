using System.IO;
using UnityEngine;

/// <summary>
/// Paths and files of the game's own data (Config/, Lua/) under the streaming assets.
/// </summary>
public static class FileUtil
{
    /// <summary>
    /// The absolute folder that holds Config/ and Lua/.
    /// </summary>
    public static string GetAssetPath()
    {
        return Path.GetFullPath(Application.streamingAssetsPath).Replace('\\', '/');
    }

    /// <summary>
    /// Reads a JSON file below GetAssetPath() into a T, field by field as JsonUtility does.
    /// </summary>
    public static T ReadJsonFromFile<T>(string relativePath)
    {
        string path = Path.Combine(GetAssetPath(), relativePath);
        return JsonUtility.FromJson<T>(File.ReadAllText(path));
    }
}
