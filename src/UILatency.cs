/*
 * Measures network latency by sending a heartbeat request every interval seconds and timing the
 * reply. The delay is shown as a signal sprite and a millisecond label. _isWaiting links the two:
 * if a ping is still unanswered at the next tick, a timeout is shown instead of sending another
 * request.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocol;

using Net;

public class UILatency : MonoBehaviour {
    public Sprite[] SpriteList;
    public Image latencyImage;
    public Text latencyText;
    public float interval = 5f;
    private bool _isWaiting = false;

    void Start () {
	}

    private void OnDisable()
    {
        CancelInvoke("Ping");
    }

    private void OnEnable()
    {
        // Starts at once and repeats every interval seconds. interval is read only here, so a
        // change takes effect on the next enable.
        InvokeRepeating("Ping", 0, interval);
    }

    private void Ping () {
        if (_isWaiting == true)
        {
            showLatency(-1);
            _isWaiting = false;
        }
        else
{
            // Time.time holds the start time of the current frame, so the measured delay falls on
            // frame boundaries.
            float startTime = Time.time;
            _isWaiting = true;
            NetClient.Instance.Request(MsgEnum.CLIENT_AND_GAME_HEART_BEAT, new NullStruct(), MsgEnum.GAME_ACK_CLIENT_HEART_BEAT, (ReceiveMessage res) =>
            {
                float nowTime = Time.time;
                _isWaiting = false;
                //　网络延时为往返
                showLatency((nowTime - startTime) * 1000);
            });
        }
    }

    /// <param name="latency">小于0表示超时</param>
    private void showLatency(float latency)
    {
        if (latency < 0f)
        {
            latencyText.text = "0 ms";
            latencyImage.sprite = SpriteList[0];
        }
        else
{
            // A lower delay selects a higher sprite index: 80 ms falls in the 50 to 100 band and
            // uses SpriteList[4]. SpriteList must therefore hold six sprites.
            if (latency <= 50)
            {
                latencyImage.sprite = SpriteList[5];
            }
            else if (latency > 50 && latency <= 100)
            {
                latencyImage.sprite = SpriteList[4];
            }
            else if (latency > 100 && latency <= 200)
            {
                latencyImage.sprite = SpriteList[3];
            }
            else if (latency > 200 && latency <= 500)
            {
                latencyImage.sprite = SpriteList[2];
            }
            else
{
                latencyImage.sprite = SpriteList[1];
            }

            latencyText.text = ((int)latency) + "ms";
        }
    }
}
