using UnityEngine;

public class CamerController : MonoBehaviour
{
    public float speed;//左右移動のスピード
    public float clampLeft;//左のこれ以上はもういかないよ
    public float clampRight;//右のこれ以上はもういかないよ

    private float cameraX;

    // Use this for initialization
    void Start()
    {
        cameraX = transform.position.x;//今のカメラ位置をとっておくよ
    }

    // Update is called once per frame
    void Update()
    {
        // The bound is checked before moving, so one frame's step can carry the camera slightly
        // past clampRight or clampLeft.
        if (Input.GetKey(KeyCode.RightArrow) == true && transform.position.x < clampRight)
        {//右キーでカメラを左右させるよ
            // Scaled by deltaTime so speed is in units per second at any frame rate.
            transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));//左右移動させる
        }
        if (Input.GetKey(KeyCode.LeftArrow) == true && transform.position.x > clampLeft)
        {//左キーでカメラを左右させるよ
            transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));//左右移動させる
        }
        if (Input.GetKey(KeyCode.Space))
        {
            Debug.Log(cameraX);
        }
    }
}
