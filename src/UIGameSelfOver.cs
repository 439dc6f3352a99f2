/*
 * Clears the player's IsSelf flag whenever this panel is hidden.
 */
using UnityEngine;

public class UIGameSelfOver : MonoBehaviour {

    void OnEnable()
    {

    }

    private void OnDisable()
    {
        PlayerModel.Player.IsSelf = false;
    }
}
