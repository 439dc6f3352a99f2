/*
 * Enabling runs GuideMgr.Init; disabling detaches the scene and chat broadcast handlers of
 * SceneMgr and SoundMsg.
 */
using UnityEngine;

public class SceneMessage : MonoBehaviour
{
    private void Awake()
    {
    }

    private void OnEnable()
    {
        GuideMgr.Init();
    }

    private void OnDisable()
    {
        SceneMgr.Instance.RemoveUpdateEvent();
        SoundMsg.Instance.RemoveUpdateEvent();
    }
}
