using UnityEngine;

/// <summary>
/// Logs the screen width in pixels once at startup.
/// </summary>
public class get_screen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(Screen.width);
    }
}
