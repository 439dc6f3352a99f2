using UnityEngine;

public class UIGameResult : MonoBehaviour {
    private bool IsSelf;

    void OnEnable()
    {
        // Sort runs before Battle_Over so the final ranking matches the last scores.
        EntityManager.Instance.Sort();

        EventDispatcher.Instance.Emit("Stop_UIMainRank_Coroutine");
        EventDispatcher.Instance.Emit("Battle_Over");
        IsSelf = PlayerModel.Player.IsSelf;
    }

}
