/*
 * Animates a rank-progress bar in two chained iTween phases and then swaps in the new rank's name
 * and cup icon. ExpBarAnimMgr hands the UI objects and rates to the ExpBarAnimation singleton and
 * starts it. Phase one moves the bar's Image.fillAmount from the old rate towards the end it is
 * leaving. When that finishes, phase two moves it from the opposite end to the new rate. When
 * phase two completes, the rank name text is set and an icon chosen through Lua is loaded
 * asynchronously. All state lives in one singleton, so its fields must be set before the animation
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/*
******脚本功能*********************
1.经验条动画
2.升段箱升段图标显示动画
*/
public class ExpBarAnimMgr : MonoBehaviour
{

    private static ExpBarAnimMgr s_Instance = null;
    /// <summary>
    /// Created lazily on first access as a new GameObject carrying the component, so no scene
    /// placement is needed.
    /// </summary>
    public static ExpBarAnimMgr Instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject go = new GameObject("ExpBarAnimMgr(Singleton)");
                s_Instance = go.AddComponent<ExpBarAnimMgr>();
            }
            return s_Instance;
        }
    }
    //设置经验条界面对象
    public void SetExpBarInfo(GameObject obj, GameObject nameObj, GameObject cupObj, float lastRate, float curRate, int rankChange, string strName, int cupNum)
    {
        //升段动画开始
        ExpBarAnimation.Instance.SetExpBarInfo(obj, nameObj, cupObj, lastRate, curRate, rankChange, strName, cupNum);
        // Runs right after the fields are set; the empty callback means nothing extra happens
        // between phase one and phase two.
        ExpBarAnimation.Instance.ShowAnimation(()=> 
        {
            
        });
    }

}
public class ExpBarAnimation : MonoBehaviour
{
    private GameObject expBarObj;
    private GameObject rankNameObj;
    private GameObject cupImageObj;
    private string rankName;
    private float lastRateNum;
    private float curRateNum;
    /// <summary>
    /// 1 means the rank rose and -1 means it dropped; any other value leaves both tween ends at 0
    /// in both phases, so the bar ends empty.
    /// </summary>
    private int rankChangeFlag;
    private int cupNum;
    private static ExpBarAnimation s_Instance = null;
    public static ExpBarAnimation Instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject go = new GameObject("ExpBarAnimation(Singleton)");
                s_Instance = go.AddComponent<ExpBarAnimation>();
            }
            return s_Instance;
        }
    }
    //显示第一段动画
    /*
    1.经验条横向收缩，在显示内容改变之前，完成动画
    */
    public void ShowAnimation(Action callback)
    {
        float startNum = 0f;
        float endNum = 0f;
        // Example: a rise from 0.7 to 0.2 fills 0.7→1 here, then the second phase resets to 0 and
        // fills to 0.2. A drop from 0.3 to 0.8 empties 0.3→0, then the second phase runs 1→0.8.
        if (rankChangeFlag == 1)
        {
            //上升,上方计算值
            startNum = lastRateNum;
            endNum = 1f;
        }
        else if (rankChangeFlag == -1)
        {
            //下降，前面计算值
            startNum = lastRateNum;
            endNum = 0f;
        }

        // iTween calls the update and complete handlers by method name on this object, so renaming
        // OnExpShowUpdate or OnExpShowFinish stops the bar moving or the chain continuing.
        iTween.ValueTo(expBarObj.gameObject, iTween.Hash("from", startNum, "to", endNum, "time", 0.65f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "OnExpShowUpdate", "onupdatetarget", this.gameObject,
        "oncomplete", "OnExpShowFinish", "oncompletetarget", this.gameObject, "oncompleteparams", callback));

    }
    //设置经验条界面对象
    public void SetExpBarInfo(GameObject obj, GameObject nameObj, GameObject cupObj, float lastRate, float curRate, int rankChange, string strName, int iNum)
    {
        // Must be called before ShowAnimation. The singleton holds only one set of these fields,
        // so a second call mid-animation changes the targets of the phases still to come.
        expBarObj = obj;
        rankNameObj = nameObj;
        cupImageObj = cupObj;
        lastRateNum = lastRate;
        curRateNum = curRate;
        //上升或下降标志位
        rankChangeFlag = rankChange;
        //名称
        rankName = strName;
        cupNum = iNum;
    }
    //第一阶段动画刷新
    void OnExpShowUpdate(float n)
    {
        //设置经验条界面显示
        setBarfillAmount(n);
    }
    //第一段动画完成
    void OnExpShowFinish(Action callback)
    {
        if (callback != null)
        {
            callback();
            callback = null;
        }
        //第二阶段动画播放
        ShowAnimationSecond(()=> 
        {

        });
    }
    /// <summary>
    /// Assumes expBarObj carries an Image; both phases drive the bar only through this fill value.
    /// </summary>
    void setBarfillAmount(float n)
    {
        Image expSelfBar = expBarObj.GetComponent<Image>();
        expSelfBar.fillAmount = n;
    }
    //第二段动画开始，经验条扩张
    /*
    1.第一段动画完成后，开始开始第二段动画，面显示内容改变后，杯子图标、文字、经验条扩张的动画
    */
    public void ShowAnimationSecond(Action callback)
    {
        float startNum = 0f;
        float endNum = 0f;
        // Snaps the fill to the opposite end first, so the second tween starts there rather than
        // where phase one stopped.
        if (rankChangeFlag == 1)
        {
            //升段下段设置
            setBarfillAmount(0f);
            startNum = 0f;
            endNum = curRateNum;
        }
        else if (rankChangeFlag == -1)
        {
            //降段上段设置
            setBarfillAmount(1f);
            startNum = 1f;
            endNum = curRateNum;
        }
        iTween.ValueTo(expBarObj.gameObject, iTween.Hash("from", startNum, "to", endNum, "time", 0.45f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "OnExpShowUpdate", "onupdatetarget", this.gameObject,
        "oncomplete", "OnExpShowFinishSecond", "oncompletetarget", this.gameObject, "oncompleteparams", callback));
    }
    //第二段动画完成
    void OnExpShowFinishSecond(Action callback)
    {
        if (callback != null)
        {
            callback();
            callback = null;
        }
        
        // The name and icon change only here, after both bar phases have finished.
        Text expSelfRankName = rankNameObj.GetComponent<Text>();
        expSelfRankName.text = rankName;
        Image[] showImages = { cupImageObj.GetComponent<Image>() };

        // Each Lua call returns an array, and only its first element is used: one gives the sprite
        // path, the other the sprite name, both keyed by cupNum.
        object[] iconObj = LuaManager.Instance.CallFunction("RankingUpMgr.GetRankUpIconPath", new object[] {cupNum});
        object[] iconName = LuaManager.Instance.CallFunction("RankingUpMgr.GetRankUpIcon", new object[] { cupNum });
        UGuiManager.Instance.SetSpriteAsync(showImages[0], iconObj[0].ToString(), iconName[0].ToString(), (result) =>
        {

        });
    }


}
