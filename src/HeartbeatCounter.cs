/*
 * Emits Network_Disconnected when no heart_beat_received event has arrived for about 30 seconds.
 * Each received event, and each disconnect emission, resets the countdown to 31 seconds, so the
 * disconnect event repeats as long as silence lasts.
 */
using UnityEngine;


public class HeartbeatCounter : UEventEmitter
{
    float _countDownSec = 30;
    // Use this for initialization
    void Start()
    {
        On("heart_beat_received", received);
    }
    void Update()
    {
        if (_countDownSec <= 0)
        {
            Emit("Network_Disconnected");
            _countDownSec = 31;
        }
        else
        {
            _countDownSec -= Time.deltaTime;
        }
    }
    void received(params object[] arg)
    {
        _countDownSec = 31;
        SampleDebuger.LogGreen("received");
    }

    void OnDestroy()
    {
        Off("heart_beat_received", received);
    }
}
