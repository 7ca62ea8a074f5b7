using UnityEngine;

public class to_above : MonoBehaviour
{

   public Vector3 total = new Vector3(0,1,0);
   public float time = 1;

   // Use this for initialization
   void Start()
   {
      // total becomes per-second speed, so the whole offset is covered over time seconds.
      total /= time;
   }

   // Update is called once per frame
   void Update()
   {
      // time counts down to zero, after which the object stops moving.
      if (time > 0)
      {
         transform.position += total * Time.deltaTime;
         time -= Time.deltaTime;
      }
   }
}
