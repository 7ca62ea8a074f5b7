/*
 * Destroys its own object once waiting, counted down in seconds each frame, reaches zero.
 */
using UnityEngine;

public class time_destroy : MonoBehaviour
{
    public float waiting;
    void Update()
    {
        if(waiting > 0)
        {
            waiting -= 1f * Time.deltaTime;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
