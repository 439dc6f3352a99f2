/*
 * Shows the player's head icon on a world-space marker. While enabled it reloads the icon on
 * ChangeHeadIcon. ChangePose sets a transform to follow and refreshes the icon, and each frame
 * copies that transform's position with a fixed rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICurrentGalaxy : UEventEmitter
{
    public Image icon;
    public Text m_text;
    Transform trans;

    bool m_isConstellation = false;
    void Start()
    {
        transform.localScale = Vector3.one * 0.2f;
        icon.transform.localScale = Vector3.one;
    }

	void OnEnable()
	{
		On("ChangeHeadIcon", this.UpdateData);
	}

    void UpdateData(params object[] args)
    {
        // A head id of 0 skips the lookup and leaves the current sprite.
        if (PlayerModel.Player.headID == 0)
            return;

        object[] table = LuaManager.Instance.CallFunction("DataUtil.GetIcon",new object[] { PlayerModel.Player.headID });

        string szIconPath = table[0].ToString();
        string szIconName = table[1].ToString();

        UGuiManager.Instance.SetSpriteAsync(icon, szIconPath, szIconName);
    }

    public void ChangePose(Transform _trans, bool isConstellation)
    {
        trans = _trans;
        m_isConstellation = isConstellation;
        UpdateData();
    }

    void Update()
    {
        if (trans != null)
        {
            transform.position = trans.position;
            // Only the position is followed; the rotation is fixed regardless of the target's
            // orientation.
            transform.eulerAngles = new Vector3(35.922f, -9.914f, -3.055f);
        }
    }

    void OnDisable()
    {
		Off("ChangeHeadIcon", this.UpdateData);
    }
}
