/*
 * Fills one row of an end-of-match ranking. Create clones a template row beside it, stores the
 * rank index and activates the clone. OnEnable reads that index's entry from the player's rank
 * list. Start writes rank, name and cell count in the owner's colour and tints the background red
 * for team label 1 and blue otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocol;

public class ResultItem : MonoBehaviour
{
    public Text rank;
    public Text name;
    public Text killTxt;
    public Text cellTxt;

    public Image bgImage;

    private stPlayerRankInfo _info;
    private int _index;

    public static GameObject Create(GameObject obj,int index)
    {
        GameObject go = GameObject.Instantiate(obj);
        go.transform.SetParent(obj.transform.parent);
        go.transform.localScale = Vector3.one;
        ResultItem script= go.gameObject.GetComponent<ResultItem>();
        // _index is set before SetActive(true), because activating an inactive clone runs
        // OnEnable, which reads it.
        script._index = index;
        go.gameObject.SetActive(true);
        return go;
    }

    void OnEnable()
    {
        _info = PlayerModel.Player.GetRankList()[_index];
    }

    void Start()
    {
        if (_info == null)
        {
            return;
        }
        Color _color = EntityManager.Instance.GetPlayer(_info.uiOwnerId).color;
        int _rank = _index + 1;
        // Ranks restart after five: index 5 shows 1 and index 9 shows 5.
        _rank = _rank >= 6 ? _rank - 5 : _rank;
        rank.text = _rank.ToString();
        rank.color = _color;

        name.text = PlayerModel.Player.ConvertName(_info.name);
        name.color = _color;

        cellTxt.text = _info.cellNum+"";
        cellTxt.color = _color;

        if (Config.GetTeamLabel((uint)_info.faction) == 1)
        {
            // Both tints use alpha 90/255, so the row background stays translucent.
            bgImage.color = new Color(1, 0, 0, 90f / 255f);
        }
        else
        {
            bgImage.color = new Color(0, 0, 1, 90f / 255f);
        }
    }
}
