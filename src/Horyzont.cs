/*
 * Scrolls a backdrop sideways at Worm.currentTurnSpeed times speedMultiplay, jumping back to x = 0
 * once it drifts past 100 either way.
 */
using UnityEngine;

public class Horyzont : MonoBehaviour
{
    public float speedMultiplay = 1f;
    
    // Update is called once per frame
    void Update ()
    {
        transform.position += new Vector3(Worm.currentTurnSpeed * Time.deltaTime * speedMultiplay, 0f, 0f);
        if(Mathf.Abs(gameObject.transform.position.x) > 100)
        {
            gameObject.transform.position = new Vector3(0f, gameObject.transform.position.y, gameObject.transform.position.z);
        }
    }
}
