using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads so data held on it survives the switch to battle.
/// </summary>
public class keep_data : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
