/*
 * Creates a green selection ring around an object. Create instantiates the SelectCircle prefab and
 * parents it under selectFlagObj. It reads the radius from Config.SphereSelectFlagSizeArr by the
 * model's playType and draws a continuous ellipse of equal radii, 6 wide, centred on that object's
 * world position.
 */
using UnityEngine;
using Vectrosity;

public class DrawSelectCircle : MonoBehaviour
{
    VectorLine line;
    public static DrawSelectCircle Create(GameObject selectFlagObj, SphereModel data)
    {
        GameObject prf = AssetManager.Instance.GetEnityPrefab("Common/SelectCircle");
        GameObject go = UnityEngine.Object.Instantiate(prf);

        if (null != selectFlagObj){
            go.transform.localScale = Vector3.one;
            go.transform.SetParent(selectFlagObj.transform);
        }
        DrawSelectCircle linepro = go.GetComponent<DrawSelectCircle>();


        Material linMaterial = Resources.Load("Materials/Line", typeof(Material)) as Material;
        // playType is one-based here: playType 1 reads index 0, so playType must be at least 1.
        float fR = Config.SphereSelectFlagSizeArr [data.playType - 1];
        // The 60 points are how many vertices MakeEllipse spreads around the circle.
        linepro.line = new VectorLine("Line", new Vector3[60], linMaterial, 6f, LineType.Continuous);
        linepro.line.MakeEllipse(selectFlagObj.transform.position, fR,fR);
        linepro.line.vectorObject.transform.parent = go.transform;
        linepro.line.vectorObject.GetComponent<Renderer>().sortingLayerName = "Entity";
        linepro.line.vectorObject.GetComponent<Renderer>().sortingOrder =0;
        linepro.line.Draw3D();
        linepro.line.SetColor (Color.green);
        return linepro;
    }
}
