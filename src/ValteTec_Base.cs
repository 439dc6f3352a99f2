/*
 * Base component for the platform SDK adapters: each operation is a virtual no-op or a user-facing
 * notice, and subclasses override what their platform supports. Login outcomes are reported as
 * events through the inherited Emit.
 */
using UnityEngine;

public class ValteTec_Base : UEventEmitter
{
    void Awake()
    {
        // Keeps the adapter alive across scene loads, since the manager singleton keeps its
        // reference for the whole session.
        DontDestroyOnLoad(gameObject);
    }

    public virtual void Init()
    {

    }

    public virtual void Login()
    {

    }

    public virtual void SwitchAccount()
    {

    }

    public virtual void Pay(string id)
    {

    }

    public virtual void UserCenter()
    {

    }

    public virtual void OnLoginSuccess(string user, string token)
    {
        SampleDebuger.Log("SDK OnLoginSuccess user id: " + user);

        // Listeners receive a two-element string array, user id first and token second.
        Emit("GiantSdk_Login_Success", new[] { user, token });
    }

    public virtual void OnLoginFailed()
    {
        Emit("GiantSdk_Login_Fail");
    }

    public virtual void OnPayResult()
    {

    }

    public virtual void SaveImage(Texture2D image)
    {
        // Only shows localized float text; the Android override performs the save and then calls
        // this.
        FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("ValteTec_Base_SaveImageText"), 20, Color.green);
    }

    /// <summary>
    /// 复制文本到剪切板
    /// </summary>
    /// <param name="str"></param>
    public virtual void PasteText(string str)
    {
        FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("ValteTec_Base_PasteText"), 20, Color.green);
    }

    public void OnLoginOut(string msg)
    {
        Debug.Log("------ C# LogouSuccess -------");
    }

    public virtual void OnLoginResult(string msg)
    {

    }
}
