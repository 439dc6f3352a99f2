/*
 * Plays a start event when the object first starts and on each later enable, and an end event on
 * each disable.
 */
using UnityEngine;

public class EffectSound : MonoBehaviour
{
    public string startSound;
    public string overSound;
    public bool needStop;

    private bool start;

    private string _startSound { get; set; }
    private string _overSound { get; set; }

    void Awake()
    {
        AkGameObj akGameObj = gameObject.AddComponent<AkGameObj>();
        akGameObj.isEnvironmentAware = false;
    }
    void Start()
    {
        if (startSound.Length > 0)
            _startSound = startSound;
        else
            _startSound = null;
        // With overSound empty and needStop set, the end event is derived from the start event, so
        // startSound Fire gives Fire_Stop.
        if (overSound.Length > 0)
            _overSound = overSound;
        else
            if (needStop)
                _overSound = startSound + "_Stop";
            else
                _overSound = null;

        PlaySound(_startSound);
        start = true;
    }

    void OnEnable()
    {
        // OnEnable first runs before Start, so the start flag keeps the start event from playing
        // twice on first activation.
        if (start)
            PlaySound(_startSound);
    }

    void OnDisable()
    {
        if (start)
            PlaySound(_overSound);
    }

    void OnDestroy()
    {

    }

    void PlaySound(string Name)
    {
        if (Name != null)
        {
            AudioManager.Instance.PlaySound(Name, gameObject);
        }
    }
}
