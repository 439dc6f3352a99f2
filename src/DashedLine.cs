/*
 * Builds an animated dashed Vectrosity line between two points and removes it when the game
 * pauses. InitDashedLine instantiates the prefab and puts it under a "lineParentNode" child of the
 * DashedLineNode object when both exist. It then picks a material by side and draws a two-point 3D
 * line flattened to z 0. Update scrolls the texture offset each frame so the dashes move. On the
 * first frame EntityManager reports a pause, it destroys the line's game object and does nothing
 * after that.
 */
using UnityEngine;
using Vectrosity;

public class DashedLine : MonoBehaviour
{
    VectorLine line;
    GameObject lineNode;
    public static DashedLine InitDashedLine(Vector3 fromPos,Vector3 toPos,bool isSelf,bool isAlly=false)
    {
        GameObject prf = AssetManager.Instance.GetEnityPrefab("Common/DashedLine");
        GameObject go = UnityEngine.Object.Instantiate(prf);
        GameObject dashedLineNode = GameObject.Find("DashedLineNode");
        if (dashedLineNode != null) {
            GameObject parentObj=Common.findChildObjPartName(dashedLineNode.gameObject,"lineParentNode");
            if(parentObj!=null){
                go.transform.SetParent (parentObj.transform);
            }
        }

        DashedLine linepro = go.GetComponent<DashedLine>();
        linepro.lineNode = go;
        Vector3[] points = new Vector3[2];
        points[0] = new Vector3(fromPos.x, fromPos.y, 0);
        points[1] = new Vector3(toPos.x, toPos.y, 0);

        Material linMaterial =null;
        // isSelf is checked first, so a line flagged both self and ally uses the DotLine2
        // material.
        if (isSelf) {
            linMaterial = Resources.Load("Materials/DotLine2", typeof(Material)) as Material;
        } else if (isAlly) {
            linMaterial = Resources.Load("Materials/DotLineBlue", typeof(Material)) as Material;
        } else {
            linMaterial = Resources.Load("Materials/DotLineRed", typeof(Material)) as Material;
        }
        // The two-point line is drawn 8 wide.
        linepro.line = new VectorLine("Line", points, linMaterial, 8);
        linepro.line.textureScale = 1f;
        //这里必须设置为原点，因为z上有偏移，同时vectorObject还会相对父对象移动，导致计算不准
        linepro.line.vectorObject.gameObject.transform.position = Vector3.zero;
        linepro.line.vectorObject.GetComponent<Renderer>().sortingLayerName = "Entity";
        linepro.line.vectorObject.GetComponent<Renderer>().sortingOrder = 100;
        // The vector object becomes a child of the prefab instance, so destroying lineNode in
        // DestroyLine also removes the drawn line.
        linepro.line.vectorObject.transform.parent = go.transform;
        linepro.line.Draw3D();
        linepro._pause = false;
        return linepro;
    }
    bool _pause = false;
    void Update()
    {
        if (!_pause) {
            if (EntityManager.Instance.Pause) {
                //暂停状态
                DestroyLine (); 
                _pause = true;
            }
            if (line != null) {
                // The offset falls by 5 per second of Time.time, which makes the dashes travel
                // along the line.
                line.textureOffset = -Time.time * 5;
            }
        }  
    }
    public int reference = 1;
    public void DestroyLine()
    {
        if (line != null)
        {
            UnityEngine.Object.DestroyObject(lineNode.gameObject);
        }
    }
}
