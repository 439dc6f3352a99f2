/*
 * Shows the requirements for the next star on a marker that follows a given transform. ChangePos
 * sets the target and loads the star's level limit and name, needed and current experience from
 * Lua, and lets Lua build the skin-lock UI for that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINextGalaxy : MonoBehaviour
{
    public Text m_text;
    public Text m_exp;
    Transform m_trans;
    public Image icon;

    void Start()
    {
        transform.localScale = Vector3.one * 0.4f;
    }

    public void ChangePos(Transform trans, bool isConstellation)
    {
        m_trans = trans;

        InitData();
    }

    void InitData()
    {
        starModel starData = galaxyDataMgr.Instance.GetStarScript(galaxyDataMgr.Instance.NextStarID);
        m_text.text = string.Format(LanguageMgr.Instance.GetText("UIMainMenu_OccupyCondition"), starData.lvmit, starData.name);
        object[] expTable = LuaManager.Instance.CallFunction("DataUtil.GetExp", new object[] { starData.lvmit });
        int needExp = int.Parse(expTable[0].ToString());
        int curExp = int.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetExp", new object[] { })[0].ToString());
        // Example: 120 experience against a requirement of 300 shows "120/300". Both Lua values
        // must be integer text for the parses to succeed.
        m_exp.text = string.Format("{0}/{1}", curExp, needExp);
        ShowItem(starData.lvmit);
    }

    private void ShowItem(int lv)
    {
        // Calls CreateUI on the Lua table gUISkinLock with the star's level limit.
        LuaManager.Instance.GetTable("gUISkinLock").CallFunction("CreateUI", new object[] { lv });
    }

    void Update()
    {
        if (m_trans != null)
        {
            transform.position = m_trans.position;
            // The same fixed rotation as the current-galaxy marker, applied every frame while a
            // target is set.
            transform.eulerAngles = new Vector3(35.922f, -9.914f, -3.055f);
        }
    }
}
