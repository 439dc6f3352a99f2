/*
 * Initializes Loom, the Lua, GUI and audio managers in Awake, creating the GUI manager only if
 * none exists, and stops the screen from sleeping.
 */
using UnityEngine;

public class GameLauncher : MonoBehaviour
{
    void Awake()
    {
        Loom.Initialize();
        LuaManager.Initialize();
        if (UGuiManager.Instance == null) UGuiManager.Initialize();
        AudioManager.Instance.Init();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;      
    }
}
