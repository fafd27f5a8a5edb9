/*
 * Moves the object back and forth along a straight line between two transforms, pausing Delay
 * seconds at the start of each leg. Awake picks the first leg from forward, and Update then
 * advances Progress by Speed per second and interpolates the position. Only a master reverses at a
 * leg's end, and it reverses every entry in Slaves at the same moment so they stay in step.
 */
using UnityEngine;

public class RunningYelop : MonoBehaviour {
    public Transform StartPoint;
    public Transform EndPoint;

    public float Speed;
    public float Delay;

    public float DelayTimer;

    public float Progress;
    public float TotalProgress;

    public Vector3 startPoint;
    public Vector3 endPoint;

    public bool master;
    public RunningYelop[] Slaves;

    public bool forward = true;

    void Awake() {
        if(forward) {
            MoveForward();
        } else {
            MoveBackward();
        }
    }

    void MoveForward() {
        DelayTimer = Delay;
        Progress = 0.0f;
        forward = true;
        startPoint = StartPoint.position;
        endPoint = EndPoint.position;
        transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
        transform.position = startPoint;

        TotalProgress = (startPoint - endPoint).magnitude;
    }

    void MoveBackward() {
        DelayTimer = Delay;
        Progress = 0.0f;
        forward = false;
        startPoint = EndPoint.position;
        endPoint = StartPoint.position;
        transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        transform.position = startPoint;
        
        TotalProgress = (startPoint - endPoint).magnitude;
    }
    
    void Update() {
        if(DelayTimer > 0.0f) {
            DelayTimer -= Time.deltaTime;
        } else {
            Progress += Speed * Time.deltaTime;
            // alpha runs from 0 at startPoint to 1 at endPoint; for example, with Speed 2 on a
            // 10-unit leg it reaches 1 five seconds after the delay.
            float alpha = Progress / TotalProgress;
            transform.position = (1.0f - alpha) * startPoint + alpha * endPoint;
        
            // A non-master never reverses itself: once alpha passes 1 it keeps moving past
            // endPoint until its master restarts it.
            if (master && Progress > TotalProgress) {
                if(forward) {
                    MoveBackward();
                    for(int i=0; i<Slaves.Length; i++) {
                        Slaves[i].MoveBackward();
                    }
                } else {
                    MoveForward();
                    for(int i=0; i<Slaves.Length; i++) {
                        Slaves[i].MoveForward();
                    }
                }
            }
        }
    }
}
