/*
 * Plays a named sound through AudioManager when the Toggle on the same object changes, or only
 * when it turns on while ignoreDeselect is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSound : MonoBehaviour {
    private Toggle _select
    {
        get
        {
            // The Toggle is looked up on every access; without one on this object, Start throws.
            return GetComponent<Toggle>();
        }
    }

    public string sound = "Ui_Click_Section";
    public bool ignoreDeselect = true;
    void Start()
    {
		// ignoreDeselect is read only here, so changing it after Start has no effect.
		if (ignoreDeselect)
		{
			// In this branch the sound plays only when the toggle ends up on.
			_select.onValueChanged.AddListener (delegate(bool isOnChange) {
				if(!_select.isOn) return;
				AudioManager.Instance.PlaySound(sound, this.gameObject);
			});
		}
		else
		{
			_select.onValueChanged.AddListener (delegate(bool isOn) {
				AudioManager.Instance.PlaySound(sound, this.gameObject);
			});
		}
    }
}
