using UnityEngine;

public class summon_main : MonoBehaviour {
    public GameObject rail;
    // Use this for initialization
    void Start () {
         // Spawns one rail at its prefab position when this starts.
         Instantiate(rail);
    }

    // Update is called once per frame
    void Update () {
      
    }
}
