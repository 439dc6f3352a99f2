/*
 * Lazily created singleton that exposes the sign string and the time value held by LoginManager,
 * forwarding each call without caching.
 */
using UnityEngine;

public class LoginData : MonoBehaviour {

    private static LoginData s_Instance = null;

    public static LoginData Instance
    {
        get
        {
            if (s_Instance == null)
            {
                GameObject login = new GameObject();
                login.name = "LoginData(Singleton)";
                s_Instance = login.AddComponent<LoginData>();
            }
            return s_Instance;
        }
    }

    public string GetSign()
    {
        return LoginManager.Instance.GetSign();
    }

    public uint GetTime()
    {
        return LoginManager.Instance.GetTime();
    }
}
