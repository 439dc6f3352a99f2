// Stand-in for Wwise (AkSoundEngine): no sound; events play for a fixed length of game time, and an AK_EndOfEvent callback fires from the frame loop when one ends or is stopped.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AkCallbackType { AK_EndOfEvent = 0x0001 }

public enum AkActionOnEventType { AkActionOnEventType_Stop = 0 }

public enum AkCurveInterpolation { AkCurveInterpolation_Linear = 4 }

public enum AKRESULT { AK_Success = 1, AK_Fail = 2, AK_IDNotFound = 15 }

public static class AkCallbackManager
{
    public delegate void EventCallback(object in_cookie, AkCallbackType in_type, object in_info);
}

public static class AkSoundEngine
{
    // No event lengths are known (no sound banks), so every event plays this long.
    public const float EventSeconds = 1f;
    public const uint AK_INVALID_PLAYING_ID = 0;

    internal class Playing
    {
        public uint id;
        public string eventName;
        public GameObject target;
        public float end;
        public uint flags;
        public AkCallbackManager.EventCallback callback;
        public object cookie;
    }

    internal static readonly List<Playing> playing = new List<Playing>();
    internal static readonly Dictionary<string, float> rtpcs = new Dictionary<string, float>();
    internal static readonly List<string> basePaths = new List<string>();
    internal static bool suspended;
    internal static bool backgroundMusicMuted;
    static uint lastId;

    public static uint PostEvent(string in_pszEventName, GameObject in_gameObjectID)
    {
        return PostEvent(in_pszEventName, in_gameObjectID, 0, null, null);
    }

    public static uint PostEvent(string in_pszEventName, GameObject in_gameObjectID, uint in_uFlags, AkCallbackManager.EventCallback in_pfnCallback, object in_pCookie)
    {
        if (string.IsNullOrEmpty(in_pszEventName) || in_gameObjectID == null)
        {
            Debug.LogWarning("Wwise: PostEvent " + in_pszEventName + " needs an event name and a game object");
            return AK_INVALID_PLAYING_ID;
        }
        AkFrameHost.Ensure();
        var p = new Playing { id = ++lastId, eventName = in_pszEventName, target = in_gameObjectID, end = Time.time + EventSeconds, flags = in_uFlags, callback = in_pfnCallback, cookie = in_pCookie };
        playing.Add(p);
        return p.id;
    }

    public static void ExecuteActionOnEvent(string in_EventName, AkActionOnEventType in_ActionType, GameObject in_gameObjectID, int in_uTransitionDuration, AkCurveInterpolation in_eFadeCurve)
    {
        if (in_ActionType != AkActionOnEventType.AkActionOnEventType_Stop) return;
        float end = Time.time + Mathf.Max(0, in_uTransitionDuration) / 1000f;
        foreach (Playing p in playing)
            if (p.eventName == in_EventName && p.target == in_gameObjectID && p.end > end) p.end = end;
    }

    public static void AddBasePath(string in_pszBasePath) { basePaths.Add(in_pszBasePath); }
    public static void SetRTPCValue(string in_pszRtpcName, float in_value) { rtpcs[in_pszRtpcName] = in_value; }
    // The global value of an RTPC (game object and playing id not kept here).
    public static AKRESULT GetRTPCValue(string in_pszRtpcName, GameObject in_gameObjectID, uint in_playingID, out float out_rValue, ref int io_rValueType)
    {
        return rtpcs.TryGetValue(in_pszRtpcName, out out_rValue) ? AKRESULT.AK_Success : AKRESULT.AK_IDNotFound;
    }
    public static void Suspend() { suspended = true; }
    public static void WakeupFromSuspend() { suspended = false; }
    public static void MuteBackgroundMusic(bool in_bMute) { backgroundMusicMuted = in_bMute; }

    // One frame of the sound engine: events whose time is up (or whose game object is gone) end.
    internal static void Tick(float delta)
    {
        if (suspended)
        {
            foreach (Playing p in playing) p.end += delta;
            return;
        }
        foreach (Playing p in playing.ToArray())
        {
            if (p.end > Time.time && p.target != null) continue;
            playing.Remove(p);
            if ((p.flags & (uint)AkCallbackType.AK_EndOfEvent) != 0 && p.callback != null)
            {
                try { p.callback(p.cookie, AkCallbackType.AK_EndOfEvent, p.id); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}

// The hidden object whose LateUpdate runs the sound engine's frame (as Wwise's initializer object does).
internal class AkFrameHost : MonoBehaviour
{
    static AkFrameHost host;

    internal static void Ensure()
    {
        if (host != null) return;
        var go = new GameObject("AkFrameHost");
        DontDestroyOnLoad(go);
        host = go.AddComponent<AkFrameHost>();
    }

    void LateUpdate() { AkSoundEngine.Tick(Time.deltaTime); }

    // The engine's frame loop is gone (e.g. the host started afresh): what was playing is dropped without callbacks.
    void OnDestroy() { AkSoundEngine.playing.Clear(); }
}
