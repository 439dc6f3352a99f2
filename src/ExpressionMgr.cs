/*
 * Sends the player's own expressions as chat and shows incoming ones on a rotating set of tracks.
 * BroadcastExpression counts each arrival, optionally waits, then instantiates the expression
 * prefab from Lua data under the next begin track and colours it by camp. Each ExpressionAnim
 * decrements Count when it finishes. Sending starts a per-second countdown coroutine that keeps
 * isCDing true and shows cdText until it reaches zero.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
using UnityEngine.UI;
using Protocol;

/// <summary>
/// 表情包
/// </summary>
public class ExpressionMgr : UIBase
{
    public GameObject[] beginTracks;
    public GameObject[] endTracks;

    private int count = 0;
    /// <summary>
    /// Clamped at zero, so decrements from finishing animations cannot push it negative.
    /// </summary>
    public int Count
    {
        set 
        {
            count = value;
            if (count < 0)
            {
                count = 0;
            }
        }
        get
        {
            return count;
        }
    }

    public GameObject TestObj;

    public Text cdText;
    /// <summary>
    /// Seconds left in the send cooldown; SendExpression resets it to the configured interval.
    /// </summary>
    private int cdNum = Config.EXPRESSION_TIME_INTERVAL;
    private static ExpressionMgr s_Instance = null;
    public static ExpressionMgr Instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject go = new GameObject("ExpressionMgr(Singleton)");
                s_Instance = go.AddComponent<ExpressionMgr>();
            }
            return s_Instance;
        }
    }

    void Awake()
    {
        // Registers the scene instance, so Instance returns it instead of creating a bare object
        // without tracks.
        s_Instance = this;
    }
    private int _lastIndex = 0;
    private bool isCDing = false;
    public void SendExpression(string content)
    {
        C2GRequestChat msgReq = new C2GRequestChat();

        msgReq.channel = 0;
        msgReq.chattype = 0;
        msgReq.voiceid = string.Empty;
        msgReq.voicetime = 0;
        msgReq.content = content;
        Net.NetClient.Instance.Send(MsgEnum.CLIENT_REQUEST_CHAT, msgReq);

        cdNum = Config.EXPRESSION_TIME_INTERVAL;
        cdText.gameObject.SetActive(true);
        isCDing = true;
        // Started by name so that UpdateNum can stop it with StopCoroutine using the same string.
        StartCoroutine("UpdateCDNum");
    }


    void OnEnable()
    {
       On("BroadCast_Expression", this.BroadcastExpression);
    }

    void OnDisable()
    {
        Off("BroadCast_Expression", this.BroadcastExpression);
    }

    public void BroadcastExpression(params object[] args)
    {
        // args hold the name, the content index, a self flag and a friend flag, in that order. The
        // bool casts throw if the sender passes other types.
        Count += 1;
        string name = args[0].ToString();
        string contentIdx = args[1].ToString();

        bool bSelf = (bool)args[2];
        bool bFriend = (bool)args[3];

        StartCoroutine(PlayExpression(name, contentIdx, bSelf, bFriend));
    }

    public void TestPlay()
    {

    }

    IEnumerator PlayExpression(string name, string contentIdx, bool bSelf, bool bFriend)
    {
        float _time = 0f;
        // Waits 0.3 s whenever count is nonzero at this point, otherwise shows the expression
        // immediately.
        if (count == 0)
        {
            _time = 0f;
        }
        else
        {
            _time = 0.3f;
        }

        yield return new WaitForSeconds(_time);
        SetExpression(name, contentIdx, bSelf, bFriend);
    }

    void SetExpression(string name, string contentIdx, bool bSelf, bool bFriend)
    {
        int iType = int.Parse(contentIdx);
        LuaTable table = LuaManager.Instance.CallFunction("DataUtil.GetExpressionData", new object[] { iType })[0] as LuaTable;
        string path = table["modelPath"].ToString();
        GameObject obj = AssetManager.Instance.GetUIPrefab(path);
        GameObject expressionObj = GameObject.Instantiate(obj);
        ExpressionAnim expAnim = expressionObj.GetComponent<ExpressionAnim>();

        // false keeps the prefab's local layout under the track; last sibling makes it draw above
        // earlier items on that track.
        expressionObj.transform.SetParent(beginTracks[_lastIndex].transform, false);
        expressionObj.gameObject.transform.SetAsLastSibling();
        expAnim.expsionObj = expressionObj;
        expAnim.beginTrakcObj = beginTracks[_lastIndex];

        expAnim.sname = name;
        expAnim.stype = contentIdx;

        string campName;
        // Own expressions get a white name, friends green and everyone else red, each with the
        // matching camp label.
        if (bSelf)
        {
            expAnim.SetNameColor(Color.white);
            campName = "我";
        }
        else if (bFriend)
        {
            expAnim.SetNameColor(Color.green);
            campName = "友";
        }
        else
        {
            expAnim.SetNameColor(Color.red);
            campName = "敌";
        }
        expAnim.SetCampName(campName);

        // Round-robin over the tracks: with 3 tracks, the indices run 0, 1, 2, 0 and so on.
        if (_lastIndex >= beginTracks.Length - 1)
        {
            _lastIndex = 0;
        }
        else
        {
            _lastIndex++;
        }
    }

    IEnumerator UpdateCDNum()
    {
        while (true)
        {
            // The first decrement happens one second after sending, not immediately.
            yield return new WaitForSeconds(1f);
            cdText.gameObject.SetActive(true);
            UpdateNum();            
        }
    }

    void UpdateNum() 
    {
        cdNum -= 1;
        cdText.text = cdNum.ToString();
        // With an interval of 5, the text shows 4, 3, 2, 1, 0. At 0 the countdown stops, the text
        // is hidden and the text is reset to 5 for the next send.
        if (cdNum <= 0)
        {
            StopCoroutine("UpdateCDNum");
            isCDing = false;
            cdText.gameObject.SetActive(false);
            cdNum = Config.EXPRESSION_TIME_INTERVAL;
            cdText.text = cdNum.ToString();
        }
    }

    public bool GetCDState()
    {

        return isCDing;
    }
}
