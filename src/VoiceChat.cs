/*
 * Wraps the GCloud GVoice engine in a persistent singleton for recording, speech-to-text and
 * playback of chat voice messages. Instance creates the GameObject on first access. Start builds
 * the engine from the static settings and attaches the listener objects, and Update drives the
 * engine every frame. Lua calls the LuaToCSharp methods to start, stop, cancel and play
 * recordings. CSharpToLua_SendMsgCToS passes a finished SoundModel to a Lua chat panel table.
 */
using GCloudSDK;
using UnityEngine;

public class VoiceChat : MonoBehaviour
{
    public static GVoice voice;
    private VoiceUploadListener uploadListener;
    private VoiceDownloadListener downloadListener;
    private VoiceToWordListener converterListener;
    private VoicePlayerListener playerListener;
    private VoiceRecordListener recorderListener;

    /// <summary>
    /// These static settings are read only in Start, so changing them afterward does not
    /// reconfigure the running engine.
    /// </summary>
    public static int GameID = 0;
    public static int ZoneID = 100;
    public static long UserID = 100;
    public static float maxTime = 6;
    public static float minTime = 0.5f;
    public static string gameName = "tunshixinqiu";
    public static string gameServerID = "first";

    private static VoiceChat _instance;
    public static VoiceChat Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("VoiceChat");
                obj.transform.localScale = UnityEngine.Vector3.one;
                obj.transform.localPosition = UnityEngine.Vector3.one;
                _instance = obj.AddComponent<VoiceChat>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Awake also sets _instance, so a VoiceChat created without the Instance getter still
        // becomes the shared instance.
        _instance = this;
        DontDestroyOnLoad(this);
    }

    void Start()
    {

        uploadListener = new VoiceUploadListener();
        downloadListener = new VoiceDownloadListener();
        converterListener = new VoiceToWordListener();
        playerListener = new VoicePlayerListener();
        recorderListener = new VoiceRecordListener();

        GCloudLog.setDebug(false);
        voice = new GVoice();
        voice.Initialize(GameID, ZoneID, UserID, gameName, gameServerID);
        voice.SetRecordMaxTime(maxTime);
        voice.SetRecordMinTime(minTime);
        voice.SetVoiceLanguage("zh_cn");

        voice.SetUploaderListener(uploadListener);
        voice.SetDownloaderListener(downloadListener);
        voice.SetConverterListener(converterListener);
        voice.SetPlayerListener(playerListener);
        voice.SetRecorderListener(recorderListener);
    }

    void Update()
    {
        // voice is assigned in Start, which Unity runs before the first Update.
        voice.Update();
    }

    void OnDestroy()
    {
        GCloudLog.d("VoiceDemo start destroy");
        voice.Destroy();
        GCloudLog.d("VoiceDemo was destroyed");
    }

    public void PauseMusic() 
    {
    }

    public void ResumeMusic()
    {
    }

    /// <summary>
    /// 入口
    /// </summary>
    public void LuaToCSharp_RecordSound()
    {
        PauseMusic();
        // Solo mode is set again before each recording starts.
        voice.SetRecordSolo(true);
        voice.StartRecord();
    }

    /// <summary>
    /// 取消录音
    /// </summary>
    public void LuaToCSharp_CancelSound()
    {
        voice.CancelRecord();
    }

    /// <summary>
    /// 入口
    /// </summary>
    public void LuaToCSharp_StopSound()
    {
        voice.StopRecord();
    }

    public void CSharpToLua_SendMsgCToS(SoundModel sound)
    {
      // The sound is wrapped in an object array as the argument list for the Lua SetSound
      // function.
      LuaManager.Instance.GetTable("gUIChatPanel").CallFunction("SetSound", new object[] { sound });
    }

    /// <summary>
    /// 外部传入url
    /// </summary>
    /// <param name="url"></param>
    public void LuaToCSharp_PlaySound(string url)
    {
        // A local file plays at once; otherwise this method only starts the download and does not
        // play the file itself.
        if (voice.IsGCloudFileExist(url))
        {
            voice.PlayVoice(url);
        }
        else
        {
            voice.DownloadFile(url);
        }
    }
}
