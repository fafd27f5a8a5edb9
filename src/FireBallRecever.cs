using UnityEngine;

public class FireBallRecever : MonoBehaviour
{
    public int exp;
    
    // Update is called once per frame
    void Update ()
    {
        // Hits are tested only while a volley is active, within a radius of 2. The experience goes
        // into the streak before the object is destroyed.
        if(FireballEmiter.EmiterFlag && FireballEmiter.IfCollide(transform.position, 2f)) //call collide
        {
            ExperienceManager.Add(exp);
            Destroy(this.gameObject);
        }
    }
}
