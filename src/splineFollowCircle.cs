/*
 * Draws a circular orbit line around a shared centre, then moves this object along that orbit and
 * spins it every frame. Start builds the line once, and Update does the motion.
 */
using UnityEngine;
using Vectrosity;

public class splineFollowCircle : MonoBehaviour {
	public Transform circleCenter;
	public float orbitSpeed = -45f;
	public float rotateSpeed = 200f;
	public int segments = 200;
	public float width = 25f;
	private Material lineMaterial;
	private VectorLine line;
	public Color color;

	public Vector3 _circleCenter = Vector3.zero;
	#region Unity function
	void Start()
    {
		// The material, the colour and circleCenter are all replaced from singletons here, so
		// values set on the component before Start do not reach the line.
		lineMaterial = DataConfig.Instance.lineMaterial;
		color = DataConfig.Instance.lineColor;
        circleCenter = galaxyDataMgr.Instance.GetCircle();
        if (circleCenter) {
            // MakeCircle takes the object's current distance to the centre as its radius, so a
            // star 10 units away gets a ring of radius 10 in the plane whose normal is Vector3.up.
            line = new VectorLine(gameObject.name + "orbitLine", new Vector3[segments], color, lineMaterial, width, LineType.Continuous);
            line.MakeCircle(circleCenter.position, Vector3.up, Vector3.Distance(transform.position, circleCenter.position));
            // The ring is parented to the centre with its scale reset to one, so it follows the
            // centre.
            line.vectorObject.transform.parent = circleCenter;
            line.vectorObject.transform.localScale = Vector3.one;
            line.Draw3D();
            line.vectorObject.gameObject.layer = LayerMask.NameToLayer("galaxy");
        }
	}

	void Update(){
		// orbitSpeed is degrees per second around the centre; rotateSpeed spins the star on its
		// own axis. Without a centre the star only spins.
		if (circleCenter) transform.RotateAround(circleCenter.position, Vector3.up, orbitSpeed * Time.deltaTime);
        transform.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
    }
	#endregion 
}
