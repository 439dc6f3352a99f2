/*
 * Guide overlay for one screen. On enable it hides hideObjs while in guide mode and decides
 * whether guideObj shows, based on limtLv, the player's level and GameMgr.GuideID. Showing the
 * overlay advances GuideID, so the next overlay can match. With isRegister set, it also listens
 * for "GameMgr_Guide_" plus guideId, which closeSelf on any overlay emits with the current
 * GuideID, so overlays can hand off to each other. clickEvent reveals nextGuide, and closeSelf
 * deactivates this overlay, each optionally after a voice line and voiceTime.
 */
using UnityEngine;

public class UIGuideShow : UIBase
{
    public GameObject[] hideObjs;
    public GameObject guideObj;     // 第一次表现新手引导   
    /// <summary>
    /// 0 selects the guide-mode branch of ShowTip, -1 leaves guideObj untouched, and any other
    /// value is a player level that must match exactly.
    /// </summary>
    public int limtLv;         //只有等级为0的话，说明是前置引导,否则必须为下标的GuideID
    public GameObject preGuide;
    public GameObject nextGuide;
    public int guideId;
    public bool isRegister = false;

    public string voiceId_show = string.Empty;      //语音播放后在播放GUI
    public float voiceTime = 1f;
    public string voiceId_click = string.Empty;     //语音播放,并检查是否存在nextGuide
    void OnEnable()
    {
        Hide();
        ShowTip();
        if (isRegister)
            On("GameMgr_Guide_" + guideId, ShowTip);
    }

    void Hide()
    {
        for (int i = 0; i < hideObjs.Length; i++)
        {
            // These objects are visible only outside guide mode.
            hideObjs[i].SetActive(!GameMgr.Instance.IsGuide);
        }
    }

    void ShowTip(params object[] args)
    {
        if (guideObj == null) return;

        // While IsGuide is true, guideObj simply shows. Outside guide mode, a non-zero guideId
        // shows it only when it equals GuideID, and then advances GuideID. For example, guideId 3
        // with GuideID 3 shows the overlay and leaves GuideID at 4.
        if (limtLv == 0)
        {
            guideObj.SetActive(GameMgr.Instance.IsGuide);
            if (!GameMgr.Instance.IsGuide && guideId != 0)
            {
                guideObj.SetActive(guideId == GameMgr.Instance.GuideID);
                if (guideId == GameMgr.Instance.GuideID)
                    GameMgr.Instance.GuideID++;
            }
        }
        else if (limtLv != -1)
        {
            // For example, limtLv 5 and guideId 2: a player at LV 5 with GuideID 2 sees the
            // overlay, hears voiceId_show if set, and GuideID becomes 3. Any other level or step
            // hides it.
            if (PlayerModel.Player.LV == limtLv && GameMgr.Instance.GuideID == guideId)
            {
                guideObj.SetActive(true);
                if (voiceId_show != string.Empty)
                {
                    AudioManager.Instance.PlayVoice(voiceId_show, null);
                }
                GameMgr.Instance.GuideID++;
            }
            else
            {
                guideObj.SetActive(false);
            }
        }
        // Both neighbours are hidden on every call; only clickEvent reveals nextGuide.
        if (preGuide != null)
            preGuide.SetActive(false);
        if (nextGuide != null)
            nextGuide.SetActive(false);
    }

    void checkNextGuide()
    {
        if (nextGuide != null)
            nextGuide.SetActive(true);
    }

    public void clickEvent()
    {
        if (voiceId_click != string.Empty)
        {
            AudioManager.Instance.PlayVoice(voiceId_click, null);
            GuideControl.Instance.DelayPlayAction(this, voiceTime, checkNextGuide);
        }
        else
        {
            checkNextGuide();
        }
    }

    public void closeSelf()
    {
        // The event carries the GuideID that ShowTip already advanced, so it wakes the overlay
        // registered for the following step before this one hides.
        EventDispatcher.Instance.Emit("GameMgr_Guide_" + GameMgr.Instance.GuideID);
        if (voiceId_click != string.Empty)
        {
            AudioManager.Instance.PlayVoice(voiceId_click, null);
            // This object stays active until the delay ends, and the coroutine runs on it.
            // Disabling it sooner cancels the hide.
            GuideControl.Instance.DelayPlayAction(this, voiceTime, () =>
            {
                gameObject.SetActive(false);
            });
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    void OnDisable()
    {
        if (isRegister)
            Off("GameMgr_Guide_" + guideId, ShowTip);
    }
}
