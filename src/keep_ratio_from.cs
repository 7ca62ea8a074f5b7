/*
 * Rescales a UI element once at start from a reference screen size to the actual screen, scaling
 * its size and local position on each axis separately. It scales an attached Text's font by the
 * smaller of the two axis ratios.
 */
using UnityEngine;
using UnityEngine.UI;

public class keep_ratio_from : MonoBehaviour
{
    public Vector2 from_screen = new Vector2(1370, 599);

    // Start is called before the first frame update
    void Start()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();

        Vector3 posi = rectTransform.localPosition;
        Vector2 siz = rectTransform.sizeDelta;

        // Example: a width of 137 on the 1370-wide reference becomes 192 on a 1920-wide screen
        // (1920 × 0.1).
        siz.x = Screen.width * (rectTransform.sizeDelta.x / from_screen.x);
        siz.y = Screen.height * (rectTransform.sizeDelta.y / from_screen.y);

        posi.x = Screen.width * (rectTransform.localPosition.x / from_screen.x);
        posi.y = Screen.height * (rectTransform.localPosition.y / from_screen.y);

        rectTransform.localPosition = posi;
        rectTransform.sizeDelta = siz;

        string xy = "";
        // On a 1920×1080 screen the width ratio is 1.40 and the height ratio is 1.80, so X is
        // chosen.
        if(Screen.width/from_screen.x < Screen.height/from_screen.y)
            xy = "X";
        else
            xy = "Y";

        if(GetComponent<Text>()){
            if(xy == "X"){
                // from_screen is a float vector, so the division is done in floats, and the cast
                // truncates the scaled size.
                GetComponent<Text>().fontSize = (int)(Screen.width*(GetComponent<Text>().fontSize /from_screen.x));
            }else{
                GetComponent<Text>().fontSize = (int)(Screen.height*(GetComponent<Text>().fontSize /from_screen.y));
            }
                
        }
    }
}
