/*
 * Flashes the sprite of the monster that skill_system.Mown points at: Start tints it, and Update
 * sets it back to white after a two-second countdown. Mown indexes one combined roster, with
 * my_monsters first and your_monsters after, so with three my_monsters a Mown of 4 picks
 * your_monsters[1].
 */
using UnityEngine;

public class darking : MonoBehaviour
{
   float waiting = 2f;
   GameObject main_data;
   skill_system skill_System;

   void Start()
   {
      main_data = GameObject.Find("main_system");
      skill_System = main_data.GetComponent<skill_system>();
      if (skill_System.Mown >= skill_System.my_monsters.Count)
      {
         skill_System.your_monsters[skill_System.Mown - skill_System.my_monsters.Count].GetComponentInChildren<SpriteRenderer>().color = new Color(255, 0, 255);
      }
      else
      {
         skill_System.my_monsters[skill_System.Mown].GetComponentInChildren<SpriteRenderer>().color = new Color(255, 0, 255);
      }
   }

   void Update()
   {
      if (waiting > 0)
      {
         // Counts down in real seconds, so the tint lasts about two seconds at any frame rate.
         waiting -= 1 * Time.deltaTime;
      }
      else
      {
         // Runs once after the wait: resets white, then stops.
         if (skill_System.Mown >= skill_System.my_monsters.Count)
         {
            skill_System.your_monsters[skill_System.Mown - skill_System.my_monsters.Count].GetComponentInChildren<SpriteRenderer>().color = new Color(255, 255, 255);
         }
         else
         {
            skill_System.my_monsters[skill_System.Mown].GetComponentInChildren<SpriteRenderer>().color = new Color(255, 255, 255);
         }
         enabled = false;
      }

   }
}
