/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;


public class GuideConfig : MonoBehaviour {

	void Start () 
    {

	}
	
	void Update () {
	
	}
}
