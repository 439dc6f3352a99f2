// Stand-in for the GCloud voice SDK: GVoice, the engine the game creates; Initialize picks its local folder under the data folder (Application.persistentDataPath).
using System.IO;
using UnityEngine;

namespace GCloudSDK
{
    public class GVoice : GVoiceAndroid
    {
        public void Initialize(int gameId, int zoneId, long userId, string gameName, string serverId)
        {
            root = Path.Combine(Application.persistentDataPath, "GCloudVoice", gameName + "_" + serverId);
            Directory.CreateDirectory(root);
            GCloudLog.d("GVoice initialized: game " + gameId + " zone " + zoneId + " user " + userId + " at " + root);
        }
    }
}
