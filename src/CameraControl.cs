/*
 * Two components switch shared cameras held by UGuiManager: one turns the animation camera on when
 * enabled if it is off, and the other keeps the top UI camera's active state equal to its own
 * enabled state.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimCameraControl : MonoBehaviour
{
    public List<Transform> children;
    private bool isOpen = false;

    private void OnEnable()
    {
        isOpen = UGuiManager.Instance.AnimCamera.activeSelf;
        if (!isOpen)
        {
            UGuiManager.Instance.AnimCamera.SetActive(true);
        }
    }

    private void OnDisable()
    {
    }
}

public class TopUICameraControl : MonoBehaviour
{
	void OnEnable()
    {
        UGuiManager.Instance.topUICamera.SetActive(true);
    }

    void OnDisable()
    {
        UGuiManager.Instance.topUICamera.SetActive(false);
    }
}
