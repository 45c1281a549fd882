/*
 * Each frame this casts a ray from the main camera through a fixed screen point and keeps the hit
 * distance rounded to two decimals. While the Gun found in Start reports Zooming, OnGUI draws that
 * distance as a label just right of screen centre.
 */
using UnityEngine;

[System.Serializable]
public class CalculateDistance : MonoBehaviour 
{
	public float rangeDistance;
	
    public Ray ray;
    public RaycastHit rayHit;
    
    public Gun gunScript;
    
    public GUISkin guiSkin;
    
	public virtual void Start ()
	{
	    gunScript = GameObject.Find("Sniper 40A3").GetComponent<Gun>();
	}
	
	public virtual void Update ()
	{
        if (Camera.main)
        ray = Camera.main.ScreenPointToRay (new Vector3 (225, 150, 0));
 
        Debug.DrawLine (transform.position, rayHit.point, Color.red);
        if (Physics.Raycast (ray, out rayHit)) { }
 
        // Scales, rounds and divides back, so a distance of 12.3456 becomes 1234.56, then 1235,
        // then 12.35.
        rangeDistance = Mathf.Round (rayHit.distance*100)/100;
	}
	
	 public virtual void OnGUI ()
     {
     	GUI.skin = guiSkin;
        if (gunScript.Zooming) GUI.Label (new Rect (Screen.width*0.51f, Screen.height*0.5f, Screen.width*0.075f, Screen.height*0.075f), rangeDistance + " m.", guiSkin.customStyles[18]);
     }
}
