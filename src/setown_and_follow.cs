/*
 * Places an effect five units above the monster picked by Mown and turns it to face the object
 * named rail_gun(Clone), which must exist when Start runs. For the next half second, Update lifts
 * that monster by 10 units per second, about five units in all, while this object stays where it
 * is.
 */
using UnityEngine;

public class setown_and_follow : MonoBehaviour
{
   public GameObject targetting;
   GameObject main_data;
   skill_system skill_System;
   float count;


   void Start()
   {
      targetting = GameObject.Find("rail_gun(Clone)");

      main_data = GameObject.Find("main_system");

      skill_System = main_data.GetComponent<skill_system>();

      if (skill_System.Mown >= skill_System.my_monsters.Count)
      {

         transform.position = skill_System.your_monsters[skill_System.Mown - skill_System.my_monsters.Count].transform.position;
      }
      else
      {
         transform.position = skill_System.my_monsters[skill_System.Mown].transform.position;
      }
      Vector3 above = transform.position;
      above.y += 5;


      transform.position = above;

      float dx = targetting.transform.position.x - transform.position.x;
      float dy = targetting.transform.position.y - transform.position.y;

      // This is the angle from this object to the rail gun in degrees: dx 0 and dy -5 give -90,
      // turning the object to point straight down.
      float rotation = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;
      transform.Rotate(new Vector3(0, 0, rotation));

   }

   void Update()
   {


      // The check uses <=, so one frame past 0.5 seconds still moves the monster.
      if (count <= .5f)
      {

         if (skill_System.Mown >= skill_System.my_monsters.Count)
         {
            Vector3 position = skill_System.your_monsters[skill_System.Mown - skill_System.my_monsters.Count].transform.position;
            position.y += 10 * Time.deltaTime;


            skill_System.your_monsters[skill_System.Mown - skill_System.my_monsters.Count].transform.position = position;
         }
         else
         {
            Vector3 position = skill_System.my_monsters[skill_System.Mown].transform.position;
            position.y += 10 * Time.deltaTime;


            skill_System.my_monsters[skill_System.Mown].transform.position = position;
         }
         count += 1 * Time.deltaTime;
      }

   }
}
