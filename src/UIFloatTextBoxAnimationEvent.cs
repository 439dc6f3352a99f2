/*
 * destroyUI removes both this object and the linked obj.
 */
using UnityEngine;

public class UIFloatTextBoxAnimationEvent : MonoBehaviour
{
    public GameObject obj;

    void destroyUI()
    {
        Destroy(this.gameObject);
        Destroy(obj);
    }
}
