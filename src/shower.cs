using UnityEngine;

public class shower : MonoBehaviour {
   public GameObject gold;
   // Use this for initialization
   void Start () {

   }

   // Update is called once per frame
   void Update () {
      // Spawns one object every frame, so the spawn rate follows frame rate.
      GameObject item  =Instantiate(gold,transform.position,transform.rotation);
      Vector3 position = item.transform.position;
      // Random x within ±4.2 and 6 units up from this object.
      position.x+= Random.Range(-4.2f,4.2f);
      position.y+=6;
      item.transform.position = position;
   }
}
