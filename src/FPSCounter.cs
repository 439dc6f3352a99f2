/*
 * Measures frame rate over windows of updateInterval seconds and writes it in red to a Text,
 * moving itself to the top of its siblings on each refresh.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 帧数统计组件
/// </summary>
public class FPSCounter : MonoBehaviour 
{
	private double lastInterval;  
    private int frames;  
    private double fps;
    private string fpsstr;

    private double timeNow;
    public Text text;  
	
	public float updateInterval = 0.5f; 
	
	void Start()  
    {  
		lastInterval = Time.realtimeSinceStartup;  
        frames = 0;  
        if(text == null)
        {
            text = GetComponent<Text>();
        }
        text.color = Color.red;
    }  
	
	void Update()  
    {    
        ++frames;  
        timeNow = Time.realtimeSinceStartup;  
        if( timeNow > lastInterval + updateInterval )  
        {  
            // Uses unscaled real time. Example: 30 frames over 0.5 s gives 60.00.
            fps = frames/(timeNow - lastInterval);  
            frames = 0;  
            lastInterval = timeNow;
            fpsstr = "   FPS :" + fps.ToString("f2");
			text.text = fpsstr;
            this.transform.SetAsLastSibling();
        }  
    }   
}
