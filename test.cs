/*
 * Acts as an enemy that watches its distance to Target and to an object tagged Bullet, and drives
 * animation and movement through Unity timers named by string. Update measures both distances and
 * calls Attack, which swings, plays a rate-limited sound on Target and sets kill1 so OnGUI draws
 * tex over the screen. Bullet collisions are counted: the first starts a chase after a swing, and
 * the fifth plays die and destroys the object. A bullet passing within 10 units starts a second
 * chase path once. The Invoke strings must match the method names exactly.
 */
using System;
using UnityEngine;

[Serializable]
public class test : MonoBehaviour
{
    public int count;
    public Transform Target;
    public int Distanc;
    public Texture tex;
    public bool kill1;
    public int DistBull;
    public GameObject bullet;
    public bool dead;
    public int i;
    public bool Active;
    public float delay;
    public float adelay;

    public virtual void Start()
    {
        // Starting at 100 keeps the under-10 check in Update from firing before any bullet is
        // found.
        DistBull = 100;
    }

    public virtual void Update()
    {
        // The distance is truncated, so 24.9 becomes 24 and passes Attack's under-25 test.
        Distanc = (int)Vector3.Distance(Target.position, transform.position);
        // Attack refreshes the bullet reference that the next lines read.
        Attack();
        // When no Bullet-tagged object exists, DistBull keeps its last value.
        if (bullet)
        {
            DistBull = (int)Vector3.Distance(bullet.transform.position, transform.position);
        }
        // Active is only ever set to true, so this branch runs at most once per instance.
        if (DistBull < 10 && !dead && !Active)
        {
            Active = true;
            print("active...........................");
            // Stops the first chase path before Walk_To_Player2 starts the second one two seconds
            // later.
            CancelInvoke("Running");
            CancelInvoke("Walk_To_Player");
            Invoke("Walk_To_Player2", 2);
            print("dead");
            dead = true;
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.other.tag == "Bullet")
        {
            count++;
            // Only hits 1 and 5 act, and hits 2 to 4 just add to count.
            if (count == 1)
            {
                dead = true;
                CancelInvoke("Walk_To_Player2");
                CancelInvoke("Running2");
                animation.Play("swing1", PlayMode.StopAll);
                // The chase resumes one second after the swing.
                Invoke("Walk_To_Player", 1);
            }
            else if (count == 5)
            {
                dead = true;
                // Stops pending movement and chase timers so none override the die clip, and count
                // 5 also fails Attack's count < 5 test.
                CancelInvoke("Attack");
                CancelInvoke("Running");
                CancelInvoke("Walk_To_Player");
                CancelInvoke("Walk_To_Player2");
                CancelInvoke("Running2");
                animation.Play("die", PlayMode.StopAll);
                // The three-second delay lets the die clip play before removal.
                Destroy(gameObject, 3);
            }
        }
    }

    public virtual void Walk_To_Player()
    {
        transform.LookAt(Target);
        // The cast truncates toward zero, so the sidestep is -9 to 9 units on world x, and -9.7
        // gives -9.
        i = (int)UnityEngine.Random.Range(-10.0f, 10.0f);
        Vector3 position = transform.position;
        position.x += i;
        transform.position = position;
        animation.Play("run", PlayMode.StopAll);
        // Repeats every 0.03 s with no first delay until CancelInvoke("Running").
        InvokeRepeating("Running", 0, 0.03f);
    }

    public virtual void Walk_To_Player2()
    {
        transform.LookAt(Target);
        i = (int)UnityEngine.Random.Range(-10.0f, 10.0f);
        Vector3 position = transform.position;
        position.x += i;
        transform.position = position;
        animation.Play("run", PlayMode.StopAll);
        InvokeRepeating("Running2", 0, 0.03f);
    }

    public virtual void Running()
    {
        // Moves along the facing set by LookAt, at 5 units per second.
        transform.Translate((Vector3.forward * Time.deltaTime) * 5f);
    }

    public virtual void Running2()
    {
        transform.Translate((Vector3.forward * Time.deltaTime) * 5f);
    }

    public virtual void Attack()
    {
        // Gives null when no Bullet-tagged object is found.
        bullet = GameObject.FindGameObjectWithTag("Bullet");
        // Within 30 units the run clip starts at once, and within 25 the swing replaces it and
        // movement stops.
        if (Distanc < 30 && count < 5)
        {
            Invoke("animat", 0);
            if (Distanc < 25)
            {
                animation.Play("swing1", PlayMode.StopAll);
                Dam();
                audioplay();
                CancelInvoke("animat");
                CancelInvoke("Running");
                CancelInvoke("Running2");
                // Once set, the full-screen texture stays drawn.
                kill1 = true;
            }
        }
    }

    public virtual void animat()
    {
        animation.Play("run", PlayMode.StopAll);
    }

    public virtual void OnGUI()
    {
        if (kill1)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
        }
    }

    public virtual void devalue()
    {
        DistBull = 100;
    }

    public virtual void Dam()
    {
        // Zero means no call yet, so the first call records the time and returns. With a start at
        // t=1.0, a call at 1.1 returns and a call at 1.25 moves delay to 1.25.
        if (delay == 0)
        {
            delay = Time.time;
        }
        if (delay + 0.2f > Time.time)
        {
            return;
        }
        delay = Time.time;
    }

    public virtual void audioplay()
    {
        if (adelay == 0)
        {
            adelay = Time.time;
        }
        // Same scheme with a one-second window: first call at t=5, and the sound plays on the
        // first call at or after t=6.
        if (adelay + 1 > Time.time)
        {
            return;
        }
        Target.audio.Play();
        print("nva");
        adelay = Time.time;
    }
}
