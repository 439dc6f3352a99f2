// Part of the stand-in for the Unity engine: WWW over file:// and the loopback host only, fetched on a background task; yieldable.
using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : IDisposable, IYieldHost
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        volatile bool _done;
        byte[] _bytes;
        string _error;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Fetch(url)).ContinueWith(t =>
            {
                if (t.IsFaulted) _error = (t.Exception.InnerException ?? t.Exception).Message;
                _done = true;
            });
        }

        async Task Fetch(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri)) { _error = "Malformed URL: " + url; return; }
            if (uri.IsFile) { _bytes = await File.ReadAllBytesAsync(uri.LocalPath); return; }
            // Remote http and https hosts end with this error instead of a request, unlike Unity's
            // WWW, which fetches them.
            if ((uri.Scheme != "http" && uri.Scheme != "https") || !(uri.IsLoopback || uri.Host == "localhost"))
            {
                _error = "Cannot resolve destination host";
                return;
            }
            using (HttpResponseMessage r = await client.GetAsync(uri))
            {
                _bytes = await r.Content.ReadAsByteArrayAsync();
                if (!r.IsSuccessStatusCode) _error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
        }

        public string url { get; }
        public bool isDone { get { return _done; } }
        public string error { get { return _done ? _error : null; } }
        public byte[] bytes { get { return _done && _bytes != null ? _bytes : new byte[0]; } }
        public string text { get { return _done && _bytes != null ? Encoding.UTF8.GetString(_bytes) : ""; } }
        public void Dispose() { }

        object IEnumerator.Current { get { return null; } }
        bool IEnumerator.MoveNext() { return !_done; }
        void IEnumerator.Reset() { }
    }
}
