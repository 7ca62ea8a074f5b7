using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Rises 2 units per second and loses 0.5 alpha per second, so from full alpha it is destroyed
/// after about two seconds.
/// </summary>
public class damage_pop : MonoBehaviour
{

    private Text text;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        //テキスト移動
        Vector3 latest_position = transform.position;
        latest_position.y += 2 * Time.deltaTime;
        transform.position = latest_position;

        //テキスト透明化
        var color = text.color;
        color.a -= 0.5f * Time.deltaTime;
        text.color = color;

        if (text.color.a < 0)
        {
            Destroy(gameObject);
        }
    }

}
