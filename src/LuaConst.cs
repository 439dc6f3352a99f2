/*
 * Static paths and flags for the Lua setup: source folders under the asset path, a resource folder
 * under persistent data split by a platform folder name, and debugger and socket switches.
 */
using UnityEngine;

public static class LuaConst
{
    public static string luaDir = FileUtil.GetAssetPath() + "/Lua";
    public static string toluaDir = FileUtil.GetAssetPath() + "/Lua";
    public static string osDir = "Android";
    public static string luaResDir = string.Format("{0}/{1}/Lua", Application.persistentDataPath, osDir);
    public static string zbsDir = luaResDir + "/mobdebug/";
    public static bool openLuaSocket = true;
    public static bool openZbsDebugger = false;
}
