/*
 * Fades a black full-screen mask Image with iTween. FadeOut tweens its alpha from 1 to 0 over 1.15
 * s and then hides the mask. FadeIn tweens 0 to 1 over 0.95 s and leaves the mask shown. iTween
 * calls the update and finish handlers by their method-name strings on this GameObject and passes
 * the caller's callback to the finish handler. Renaming a handler therefore silently stops it from
 * being called. A static reference set in Awake gives other code access through GetInst.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneChangeAnimation : MonoBehaviour {
    public Image rectMaskImg;
    public void FadeOut(System.Action callback)
    {
        this.setRenderColorAlpha(1);
        rectMaskImg.gameObject.SetActive(true);
        // The tween runs on the mask's object but reports each value, and its completion with the
        // callback, to this object's handlers.
        iTween.ValueTo(rectMaskImg.gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 1.15f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "OnFadeOutUpdate", "onupdatetarget", this.gameObject,
                                                                                "oncomplete", "OnFadeOutFinish", "oncompletetarget", this.gameObject, "oncompleteparams", callback));
    }

    public void FadeIn(System.Action callback)
    {
        this.setRenderColorAlpha(0);
        rectMaskImg.gameObject.SetActive(true);
        iTween.ValueTo(rectMaskImg.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.95f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "OnFadeInUpdate", "onupdatetarget", this.gameObject,
                                                                                "oncomplete", "OnFadeInFinish", "oncompletetarget", this.gameObject, "oncompleteparams", callback));
    }

    void OnFadeInUpdate(float n)
    {
        this.setRenderColorAlpha(n);
    }

    /// <summary>
    /// The callback runs before alpha is forced to 1, so it sees the mask as the tween left it.
    /// </summary>
    void OnFadeInFinish(System.Action callback)
    {
        if (callback != null)
        {
            callback.Invoke();
        }
        this.setRenderColorAlpha(1);
    }

    void OnFadeOutUpdate(float n)
    {
        this.setRenderColorAlpha(n);
    }

    /// <summary>
    /// The mask is hidden only after the callback returns.
    /// </summary>
    void OnFadeOutFinish(System.Action callback)
    {
        if (callback != null)
        {
            callback.Invoke();
        }
        this.setRenderColorAlpha(0);
        rectMaskImg.gameObject.SetActive(false);
    }

    void setRenderColorAlpha(float alpha)
    {
        UnityEngine.UI.Image img = this.rectMaskImg.GetComponent<UnityEngine.UI.Image>();
        img.color = new Color(0, 0, 0, alpha);
    }

    private static SceneChangeAnimation _instance;
    void Awake()
    {
        // GetInst returns the most recently awoken instance, or null before any Awake.
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    public static SceneChangeAnimation GetInst()
    {
        return _instance;
    }
}
