using UnityEngine;

public class UIArrow : UEventEmitter {

    /// <summary>
    /// One arrow object serves a target id; only the first Create for an id fetches and wires an
    /// arrow, later calls just add a reference.
    /// </summary>
    public static void Create(string label_1, string label_2, uint targetId)
    {
        if (UIArrowMgr.Instance.GetRef(targetId) == 0)
        {
            GameObject obj = UIArrowMgr.Instance.GetArrowObj();
            UIArrow uiArrow = obj.GetComponent<UIArrow>();
            uiArrow.open_Label = label_1;
            uiArrow.close_Label = label_2;
            uiArrow.Register();
        }
        UIArrowMgr.Instance.AddRef(targetId);
    }

    void Awake()
    {

    }

    public void Register()
    {
        On(open_Label, FollowMove);
        On(close_Label, Close);
    }

    private void OnEnable()
    {
        On("Arrow_Move", SetMoving);
    }

    private void OnDisable()
    {
        Off(open_Label, FollowMove);
        Off(close_Label, Close);
        Off("Arrow_Move", SetMoving);
    }

    private GameObject sphere;

    private bool moving;
    public void SetMoving(params object[] args)
    {
        moving = (bool)args[0];
    }

    string open_Label = string.Empty;
    string close_Label = string.Empty;

    /// <summary>
    /// args[0] must be the GameObject to track; it is cached so Update can keep repositioning while
    /// moving is set.
    /// </summary>
    public void FollowMove(params object[] args)
    {
        sphere = (GameObject)args[0];

        CalculatePos();
    }

    private void CalculatePos()
    {
        Vector3 pos = sphere.transform.position;
        
        Vector3 dir = pos - Camera.main.transform.position;
        
        // Z is dropped so the arrow only turns in the screen plane; a target straight along the
        // view axis gives a zero vector.
        Vector3 needDir = new Vector3(dir.x, dir.y, 0).normalized;
        
        Quaternion needRotation = Quaternion.FromToRotation(Vector3.up,needDir);
        
        Vector3 screenP = Camera.main.WorldToScreenPoint(pos);
        
        this.gameObject.transform.rotation = needRotation;
        
        // The centre is set while the rect is still empty, so it keeps its corner at the origin
        // and, once sized, covers the whole screen: the visibility test is against the screen.
        Rect bounds = new Rect();
        bounds.center = new Vector2(0, 0);
        bounds.size = new Vector2(Screen.width, Screen.height);
        
        // Only the image hides, so the arrow keeps following and can still be closed.
        GetComponent<UnityEngine.UI.Image>().enabled = !bounds.Contains(screenP);
        
        // Screen coordinates are clamped to 0..width and 0..height so the arrow sits on the screen
        // edge when the target is off-screen.
        float x = screenP.x<0?0:screenP.x;
        screenP.x = x;
        x = screenP.x> Screen.width? Screen.width:screenP.x;
        screenP.x = x;
        
        float y = screenP.y < 0 ? 0 : screenP.y;
        screenP.y = y;
        y =screenP.y> Screen.height?Screen.height:screenP.y;
        screenP.y = y;
        
        this.gameObject.transform.position = screenP;
    }

    void Update()
    {
        if (moving)
        {
            CalculatePos();
        }
    }

    /// <summary>
    /// The arrow hides only when the last reference to the target id is cleared.
    /// </summary>
    public void Close(params object[] args)
    {
        uint targetId = (uint)args[0];
        if (UIArrowMgr.Instance.ClearRef(targetId) == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

}
