/*
 * Represents one constellation: child 0 carries a shadow sprite and every later child is a star,
 * each given a starModel in Start. On each "Update_xingzuo_<name>" event it counts lit stars, sets
 * one of three states and the shadow alpha, and on click shows a floating message chosen by that
 * state.
 */
using UnityEngine;
using LuaInterface;

public class xingzuoClickEvent : UEventEmitter {
	public string Name = string.Empty;
	public bool isConstellation = false;

	private GalaxyType brightState = GalaxyType.NotBright;

	public GalaxyType Bright {
		get { return brightState; }
	}

	void Start() {
        this.shadowSprite = transform.GetChild(0).GetComponent<SpriteRenderer>();

		// Stars start at child 1. InitData below looks up child 1 by id, which relies on the
		// starModel having registered itself in its Awake.
		for (int i = 1; i < transform.childCount; i++) {
			Transform t = transform.GetChild(i);
			starModel starScript = t.gameObject.AddComponent<starModel>();
			starScript.parentScript = this;
			starScript.isConstellation = isConstellation;
			starScript.Init();
			starScript.enabled = true;
		}
		InitData ();
	}


	private void InitData() {
		// This needs at least two children and a numeric name on child 1; the constellation's
		// display name comes from that star's des3 entry.
		int firstStarId = int.Parse(transform.GetChild(1).gameObject.name);

		starModel script = galaxyDataMgr.Instance.GetStarScript(firstStarId);
		LuaTable table = script.table;
		Name = LanguageMgr.Instance.GetText (table ["des3"].ToString()); 

	}

	private void UpdateXingZuoState(params object[] args)
	{
		int num = 0;
		for (int i = 1; i < transform.childCount; i++) {
			string nodeName = transform.GetChild(i).gameObject.name;
			int nodeId = int.Parse(nodeName);

			starModel nodeScript =  galaxyDataMgr.Instance.GetStarScript(nodeId);
			if (nodeScript != null && nodeScript.Bright)
				num++;
		}
		
		// All stars lit gives Bright with alpha 150/255. None lit, with NextStarID not pointing at
		// this constellation's first star, gives NotBright. Anything else, such as 2 of 5 lit,
		// gives Brighting, and both of these use alpha 40/255.
		if (num == transform.childCount - 1) {
			brightState = GalaxyType.Bright;
            shadowSprite.color = new Color(shadowSprite.color.r, shadowSprite.color.g, shadowSprite.color.b, 150f / 255f);
        } else if (num == 0 && galaxyDataMgr.Instance.NextStarID != int.Parse(transform.GetChild(1).gameObject.name)) {
			brightState = GalaxyType.NotBright;
            shadowSprite.color = new Color(shadowSprite.color.r, shadowSprite.color.g, shadowSprite.color.b, 40f / 255f);
        } else { 
			brightState = GalaxyType.Brighting;
            shadowSprite.color = new Color(shadowSprite.color.r, shadowSprite.color.g, shadowSprite.color.b, 40f / 255f);
        }
	}

	void OnEnable() {
		UI3DButton.Add(gameObject, clickEvent);
		// The event name matches the one starModel emits using its parent's name.
		On("Update_xingzuo_" + gameObject.name, UpdateXingZuoState);
	}

	void OnDisable() {
		UI3DButton.Remove(gameObject);
		Off("Update_xingzuo_" + gameObject.name, UpdateXingZuoState);
	}

	private void clickEvent() {
        if (brightState == GalaxyType.Bright) {
            string text = string.Format(LanguageMgr.Instance.GetText ("Zodiac_AllBright"), Name);
			FloatTextMgr.Instance.NewText(text, 20, Color.white);
		} else if (  brightState == GalaxyType.Brighting ) {
            starModel script = galaxyDataMgr.Instance.GetStarScript(galaxyDataMgr.Instance.NextStarID);
            // The Brighting message shows the level and name of the star at NextStarID, so that id
            // must be registered.
            string text = string.Format(LanguageMgr.Instance.GetText("Zodiac_NextBright"), script.lvmit, script.name);
            FloatTextMgr.Instance.NewText(text, 20, Color.white);
		} else {
			int index = galaxyDataMgr.Instance.GetPerXingZuoIndex(this);
			string cname = string.Empty ;
			// An index of -1 falls back to the UIMainMenu_SolarSystem text; any other index uses
			// the Name of the constellation that GetXingZuo returns.
			if(index == -1)
				cname = LanguageMgr.Instance.GetText("UIMainMenu_SolarSystem");
			else
				cname = galaxyDataMgr.Instance.GetXingZuo(index).Name;
            string text = string.Format(LanguageMgr.Instance.GetText("Zodiac_AllDark"), cname);
			FloatTextMgr.Instance.NewText(text, 20, Color.white);
		}
	}

	private SpriteRenderer shadowSprite;
}
