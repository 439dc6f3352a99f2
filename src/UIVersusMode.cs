/*
 * Shows both team totals from Player_VsPower_Update, as numbers and as the red share on a slider,
 * and labels which side is the player's own.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIVersusMode:UIBase {
	public Text redNum;
	public Text blueNum;

    public Text redCamp;
    public Text blueCamp;

    public Slider slider;
    public GameObject line;

    void OnEnable()
    {
        On("Player_VsPower_Update", UpdateCurNum);
    }

    void OnDisable() {
        Off("Player_VsPower_Update", UpdateCurNum);
    }

	public void UpdateCurNum(params object[] args)
	{
        uint redTotal = (uint)args[0];
        uint blueTotal = (uint)args[1];

        redNum.text = redTotal.ToString();
        blueNum.text = blueTotal.ToString();

        float total = redTotal + blueTotal;
        // With no score on either side, a tiny divisor keeps the ratio at 0 rather than NaN.
        total = total == 0 ? 0.0000000001f : total;

        // Division by the float gives a fractional share: 30 red and 10 blue give 0.75.
        float ratio = redTotal / total;

        slider.value = ratio;


        // The divider line is shown only when both sides have scored.
        if (redTotal == 0 || blueTotal == 0)
        {
            line.SetActive(false);
        }
        else
        {
            line.SetActive(true);
        }

        // Team label 1 is the red side, so a player on it sees red marked as our side.
        if (PlayerModel.Player.Label == 1)
        {
            redCamp.text = LanguageMgr.Instance.GetText("UI_BattleMain_ourside");
            blueCamp.text = LanguageMgr.Instance.GetText("UI_BattleMain_enemy");
        }
        else
        {
            redCamp.text = LanguageMgr.Instance.GetText("UI_BattleMain_enemy");
            blueCamp.text = LanguageMgr.Instance.GetText("UI_BattleMain_ourside");
        }
	}
}
