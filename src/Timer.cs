/*
 * Tracks countdowns in two independent ways. One is a deadline on Unity's Time.time clock, armed
 * by SetTimer and checked by IsExpired or GetLeftTime. The other is a wall-clock countdown from
 * DateTime.Now, armed by SetDateTimer and read by GetLeftRealTime. Both share m_fIntervalTime, so
 * arming one changes the interval the other uses. m_bStart is set by SetTimer, cleared by Release
 * and left untouched by SetDateTimer.
 */
using System;
using UnityEngine;


/// <summary>
/// 定时器类
/// </summary>
public class Timer
{
    // 时间间隔
    private float m_fIntervalTime;
    // 是否已开始计时
    private bool m_bStart;
    // 时间间隔终点时间, 单位秒
    private float m_fExpireTime;
    // 时间结束的回调函数
    private TimerCallBack m_timerCallBack;
    // 回调函数参数
    private object[] m_args;

    /// <summary>
    /// Holds default(DateTime) until SetDateTimer runs, so an earlier GetLeftRealTime sees a huge
    /// elapsed span and returns 0.
    /// </summary>
    private DateTime m_startTime;
    private DateTime m_currentTime;

    public Timer()
    {
        m_fIntervalTime = 0.0f;
        m_bStart = false;
        m_fExpireTime = 0.0f;
    }

    public bool IsStart()
    {
        return m_bStart;
    }

    /// <summary>
    /// 设置定时器
    /// </summary>
    /// <param name="fTime">时间间隔,单位秒</param>
    public void SetTimer(float fTime)
    {
        m_fIntervalTime = fTime;
        m_bStart = true;
        // The deadline is absolute: arming at Time.time 12.5 with fTime 3 expires at 15.5.
        m_fExpireTime = Time.time + m_fIntervalTime;
    }
    public void SetDateTimer(float time)
    {
        m_fIntervalTime = time;
        // Leaves m_bStart and m_fExpireTime alone, so IsExpired ignores this countdown.
        m_startTime = System.DateTime.Now;
    }
    /// <summary>
    /// 改变定时器的时间间隔
    /// </summary>
    /// <param name="fIntervalTime">时间间隔，单位秒</param>
    public void ChangeInterval(float fIntervalTime)
    {
        // The running deadline keeps its value until IsExpired(true) or ResetTimer re-arms with
        // the new interval.
        m_fIntervalTime = fIntervalTime;
    }

    /// <summary>
    /// 获取定时器的时间间隔
    /// </summary>
    /// <returns>定时器的时间间隔</returns>
    public float GetIntervalTime()
    {
        return m_fIntervalTime;
    }

    /// <summary>
    /// 设定定时器的终点时间
    /// </summary>
    /// <param name="fTime">时间,单位是秒</param>
    public void AddExpireTime(float fTime)
    {
        // Shifts the current deadline, so 15.5 plus 2 becomes 17.5; a negative value brings it
        // closer.
        m_fExpireTime += fTime;
    }

    /// <summary>
    /// 立刻终止计时器
    /// </summary>
    public void ExpireNow()
    {
        m_fExpireTime = Time.time;
    }

    /// <summary>
    /// 判断计时器是否已经终止
    /// </summary>
    /// <param name="bReset">是否需要重设计时器的终点时间</param>
    /// <returns>true:为终止状态 false:并未超时</returns>
    public bool IsExpired(bool bReset)
    {
        // Expiry is never reported while m_bStart is false, even after the deadline has passed.
        if (Time.time >= m_fExpireTime && m_bStart)
        {
            if (bReset)
            {
                // Re-arms from the current time rather than the old deadline: checked at 16.0 with
                // interval 3, the next deadline is 19.0, not 18.5.
                m_fExpireTime = Time.time + m_fIntervalTime;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// 另外一种设置定时器的方式
    /// </summary>
    /// <param name="uiSeconds">时间间隔,单位秒</param>
    /// <param name="timerCallBack">倒数计时结束的回调函数</param>
    /// <param name="args">回调函数的参数列表</param>
    public void SetTimer(uint uiSeconds, TimerCallBack timerCallBack, params object[] args)
    {
        // Converts whole seconds to float, arms exactly like the float overload, then stores the
        // callback and its arguments.
        SetTimer((float)uiSeconds);
        m_timerCallBack = timerCallBack;
        m_args = args;
    }

    public float GetLeftTime()
    {
        float fLeftTime = m_fExpireTime - Time.time;

        // The clamp makes a passed deadline, or a never-armed timer with deadline 0, read as 0.
        if (fLeftTime < 0)
            fLeftTime = 0.0f;

        return fLeftTime;
    }

    public float GetLeftRealTime()
    {
        m_currentTime = System.DateTime.Now;
        TimeSpan now = new TimeSpan(m_currentTime.Ticks);
        TimeSpan start = new TimeSpan(m_startTime.Ticks);
        // Duration keeps the span non-negative whichever way the subtraction runs; an interval of
        // 90 armed 30 seconds ago leaves 60.
        TimeSpan elapsed = start.Subtract(now).Duration();
        float result = m_fIntervalTime - (float)elapsed.TotalSeconds;
        if (result < 0)
            result = 0;

        return result;
    }

    public string GetLeftRealTimeStr()
    {
        string timeStr = string.Empty;
        // Truncates to whole seconds, shows hours only when nonzero and pads nothing, so 3725
        // gives "1:2:5" and 65 gives "1:5".
        int time = (int)GetLeftRealTime();
        System.TimeSpan ts = new System.TimeSpan(0, 0, time);
        if (ts.Days != 0)
            timeStr += ts.Days.ToString() + "天";
        if (ts.Hours != 0)
            timeStr += ts.Hours.ToString() + ":";

        timeStr += ts.Minutes.ToString() + ":" + ts.Seconds.ToString();

        return timeStr;
    }

    public void Update(bool bLoop)
    {
    }

    /// <summary>
    /// 定时器是否正在计时
    /// </summary>
    /// <returns>true:正在计时 false:已经停止</returns>
    public bool EnableCheckTime()
    {
        return m_bStart;
    }

    /// <summary>
    /// 释放定时器资源
    /// </summary>
    public void Release()
    {
        // Clears only the started flag; the deadline and interval stay, so ResetTimer can restart
        // with the same interval.
        m_bStart = false;
    }

    public void ResetTimer()
    {
        // Arms a fresh deadline from now with the current interval and sets the started flag
        // again, even after Release.
        SetTimer(m_fIntervalTime);
    }

    #region 按自定义的时间比例转换异形表导出的时间
    /// <summary>
    /// 将异形表导出的时间转换为自定义的时间值
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static float GetTimeForDateTime(float val)
    {
        // Inverse of GetTimeForTime: with a TimeScale of 2, 10 becomes 5 here and 5 becomes 10
        // there.
        return val / Common.TimeScale;
    }
    /// <summary>
    /// 根据自定义的时间比例转换时间
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static float GetTimeForTime(float val)
    {
        return val * Common.TimeScale;
    }
    #endregion
}
