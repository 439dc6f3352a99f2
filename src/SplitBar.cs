/*
 * Shows a level as a row of toggles, with the first value toggles switched on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 镜头分割条
/// </summary>
public class SplitBar : MonoBehaviour
{
    public Toggle[] toggles;

    int _value = -1;

    void Awake()
    {
        // _value starts at -1, so this first call always applies.
        SetValue(0);
    }

    public void SetValue(int value)
    {
        if (_value != value)
        {
            _value = Mathf.Clamp(value, 0, toggles.Length);
            for (int index = 0; index < toggles.Length; index++)
            {
                Toggle toggle = toggles[index];
                // Example: with 4 toggles, SetValue(2) turns on the first two; values beyond the
                // range are clamped to 0 to 4.
                toggle.isOn = index < _value;
            }
        }
    }
}
