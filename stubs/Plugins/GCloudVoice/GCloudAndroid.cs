// Stand-in for the GCloud voice SDK: GCloudAndroid, the engine core: listeners, the callback queue pumped by Update(), and the voice-file cloud as a local folder (the stand-in game server keeps no files): a url is the stored file's file:// URI.
using System;
using System.Collections.Generic;
using System.IO;

namespace GCloudSDK
{
    public class GCloudAndroid
    {
        protected IUploaderListener uploader;
        protected IDownloaderListener downloader;
        protected IConverterListener converter;
        protected IPlayerListener player;
        protected IRecorderListener recorder;
        protected string root;
        readonly List<Action> pending = new List<Action>();
        readonly Dictionary<string, string> downloaded = new Dictionary<string, string>();

        public void SetUploaderListener(IUploaderListener listener) { uploader = listener; }
        public void SetDownloaderListener(IDownloaderListener listener) { downloader = listener; }
        public void SetConverterListener(IConverterListener listener) { converter = listener; }
        public void SetPlayerListener(IPlayerListener listener) { player = listener; }
        public void SetRecorderListener(IRecorderListener listener) { recorder = listener; }

        protected void Post(Action callback) { pending.Add(callback); }

        protected string Folder(string name)
        {
            string dir = Path.Combine(root, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public void Update()
        {
            Tick();
            Action[] due = pending.ToArray();
            pending.Clear();
            foreach (Action a in due) a();
        }

        protected virtual void Tick() { }

        public virtual void Destroy()
        {
            pending.Clear();
            root = null;
        }

        public void UploadFile(string file)
        {
            if (root == null) { Post(() => uploader?.onUploadFailed(file, "GVoice is not initialized")); return; }
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) { Post(() => uploader?.onUploadFailed(file, "file not found: " + file)); return; }
            try
            {
                string stored = Path.Combine(Folder("cloud"), Path.GetFileName(file));
                File.Copy(file, stored, true);
                string url = new Uri(stored).AbsoluteUri;
                Post(() => uploader?.onUploadSuccess(file, url));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Post(() => uploader?.onUploadFailed(file, e.Message));
            }
        }

        public void DownloadFile(string url)
        {
            if (root == null) { Post(() => downloader?.onDownloadFailed(url, "GVoice is not initialized")); return; }
            if (!Uri.TryCreate(url ?? "", UriKind.Absolute, out Uri uri)) { Post(() => downloader?.onDownloadFailed(url, "not a voice file url: " + url)); return; }
            if (!uri.IsFile) { Post(() => downloader?.onDownloadFailed(url, "no network here: " + uri.Host + " cannot be reached")); return; }
            if (!File.Exists(uri.LocalPath)) { Post(() => downloader?.onDownloadFailed(url, "no such voice file: " + url)); return; }
            try
            {
                string local = Path.Combine(Folder("downloads"), Path.GetFileName(uri.LocalPath));
                File.Copy(uri.LocalPath, local, true);
                downloaded[url] = local;
                Post(() => downloader?.onDownloadSuccess(url, local));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Post(() => downloader?.onDownloadFailed(url, e.Message));
            }
        }

        public bool IsGCloudFileExist(string url)
        {
            return url != null && downloaded.TryGetValue(url, out string local) && File.Exists(local);
        }

        protected string LocalFileOf(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            if (downloaded.TryGetValue(url, out string local)) return local;
            if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && uri.IsFile) return uri.LocalPath;
            return url;
        }
    }
}
