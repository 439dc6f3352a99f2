// Stand-in for the GCloud voice SDK: GCloudLog, its debug log switch, written to the engine's console.
namespace GCloudSDK
{
    public static class GCloudLog
    {
        static bool debug = true;
        public static void setDebug(bool on) { debug = on; }
        public static void Log(string message) { if (debug) UnityEngine.Debug.Log("[GCloud] " + message); }
        public static void d(string message) { if (debug) UnityEngine.Debug.Log("[GCloud] " + message); }
    }
}
