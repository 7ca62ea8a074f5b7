using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets font size from screen height, then fades the text out and disables it once alpha reaches
/// zero.
/// </summary>
public class text_size : MonoBehaviour
{
    public float Size_for_Screen;
    Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        text.fontSize = (int)(Screen.height * Size_for_Screen);
    }

    // Update is called once per frame
    void Update()
    {
        if(isActiveAndEnabled){
            if(text.color.a>0){
                Color col = text.color;

                // Alpha drops by 1 per second, so a fully opaque text fades in about one second.
                col.a -= 1.0f * Time.deltaTime;
                text.color = col;
            }else{
                gameObject.SetActive(false);
            }
        }
        
    }
}
