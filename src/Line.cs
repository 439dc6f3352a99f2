/*
 * Drives a UI drag bar that starts at the edge of a selected cell and stretches to the mouse.
 * Select records the cell's world position and its screen position p1, and computes _r, the cell's
 * radius in screen pixels. Deselect and UpdatePos rely on those values, so Select must run first.
 * While the mouse is within _r of p1, UpdatePos only shrinks the bar. Otherwise it turns the bar
 * toward the mouse, places it at the edge point p4 and sets its width to the edge-to-mouse
 * distance.
 */
using UnityEngine;

public class Line : MonoBehaviour {
    public int reference = 1;
    private uint id;

    private Vector3 p1;
    private Vector3 p2;
    private Vector3 p3;
    private Vector3 p4;
    private float _r;
    private float _scalePre;

    private Vector2 startPos = new Vector2();

    public static Line Create(GameObject prefab,RectTransform parent,uint _index,SphereModel data)
    {

        GameObject go = GameObject.Instantiate(prefab);
        go.transform.SetParent(parent.transform);
        go.transform.position = data.beginPos;
        go.transform.localScale = Vector3.one;
        go.gameObject.name = string.Format("Line_{0}",_index);
        Line linepro = go.GetComponent<Line>();
        linepro.id = _index;
        return linepro;
    }

    public uint GetLineID()
    {
        return id;
    }

    void Awake()
    {

    }

    void Start()
    {

    }

    public void Select(CellRootView curAttackerScript)
    {
        Camera cam = Camera.main;
        startPos = curAttackerScript.transform.position;
        p1 = cam.WorldToScreenPoint(startPos);
        // The camera depth in z is dropped, so the edge point and distances stay on the screen plane.
        p1.z = 0;
        _scalePre = curAttackerScript.skinHandler.transform.localScale.x;
        Vector3 bounds = curAttackerScript.hitCollider.GetComponent<CircleCollider2D>().bounds.size;

        float ky = 7.5f/cam.orthographicSize;//游戏内缩放大小计算
        float kx = 1f;//宽高的实际缩放比例计算
        float r_base = 44.991f;//与UI的主画布大小对应,这里：对应到1136像素size时的实际大小
        float uiFixWScale = Screen.width / Config.STANDARD_WIDTH;
        float uiFixHScale = Screen.height / Config.STANDARD_HEIGHT;
        // The larger of the width and height ratios to the standard screen size is used.
        if( uiFixWScale > uiFixHScale){
            kx = uiFixWScale;
        }else{
            kx = uiFixHScale;
        }
        // Worked example: collider width 2, orthographicSize 7.5 (ky 1) and a standard-size screen
        // (kx 1) give _r = 44.991 * 1 = 44.991 pixels.
        _r =  r_base* bounds.x / 2.0f *ky*kx;
        // Shrinks the bar to a 0.02 by 0.02 rect at the cell centre until UpdatePos sizes it.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0.02f, 0.02f);
        this.gameObject.GetComponent<RectTransform>().position = new Vector3(startPos.x, startPos.y, 0);//世界坐标系坐标
    }

    public void Deselect(){
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0.01f, 0.02f);
        this.gameObject.GetComponent<RectTransform>().position = new Vector3(startPos.x, startPos.y, 0);//世界坐标系坐标
    }

    public void UpdatePos()
    {
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(0.01f, 0.02f);
        Camera cam = Camera.main;
        p2 = Input.mousePosition;
        p3 = p2 - p1;
        // p4 is the point at distance _r from p1 in the mouse's direction, which is where the bar
        // begins.
        p4 = p1 + p3.normalized * _r;
        p3.z = 0;
        float distance = Vector3.Distance(p2, p4);
        float dis = Vector3.Distance(p2, p1);
        if (dis <= _r)
        {
            return;
        }

        Vector3 vec3 = new Vector3(1, 0, 0);
        this.gameObject.transform.rotation = Quaternion.FromToRotation(vec3, p3);
        if (this.gameObject.transform.up != Vector3.forward)
        {
            this.gameObject.transform.Rotate(0f, 0f, 180f);
        }
        //屏幕点要转世界点坐标才行：p设置到UI的画布上
        Vector3 worldV = cam.ScreenToWorldPoint(p4);
        this.gameObject.GetComponent<RectTransform>().position = new Vector3(worldV.x ,worldV.y,0);

        // Width is the distance from the edge point to the mouse; the height is fixed at 4.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 4f);
    }

}
