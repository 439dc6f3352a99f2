/*
 * Runs the matchmaking wait screen. Each UIMatchPlayer_Update event gives the seconds left, from
 * which a displayed player count and a countdown are set. Three coroutines then tick the clock
 * every second, raise the count at random intervals and change the tip text every five seconds.
 * When the clock reaches one second or less, the time and tip coroutines stop and further updates
 * are ignored. Enter_Room_Success hides this screen and opens the battle UI. The background and
 * screen mask are shown on enable and hidden on disable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIMatchPlayer : UEventEmitter
{
    public Text time;
    public Text info;
    public RectTransform rectTs;
    public Text content;
    public SplitBar numBar;
    public Text targetTxt;
    public Animator searchAnim;

    private uint seconds;

    private int num;
    private int lastNum;//快转  备份上次数量

    public GameObject bg;

    public Text TimeText;
    public Text PeopleText;

    void Start()
    {
        // Found by scene object name. ShowBG and HideBG skip it when it is absent.
        bg = GameObject.Find("bg_1");
        TimeText.text = LanguageMgr.Instance.GetText("UI_WaitinLine_TimeText");
        PeopleText.text = LanguageMgr.Instance.GetText("UI_WaitinLine_PeopleText");
    }


    void ShowBG()
    {
        if (bg != null)
        {
            bg.SetActive(true);
        }
        ScreenMask.Instance.Show();
        targetTxt.text = (GameMgr.Instance.currentMode == BattleType.MeleeMode) ? LanguageMgr.Instance.GetText("UIMatchPlayer_MeleeModeText") : LanguageMgr.Instance.GetText("UIMatchPlayer_VersusModeText");
    }

    void HideBG()
    {
        if (bg != null)
        {
            bg.SetActive(false);
        }
        ScreenMask.Instance.Hide();
    }

    void Awake()
    {
    }

    void OnEnable()
    {
        EventDispatcher.Instance.Emit("MainSceneInitDone");

        On("UIMatchPlayer_Update", UpdateUI);
        On("Enter_Room_Success", StartGame);

        SampleDebuger.LogGreen("UIMatchPlayer_Update OnEnable");
        
        ShowBG();
    }

    void OnDisable()
    {
        SampleDebuger.LogGreen("UIMatchPlayer_Update OnDisable");

        Off("UIMatchPlayer_Update", UpdateUI);
        Off("Enter_Room_Success", StartGame);

        StopCoroutine("CountDown");
        HideBG();
    }

    private void StartGame(params object[] args)
    {
        this.gameObject.SetActive(false);

        HideBG();
        UGuiManager.Instance.Open("Battle/UI_BattleMain");
    }

    void UpdateUI(params object[] args)
    {
        SampleDebuger.LogGreen("UIMatchPlayer UpdateUI");

        // The mask shown with the background is removed once an update arrives.
        ScreenMask.Instance.Hide();

        // args[0] arrives as a boxed ulong and must be unboxed as ulong before narrowing.
        seconds = (uint)(ulong)args[0];

        // The shown player count grows as time runs down, e.g. 14 seconds gives 4 plus a random
        // offset from -2 to 1, clamped to 1..8.
        float temp = (22 - (int)seconds) / 2.0f + Random.Range(-2, 2);


        num =(int)Mathf.Clamp(temp,1,8);

        numBar.SetValue(num);

        info.text = num.ToString();

        UpdateTipsContent();
        UpdateTime();

        // A later update restarts the coroutines of the earlier one instead of running beside them.
        StopCoroutine("CountDown");
        StartCoroutine("CountDown");

        StopCoroutine("UpdatePlayerNum");
        StartCoroutine("UpdatePlayerNum");
        StopCoroutine("UpdateContent");
        StartCoroutine("UpdateContent");
    }

    void UpdateTipsContent()
    {
        object[] result = LuaManager.Instance.CallFunction("ToolTipsMgr.GetRandomData");
        if (result[0] != null)
        {
            content.text = result[0].ToString();
        }
    }

    void UpdateNum()
    {
       
            num++;
            info.text = num.ToString();

            numBar.SetValue(num);
             // Nine is the ceiling for the slow random increase.
             if (num >= 9)
            {
                StopCoroutine("UpdatePlayerNum");
            }
    }

    void UpdateTime()
    {
        // The label shows one less than seconds: 5 remaining reads 4, and 1 or 0 reads 0.
        time.text = seconds > 1 ? ((int)seconds - 1).ToString() : "0";
        // At one second or less the quick fill starts from the current count and the clock and
        // tips stop. The screen also stops listening for updates, so this final state holds until
        // the room is entered.
        if (seconds <= 1)
        {
            lastNum = num;
            StartCoroutine("quickAdd");//快转
            StopCoroutine("CountDown");
            StopCoroutine("UpdateContent");

            Off("UIMatchPlayer_Update", UpdateUI);
        }
    }

    IEnumerator quickAdd()
    {
        // The wait is 0.5 / (10 - lastNum) seconds; for example, 0.1 seconds when the count stood
        // at 5.
        yield return new WaitForSeconds(0.5f/(10-lastNum));

        num++;
        info.text = num.ToString();

        numBar.SetValue(num);
    }

    IEnumerator CountDown()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);

            seconds = seconds - 1;
            UpdateTime();
        }
    }

    IEnumerator UpdatePlayerNum()
    {
        while (true)
        {
            // With float arguments, Random.Range gives a delay anywhere from 0.5 to 3.5 seconds
            // between increases.
            yield return new WaitForSeconds(Random.Range(0.5f,3.5f));

            UpdateNum();
        }
    }

    IEnumerator UpdateContent()
    {
        while (true)
        {
            yield return new WaitForSeconds(5);

            UpdateTipsContent();
        }
    }
}
