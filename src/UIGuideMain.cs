/*
 * Tutorial screen. Start builds the guide board through GuideControl, sets which sphere objects
 * are visible, and begins a chain of voice lines and hints timed by DataConfig.guideSoundTimes.
 * Each finger hint sets guideStart, so GuideControl.Attack accepts one drag. While the screen is
 * enabled, GuideUI_Close hides the hints, GuideUIOpen_1 opens the second step, and GuideUIOpen_2
 * plays the closing voice and then reports the end of the guide to the server.
 */
using UnityEngine;
using Protocol;
using Net;

/// <summary>
/// 新手引导界面
/// </summary>

public class UIGuideMain : UIBase
{
    public GameObject guideEffect1;            //引导操作操作1
    public GameObject guideEffect2;             //引导操作操作2
    public GameObject finger1;        //手指引导1
    public GameObject finger2;        //手指引导2

    /// <summary>
    /// This holds children 1 to 3 of sphereNode; child 0 is skipped. The array has three slots, so
    /// sphereNode can have at most four children.
    /// </summary>
    private GameObject[] spheres = new GameObject[3];

    // Start is called before the first frame update
    void Start()
    {
        GuideControl.Instance.InitGuideLevel();
        // Only child 1 is shown at first. For example, with four children spheres[0] is visible
        // and spheres[1] and spheres[2] are hidden. openGuide1 later reveals spheres[1] and
        // playEffect2 reveals spheres[2].
        for (int i = 1; i < LevelManager_Guide.Instance.sphereNode.transform.childCount; i++)
        {
            spheres[i-1] = LevelManager_Guide.Instance.sphereNode.transform.GetChild(i).gameObject;
            if (i < 2)
            {
                spheres[i-1].SetActive(true);
            }
            else
            {
                spheres[i - 1].SetActive(false);
            }
        }
        
        AudioManager.Instance.PlayVoice("Voice_Guide_01", null);
        GuideControl.Instance.DelayPlayAction(this, DataConfig.Instance.guideSoundTimes[0], openGuide1);
    }


    void OnEnable()
    {
        // Handlers are attached only while enabled and removed in OnDisable, so a hidden screen
        // ignores guide events.
        On("GuideUI_Close", closeAllGuide);
        On("GuideUIOpen_1", openGuide);
        On("GuideUIOpen_2", sendMsgToServer);
    }

    void OnDisable()
    {
        Off("GuideUI_Close", closeAllGuide);    
        Off("GuideUIOpen_1", openGuide);
        Off("GuideUIOpen_2", sendMsgToServer);
    }

    /// <summary>
    /// 新手引导开始播放
    /// </summary>
    void openGuide1()
    {
        playEffect1(true);
        AudioManager.Instance.PlayVoice("Voice_Guide_02", null);
        GuideControl.Instance.DelayPlayAction(this, DataConfig.Instance.guideSoundTimes[1], () =>
        {
            playEffectFinger(true);
            GuideControl.Instance.guideStart = true;
            AudioManager.Instance.PlayVoice("Voice_Guide_03", null);
        });
        // This sphere appears at once, ahead of the delayed finger hint.
        spheres[1].SetActive(true);
    }
    
    /// <summary>
    /// 新手引导播放动画
    /// </summary>
    /// <param name="args"></param>
    void openGuide(params object[] args)
    {
        playEffect2();

    }

    /// <summary>
    /// 关闭手指引导
    /// </summary>
    /// <param name="args"></param>
    void closeFinger(params object[] args)
    {
        //关闭手指引导
        playEffectFinger(false);
        playEffect1(false);
    }

    void playEffectFinger(bool show)
    {
        finger1.SetActive(show);
    }

    void playEffect1(bool show)
    {
       //新手引导
                 guideEffect1.SetActive(show);
    }

    void playEffect2()
    {
        guideEffect2.SetActive(true);
        spheres[2].SetActive(true);
        AudioManager.Instance.PlayVoice("Voice_Guide_04", null);
        GuideControl.Instance.DelayPlayAction(this, DataConfig.Instance.guideSoundTimes[3], () =>
        {
            finger2.SetActive(true);
            // This reopens input for the second attack, which GuideControl.Attack accepts only
            // with two or more attackers.
            GuideControl.Instance.guideStart = true;
            AudioManager.Instance.PlayVoice("Voice_Guide_05", null);
        });
    }

    /// <summary>
    /// 关闭新手引导所有界面
    /// </summary>
    /// <param name="args"></param>
    void closeAllGuide(params object[] args)
    {
        // guideStart is not touched here; GuideControl.Attack has already cleared it before
        // emitting GuideUI_Close.
        guideEffect1.SetActive(false);
        guideEffect2.SetActive(false);

        finger1.SetActive(false);
        finger2.SetActive(false);
    }

    /// <summary>
    /// 发送协议告知已经新手引导完毕
    /// </summary>
    /// <param name="args"></param>
    void sendMsgToServer(params object[] args)
    {
        AudioManager.Instance.PlayVoice("Voice_Guide_06", null);

        //延时
        GuideControl.Instance.DelayPlayAction(this, DataConfig.Instance.guideSoundTimes[5], () =>
        {
            C2LNotifyGuideOver msg = new C2LNotifyGuideOver();
            NetClient.Instance.Send(MsgEnum.CLIENT_NOTIFY_LOGIN_GUIDE_OVER, msg);
        });

    }
} 
