/*
 * Drives push-to-talk voice chat. Pressing the sound button starts a recording when SoundMsg
 * allows it, and releasing the button stops it. Events from the voice system switch the recording
 * flash and the playback icon and reset the shared CanRecord and IsLoading flags. Record_Start
 * begins a five-second limit that stops the recording itself when time runs out. A BroadcastSound
 * event shows the speaker's name and plays the received clip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIVoiceChat : UIBase {
    public Button soundBtn;
    public Text nameTxt;
    public Button stopBtn;
    public GameObject soundFlash;
    public GameObject soundObj;
    public Text countDown;

    int _secondsLeft = 5;

    void Awake()
    {
        VoiceChat instance = VoiceChat.Instance;
    }

    void Start()
    {
        // Press and release come through EventTriggerListener rather than a click, so recording
        // lasts only while the button is held.
        EventTriggerListener.Get(soundBtn.gameObject).onDown = SoundBtnDown;
        EventTriggerListener.Get(soundBtn.gameObject).onUp = SoundBtnUp;
    }

    void OnEnable()
    {
        soundFlash.SetActive(false);
        soundObj.SetActive(false);
        On("BroadCast_Sound", BroadcastSound);
        On("Record_Start", Record_Start);
        On("Record_Stop", Record_Stop);
        On("UpLoad_Fail", UpLoad_Fail);
        On("Record_Fail", Record_Fail);
        On("UpLoad_Success", UpLoad_Success);
        On("Play_OverFail", Play_OverFail);
        On("Play_Start", Play_Start);
    }

    void OnDisable()
    {
        Off("BroadCast_Sound", BroadcastSound);
        Off("Record_Start", Record_Start);
        Off("Record_Stop", Record_Stop);
        Off("UpLoad_Fail", UpLoad_Fail);
        Off("Record_Fail", Record_Fail);
        Off("UpLoad_Success", UpLoad_Success);
        Off("Play_OverFail", Play_OverFail);
        Off("Play_Start", Play_Start);

        // Ends any unfinished recording countdown when the panel hides.
        StopCoroutine("delayStop");
    }

    public void BroadcastSound(params object[] args)
    {
        
        UpdateName();
        UpdateSound();
    }

    void Record_Start(params object[] args)
    {
        soundFlash.SetActive(true);
        soundObj.SetActive(false);

        // New recordings stay blocked until an upload failure, a record failure or Play_OverFail
        // sets the flag back.
        SoundMsg.CanRecord = false;

        // Each recording is allowed five seconds; delayStop counts them down once per second.
        _secondsLeft = 5;
        UpdateCountdown();

        StartCoroutine("delayStop");
    }

    void Record_Stop(params object[] args)
    {
        // Marks an upload as in progress. From then on, releasing the button or the countdown
        // running out only shows a notice.
        SoundMsg.IsLoading = true;


    }

    void UpLoad_Fail(params object[] args)
    {
        soundFlash.SetActive(false);
        soundObj.SetActive(false);
        SoundMsg.CanRecord = true;
        SoundMsg.IsLoading = false;
    }

    void UpLoad_Success(params object[] args)
    {
        // Success only hides the flash; CanRecord and IsLoading stay as they were.
        soundFlash.SetActive(false);
    }

    void Record_Fail(params object[] args)
    {
        soundFlash.SetActive(false);
        soundObj.SetActive(false);
        SoundMsg.CanRecord = true;
        SoundMsg.IsLoading = false;
    }

    void Play_Start(params object[] args)
    {
        soundFlash.SetActive(false);
        soundObj.SetActive(true);
    }

    void Play_OverFail(params object[] args)
    {
        soundFlash.SetActive(false);
        soundObj.SetActive(false);
        SoundMsg.CanRecord = true;
        SoundMsg.IsLoading = false;
    }


    void UpdateName()
    {
        // The speaker is taken from the received sound, and PlayerModel turns it into a display
        // name.
        nameTxt.text = PlayerModel.Player.ConvertName(SoundMsg.Instance.Sound.Sounder);
    }

    void UpdateSound()
    {
        SoundMsg.Instance.PlaySound();
    }

    public void SoundBtnDown(GameObject go)
    {
        SampleDebuger.Log("down");
        // When recording is blocked, a floating notice appears instead.
        if (SoundMsg.CanRecord)
        {
            VoiceChat.Instance.PauseMusic();
            VoiceChat.voice.SetRecordSolo(true);
            VoiceChat.voice.StartRecord();
        }
        else
        {
            FloatTextMgr.Instance.NewText("语音设备占用ing...",20,Color.white);
        }
    }

    public void SoundBtnUp(GameObject go)
    {
        SampleDebuger.Log("up");
        // If Record_Stop has already marked an upload, releasing the button only shows a notice.
        if (SoundMsg.IsLoading == false)
        {
            VoiceChat.voice.StopRecord();
            VoiceChat.voice.SetRecordSolo(false);
            VoiceChat.Instance.ResumeMusic();
        }
        else
        {
            FloatTextMgr.Instance.NewText("正在上传.....", 20, Color.white);
        }
    }

    IEnumerator openSound()
    {
        yield return new WaitForSeconds(3f);
        SoundMsg.CanRecord = true;
    }

    public void clickRecord()
    {
    }

    void UpdateCountdown()
    {
        countDown.text = string.Format("{0}'",_secondsLeft);
        // At zero the recording is stopped the same way a button release stops it, and the
        // countdown coroutine ends. Five ticks after Record_Start the label reads 0'.
        if(_secondsLeft<=0)
        {
            if (SoundMsg.IsLoading == false)
            {
                VoiceChat.voice.StopRecord();
                VoiceChat.voice.SetRecordSolo(false);
                VoiceChat.Instance.ResumeMusic();
            }
            else
            {
                FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("UIVoiceChat_UpdateNum"), 20, Color.white);
            }
            StopCoroutine("delayStop");
        }
    }

    IEnumerator delayStop()
    {
        while(true)
        {
            // Waits before each decrement, so the label changes from 5' to 4' one second after
            // recording starts.
            yield return new WaitForSeconds(1f);

            _secondsLeft--;

            UpdateCountdown();
        }
    }
}
