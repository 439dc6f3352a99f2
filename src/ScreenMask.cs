/*
 * Full-screen blocking mask that is hidden on Awake and reached through a static set there, so it
 * must already exist in a scene. Show can hide it again after a timeout and run a callback.
 */
using UnityEngine;
using System;

/// <summary>
/// 屏蔽界面
/// </summary>
public class ScreenMask : MonoBehaviour
{
    private static ScreenMask _instance;
    public static ScreenMask Instance
    {
        get { return _instance; }
    }

    private Action _timeUp = null;

    void Awake()
    {
        _instance = this;
        gameObject.SetActive(false);

    }

    /// <summary>
    /// 使用ScreenMask
    /// </summary>
    /// <param name="time">黑屏时间，time小于等于0时,无限黑屏</param>
    /// <param name="cb">CallBack</param>
    public void Show(int time, Action cb = null)
    {
        // Cancelling first makes each call restart the countdown instead of stacking timers; a
        // time of 0 or less keeps the mask until it is hidden.
        CancelInvoke("TimeUp");
        if (time > 0)
        {
            Invoke("TimeUp", time);
        }
        _timeUp = cb;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Cancels any timeout but keeps the callback stored by an earlier Show.
    /// </summary>
    public void Show()
    {
        CancelInvoke("TimeUp");
        gameObject.SetActive(true);
    }

    public void TimeUp()
    {
        if (_timeUp != null)
        {
            _timeUp();
        }
        Hide();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        _timeUp = null;
    }

    /// <summary>
    /// 只隐藏，回调无影响
    /// </summary>
    public void HideEx()
    {
        gameObject.SetActive(false);
    }
}
