/*
 * Shows the in-battle leaderboard. Init attaches a RankCell to each child of the grid. InitRank
 * runs on the UI_UpdateMainRank event: it fills those cells from the player collection, sums each
 * team's spheres and publishes the totals. While the panel is enabled, a coroutine re-sorts the
 * players every two seconds. A button switches between the full list and a single row for the
 * local player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

//排行榜
public class RankCell : MonoBehaviour {

	private Text name;
	private Text cellNum;
    private Text rank;

    private PlayerModel curData;
	/// <summary>
	/// Each cell must have children named name, score and ranking, because Awake finds them by
	/// those names.
	/// </summary>
	void Awake () {
		name = transform.Find("name").GetComponent<UnityEngine.UI.Text>();
		cellNum     =	transform.Find("score").GetComponent<UnityEngine.UI.Text>();
        rank        =   transform.Find("ranking").GetComponent<UnityEngine.UI.Text>();
	}

    public void UpdateUI(int _rank, PlayerModel _info, uint num)
    {
        curData = _info;

        // A player with an empty name is shown by numeric id instead.
        if (_info.Name == string.Empty)
        {
            name.text = _info.PlayerID.ToString();
        }
        else
        {
            name.text = _info.Name;
        }

        cellNum.text = num.ToString();
        rank.text = _rank.ToString();
        BackgroundChange_VS();
    }

    private void BackgroundChange_Melee()
    {
        
    }

    private void BackgroundChange_VS()
    {
        // The name text takes the player's team colour.
        name.color = curData.TeamColor;
    }
}

public class UIMainRank : UEventEmitter {

    public GameObject gridNode;

	private RankCell[] itemObjList;

    public Text rankname;

    public GameObject rankObj;
    public GameObject selfObj;

    public Image signImg;

    public Text selfName;
    public Text selfranking;
    public Image selfrankIcon;
    public Text selfscore;

    void Awake()
    {
        Init();
    }

    void OnEnable()
    {
        On("UI_UpdateMainRank", InitRank);
        On("Stop_UIMainRank_Coroutine", StopUpdateRank);
        StartCoroutine("UpdateRank");
        EntityManager.Instance.Sort();

    }

    void OnDisable()
    {
        Off("UI_UpdateMainRank", InitRank);
        Off("Stop_UIMainRank_Coroutine", StopUpdateRank);
        StopUpdateRank();
    }

    void StopUpdateRank(params object[] args)
    {
        StopCoroutine("UpdateRank");
    }

    void Init()
    {
        selfObj.SetActive(false);
        rankObj.SetActive(true);

        rankname.text = LanguageMgr.Instance.GetText("UI_BattleMain_rankname");
        int count = gridNode.transform.childCount;
        itemObjList = new RankCell[count];

        // One RankCell is added per grid child, in sibling order, and InitRank addresses them by
        // row index.
        for (int i = 0; i < count; i++)
        {
            GameObject t = gridNode.transform.GetChild(i).gameObject;
            RankCell item = t.AddComponent<RankCell>();
            itemObjList[i] = item;
        }
    }

    public void InitRank(params object[] args)
    {
        // Label 1 counts toward team one and any other label toward team two. The unsigned totals
        // are cast to int for EntityManager.
        uint T1Score = 0;
        uint T2Score = 0;
        uint score = 0;

        int row = 0;

        // Rows are numbered in the order GetPlayers yields the players.
        foreach (KeyValuePair<ulong, PlayerModel> kvp in EntityManager.Instance.GetPlayers())
        {
			score = kvp.Value.CurSphereNum;
            // At most ten rows are filled; later players still add to the team totals.
            if (row <= 9)
            {
                itemObjList[row].UpdateUI(row + 1, kvp.Value, score);
                itemObjList[row].gameObject.SetActive(true);
            }

            if (kvp.Value.PlayerID > 10)
            {
                row++;
            }

            if (kvp.Value.Label == 1)
            {
                T1Score += score;
            }
            else
            {
                T2Score += score;
            }

            if (kvp.Value.PlayerID == PlayerModel.Player.PlayerID)
            {
                // The local player's row gets the row counter's value at this point as its rank.
                UpdateSelfInfo(row, kvp.Value, score);
            }
        }

        EntityManager.Instance.TotalScore_Team1 = (int)T1Score;
        EntityManager.Instance.TotalScore_Team2 = (int)T2Score;

        // UIVersusMode reads these two totals as uint arguments, in this order.
        EventDispatcher.Instance.Emit("Player_VsPower_Update", T1Score, T2Score);

        // Cells from the current row onward are hidden, so rows left from an earlier, longer list
        // do not remain visible.
        for (int i = row; i < itemObjList.Length; i++)
        {
            itemObjList[i].gameObject.SetActive(false);
        }
    }

    public void UpdateSelfInfo(int _rank, PlayerModel _info, uint num)
    {
        selfName.text = _info.Name;
        selfName.color = Color.green;

        selfscore.text = num.ToString();
        selfranking.text = _rank.ToString();
    }



    IEnumerator UpdateRank()
    {
        while (true)
        {
            // Waits before sorting, so the first periodic sort comes two seconds after enable;
            // OnEnable sorts once itself.
            yield return new WaitForSeconds(2);

            EntityManager.Instance.Sort();
        }
    }

    public void PackUpBtnClick()
    {
        // rankObj is toggled first and each branch then sets both panels from its new state.
        // Exactly one of the list and the self row ends up visible, and the sign image is turned
        // 180 degrees while the list is open.
        rankObj.SetActive(!rankObj.activeSelf);
        if(rankObj.activeSelf)
        {
            signImg.gameObject.transform.rotation = Quaternion.Euler(0, 0, 180);
            selfObj.SetActive(false);
            rankObj.SetActive(true);
        }
        else
{
            signImg.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
            rankObj.SetActive(false);
            selfObj.SetActive(true);
        }
    }
}
