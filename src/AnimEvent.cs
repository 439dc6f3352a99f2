/*
 * Plays the loading screen's background and logo Animators from animation events, and shares
 * completion state through static flags that every instance reads and writes. While enabled, the
 * logo instance listens for "Update_over". The background's loop event sets its own flag and emits
 * "Update_over" only if loading is already over. That event starts the logo's exit animation,
 * whose end callback sets the logo flag and emits "LogoAnimPlayOver".
 */
using UnityEngine;

public class AnimEvent : UEventEmitter 
{
	public Animator animaTorBack;						// 背景的Animator
	public Animator animaTorLogo;						// Logo的Animator
	public bool IsLogo = false;							// 是否是Logo
	/// <summary>
	/// Static, so one value is shared by the logo and background instances.
	/// </summary>
	public static bool IsLogoAnimPlayOver = false;		// Logo动画是否播放完成
	public static bool IsLoadingOver = false;			// 是否加载完成
	public static bool IsBackgroundAnimPlayOver = false;// Background动画是否播放结束

	void OnEnable()
	{
		if (IsLogo)
		{
			On("Update_over", PlayOverEffect_Logo);
		}
	}

	void OnDisable()
	{
		if (IsLogo)
		{
			Off("Update_over", PlayOverEffect_Logo);
		}
	}

	// 使Logo动画循环
	public void PlayLoopEffect_Logo()
	{
		animaTorLogo.SetBool("TX_Logo_chixu", true);
		animaTorLogo.Play("TX_Logo_chixu");
	}

	// 使Logo动画结束
	public void PlayOverEffect_Logo(params object[] args)
	{
		animaTorLogo.SetBool("TX_Logo_xiaoshi", true);
		animaTorLogo.Play("TX_Logo_xiaoshi");
	}

	// 动画结束回调
	public void PlayOverEffect_Logo_Callback()
	{
		IsLogoAnimPlayOver = true;
		EventDispatcher.Instance.Emit("LogoAnimPlayOver");
	}

	public void PlayLoopEffect_LoginBack()
	{
		IsBackgroundAnimPlayOver = true;
		animaTorBack.SetBool("TX_Loading_xunhuan", true);
		animaTorBack.Play ("TX_Loading_xunhuan");
		// 加载完成就发出更新消息
		if (IsLoadingOver)
		{
			EventDispatcher.Instance.Emit("Update_over");
		}
	}
}
