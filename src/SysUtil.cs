/*
 * Static helpers for enum-to-int conversion, platform naming and finding a descendant object by
 * name.
 */
using UnityEngine;

public class SysUtil {

	public static int GetEnumWithInt(object obj){
		if (obj.GetType().IsEnum) {
			// Unboxing with (int) needs an enum whose underlying type is int, and any non-enum
			// object gives 0.
			return (int)obj;
		}
		return 0;
	}
	
    public static string GetPlatformName()
    {
        RuntimePlatform platform = Application.platform;
        switch (platform)
        {
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                return "Windows";
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
                return "OSX";

            // Platforms not listed, such as Linux or WebGL, return null.
            default:
                return null;
        }
    }

    public static GameObject FindChild(GameObject root, string name)
    {
        // Inactive children are searched too, and the root itself is included. The first name
        // match is returned, or null if there is none.
        foreach (Transform trans in root.GetComponentsInChildren<Transform>(true))
        {
            if (trans.name == name)
            {
                return trans.gameObject;
            }
        }
        return null;
    }

}
