/*
 * Places and shows a marker that hides itself one second after each activation. OnDisable stops
 * any pending timer, so each new activation gets a fresh second.
 */
using UnityEngine;
using System.Collections;

public class UITargetState : MonoBehaviour {
    private bool isTarget;

    public void Create(Vector3 pos, Vector3 scale)
    {
        this.transform.localPosition = pos;
        this.transform.localScale = scale;
        this.gameObject.SetActive(true);
    }

    void OnEnable()
    {
        StartCoroutine("DelayDisappear", 1f);
    }

    IEnumerator DelayDisappear(float time)
    {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }
}
