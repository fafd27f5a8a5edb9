/*
 * A pooled projectile: Awake registers it in FireballEmiter.FireBalls and hides it, fire launches
 * it from the origin, and collide turns it into a short explosion that scrolls with the world
 * until the emitter deactivates it.
 */
using UnityEngine;

public class FireBall : MonoBehaviour
{
    public AudioClip ExplosionSound;
    
    // Use this for initialization
    void Awake ()
    {
        FireballEmiter.FireBalls.Add(this);
        enabled = true;
        gameObject.SetActive(false);
    }
    
    float turnSpeed;
    
    public ParticleEmitter particle1;
    public ParticleEmitter particle2;
    public ParticleEmitter particleExplode;
    
    float explodeTimer = 0.1f;
    
    public bool stop = true;
    
    public void collide()
    {
        particle1.emit = false;
        particle2.emit = false;
        particleExplode.emit = true;
        stop = true;
        explodeTimer = 0.1f;
        audio.PlayOneShot(ExplosionSound);
    }
    
    public void fire()
    {
        stop = false;
        particle1.emit = true;
        particle2.emit = true;
        particleExplode.emit = false;
        transform.position = Vector3.zero;
        gameObject.SetActive(true);
        // Lateral speed is fixed at launch from the current turn speed; Update adds the live turn
        // speed on top each frame.
        turnSpeed = Worm.currentTurnSpeed * -5f;
        transform.rotation = Quaternion.Euler(0f, -2.267778f * Worm.currentTurnSpeed, 0f);
    }
    
    // Update is called once per frame
    void Update ()
    {
        if(stop == false)
        {
            transform.position += new Vector3(turnSpeed * Time.deltaTime + Worm.currentTurnSpeed * Time.deltaTime, 0f, 100f * Time.deltaTime);
            // At 100 units per second along z this is about one second of flight.
            if(transform.position.z > 100)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            // After collide the explosion emits for 0.1 s, and the ball moves with the scenery
            // (turn speed sideways, back by Worm.deltaDistance) instead of flying.
            if(explodeTimer < 0)
            {
                particleExplode.emit = false;
            }
            else
            {
                explodeTimer -= Time.deltaTime;
            }
            transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime, 0f, - Worm.deltaDistance);
        }
    }
}
