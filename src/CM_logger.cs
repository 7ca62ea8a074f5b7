using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sizes this RectTransform to a fraction of screen height and moves its world y to half that
/// height.
/// </summary>
public class CM_logger : MonoBehaviour
{

    public float Size_for_Screen;

    // Start is called before the first frame update
    void Start()
    {
        RectTransform rect = GetComponent<RectTransform>();
        Vector2 siz = rect.sizeDelta;

        siz.y = Screen.height * Size_for_Screen;
        rect.sizeDelta = siz;

        Vector3 posi = rect.position;

        // Half the height aligns the bottom edge with y 0 when the pivot is centred.
        posi.y = rect.sizeDelta.y/2;
        rect.position = posi;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
