/*
 * Fills a reusable dialog's texts from either a Lua table or a ConfirmBoxData, stores the
 * callbacks for its buttons and shows it. EnsureEvent or CancelEvent then runs the matching
 * callback and hides the box again.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class ConfirmBoxData
{
    public string title;
    public string content;
    /// <summary>
    /// These defaults are read from the language table when the data object is built, so a caller
    /// need only set content unless it wants other button labels.
    /// </summary>
    public string ensure = LanguageMgr.Instance.GetText("ConfirmBoxData_Ensure");
    public string cancel = LanguageMgr.Instance.GetText("ConfirmBoxData_Cancel");
}

public class ConfirmBox : MonoBehaviour {

    public Text ensureText;
    public Text cancelText;
    public Text content;

    System.Action confirmAction;
    System.Action cancelAction;
    string _content;

    LuaFunction _luacall;

    /// <summary>
    /// The Lua table's content, ensure and cancel keys are read by name and cast to string. The Lua
    /// function, if one is given, runs when the confirm button is pressed.
    /// </summary>
    public void SetData(LuaTable data, System.Action confirm, System.Action cancel,LuaFunction luacall)
    {
        _content = (string)data["content"];
        ensureText.text = (string)data["ensure"];
        _luacall = luacall;
        confirmAction = null;

        content.text = _content;


        // Single-button layouts leave cancelText unassigned; then no cancel label is set and no
        // cancel callback is stored.
        if (cancelText != null)
        {
            cancelText.text = (string)data["cancel"];
            cancelAction = cancel;
        }
        Open();
    }

    public void SetData(ConfirmBoxData data,System.Action confirm,System.Action cancel = null)
    {
        _luacall = null;
        _content = data.content;
        ensureText.text = data.ensure;
        confirmAction = confirm;

        content.text = _content;

        if(cancelText!=null)
        {
            cancelText.text = data.cancel;
            cancelAction = cancel;
        }
        Open();
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void EnsureEvent()
    {
        // The action is cleared after it runs, so a second press before the next SetData does not
        // invoke it again.
        if (confirmAction != null)
        {
            confirmAction();
            confirmAction = null;
        }
        if(_luacall != null)
        {
            _luacall.Call();
        }

        Close();
    }

    public void CancelEvent()
    {
        if (cancelAction != null)
        {
            cancelAction();
            cancelAction = null;
        }

        Close();
    }

    public void Close()
    {
        if (this.gameObject == null)
        {
            return;
        }

        this.gameObject.SetActive(false);
    }
}
