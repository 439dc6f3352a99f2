/*
 * Receives callbacks from the GCloud voice SDK and links them to the game through SoundMsg,
 * VoiceChat and EventDispatcher events. A voice message moves through them in a chain. When
 * recording stops, the file is uploaded. When the upload succeeds, its URL is stored in SoundMsg.
 * When a download succeeds, that URL is played. Playback pauses the game music when it starts and
 * resumes the music when it completes.
 */
using UnityEngine;
using GCloudSDK;

internal class VoiceUploadListener: IUploaderListener
{
	
	public VoiceUploadListener()
	{
		
	}	

	public override void onUploadSuccess(string file, string url)
	{
        // The URL returned by the upload is stored as the sound id, so later steps can refer to
        // the uploaded clip.
        SoundMsg.Instance.SetSoundID(url);
        EventDispatcher.Instance.Emit("UpLoad_Success", new object[0]);
    }
	
	public override void onUploadFailed(string file, string msg)
	{
        // Shows a localized failure text as well as emitting the event, so the user sees the
        // failure even if no listener is subscribed.
        FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("VoiceUploadListener_Failed"), 20, Color.white);
        EventDispatcher.Instance.Emit("UpLoad_Fail", new object[0]);
    }
	
	
}

internal class VoiceDownloadListener: IDownloaderListener
{
	
	public VoiceDownloadListener()
	{
		
	}
	
	public override void onDownloadFailed(string url, string msg)
	{
	}
	
	public override void onDownloadSuccess(string url, string file)
	{
        GCloudLog.Log("999999999999语音下载完成 url = " + url + " file = " + file);
        // Playback is started by URL, not by the local file path that the SDK passes in.
        VoiceChat.voice.PlayVoice(url);
    }
}

internal class VoiceToWordListener: IConverterListener
{
	public VoiceToWordListener()
	{
		
	}
	
	public override void onConvertError(string file, string error)
	{
	}
	
	public override void onConvertSuccess(string file, string words)
	{
	}
}

internal class VoicePlayerListener: IPlayerListener
{
	
	public VoicePlayerListener()
	{
		
	}
	
	public override void onPlayError(string error)
	{
        EventDispatcher.Instance.Emit("Play_OverFail", new object[0]);
    }
	
	public override void onPlayStart()
	{
        EventDispatcher.Instance.Emit("Play_Start", new object[0]);
        // Music is paused here and resumed in onPlayCompleted, so each completed playback restores
        // it.
        VoiceChat.Instance.PauseMusic();
    }
	
	public override void onPlayPause()
	{
    }
	
	
	public override void onPlayResume()
	{
    }
	
	
	public override void onPlayStop()
	{
    }
	
	
	public override void onPlayCompleted()
	{
        VoiceChat.Instance.ResumeMusic();
        // Completion emits the same event name as onPlayError, so subscribers cannot tell a
        // finished clip from a failed one.
        EventDispatcher.Instance.Emit("Play_OverFail", new object[0]);
    }
	
}

internal class VoiceRecordListener: IRecorderListener
{
	public VoiceRecordListener()
	{
		
	}
	
	public override void onRecStart()
	{
        EventDispatcher.Instance.Emit("Record_Start", new object[0]);
    }
	
	public override void onRecStop(float recordTime, string file)
	{
        // The recorded duration is passed to Sound as a string before the Record_Stop event, so
        // subscribers can already read it.
        SoundMsg.Instance.Sound.GetSoundTime(recordTime.ToString());
        EventDispatcher.Instance.Emit("Record_Stop", new object[0]);
        // Uploading the recorded file starts the chain that ends in onUploadSuccess or
        // onUploadFailed.
        VoiceChat.voice.UploadFile(file);
    }
	
	public override void onRecError(string error)
	{
        GCloudLog.Log(error);
        EventDispatcher.Instance.Emit("Record_Fail", new object[0]);
    }
	
	public override void onRecTimeRemain(float time)
	{
        GCloudLog.Log("距离最大录音时间限制还剩:" + time + "秒");
        SampleDebuger.LogGreen("距离最大录音时间限制还剩:" + time + "秒");
	}
	
	public override void onRecTimeUp()
	{
        GCloudLog.Log("onRecTimeUp");
        VoiceChat.voice.SetRecordSolo(false);
    }
	
	public override void onRecVolume(double amplitude)
	{
        GCloudLog.Log ("录音振幅声音大小：" + amplitude);
        // The SDK reports the amplitude as a double, and it is cast to float for the Sound object.
        SoundMsg.Instance.Sound.GetSoundVolume((float)amplitude);
	}
}
