using UnityEngine;

public class UIGameResult : MonoBehaviour {
    private bool IsSelf;
    public GameObject itemTemplate;

    void OnEnable()
    {
        // Sort runs before Battle_Over so the final ranking matches the last scores.
        EntityManager.Instance.Sort();

        EventDispatcher.Instance.Emit("Stop_UIMainRank_Coroutine");
        EventDispatcher.Instance.Emit("Battle_Over");
        IsSelf = PlayerModel.Player.IsSelf;
        // One row per rank entry, cloned from the inactive template (the rows of an earlier match go).
        foreach (Transform row in itemTemplate.transform.parent) if (row.gameObject != itemTemplate) Destroy(row.gameObject);
        for (int i = 0; i < PlayerModel.Player.GetRankList().Count; i++) ResultItem.Create(itemTemplate, i);
    }

    /// <summary>
    /// The rank screen's way back: level login, and the login again up to the main menu.
    /// </summary>
    public void BackToMenu()
    {
        GameMgr.Instance.BattleOverToLoginScene();
    }

}
