using UnityEngine;

[System.Serializable]
public class AutoDestroy : MonoBehaviour
{
    /// <summary>
    /// Lifetime in seconds; zero or less removes the object on its first Update.
    /// </summary>
    public float time;
	
	// Update is called once per frame
	public virtual void Update () {
        time -= Time.deltaTime;
        if (time < 0) Destroy(gameObject);
	}
}
