/*
 * Adjusts the assigned camera's orthographic size once in Start from the screen aspect ratio.
 * Screens at least as wide as 1.775:1 keep the size, and narrower screens multiply it by a factor.
 */
using UnityEngine;

public class CameraAdaptive : MonoBehaviour {
	public Camera _camera;
	
	// Use this for initialization
	void Start ()
    {
        if (null != _camera)
        {
            float originRate = 1.775f;
            float curRate = (float)Screen.width / (float)Screen.height;

            float acceptRate = 1.0f;              
            // Only screens narrower than the 1.775 reference are adjusted. Wider or equal screens
            // keep the factor of 1.
            if (originRate > curRate)
            {
                float acceptWndW = Config.STANDARD_WIDTH;
                float acceptWndH = Config.STANDARD_HEIGHT;

                float rate1 = acceptWndW / Screen.width;
                float rate2 = acceptWndH / Screen.height;

                // When the screen is no larger than the standard size in both dimensions, the
                // larger of the two ratios wins.
                if (rate1 >= 1.0f && rate2 >= 1.0f)
                {
                    if (rate1 > rate2)
                    {
                        acceptRate = rate1;
                    }
                    else
                    {
                        acceptRate = rate2;
                    }
                }
                else
                {
					// Otherwise the factor is the screen's own aspect ratio, e.g. 1024x768 gives
					// about 1.333.
					acceptRate=(float)Screen.width/(float)Screen.height;
                }
            }
            else
            {
                acceptRate = 1.0f;
            }

			_camera.orthographicSize = _camera.orthographicSize * acceptRate;
        }
	}
}
