/*
 * Wraps the Wwise sound engine behind one eagerly created instance, so game code can post sound,
 * voice and music events, stop them, toggle volumes and suspend audio. Four lazily resolved
 * properties each look up the scene object named AudioManager on first read and give it an
 * AkGameObj with environment awareness off. The posting methods emit events through these
 * properties or through the caller's object. Init must run once to subscribe to setting changes
 * and apply the stored switches, which become RTPC volumes of 100 or 0.
 */
using UnityEngine;

/// <summary>
/// Holds the completion callback for one voice event; PlayVoice creates a fresh instance per call,
/// so each playback keeps its own callback.
/// </summary>
public class AkEventMy
{
    public EndBackCallBack endBackCallBack;

    /// <summary>
    /// Matches the Wwise event-callback signature and ignores its arguments; a null callback makes
    /// the end-of-event notification a no-op.
    /// </summary>
    public void FinishedPlaying(object in_cookie, AkCallbackType in_type, object in_info)
    {
        if (endBackCallBack != null)
            endBackCallBack();
    }
}
public class AudioManager
{
    #region 属性定义
    GameObject _soundObj;
    GameObject _voiceObj;
    GameObject _musicObj;
    GameObject _audioSetting;

    GameObject soundObj
    {
        get
        {
            // Unity's overloaded null comparison treats a destroyed object as null, so a later
            // read looks the object up again and adds a fresh AkGameObj. An object named
            // AudioManager must exist in the scene at that moment.
            if (this._soundObj == null)
            {
                this._soundObj = GameObject.Find("AudioManager");
                AkGameObj gameObj = _soundObj.AddComponent<AkGameObj>();
                gameObj.isEnvironmentAware = false;
            }
            return this._soundObj;
        }
    }

    GameObject voiceObj
    {
        get
        {
            if (this._voiceObj == null)
            {
                this._voiceObj = GameObject.Find("AudioManager");
                AkGameObj gameObj = _voiceObj.AddComponent<AkGameObj>();
                gameObj.isEnvironmentAware = false;
            }
            return this._voiceObj;
        }
    }

    GameObject musicObj
    {
        get
        {
            if (this._musicObj == null)
            {
                this._musicObj = GameObject.Find("AudioManager");
                AkGameObj gameObj = _musicObj.AddComponent<AkGameObj>();
                gameObj.isEnvironmentAware = false;
            }
            return this._musicObj;
        }
    }

    GameObject audioSetting
    {
        get
        {
            if (this._audioSetting == null)
            {
                this._audioSetting = GameObject.Find("AudioManager");
                AkGameObj gameObj = _audioSetting.AddComponent<AkGameObj>();
                gameObj.isEnvironmentAware = false;
            }
            return this._audioSetting;
        }
    }
    #endregion

    #region 单例定义
    /// <summary>
    /// Built by the static initializer; the constructor does no scene lookups, since they wait
    /// until a property is first read.
    /// </summary>
    static AudioManager _instance = new AudioManager();
    public static AudioManager Instance
    {
        get { return _instance; }
    }
    #endregion

    #region 接口定义
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="gameObj"></param>
    public void PlaySound(string eventName, GameObject gameObj)
    {
        // Reading soundObj here runs its lazy lookup and setup, even though the event is posted on
        // gameObj.
        if (eventName != null && soundObj != null)
        {
            AkSoundEngine.PostEvent(eventName, gameObj);
        }
    }

    /// <summary>
    /// 播放音效简易接口
    /// </summary>
    /// <param name="eventName"></param>
    public void PlaySound(string eventName)
    {
        if (eventName != null)
        {
            AkSoundEngine.PostEvent(eventName, soundObj);
        }
    }

    public void PlayVoice(string eventName, EndBackCallBack callback = null)
    {
        if (eventName != null)
        {
            // PostEvent asks for AK_EndOfEvent, so Wwise calls FinishedPlaying on this wrapper
            // when the event ends, and that runs callback if one was given.
            AkEventMy wwiseUtil = new AkEventMy();
            wwiseUtil.endBackCallBack = callback;

            AkSoundEngine.PostEvent(eventName, voiceObj, (uint)AkCallbackType.AK_EndOfEvent, wwiseUtil.FinishedPlaying, null);
        }
    }

    public void StopSound(string eventName, GameObject gameObj, int timeFadeOut)
    {
        if (eventName != null && gameObj != null)
        {
            // Stops only this event's instances playing on gameObj, fading them out linearly over
            // timeFadeOut, which Wwise takes in milliseconds.
            AkSoundEngine.ExecuteActionOnEvent(eventName, AkActionOnEventType.AkActionOnEventType_Stop, gameObj, timeFadeOut, AkCurveInterpolation.AkCurveInterpolation_Linear);
        }
    }


    public void AddAudioListener(string findObj, int listenerId = 0)
    {
        GameObject gameobj = GameObject.Find(findObj);
        if (gameobj != null)
        {
            AkAudioListener audioListener = gameobj.AddComponent<AkAudioListener>();
            audioListener.listenerId = listenerId;
        }
        else
        {
            UnityEngine.Debug.LogError("SoundTest:Cannot Find the ListenerObj!");
        }
    }
    /// <summary>
    /// 初始化声音
    /// </summary>
    public void Init()
    {
        EventDispatcher.Instance.On("GameSettingChanged", LoadConfig);

        LoadConfig();
    }
    /// <summary>
    /// 加载设置
    /// </summary>
    public void LoadConfig(params object[] args)
    {
        SetSoundEnable(ClientConfig.IsSoundOn);
        SetMusicEnable(ClientConfig.IsMusicOn);
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    /// <param name="basePath">配置表路径</param>
    public void AddBasePath(string basePath)
    {
        if (basePath != null)
        {
            AkSoundEngine.AddBasePath(basePath);
        }
    }

    /// <summary>
    /// 设置声音音量
    /// </summary>
    /// <param name="Volume"></param>
    public void SetSoundVolume(float Volume)
    {
        AkSoundEngine.SetRTPCValue("Sound_Volume", Volume);
    }

    /// <summary>
    /// 设置音乐的音量
    /// </summary>
    /// <param name="Volume">Volume.</param>
    public void SetMusicVolume(float Volume)
    {
        AkSoundEngine.SetRTPCValue("Music_Volume", Volume);
    }
    public void SetSoundEnable(bool bEnable)
    {
        // Maps the switch onto the RTPC range used here: on sets 100 and off sets 0, replacing any
        // volume set in between by SetSoundVolume.
        if (bEnable)
            SetSoundVolume(100.0f);
        else
            SetSoundVolume(0.0f);
    }
    public void SetMusicEnable(bool bEnable)
    {
        if (bEnable)
            SetMusicVolume(100.0f);
        else
            SetMusicVolume(0.0f);
    }
    #region 语音频道的设置

    /// <summary>
    /// 语音开始进入
    /// </summary>
    public void VoiceIn()
    {
        // These four methods post fixed event names on the shared audioSetting object; what each
        // event does is defined in the Wwise project.
        AkSoundEngine.PostEvent("Voice_In", audioSetting);
    }

    /// <summary>
    /// 语音进入结束
    /// </summary>
    public void VoiceOut()
    {
        AkSoundEngine.PostEvent("Voice_Out", audioSetting);
    }

    public void SetSoundStop()
    {
        AkSoundEngine.PostEvent("Set_Sound_Stop", audioSetting);
    }

    public void SetVoiceStop()
    {
        AkSoundEngine.PostEvent("Set_Voice_Stop", audioSetting);
    }
    #endregion

    #region 增加wwise的接口
    /// <summary>
    /// 游戏暂停
    /// </summary>
    public void AudioPause()
    {
        // Pairs with AudioResume, which calls WakeupFromSuspend to restart audio processing.
        AkSoundEngine.Suspend();
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void AudioResume()
    {
        AkSoundEngine.WakeupFromSuspend();
    }

    /// <summary>
    /// 音乐静音
    /// </summary>
    public void Music_Mute()
    {
        AkSoundEngine.MuteBackgroundMusic(true);

    }
    /// <summary>
    /// 取消静音
    /// </summary>
    public void Music_UnMute()
    {
        AkSoundEngine.MuteBackgroundMusic(false);
    }
    #endregion
    #endregion
}
