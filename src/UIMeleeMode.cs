/*
 * Shows the player's total sphere count, refreshed on enable and on every Player_Power_Update
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMeleeMode:UIBase {
	public Text curNum;

    void OnEnable()
    {
        On("Player_Power_Update", UpdateCurNum);
        UpdateCurNum();
    }

	private void OnDisable()
	{
        Off("Player_Power_Update", UpdateCurNum);
    }
	public void UpdateCurNum(params object[] args)
	{
        curNum.text = PlayerModel.Player.TotalSphere.ToString();
	}
}
