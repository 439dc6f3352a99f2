using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The galaxy map of the main menu: the stars and constellations registered by id, the star to
/// light next, the shared effects (Galaxy) and the galaxy camera. It lives on the map's root in
/// the login level.
/// </summary>
public class galaxyDataMgr : MonoBehaviour
{
    static galaxyDataMgr _instance;
    public static galaxyDataMgr Instance
    {
        get { return _instance; }
    }

    public Galaxy Galaxy;
    public Transform circle;
    public Camera galaxyCamera;
    public UICurrentGalaxy currentGalaxy;
    // The stars and constellations, off in the view until Lua has started.
    public GameObject map;
    // The constellations in the order they are lit.
    public xingzuoClickEvent[] xingzuos;
    public int firstStarId;

    readonly Dictionary<int, starModel> _stars = new Dictionary<int, starModel>();

    public int NextStarID { get; set; }
    public GameObject bowen { get; set; }

    /// <summary>
    /// The layer of the galaxy the player's level has reached: the galaxy camera shows the layers
    /// up to it.
    /// </summary>
    public int GalaxyCameraLayer
    {
        set
        {
            if (galaxyCamera != null)
                galaxyCamera.cullingMask = (2 << value) - 1;
        }
    }

    void Awake()
    {
        _instance = this;
        NextStarID = firstStarId;
        Lean.LeanTouch.OnFingerDown += UI3DButton.OnFingerDown;
        Lean.LeanTouch.OnFingerUp += UI3DButton.OnFingerUp;
    }

    // Lua starts in the level's first frame (GameLauncher's Awake makes LuaManager) and the stars read their rows
    // from it: the map comes on a frame later. Its constellations add the stars in their Start; once the stars
    // have started, the map is drawn for the player's level (a level-up redraws it after that).
    IEnumerator Start()
    {
        yield return null;
        map.SetActive(true);
        for (int i = 0; i < 3; i++) yield return null;
        EventDispatcher.Instance.Emit("ResetGalaxy");
    }

    void OnDestroy()
    {
        Lean.LeanTouch.OnFingerDown -= UI3DButton.OnFingerDown;
        Lean.LeanTouch.OnFingerUp -= UI3DButton.OnFingerUp;
        if (_instance == this)
            _instance = null;
    }

    public void AddStar(int id, starModel star)
    {
        _stars[id] = star;
    }

    public starModel GetStarScript(int id)
    {
        starModel star;
        return _stars.TryGetValue(id, out star) ? star : null;
    }

    public Transform GetCircle()
    {
        return circle;
    }

    public Camera GetGalaxyCamera()
    {
        return galaxyCamera;
    }

    /// <summary>
    /// Puts the current-galaxy label (the player's head icon) on the star or constellation lit last.
    /// </summary>
    public void ShowTip(bool isConstellation, Transform target)
    {
        currentGalaxy.ChangePose(target, isConstellation);
    }

    /// <summary>
    /// The index of the constellation lit before this one; -1 for the first.
    /// </summary>
    public int GetPerXingZuoIndex(xingzuoClickEvent xingzuo)
    {
        return System.Array.IndexOf(xingzuos, xingzuo) - 1;
    }

    public xingzuoClickEvent GetXingZuo(int index)
    {
        return xingzuos[index];
    }
}

/// <summary>
/// The galaxy map's shared materials and effects.
/// </summary>
public class Galaxy : MonoBehaviour
{
    // [0]: the unlit star.
    public Material[] materials;
    // Constellations: [0] lit, [1] unlit.
    public Material[] brightMaterials;
    public Material[] lineMaterials;
    public GameObject guanghuang;
    public GameObject boWen_Current;
    public GameObject boWen_collstellateion;
    public GameObject boWen_galaxy;
    public UINextGalaxy uiNextGalaxy;
}
