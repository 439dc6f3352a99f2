/*
 * Represents one galaxy or constellation star. Awake reads its id from the GameObject name, loads
 * level, name, sort order and layer from Lua, and registers the star with galaxyDataMgr. The owner
 * sets isConstellation and then calls Init. While enabled, the star listens for LevelUp and
 * ResetGalaxy. showTexture compares the player level with lvmit, swaps materials, and can advance
 * the shared highlight to the next star.
 */
using UnityEngine;
using LuaInterface;

public class starModel : UEventEmitter {

	public bool isConstellation = false;
	private int Id;
	private int nextId;
	public int lvmit;

	public string name;
	public int sortId;
	public int layer;
	public LuaTable table;

	public Texture[] textures = new Texture[2]; 

	private GameObject dark;
	private GameObject bright;
	private GameObject guanghuan;
	public MeshRenderer render;
	public MeshRenderer[] lines;
	/// <summary>
	/// Index 0 holds the star's own material, used when lit, and index 1 the shared galaxy
	/// material, used when unlit, matching galaxyState in showTexture.
	/// </summary>
	public Material[] materialGalaxys = new Material[2];

	private bool isStart = false;
	public bool isBright = false;
	public bool nextIsBright = false;

	public bool Bright { get { return isBright; } set { isBright = value; } }

	public GameObject starLight;

	public xingzuoClickEvent parentScript;
	#region Unity function

	void Awake () {
		InitData();
	}

	public void InitData() {
		// The GameObject name must be the numeric star id; any other name makes int.Parse throw
		// before the star registers itself.
		Id = int.Parse(gameObject.name);
		object result = LuaManager.Instance.CallFunction("DataUtil.GetNextGalaxyID", Id)[0];
		nextId = int.Parse(result.ToString());
		table = LuaManager.Instance.CallFunction("DataUtil.GetGalaxyData", Id)[0] as LuaTable;

		lvmit = int.Parse(table["level"].ToString());
		name = LanguageMgr.Instance.GetText(table["des1"].ToString());
		sortId = int.Parse(table["sortId"].ToString());
		layer = int.Parse(table["type"].ToString());

		galaxyDataMgr.Instance.AddStar(Id, this);
	}

	void OnEnable() {
		// isStart is set only in Start, so the first enable skips this redraw; later re-enables
		// redraw with bCache false.
		if (isStart) showTexture(new object[] { false });
		On("LevelUp", showTexture);
		On("ResetGalaxy", resetGalaxyData);
	}

	void Start() {
		isStart = true;
	}

	#endregion //Unity


	public void Init() {
		if (isConstellation)
			initObject();
		else {
			initTexture();
			addSplineInfo();
		}
	}

	private void initObject() {
		render = transform.GetComponent<MeshRenderer>();
		dark = transform.Find("Dark").gameObject;
		bright = transform.Find("Bright").gameObject;

		Transform lineTransform = transform.Find("Line");
		// Without a Line child, lines stays null and showTexture skips line materials. A Line
		// child that has children contributes one renderer per child; otherwise its own renderer
		// is used.
		if (!lineTransform) return;
		if (lineTransform.childCount > 0) {
			lines = new MeshRenderer[lineTransform.childCount];
			for (int i = 0; i < lineTransform.childCount; i++) {
				lines[i] = lineTransform.GetChild(i).gameObject.GetComponent<MeshRenderer>();
			}
		} else {
			lines = new MeshRenderer[1];
			lines[0] = lineTransform.gameObject.GetComponent<MeshRenderer>();
		}
	}

	private void initTexture() {
		// Id 10010 gets no texture setup, no orbit, and no material swap in showTexture.
		if (Id == 10010) return;
		Transform texture = transform.GetChild(0);
		render = texture.GetComponent<MeshRenderer>();
		if (transform.childCount > 1) guanghuan = transform.GetChild(1).gameObject;
		materialGalaxys[0] = render.material;
		materialGalaxys[1] = galaxyDataMgr.Instance.Galaxy.materials[0];
	}

	public void UpdateState() {
		Bright = PlayerModel.Player.LV >= lvmit;
	}

	void OnDisable() { 
		Off("LevelUp", showTexture);
		Off("ResetGalaxy", resetGalaxyData);
		
	}

	private void resetGalaxyData(params object[] args) {
		isBright = false;
		nextIsBright = false;
		showTexture(new object[] { true } );
	}

	private void showTexture(params object[] args) {
		// args[0] is cast to bool, so the first argument must be a boxed bool.
		bool bCache = (bool)args[0];

		int galaxyState = 0;
		//如果是重新计算星座颜色
		if (bCache && !isBright) { 
		}
		Bright = PlayerModel.Player.LV >= lvmit;

		starModel nextScript = galaxyDataMgr.Instance.GetStarScript(nextId);
		// Refreshing the next star's Bright flag here lets ShowBrightState below read its current
		// isBright value.
		if (nextScript != null) nextScript.UpdateState();

		//开启光环
		if (guanghuan != null) guanghuan.SetActive(isBright);

		if (isBright) {
			galaxyState = 0;
			ShowBrightState();
		} else { 
			galaxyState = 1;
			ShowUnBrightState();
		}

		if (!isConstellation) {
			if (Id == 10010) return;
			render.material = materialGalaxys[galaxyState];
			if (isBright) {
				// For a star 25.6 units from the centre, the scale is 25.6 * 2 / 5.12 = 10, which
				// is applied to the shared guanghuang object.
				float scale = Vector3.Distance(transform.position, galaxyDataMgr.Instance.GetCircle().position) * 2 / 5.12f;
				galaxyDataMgr.Instance.Galaxy.guanghuang.transform.localScale = Vector3.one * scale;
			}
        } else {
			if (isStart) {
				// The parent xingzuoClickEvent listens on this event name and recounts its lit
				// stars.
				EventDispatcher.Instance.Emit("Update_xingzuo_" + transform.parent.name);
			}

			bright.SetActive(isBright);
			dark.SetActive(!isBright);
			render.material = galaxyDataMgr.Instance.Galaxy.brightMaterials[galaxyState];
			if (lines != null) {
				for (int i = 0; i < lines.Length; i++) {
					if (lines[i].material == null) {
						Debug.Log("id = " + Id);

					}
					lines[i].material = galaxyDataMgr.Instance.Galaxy.lineMaterials[galaxyState];
				}
			}
		}
	}

	//如果下一点时点亮的，就播放闪光,且当前点已经显示出来了
	private void ShowBrightState() {
		starModel nextScript = galaxyDataMgr.Instance.GetStarScript(nextId);
		starModel starScript = galaxyDataMgr.Instance.GetStarScript(galaxyDataMgr.Instance.NextStarID);
		// The highlight only moves forward: the next star must be on a higher layer, or on the
		// same layer with a higher sortId. For example, if NextStarID points at layer 1, sort 3,
		// then layer 1, sort 4 advances and layer 0, sort 9 does not.
		if (nextId != -1 && nextId != 10010 && nextScript != null && starScript != null &&
		   ((nextScript.layer == starScript.layer && nextScript.sortId > starScript.sortId)
			|| (nextScript.layer > starScript.layer))) {
			galaxyDataMgr.Instance.NextStarID = nextId;
			starModel script = galaxyDataMgr.Instance.GetStarScript(nextId);
			if (script != null) {

				// Only an unlit next star flashes. This star then stops handling LevelUp until it
				// is disabled and re-enabled.
				if (!script.isBright) {
					galaxyDataMgr.Instance.Galaxy.boWen_Current.SetActive(true);
					script.PlayNextBrightFlash();
					galaxyDataMgr.Instance.ShowTip(isConstellation, transform);
					Off("LevelUp", showTexture);
				}
			}
		}
	}

	private void ShowUnBrightState() {
	}

	private void addSplineInfo() {
		if (Id == 10010) return;
		// The Lua speeds are set right after AddComponent, before the new component's Start runs.
		splineFollowCircle spline = gameObject.AddComponent<splineFollowCircle>();
		spline.orbitSpeed = float.Parse(table["Orbit_Speed"].ToString());
		spline.rotateSpeed = float.Parse(table["Rotate_Speed"].ToString());
	}

	public void PlayNextBrightFlash() {
		EventDispatcher.Instance.Emit("Update_xingzuo_" + transform.parent.name);

		// One ripple object is shared. The old one is hidden, and then the constellation or galaxy
		// ripple is chosen by layer and reset under this star with an identity local transform.
		if (galaxyDataMgr.Instance.bowen) galaxyDataMgr.Instance.bowen.SetActive(false);
		if (layer != 0)
			galaxyDataMgr.Instance.bowen = galaxyDataMgr.Instance.Galaxy.boWen_collstellateion;
		else 
			galaxyDataMgr.Instance.bowen = galaxyDataMgr.Instance.Galaxy.boWen_galaxy;

		galaxyDataMgr.Instance.Galaxy.uiNextGalaxy.ChangePos(transform, isConstellation);

		galaxyDataMgr.Instance.bowen.transform.parent = transform;
		galaxyDataMgr.Instance.bowen.transform.localScale = Vector3.one;
		galaxyDataMgr.Instance.bowen.transform.localEulerAngles = Vector3.zero;
		galaxyDataMgr.Instance.bowen.transform.localPosition = Vector3.zero;
		galaxyDataMgr.Instance.bowen.SetActive(true);
	}
}
