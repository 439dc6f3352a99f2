/// <summary>
/// 游戏全局变量
/// </summary>
public class GuideMgr
{
	/// <summary>
	/// 队友提示
	/// </summary>
	public static bool friendTip = true;
    /// <summary>
    /// 敌人提示
    /// </summary>
    public static bool enemyTip = true;
    /// <summary>
    /// 中立提示
    /// </summary>
    public static bool neutralTip = true;
	/// <summary>
	/// 重新初始化数据
	/// </summary>
	public static void Init()
	{
		// These fields are static and survive scene loads, so this puts all three hints back on.
		friendTip = true;
		enemyTip = true;
		neutralTip = true;
	}
}
