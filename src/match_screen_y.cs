using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Places this object's world y at the screen height times (1 + number); number 0 puts it at the
/// top edge.
/// </summary>
public class match_screen_y : MonoBehaviour
{
    public float number = 1;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 posi = GetComponent<RectTransform>().position;
        posi.y = Screen.height * (1 + number);
        GetComponent<RectTransform>().position = posi;
    }
}
