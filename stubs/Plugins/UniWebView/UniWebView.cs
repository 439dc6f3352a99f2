// Stand-in for UniWebView: a web view without a screen: a history of URLs, pages fetched only from loopback http or file://, OnLoadComplete raised from Update.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

public enum UniWebViewTransitionEdge { None = 0, Top, Left, Bottom, Right }

public class UniWebViewEdgeInsets
{
    public int top, left, bottom, right;
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) { top = aTop; left = aLeft; bottom = aBottom; right = aRight; }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

    public event LoadCompleteDelegate OnLoadComplete;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    /// <summary>
    /// These insets are only kept: with no view on screen they lay out nothing, whereas UniWebView
    /// sizes its web view by them.
    /// </summary>
    public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);

    static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
    readonly List<string> history = new List<string>();
    int current = -1;
    bool shown;
    string page;
    CancellationTokenSource loading;
    readonly ConcurrentQueue<Action> finished = new ConcurrentQueue<Action>();
    readonly List<KeyValuePair<float, Action>> timed = new List<KeyValuePair<float, Action>>();

    public void Load(string url)
    {
        if (current < history.Count - 1) history.RemoveRange(current + 1, history.Count - current - 1);
        history.Add(url);
        current = history.Count - 1;
        Fetch(url);
    }

    public void Reload() { if (current >= 0) Fetch(history[current]); }
    public bool CanGoBack() { return current > 0; }
    public bool CanGoForward() { return current < history.Count - 1; }
    public void GoBack() { if (CanGoBack()) Fetch(history[--current]); }
    public void GoForward() { if (CanGoForward()) Fetch(history[++current]); }

    public void Show(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
    {
        shown = true;
        // Show and Hide only set the flag that the Escape handling reads. They then run
        // finishAction after the transition duration, or on the next Update when there is no fade
        // and no edge. Nothing appears on screen or animates, unlike UniWebView.
        After(fade || direction != UniWebViewTransitionEdge.None ? duration : 0f, finishAction);
    }

    public void Hide(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
    {
        shown = false;
        After(fade || direction != UniWebViewTransitionEdge.None ? duration : 0f, finishAction);
    }

    void After(float seconds, Action action)
    {
        if (action != null) timed.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
    }

    void Fetch(string url)
    {
        loading?.Cancel();
        var cancel = loading = new CancellationTokenSource();
        if (!Uri.TryCreate(url ?? "", UriKind.Absolute, out Uri uri)) { Done(cancel, false, null, "invalid url: " + url); return; }
        if (uri.IsFile)
        {
            if (File.Exists(uri.LocalPath)) Done(cancel, true, File.ReadAllText(uri.LocalPath), null);
            else Done(cancel, false, null, "file not found: " + uri.LocalPath);
            return;
        }
        if (uri.Scheme != Uri.UriSchemeHttp || (uri.Host != "127.0.0.1" && uri.Host != "localhost"))
        {
            Done(cancel, false, null, "no network here: " + uri.Host + " cannot be reached");
            return;
        }
        Task.Run(async () =>
        {
            try
            {
                using (HttpResponseMessage res = await http.GetAsync(uri, cancel.Token))
                {
                    string body = await res.Content.ReadAsStringAsync(cancel.Token);
                    if (res.IsSuccessStatusCode) Done(cancel, true, body, null);
                    else Done(cancel, false, null, "HTTP " + (int)res.StatusCode + " " + res.ReasonPhrase);
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is IOException)
            {
                Done(cancel, false, null, e.Message);
            }
        });
    }

    void Done(CancellationTokenSource cancel, bool success, string body, string error)
    {
        finished.Enqueue(() =>
        {
            if (cancel.IsCancellationRequested) return;
            page = success ? body : null;
            OnLoadComplete?.Invoke(this, success, error);
        });
    }

    void Update()
    {
        while (finished.TryDequeue(out Action a)) a();
        foreach (var t in timed.ToArray())
            if (t.Key <= Time.time) { timed.Remove(t); t.Value(); }
        if (shown && Input.GetKeyUp(KeyCode.Escape))
        {
            if (CanGoBack()) GoBack();
            else if (OnWebViewShouldClose == null || OnWebViewShouldClose(this)) Destroy(this);
        }
    }

    void OnDestroy() { loading?.Cancel(); }
}
