// Stand-in for Wwise: the AkGameObj and AkAudioListener components, which only keep their settings (no sound positions here).
using UnityEngine;

public class AkGameObj : MonoBehaviour
{
    public bool isEnvironmentAware = true;
}

public class AkAudioListener : MonoBehaviour
{
    public int listenerId;
}
