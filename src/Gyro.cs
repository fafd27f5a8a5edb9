/*
 * Turns device tilt into the static steering value Roll each frame. It reads gravity x from the
 * gyroscope, or normalized accelerometer x if the gyroscope is off, and passes it through a
 * deadzone mapping. A keyboard branch ramps Roll with the arrow keys instead.
 */
using UnityEngine;

public class Gyro : MonoBehaviour
{
    bool gyroFlag = true;
    public static float Roll;
    float gyroKeySpeed = 5f;
    
    public bool isPrecisied;
    public int precision;
    public float innerDeadzone;
    public float outerDeadzone;
    
    // Use this for initialization
    void Awake ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Input.gyro.enabled = true;
    }
    
    /// <summary>
    /// Maps a tilt to -1..1: values within innerDeadzone give 0, values beyond outerDeadzone are
    /// clamped, and the rest is rescaled linearly. Example with inner 0.1 and outer 0.6: 0.35 gives
    /// (0.35 - 0.1) / 0.5 = 0.5, and 0.8 gives 1. The early return keeps zero out of the sign
    /// divisions while innerDeadzone is non-negative.
    /// </summary>
    static float cutMFRotation(float inputValue, bool ifPrecision, int precision, float innerDeadzone, float outerDeadzone)
    {
        if(Mathf.Abs(inputValue) <= innerDeadzone)
        {
            return 0;
        }
        if(Mathf.Abs(inputValue) >= outerDeadzone)
        {
            inputValue = inputValue / Mathf.Abs(inputValue) * outerDeadzone;
        }
        inputValue -= inputValue / Mathf.Abs(inputValue) * innerDeadzone;
        inputValue /= outerDeadzone - innerDeadzone;
        if(ifPrecision)
        {
            // Truncates toward zero to the given number of decimals, so precision 1 turns 0.57
            // into 0.5.
            inputValue = (int) (inputValue * Mathf.Pow(10, precision)) / Mathf.Pow(10, precision);
        }
        return inputValue;
    }
    
    // Update is called once per frame
    void Update ()
    {
        if (gyroFlag == true)
        {
            if (Input.gyro.enabled == true)
            {
                Roll = cutMFRotation(Input.gyro.gravity.x, isPrecisied, precision, innerDeadzone, outerDeadzone);
            }
            else
            {
                Roll = cutMFRotation(Input.acceleration.normalized.x, isPrecisied, precision, innerDeadzone, outerDeadzone);
            }
        }
        else
        {
            // Arrow keys move Roll 5 units per second, clamped to ±1; with no key held, Roll
            // returns toward 0 at the same rate and snaps to 0 below 0.01.
            if(Input.GetKey(KeyCode.RightArrow) == true)
            {
                Roll += gyroKeySpeed * Time.deltaTime;
                if(Roll > 1)
                {
                    Roll = 1;
                }
            }
            else if(Input.GetKey(KeyCode.LeftArrow) == true)
            {
                Roll -= gyroKeySpeed * Time.deltaTime;
                if(Roll < -1)
                {
                    Roll = -1;
                }
            }
            else
            {
                if(Mathf.Abs(Roll) < 0.01f)
                {
                    Roll = 0;
                }
                else
                {
                    if(Roll > 0)
                    {
                        Roll -= gyroKeySpeed * Time.deltaTime;
                        if(Roll < 0)
                        {
                            Roll = 0;
                        }
                    }
                    else
                    {
                        Roll += gyroKeySpeed * Time.deltaTime;
                        if(Roll > 0)
                        {
                            Roll = 0;
                        }
                    }
                }
            }
        }
    }
    
    void OnGUI()
    {
    }
}
