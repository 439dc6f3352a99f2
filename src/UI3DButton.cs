/*
 * A static registry that turns taps on 3D colliders into callbacks: Add stores a callback for each
 * GameObject, and OnFingerUp raycasts from the galaxy camera and fires the entry for the first
 * collider hit, unless the finger is over UI.
 */
using UnityEngine;
using LeanFinger = Lean.LeanFinger;
using System.Collections.Generic;

public class UI3DButton 
{
	public delegate void Callback();
    public delegate void CallbackParam(object param);

	public class _Button
	{
		public Vector3 scale;
		public Color scrColor = new Color(1,1,1);
		public Callback call;
        public CallbackParam callParam;
		public GameObject obj;
		public object param;
	}
	private static Vector3 pressMousePos;

	public static bool enabled = true;
	public static GameObject hitObject;
	private static Dictionary<GameObject, _Button> mTriggers = new Dictionary<GameObject,_Button>();

	public static float FixPixel
	{
		get{
			// Scales 50 pixels by screen width against a 1164-pixel reference: a width of 1164
			// gives 50 and a width of 2328 gives 100.
			return Screen.width/1164f * 50f;
		}
	}

	public static void Add(GameObject obj,Callback callback)
	{
		_Button btn = new _Button();
		btn.obj = obj;
		btn.scale = obj.transform.localScale;
		btn.call = callback;
		// Dictionary.Add throws if obj is already registered, so call Remove before registering it
		// again.
		mTriggers.Add(obj,btn);
	}

	public static void Remove(GameObject obj)
	{
		mTriggers.Remove(obj);
	}

	public static GameObject CheckOutCollider(Ray ray)
	{
		RaycastHit hitInfo;
		if(Physics.Raycast(ray,out hitInfo))
		{
			return hitInfo.collider.gameObject;
		}
		return null;
	}

    public static void OnFingerDown(LeanFinger finger)
    {
    }

	public static void OnFingerUp(LeanFinger finger)
	{
		Ray ray = finger.GetRay(galaxyDataMgr.Instance.GetGalaxyCamera());
		
		GameObject obj = CheckOutCollider(ray);
		
		if(obj != null && !finger.IsOverGui && mTriggers.ContainsKey(obj))
		{
			_Button btn = mTriggers[obj];
			if(btn.call != null)
			{
				btn.call();
			}

            // Add fills in only call, so callParam fires only for entries whose fields were set
            // directly.
            if (btn.callParam != null)
            {
                btn.callParam(btn.param);
            }
		}
	}
}
