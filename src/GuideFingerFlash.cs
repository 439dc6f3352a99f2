/*
 * Empty component: Start and flash have no body, so attaching it has no effect.
 */
using UnityEngine;

public class GuideFingerFlash : MonoBehaviour
{

    void Start()
    {
        
    }

    /// <summary>
    /// 闪烁
    /// </summary>
    void flash()
    {
        
    }
}
