/*
 * Holds static tuning tables, fixed constants and localized loading texts shared across the game,
 * plus two small helpers. The tables are plain arrays read by index, so their lengths and order
 * matter: moving an entry changes what every reader of that index gets. GetTeamLabel turns a
 * 1-based index into a team number, and IsClientAnalogFlag forwards the guide flag held by
 * GameMgr.
 */
using UnityEngine;


public class Config {
	/// <summary>
	/// Ten entries, each 1 or 2, read through GetTeamLabel with a 1-based index.
	/// </summary>
	public static int[] TeamLabel = new int[10]{ 1, 2, 1, 2, 2, 1, 2, 1, 2, 1 };

	/// <summary>
	/// Color1 and Color2 share their first entry and differ only in the second.
	/// </summary>
	public static Color[] Color2 = new Color[]{ new Color (0.12156863f, 1f, 0.23921569f, 1f), new Color (0.9058824f, 0.6784314f, 0.13725491f, 1f) };
	public static Color[] Color1 = new Color[]{ new Color (0.12156863f, 1f, 0.23921569f, 1f), new Color (0.39607844f, 0.84313726f, 1f, 1f) };
	public static uint standardSize = 55;
	/// <summary>
	/// SphereSizeArr, SpherePowerArr, SphereSelectFlagSizeArr and NameTextSizeArr each hold five
	/// entries, so index 4 is the last valid one in all four.
	/// </summary>
	public static uint[] SphereSizeArr = { 69, 98, 120, 170, 216 };
	public static uint[] SpherePowerArr = { 20, 40, 60, 120, 180 };
	
	public static float[] SphereSelectFlagSizeArr = { 0.785f, 1.08f, 1.3f, 1.8f, 2.1f};
	public static float[] NameTextSizeArr = { -0.175f, -0.17f, -0.169f, -0.164f, -0.18f };
	public static Vector2[] startPoints =
	{
		new Vector2 (0,0.501f),
		new Vector2 (1.92f,0.366f),
		new Vector2 (5.72f,0.2015f),
		new Vector2 (-2.68f,0.166f),
		new Vector2 (2.68f,0.033f),
		new Vector2 (-1.52f,0.1695f),
		new Vector2 (5.72f,0.1005f),
		new Vector2 (-5.72f,0.123f),
		new Vector2 (1.16f,0.3345f),
		new Vector2 (-2.68f,0.193f),
		new Vector2 (3.8f,0.1995f),
		new Vector2 (-0.4f,0.3675f),
		new Vector2 (-4.56f,0.1015f),
		new Vector2 (1.92f,0.4255f),
		new Vector2 (-0.76f,0.31f),

	};

	public static string[] numColor = new string[] {"fe0000", "ff4200", "ff6600", "ff9600", "ffc000", "fed555", "fed555","ffe9a0","ffe9a0","ffe9a0"};

	/// <summary>
	/// Passed as the layer mask to the 2D raycasts in LevelManager_Guide; its single set bit, 1
	/// &lt;&lt; 8, limits hits to colliders on layer 8.
	/// </summary>
	public const int objectLayer = 0x0100;	// 只检测这一层
	public const int StrikeFXMilliseconds = 280;
	public const int MissileMaxCount = 120;		//导弹数量上限

    public const float MissileVersusModeParam = 1.2f;
    public const float MissileMeleeModeParam = 1.5f;  
	
	public const string StrikeNodeAPath = "Common/StrikeNodeA";
	public const string StrikeNodeBPath = "Common/StrikeNodeB";
	public const string StrikeNodeCPath = "Common/StrikeNodeC";

	//导弹飞行速率
    public static float[] MissileScale = { 1, 1.414f, 1.732f, 2, 2.236f };		// 归一化3/4/5考虑半径，以3为基础

	public static float MissileSpeedParam = 0.004935488f;	// 归一化1后,60像素并除以2.0后的时间
    public static float MissileSpeedParam_Guide = 2;

    public const float STANDARD_WIDTH = 1136;
	public const float STANDARD_HEIGHT = 640;

    public const int EXPRESSION_TIME_INTERVAL = 5;
    public const float EXPRESSION_MOVE_TIME = 8;

    //  服务器IP列表
    public static string[,] ServerList =
    {
      {"192.168.186.209","开发机A"},
      {"192.168.186.208","开发机B"},
      {"192.168.186.211","开发机C"},
      {"192.168.186.219","开发机D"},
      {"192.168.186.220","开发机E"},
      {"192.168.186.224","开发机F"},
      {"192.168.186.247","开发机G"},
      {"192.168.181.145","测试1"},
      {"192.168.186.143","开发机H"},
      {"192.168.186.159","开发机I"}
    };

    /// <summary>
    /// In each localized table column 0 holds a language name and column 1 the text; the same three
    /// names appear in the same order in every table.
    /// </summary>
    public static string[,] ServerVersionText = new string[,]
    {
        {"ChineseSimplified"," 服务器版本号为 : " },{"ChineseTraditional"," 伺服器版本號為 : " },{"English"," Server Version: " }
    };

    public static string[,] LocalVersionText = new string[,]
    {
        { "ChineseSimplified","本地版本号为 ："}, { "ChineseTraditional","本地版本號為 ："}, {"English","Local Version: " }
    };

    public static string[,] DownLoadingResText = new string[,]
    {
        { "ChineseSimplified","正在下载资源： " }, { "ChineseTraditional","正在下載資源： "}, {"English","Resources Downloading： "}
    };

    public static string[,] GameInitText = new string[,]
    {
        { "ChineseSimplified","游戏初始化中！ " },{ "ChineseTraditional","遊戲初始化中！ " }, {"English","Game Initialization " }
    };

    public static string[,] LoadResText = new string[,]
    {
        { "ChineseSimplified","加载资源！ "},{ "ChineseTraditional","載入資源！ " }, {"English","Resources Loading " }
    };

    public static string[,] DescText = new string[,]
  {
        {"ChineseSimplified","正在进入新的宇宙！ " },{"ChineseTraditional","正在進入新的宇宙！ " }, {"English","A New Universe Is Coming! "}
  };


    /// <summary>
    /// index is 1-based: 1 reads TeamLabel[0] and 10 reads TeamLabel[9], so 4 gives TeamLabel[3] =
    /// 2. Being unsigned, 0 wraps around instead of going negative and, like any value above 10,
    /// falls outside the array.
    /// </summary>
    public static int GetTeamLabel(uint index){
        return TeamLabel[index - 1];
    }
    //是否引导关卡
    public static bool IsClientAnalogFlag
    {
        get
        {
            // Read on every access, so it always reflects GameMgr's current guide flag.
            return GameMgr.Instance.IsGuide;
        }
    }
}
