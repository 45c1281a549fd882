/*
 * Flies the object around a loop of three scene points found by name, turning smoothly toward the
 * current target and moving toward it at speed. The flags pA, pB and pC choose the target, and
 * reaching a point moves on a→b→c→a.
 */
using System;
using UnityEngine;

[Serializable]
public class waterscript : MonoBehaviour
{
    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    /// <summary>
    /// With pA true the object heads to flyingpoint1 first.
    /// </summary>
    public bool pA = true;
    public bool pB;
    public bool pC;
    public int speed = 40;

    public virtual void Start()
    {
        pA = true;
        // Looked up by name once, so the three points must exist when Start runs.
        pointa = GameObject.Find("flyingpoint1");
        pointb = GameObject.Find("flyingpoint2");
        pointc = GameObject.Find("flyingpoint3");
    }

    public virtual void Update()
    {
        if (pA)
        {
            Quaternion rotation = Quaternion.LookRotation(pointa.transform.position - transform.position, Vector3.up);
            // The factor eases the turn: at 60 fps it covers about 3.3% of the remaining angle
            // each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2f);
            // MoveTowards goes speed units per second and stops on the point without overshooting.
            transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
        }
        else if (pB)
        {
            Quaternion rotation = Quaternion.LookRotation(pointb.transform.position - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2f);
            transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
        }
        else if (pC)
        {
            Quaternion rotation = Quaternion.LookRotation(pointc.transform.position - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2f);
            transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
        }
        // Arrival counts only x and z within ±3 units, so a height difference does not matter.
        if (transform.position.x <= (pointa.transform.position.x + 3f) && transform.position.x >= (pointa.transform.position.x - 3f) && transform.position.z <= (pointa.transform.position.z + 3f) && transform.position.z >= (pointa.transform.position.z - 3f))
        {
            pB = true;
            pA = false;
            pC = false;
        }
        // The checks run in order a, b, c, so if the zones overlap the later one wins in that
        // frame.
        if (transform.position.x <= (pointb.transform.position.x + 3f) && transform.position.x >= (pointb.transform.position.x - 3f) && transform.position.z <= (pointb.transform.position.z + 3f) && transform.position.z >= (pointb.transform.position.z - 3f))
        {
            pB = false;
            pA = false;
            pC = true;
        }
        if (transform.position.x <= (pointc.transform.position.x + 3f) && transform.position.x >= (pointc.transform.position.x - 3f) && transform.position.z <= (pointc.transform.position.z + 3f) && transform.position.z >= (pointc.transform.position.z - 3f))
        {
            // Reaching c turns pA back on, which closes the loop.
            pB = false;
            pA = true;
            pC = false;
        }
    }
}
