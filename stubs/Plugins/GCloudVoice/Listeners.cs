// Stand-in for the GCloud voice SDK: the listener bases whose methods GVoice calls back from Update().
namespace GCloudSDK
{
    public abstract class IUploaderListener
    {
        public virtual void onUploadSuccess(string file, string url) { }
        public virtual void onUploadFailed(string file, string msg) { }
    }

    public abstract class IDownloaderListener
    {
        public virtual void onDownloadSuccess(string url, string file) { }
        public virtual void onDownloadFailed(string url, string msg) { }
    }

    public abstract class IConverterListener
    {
        public virtual void onConvertSuccess(string file, string words) { }
        public virtual void onConvertError(string file, string error) { }
    }

    public abstract class IPlayerListener
    {
        public virtual void onPlayStart() { }
        public virtual void onPlayPause() { }
        public virtual void onPlayResume() { }
        public virtual void onPlayStop() { }
        public virtual void onPlayCompleted() { }
        public virtual void onPlayError(string error) { }
    }

    public abstract class IRecorderListener
    {
        public virtual void onRecStart() { }
        public virtual void onRecStop(float recordTime, string file) { }
        public virtual void onRecError(string error) { }
        public virtual void onRecTimeRemain(float time) { }
        public virtual void onRecTimeUp() { }
        public virtual void onRecVolume(double amplitude) { }
    }
}
