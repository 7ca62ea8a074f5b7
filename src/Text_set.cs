using UnityEngine;
using UnityEngine.UI;

public class Text_set : MonoBehaviour
{
    public float start = 175;
    // Start is called before the first frame update
    void Start()
    {
        // Scales the font by screen width: with start 175 on a 1366-wide screen, 1366*175/1366
        // gives 175.
        GetComponent<Text>().fontSize = Mathf.FloorToInt(Screen.width*(start/6830f*5));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
