using UnityEngine;

/// <summary>
/// 新手引导界面的一些初始化
/// </summary>
public class GuideInit : MonoBehaviour
{
    

    // Start is called before the first frame update
    void Start()
    {
        //执行协议
        SceneMgr.Instance.AddUpdateEvent();
        SoundMsg.Instance.AddUpdateEvent();
        // Closes every open window so only the tutorial UI stays on screen.
        UGuiManager.Instance.CloseAll();
    }

    // Update is called once per frame
    void Update()
    {
        // Sphere models are stepped here once per frame.
        foreach (var temp in EntityManager.Instance.GetSpheres())
        {
            temp.Value.Update();
        }
    }
}
