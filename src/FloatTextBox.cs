/*
 * Spawns a floating text from the common prefab at the UI root's centre, styles it, and tweens it
 * upward until completeBack destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatTextBox : MonoBehaviour
{
    public Text content;
    public GameObject obj;

    public static void SetData(string text,int fontSize, Color textColor)
    {
        string path = "Common/UI_FloatTextBox";
        GameObject prefab = AssetManager.Instance.GetUIPrefab(path);
        GameObject box = GameObject.Instantiate(prefab);
        // Reset position and scale after reparenting, so the box sits at the root's centre at unit
        // size and draws on top.
        box.transform.SetParent(UGuiManager.Instance.rootNode.transform);
        box.transform.localPosition = Vector3.zero;
        box.transform.localScale = Vector3.one;
        box.transform.SetAsLastSibling();

        FloatTextBox boxUI = box.GetComponent<FloatTextBox>();
        boxUI.content.fontSize = fontSize;
        boxUI.content.color = textColor;
        boxUI.content.text = text;

        boxUI.SetAnimation();
    }

    public void SetAnimation()
    {
        // Rises to local y 200 over 1.85 s. iTween sends completeBack by name to obj, not to this
        // component.
        iTween.MoveTo(obj, iTween.Hash("y",200 , "islocal", true, "time", 1.85, "oncomplete", "completeBack", "oncompletetarget", this.obj));
    }

    void completeBack()
    {
        Destroy(obj);
    }

	
}
