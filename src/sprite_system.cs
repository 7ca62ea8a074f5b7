/*
 * Once at start, scales its sprite to cover the main orthographic camera's view, multiplied by
 * width_scale and height_scale, and centers it on the camera at z 0.
 */
using UnityEngine;

public class sprite_system : MonoBehaviour
{
    public float width_scale = 1f;
    public float height_scale = 1f;

    // Start is called before the first frame update
    void Start()
    {
        FillScreen();
    }
    private void FillScreen()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();

        float worldHeight = Camera.main.orthographicSize * 2;
        // Example: an orthographicSize of 5 on a 1920 by 1080 screen gives a view 10 units high
        // and about 17.78 units wide.
        float worldWidth = worldHeight / Screen.height * Screen.width;

        float spriteWidth = sr.sprite.bounds.size.x;
        float spriteHeight = sr.sprite.bounds.size.y;

        transform.localScale = new Vector3(
            worldWidth / spriteWidth * width_scale,
            worldHeight / spriteHeight * height_scale);

        var tempPosi = Camera.main.transform.position;
        tempPosi.z = 0;

        transform.position = tempPosi;

    }
}
