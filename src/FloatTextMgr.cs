/*
 * Lazily created singleton whose NewText only forwards to FloatTextBox.SetData, so callers need no
 * scene object.
 */
using UnityEngine;

/// <summary>
/// 飘字管理器
/// </summary>
public class FloatTextMgr : MonoBehaviour
{
    private static FloatTextMgr s_Instance = null;
    public static FloatTextMgr Instance
    {
        get { 
            if (s_Instance == null)
            {
                GameObject go = new GameObject("FloatTextMgr(Singleton)");
                s_Instance = go.AddComponent<FloatTextMgr>();
            }
            return s_Instance; 
        }
    }

    public void NewText(string text,int fontSize, Color textColor)
    {
        FloatTextBox.SetData(text, fontSize, textColor);
    }
}
