using UnityEngine;
using UnityEngine.UI;

public class UIBBSWebPage : MonoBehaviour
{
    public string url;
    public GameObject customBar;

    public Button refreshButton;
    public Button backButton;
    public Button forwardButton;
    public Button doneButton;

    private UniWebView _webView;
    /// <summary>
    /// Set only by a successful load and never cleared afterwards.
    /// </summary>
    private bool _webViewReady;

    // Use this value to track the state of fade checkbox.
    public bool fade { get; set; }

    // Use this value to track the state of edge transition
    public int transitionEdge { get; set; }

    void Start()
    {
        // The page loads hidden at Start, so a later show doesn't have to wait.
        _webView = CreateWebView();
        _webView.Load(url);
    }

    public void ShowClicked()
    {
        // Until the first successful load, a tap reloads instead of showing, and the user has to
        // tap again.
        if (_webViewReady)
        {
            _webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, () =>
            {
                Debug.Log("Show Finished.");
                customBar.SetActive(true);
            });
        }
        else
        {
            Debug.Log("Web view is not prepared yet. Trying to reload.");
            _webView.Load(url);
        }
    }

    UniWebView CreateWebView()
    {
        // An existing object named "WebView" is reused, but a new UniWebView component is added on
        // every call.
        GameObject webViewObject = GameObject.Find("WebView");
        if (webViewObject == null)
        {
            webViewObject = new GameObject("WebView");
        }

        var webView = webViewObject.AddComponent<UniWebView>();

        // We need to listen to the OnLoadComplete event to know if the web page is ready.
        // The event will tell us that if the loading is successful.
        webView.OnLoadComplete += (view, success, errorMessage) => {
            if (success)
            {
                _webViewReady = true;
            }
            else
            {
                Debug.LogError("Loading failed: " + errorMessage);
            }
        };

        webView.OnWebViewShouldClose += (view) => {
            webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, () =>
            {
                Debug.Log("Hide Finished.");
                customBar.SetActive(false);
            });

            // Returning false keeps the view alive, so it is only hidden and can be shown again
            // without reloading.
            return false;
        };

        webView.OnLoadComplete += (view, bSuccess, msg) => {
            UpdateButtonStatus();
        };

        // Here we need to set the edges which is used to handle gestures.
        RectTransform barRect = customBar.GetComponent<RectTransform>();

        int edgeSize = (int)barRect.rect.height;
        // Converts the bar height from a 640-unit reference height to pixels; an 80-unit bar on a
        // 1280-px screen gives 160.
        edgeSize = (int)(edgeSize * Screen.height / 640f);
        Debug.Log("Screen H: " + Screen.height + " now: " + edgeSize);
        webView.insets = new UniWebViewEdgeInsets(0, 0, edgeSize, 0);

        return webView;
    }

    public void OpenUrl()
    {
        ShowClicked();
    }

    public void onClickBack()
    {
        _webView.GoBack();
    }
    public void onClickForward()
    {
        _webView.GoForward();
    }
    public void onClickRefresh()
    {
        _webView.Reload();
    }
    public void onClickClose()
    {
        // Uses the fade and transitionEdge settings, whereas the system close always hides without
        // a transition.
        _webView.Hide(fade, (UniWebViewTransitionEdge)transitionEdge, 0.4f, () => {
            Debug.Log("Hide Finished.");
            customBar.SetActive(false);
        });
    }

    public void UpdateButtonStatus()
    {
        // Runs after every load, so back and forward follow the web view's history.
        backButton.interactable = _webView.CanGoBack();
        forwardButton.interactable = _webView.CanGoForward();
    }
}
