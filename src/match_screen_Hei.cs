using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets this RectTransform's height to the screen height times number, once at start.
/// </summary>
public class match_screen_Hei : MonoBehaviour
{
    public float number = 1;

    // Start is called before the first frame update
    void Start()
    {
        Vector2 rec = GetComponent<RectTransform>().sizeDelta;
        rec.y = Screen.height * number;
        GetComponent<RectTransform>().sizeDelta = rec;
    }
}
