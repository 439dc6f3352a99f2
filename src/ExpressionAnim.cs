/*
 * Drives one on-screen expression item. Start fills the sender label and the localized tip text,
 * then slides the object left with iTween. When the move ends, completeBack destroys the object
 * and lowers ExpressionMgr's live count.
 */
using UnityEngine;
using LuaInterface;
using UnityEngine.UI;

/// <summary>
/// 表情包
/// </summary>
public class ExpressionAnim : MonoBehaviour
{
    [HideInInspector]
    public GameObject expsionObj;
    [HideInInspector]
    public GameObject beginTrakcObj;
    [HideInInspector]
    public GameObject endTrakcObj;

    [HideInInspector]
    public string sname;
    [HideInInspector]
    public string stype;

    public Text playerName;
    public Text expsionType;
    private string campName;

	// Use this for initialization
	void Start () 
    {
        setAnimation();
	}

    public void SetNameColor(Color color)
    {
        playerName.color = color;
    }

    public void SetCampName(string scampName)
    {
        campName = scampName;
    }

    public void setAnimation()
    {
        // Produces "name(camp)：". SetCampName must run before Start, or the camp part is empty.
        playerName.text = sname + "(" + campName + ")：";
        // stype must be numeric text, since int.Parse throws otherwise; it keys the Lua expression
        // data row.
        int iType = int.Parse(stype);
        LuaTable table = LuaManager.Instance.CallFunction("DataUtil.GetExpressionData", new object[] { iType })[0] as LuaTable;
        string type = table["Tips"].ToString();
    
        expsionType.text = LanguageMgr.Instance.GetText(type);
        float runTime = Config.EXPRESSION_MOVE_TIME;
        // Moves to local x -1500 at constant speed over the configured time. completeBack is sent
        // by name to this component's object.
        iTween.MoveTo(expsionObj, iTween.Hash("x", -1500, "islocal", true, "EaseType", "linear", "time", runTime, "oncomplete", "completeBack", "oncompletetarget", this.gameObject)); 
    }

    void completeBack()
    {
        Destroy(expsionObj);
        // The setter clamps it at 0.
        ExpressionMgr.Instance.Count = ExpressionMgr.Instance.Count - 1;
    }
   
}
