/*
 * Plays a configurable sound event on the button's own GameObject on each click, first adding an
 * AkGameObj so the object can emit.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ClickSound : MonoBehaviour
{
    Button button
    {
        get { return this.GetComponent<Button>(); }
    }

    public string sound = "UI_Click_Default";
    void Start()
    {
        AkGameObj akGameObj = gameObject.AddComponent<AkGameObj>();
        akGameObj.isEnvironmentAware = false;

        button.onClick.AddListener(delegate
        {
            AudioManager.Instance.PlaySound(sound, gameObject);
        });
    }
}
