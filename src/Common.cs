using UnityEngine;

/// <summary>
/// Shared helpers and settings.
/// </summary>
public static class Common
{
    /// <summary>
    /// The ratio between the exported tables' time and the game's (Timer.GetTimeForTime).
    /// </summary>
    public static float TimeScale = 1f;

    /// <summary>
    /// The first object below root, depth first, whose name contains partName; inactive ones only
    /// when includeInactive is set. Null when there is none.
    /// </summary>
    public static GameObject findChildObjPartName(GameObject root, string partName, bool includeInactive = false)
    {
        foreach (Transform child in root.transform)
        {
            if (!includeInactive && !child.gameObject.activeInHierarchy)
                continue;
            if (child.name.Contains(partName))
                return child.gameObject;
            GameObject found = findChildObjPartName(child.gameObject, partName, includeInactive);
            if (found != null)
                return found;
        }
        return null;
    }
}
