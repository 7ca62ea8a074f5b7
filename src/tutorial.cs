using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour
{
	/// <summary>
	/// Read by both tutorial controllers in Start and every frame; false makes them destroy
	/// themselves.
	/// </summary>
	public bool tuto_do;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
