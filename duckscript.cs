/*
 * When something tagged Bullet hits the duck, it turns off flyingscript and falls under gravity.
 * It then plays an in-air death, switches to a grounded death two seconds later, and after three
 * more seconds adds 5 to the saved CurrentScore and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class duckscript : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if(collision.other.tag == "Bullet")
		{			
				rigidbody.useGravity = true;
				GetComponent<flyingscript>().enabled = false;
				Invoke("gethit",0);			
		}
	}
	
	public virtual void gethit()
	{
		animation.Play("inAirDeath",PlayMode.StopAll);
					Invoke("flydeath", 2);	
	}
	
	public virtual void death()
	{
		PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + 5);
							Destroy(gameObject);
	}
	
	public virtual void flydeath()
	{
		animation.Play("groundedDeath",PlayMode.StopAll);
							Invoke("death", 3);
	}
}
