/*
 * Fires a volley of pooled FireBall objects and lets targets test for hits. Fire resets the
 * counters and sets EmiterFlag. Update then launches Skills.FireBallLvl balls, one every 0.3 s,
 * waits 5 s and deactivates the whole pool. Targets poll IfCollide while the flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class FireballEmiter : MonoBehaviour
{
    public static List<FireBall> FireBalls = new List<FireBall>(); //put all object to one list at the creation
    public static bool EmiterFlag = false;
    
    static float RepeatTimer;
    static int phase = 0; //0 - starting, 1 - end
    static float RepeatTime = 0.3f;
    static float WaitTime = 5f;
    
    static int fireBallIterator = 0; //how many fireballs emited
    
    public static void Fire() //it will spawn one fire ball every RepeatTime
    {
        fireBallIterator = 0;
        phase = 0;
        RepeatTimer = RepeatTime;
        EmiterFlag = true;
    }
    
    void Awake ()
    {
        for(int i = 0; i < 20; i++)
        {
            // The static list outlives scene loads; destroyed FireBalls compare equal to null and
            // are dropped here, at most twenty of them.
            FireBalls.Remove(FireBalls.Find(fb => fb == null));
        }
        fireBallIterator = 0;
        phase = 0;
        RepeatTimer = -1;
        EmiterFlag = false;
    }
    
    void Update ()
    {
        if(EmiterFlag)
        {
            switch(phase)
            {
            case 0:
                // FireBalls must hold at least Skills.FireBallLvl entries. Example: at level 3,
                // balls fire 0.3, 0.6 and 0.9 s after Fire.
                if(fireBallIterator < Skills.FireBallLvl)
                {
                    RepeatTimer -= Time.deltaTime;
                    if(RepeatTimer < 0)
                    {
                        RepeatTimer = RepeatTime;
                        FireBalls[fireBallIterator].fire();
                        fireBallIterator++;
                    }
                }
                else
                {
                    RepeatTimer = WaitTime;
                    phase = 1;
                }
                break;
            case 1: //wait a little bit
                RepeatTimer -= Time.deltaTime;
                if(RepeatTimer < 0)
                {
                    EmiterFlag = false;
                    foreach(FireBall fb in FireBalls)
                    {
                        fb.gameObject.SetActive(false); //shut them off
                    }
                }
                break;
            default:
                break;
            }
        }
    }
    
    public static bool IfCollide(Vector3 position, float distance)
    {
        //check list
        foreach(FireBall fb in FireBalls)
        {
            // Only a flying ball (active and not stopped) can hit, and collide stops it, so each
            // ball hits once; the first match in list order wins.
            if(fb.gameObject.activeSelf && Vector3.Distance(fb.transform.position, position) < distance && fb.stop == false)
                {
                    fb.collide();
                    return true;
                }
        }
        return false;
    }
}
