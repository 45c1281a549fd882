/*
 * Moves the object in an endless loop through three scene objects found by name: point A, then B,
 * then C, then back to A. Each frame, Update steers toward the point whose flag among pA, pB and
 * pC is set. It then checks how close the object is on x and z only, ignoring height, and moves
 * the flag on to the next point.
 */
using UnityEngine;

[System.Serializable]
public class flyingscript : MonoBehaviour {
	
	public GameObject pointa;
	public GameObject pointb;
	public GameObject pointc;
	public bool pA = true;
	public bool pB;
	public bool pC;
	public int speed = 40;
	
	// Use this for initialization
	public virtual void Start () 
	{
		// Setting pA here makes every flight start by heading for point A.
		pA = true;
		pointa = GameObject.Find("flyingpointA");
		pointb = GameObject.Find("flyingpointB");
		pointc = GameObject.Find("flyingpointC");
	
	}
		
	// Update is called once per frame
	public virtual void Update () 
	{	
		if (pA)
		{
			Vector3 relativePos = pointa.transform.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
			// Slerp with t equal to twice deltaTime closes a fixed share of the remaining angle
			// each frame, about 3 percent at 60 fps, so the turn slows as it lines up with the
			// target.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);					
			// MoveTowards never overshoots, so the object can settle exactly on the target point.
			transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
		}
		else if (pB)
		{
			Vector3 relativePos = pointb.transform.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);					
			transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
		}
		else if (pC)
		{
			Vector3 relativePos = pointc.transform.position - transform.position;
			Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);					
			transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
		}
		
		// Arrival means being inside a 6 by 6 square around the point, so a point at x equal to 10
		// accepts any x from 7 to 13. The three checks run in order, so if squares overlap, the
		// last match sets the flag.
		if (transform.position.x <= (pointa.transform.position.x + 3) && transform.position.x >= (pointa.transform.position.x - 3) && transform.position.z <= (pointa.transform.position.z + 3) && transform.position.z >= (pointa.transform.position.z - 3))
		{
			pB = true;
			pA = false;
			pC = false;
		}
		if (transform.position.x <= (pointb.transform.position.x + 3) && transform.position.x >= (pointb.transform.position.x - 3) && transform.position.z <= (pointb.transform.position.z + 3) && transform.position.z >= (pointb.transform.position.z - 3))
		{
			pB = false;
			pA = false;
			pC = true;
		}
		if (transform.position.x <= (pointc.transform.position.x + 3) && transform.position.x >= (pointc.transform.position.x - 3) && transform.position.z <= (pointc.transform.position.z + 3) && transform.position.z >= (pointc.transform.position.z - 3))
		{
			pB = false;
			pA = true;
			pC = false;
		}
	}
}
