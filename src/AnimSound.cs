/*
 * Adds an AkGameObj with environment awareness off at start, then plays named sounds on this
 * object through AudioManager.
 */
using UnityEngine;

public class AnimSound : MonoBehaviour {
    void Start()
    {
        AkGameObj ak = gameObject.AddComponent<AkGameObj>();
        ak.isEnvironmentAware = false;
    }

    public void Anim_Sound(string soundName)
    {
        AudioManager.Instance.PlaySound(soundName, this.gameObject);
    }
}
