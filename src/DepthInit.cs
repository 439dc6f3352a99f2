/*
 * Gives mesh renderers the sorting order and sorting layer name set in the Inspector, once at
 * start. With allChild, the list becomes every MeshRenderer under this object, inactive ones
 * included.
 */
using UnityEngine;

public class DepthInit : MonoBehaviour {

    public MeshRenderer[] renders;
    public int order;
    public string layerName;
	public bool allChild;

	// Use this for initialization
	void Start () {
		if(allChild)renders=GetComponentsInChildren<MeshRenderer>(true);
        for (int i=0;i<renders.Length;i++)
        {
            var render=renders[i];
            render.sortingOrder=order;
            render.sortingLayerName=layerName;
        }

	}
}
