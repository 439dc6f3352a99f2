/*
 * Moves a given missile transform along a spline built from the parent's numbered Sphere children,
 * rotating this object to point from playerFlag toward each spline point. Start halves the
 * missile's scale, draws the line once, stops its automatic 3D redraw and hides the holder before
 * starting the coroutine. The missile does no spawning, skinning or targeting.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Vectrosity;

public class SplineFollow2DEx : MonoBehaviour
{
    public Transform missile;
    VectorLine line;
    public GameObject parentObj;
    public GameObject sphereAndLineObj;
    public GameObject playerFlag;
    public int RotaType;
    public int segments = 250;
    public bool loop = true;
    public float speed = 0.05f;
    [HideInInspector]
    public CellRootView targetScript;

    void Start()
    {        
        // Halves the current scale, so the result depends on the scale the missile already has.
        missile.transform.localScale = new Vector3(missile.transform.localScale.x * 0.5f, missile.transform.localScale.y * 0.5f, missile.transform.localScale.z * 0.5f);
        List<Vector3> positions = new List<Vector3>();

        int i = 1;

        // Sphere1, Sphere2 and so on are gathered until the first number with no match.
        GameObject go = Common.findChildObjPartName(parentObj.gameObject, "Sphere" + (i++), true);
        while (go != null)
        {
            positions.Add(go.transform.position);
            go = Common.findChildObjPartName(parentObj.gameObject, "Sphere" + (i++), true);
        }

        Material lineMat = Resources.Load("Materials/VectorLine", typeof(Material)) as Material;
        line = new VectorLine("Spline", new Vector3[segments + 1], lineMat, 2f, LineType.Continuous);
        line.MakeSpline(positions.ToArray(), segments, loop);

        line.vectorObject.GetComponent<Renderer>().sortingLayerName = "Entity";
        line.vectorObject.GetComponent<Renderer>().sortingOrder = 1500;
        line.vectorObject.transform.parent = sphereAndLineObj.transform;
        line.Draw3D();
        // Stops Vectrosity's automatic 3D redraw, so the line keeps what Draw3D rendered.
        line.StopDrawing3DAuto();

        sphereAndLineObj.SetActive(false);

        // loop is not forced here, so with loop false the missile stops at the end of one lap.
        StartCoroutine(CountDown());

        // RotaType 2 turns the missile 180 degrees about z; other values leave it unchanged.
        if (RotaType == 2)
        {
            missile.transform.Rotate(0, 0, 180);
        }
        else
        {
            missile.transform.Rotate(0, 0, 0);
        }
    }

    IEnumerator CountDown()
    {        
        do
        {
            // dist grows by speed per second: at the default 0.05 one lap takes 20 seconds.
            float dist = 0;
            while (dist < 1)
            {
                Vector3 splinePoint = line.GetPoint3D01(dist);
                Vector3 p3 = splinePoint - playerFlag.transform.position;//炮口位置
                p3.z = 0;
                Vector3 desc = new Vector3(1, 0, 0);
                // Rotates this whole object, not the missile, so +x points from playerFlag to the
                // spline point.
                gameObject.transform.rotation = Quaternion.FromToRotation(desc, p3);
                missile.position = new Vector3(splinePoint.x, splinePoint.y, -3);                
                // Yielding a plain value waits one frame.
                yield return 1;
                dist += Time.deltaTime * speed;
            }
        }
        while (loop);
    }
}
