/*
 * On a Bullet collision it stops waterscript's path movement, plays inAirDeath, then after two
 * seconds sets the game-over flag and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class waterduck : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.other.tag == "Bullet")
        {
            // Disabling waterscript stops its Update, so the object stops moving while it falls.
            GetComponent<waterscript>().enabled = false;
            Invoke("gethit", 0);
        }
    }

    public virtual void gethit()
    {
        animation.Play("inAirDeath", PlayMode.StopAll);
        Invoke("death", 2);
    }

    public virtual void death()
    {
        GameGUI.isGameOver = true;
        Destroy(gameObject);
    }
}
