using UnityEngine;

public class UIBase:UEventEmitter
{
	void Start()
	{
     }
	
     // Update is called once per frame
	void Update () 
	{   

     }
    /// <summary>
    /// Close only deactivates the panel. UGuiManager still caches it, so opening it again reuses
    /// the same instance.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }
    public void OpenPanel(string path)
    {
        UGuiManager.Instance.Open(path);
    }
}
