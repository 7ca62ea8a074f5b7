/*
 * Moves its object by one_move per second and snaps it back to start_posi every reset_time
 * seconds, so the drift repeats.
 */
using UnityEngine;

public class move_XX : MonoBehaviour
{
    public Vector3 one_move = new Vector3(0,0,0);
    public Vector3 start_posi;

    float time = 0;
    public float reset_time = 10;
    // Update is called once per frame
    void Update()
    {
        transform.position += one_move * Time.deltaTime;
        time += Time.deltaTime;

        if(time >= reset_time){
            transform.position = start_posi;
            time = 0;
        }
    }
}
