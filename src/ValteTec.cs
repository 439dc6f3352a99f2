/*
 * Puts a platform SDK for login, account switching, payment, saving images and copying text behind
 * one singleton. On first access, ValteTecManager.Instance creates a GameObject, adds an Android,
 * Game Center or Windows component depending on Application.platform, and calls Init on it before
 * returning. Every other manager method forwards to that component. On Android, calls go to static
 * Java methods. A Java proxy hands results back to the component, which queues the login outcome
 * onto the main thread before the base class raises the login events.
 */
using UnityEngine;

/// <summary>
/// Implements the Java listener interface named in the base constructor, so Java code can invoke
/// LoginStatus, PayStatus and SwitchUser on this object.
/// </summary>
public class AndroidListenerCallBack : AndroidJavaProxy
{
    private ValteTec_Android _owner;

    public AndroidListenerCallBack(ValteTec_Android owner) :
        base("com.gasdk.u3d.ListenGAStatus")
    {
        _owner = owner;
    }

    public void LoginStatus(int retCode, string json)
    {
        // A null or unparsable reply yields an empty table, so openId and token become null and
        // SetLoginInfo takes the login-failed path. retCode is not consulted, so success depends
        // only on a non-empty "accid".
        System.Collections.Hashtable data = MiniJsonExtensions.hashtableFromJson(json) ?? new System.Collections.Hashtable();
        var openId = data["accid"] as string;
        var token = data["token"] as string;
        _owner.SetLoginInfo(openId, token);
    }

    public void PayStatus(int retCode)
    {
        Debug.Log(" Callback From paystatus   " + retCode);
        if (retCode == -1)
        {
            Debug.Log(" Callback From paystatus : 支付失败  ");
        }
        // OnPayResult is reached for every retCode, including -1; only the log output differs.
        _owner.OnPayResult();
    }

    /// <summary>
    /// 游戏中换用户登录回调
    /// </summary>
    public void SwitchUser()
    {
        // Passes an empty message; the base OnLoginOut only writes a log line.
        _owner.OnLoginOut(string.Empty);
    }
}

public class ValteTecManager
{
    private static ValteTecManager _instance;
    private ValteTec_Base _gaSdk;
    private bool _isActive;

    static public ValteTecManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // _instance is assigned before Init runs, so any code reached from Init that reads
                // Instance reuses this object rather than building a second one.
                _instance = new ValteTecManager();
                GameObject go = new GameObject();
                go.name = "ValteTecManager";
                // Any platform other than Android and iPhone, the editor included, gets the
                // Windows component.
                if (Application.platform == RuntimePlatform.Android)
                    _instance._gaSdk = go.AddComponent<ValteTec_Android>();
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    _instance._gaSdk = go.AddComponent<ValteTec_GC>();
                else
                    _instance._gaSdk = go.AddComponent<ValteTec_Windows>();
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Set to true by the Android component after login, account switch and user-center calls; no
    /// shown code sets it back to false.
    /// </summary>
    public bool IsActive
    {
        set { _isActive = value; }
        get { return _isActive; }
    }

    public void Init()
    {
        SampleDebuger.Log("ValteTecManager Init");

        _gaSdk.Init();
    }

    public void Login()
    {
        SampleDebuger.Log("ValteTecManager Login");

        _gaSdk.Login();
    }

    public void SwitchAccount()
    {
        SampleDebuger.Log("ValteTecManager SwitchAccount");

        _gaSdk.SwitchAccount();
    }

    public void UserCenter()
    {
        SampleDebuger.Log("ValteTecManager UserCenter");

        _gaSdk.UserCenter();
    }

    public void Pay(string id)
    {
        _gaSdk.Pay(id);
    }

    public void SaveImage(Texture2D image)
    {
        _gaSdk.SaveImage(image);
    }

    public void PasteText(string str)
    {
        _gaSdk.PasteText(str);
    }
}

public class ValteTec_Android : ValteTec_Base
{
    private string _openid;
    private string _token;

    private AndroidJavaClass _androidManager;
    private AndroidJavaClass _unityUtil;

    public object threadLock = new object();

    public override void Init()
    {
        SampleDebuger.Log("======= Android SDK Init");
        _androidManager = new AndroidJavaClass("com.gasdk.u3d.GAManager");
        _androidManager.CallStatic("initGA", "YOUR_APP_ID", "星际冲突", true);
        _unityUtil = new AndroidJavaClass("com.norravel.unitytools.Utils");
    }

    public override void Login()
    {
        SampleDebuger.Log("======= Android SDK Login");
        // Each call creates a new proxy bound to this component, so the Java side reports back
        // into SetLoginInfo, OnPayResult and OnLoginOut here.
        _androidManager.CallStatic("login", true, new AndroidListenerCallBack(this));
        ValteTecManager.Instance.IsActive = true;
    }

    public override void SwitchAccount()
    {
        _androidManager.CallStatic("switchUser", new AndroidListenerCallBack(this));
        ValteTecManager.Instance.IsActive = true;
    }

    public override void UserCenter()
    {
        _androidManager.CallStatic("userCenter");
        ValteTecManager.Instance.IsActive = true;
    }

    /// <summary>
    /// Runs from the Java callback and defers the outcome through Loom.QueueOnMainThread. The
    /// lambda reads the fields rather than the parameters, so a second callback before the queued
    /// action runs decides what both actions see.
    /// </summary>
    public void SetLoginInfo(string openId, string token)
    {
        _openid = openId;
        _token = token;
        Loom.QueueOnMainThread(() =>
        {
            if (!string.IsNullOrEmpty(_openid))
            {
                OnLoginSuccess(_openid, _token);
                // Credentials are cleared after success, so they are not kept on the component.
                _openid = null;
                _token = null;
            }
            else
            {
                OnLoginFailed();
            }
        });
    }

    public override void SaveImage(Texture2D image)
    {
        // The texture is encoded to JPG bytes and passed with a fixed file name; the base call
        // then shows the confirmation text.
        _unityUtil.CallStatic("SaveImageToGallary",image.EncodeToJPG(),"starGameQR.jpg");
        base.SaveImage(image);
    }

    public override void PasteText(string str)
    {
        _unityUtil.CallStatic("PasteText", str);
        base.PasteText(str);
    }

}
