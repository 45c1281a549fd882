using UnityEngine;

[System.Serializable]
public class Gun : MonoBehaviour
{
	// CalculateDistance shows the range only while this is on.
	public bool Zooming;

	// The right mouse button turns the zoom on and off.
	public virtual void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Mouse1)) Zooming = !Zooming;
	}
}
