/*
 * Runs the skill or item list opened from the command menu. skill_ready fills the rows for a mode
 * and stores that mode in Mmode. Update then moves the highlight and keeps detail_text showing the
 * entry under it; on Return it passes Scommand and Mmode to skill_system.use_skill, and on Escape
 * it reopens the command window. The acting monster is
 * monster_data.my_mons[turnSystem.keep_now_speed], and turn_system.from_cool_time is shared with
 * that window so a single key press is not read by both.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class select_skill : MonoBehaviour
{

   public bool selecting;
   public List<GameObject> commands;
   public int Scommand;
   string Mmode = "skill";

   public GameObject main_system;
   public GameObject keep_data;
   public GameObject logger;
   public GameObject detail;
   public GameObject detail_text;
   private monster monster_data;
   private turn_system turnSystem;
   private skill_system skill_System;
   private log_text log_Text;


   Color black = new Color(0.2f, 0.2f, 0.2f, 1);
   Color red = new Color(1f, 0, 0, 1);

   void Start()
   {
      keep_data = GameObject.Find("keep_data");
      monster_data = keep_data.GetComponent<monster>();
      turnSystem = main_system.GetComponent<turn_system>();

      skill_System = main_system.GetComponent<skill_system>();
      log_Text = logger.GetComponent<log_text>();
   }

   void Update()
   {
      if (selecting)
      {
         if (turnSystem.from_cool_time > 0)
         {
            turnSystem.from_cool_time -= 1 * Time.deltaTime;
         }
         //選択処理
         if (Input.GetKeyDown(KeyCode.UpArrow) && 0 < list_count(Mmode))
         {
            if (0 < Scommand)
            {
               commands[Scommand].GetComponent<Text>().color = black;
               Scommand -= 1;
               commands[Scommand].GetComponent<Text>().color = red;
            }
            if (Mmode == "skill")
            {
               // A skill's detail is found through the skill's name: its position in
               // monster_data.skills indexes skill_details.
               detail_text.GetComponent<Text>().text = monster_data.skill_details[
                        monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.my_mons[turnSystem.keep_now_speed]][Scommand])];
            }
            if (Mmode == "item")
            {
               // my_items holds indices, used directly into item_details and items.
               detail_text.GetComponent<Text>().text = monster_data.item_details[
                        monster_data.my_items[Scommand]];
            }


         }
         if (Input.GetKeyDown(KeyCode.DownArrow) && 0 < list_count(Mmode))
         {
            if (Mmode == "skill")
            {
               // The lower bound is the length of the list, not commands.Count, so blank rows past
               // the last entry cannot be picked.
               if (Scommand < monster_data.mon_skillnums[monster_data.my_mons[turnSystem.keep_now_speed]].Count - 1)
               {
                  commands[Scommand].GetComponent<Text>().color = black;
                  Scommand += 1;
                  commands[Scommand].GetComponent<Text>().color = red;
               }
               detail_text.GetComponent<Text>().text = monster_data.skill_details[
                        monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.my_mons[turnSystem.keep_now_speed]][Scommand])];
            }
            if (Mmode == "item")
            {
               if (Scommand < monster_data.my_items.Count - 1)
               {
                  commands[Scommand].GetComponent<Text>().color = black;
                  Scommand += 1;
                  commands[Scommand].GetComponent<Text>().color = red;
               }
               detail_text.GetComponent<Text>().text = monster_data.item_details[
                        monster_data.my_items[Scommand]];
            }

         }
         // Accepting needs the cooldown to have run out and a non-empty list; the highlight and
         // detail are cleared before the window hides.
         if (Input.GetKeyDown(KeyCode.Return) && turnSystem.from_cool_time <= 0 && 0 < list_count(Mmode))
         {
            commands[Scommand].GetComponent<Text>().color = black;

            turnSystem.from_cool_time = 0.3f;
            turnSystem.target = 0;
            selecting = false;
            detail_text.GetComponent<Text>().text = "";
            // Scommand is the row within the acting monster's skill list or within my_items,
            // depending on Mmode.
            skill_System.use_skill(Scommand, Mmode);

            this.gameObject.SetActive(false);
            detail.SetActive(false);

         }
         // Escape works even with an empty list and leaves Scommand as it was; the command menu
         // zeroes it before the next skill_ready.
         if (Input.GetKeyDown(KeyCode.Escape) && turnSystem.from_cool_time <= 0)
         {
            commands[Scommand].GetComponent<Text>().color = black;
            detail_text.GetComponent<Text>().text = "";
            detail.SetActive(false);

            turnSystem.from_cool_time = 0.3f;
            selecting = false;
            this.gameObject.SetActive(false);
            turnSystem.select_window.SetActive(true);
            turnSystem.select_window.GetComponent<select_command>().selecting = true;
         }
      }

   }
   /// <summary>
   /// Fills every row of commands for the given mode and shows the detail of the entry at Scommand,
   /// so callers set Scommand first. With four rows and a monster holding two skills, rows 0 and 1
   /// get the skill names and rows 2 and 3 are blanked.
   /// </summary>
   public void skill_ready(string mode)
   {
      // Row 0 is lit regardless of Scommand, matching the zero the command menu sets.
      commands[0].GetComponent<Text>().color = red;

      keep_data = GameObject.Find("keep_data");
      monster_data = keep_data.GetComponent<monster>();
      turnSystem = main_system.GetComponent<turn_system>();
      for (int i = 0; i < commands.Count; i++)
      {
         keep_data = GameObject.Find("keep_data");
         if (mode == "skill")
         {
            if (i < monster_data.mon_skillnums[monster_data.my_mons[turnSystem.keep_now_speed]].Count)
            {
               commands[i].GetComponent<Text>().text = monster_data.mon_skillnums[monster_data.my_mons[turnSystem.keep_now_speed]][i];
            }
            else
            {
               commands[i].GetComponent<Text>().text = "";
            }
         }
         if (mode == "item")
         {
            if (i < monster_data.my_items.Count)
            {
               commands[i].GetComponent<Text>().text = monster_data.items[monster_data.my_items[i]];
            }
            else
            {
               commands[i].GetComponent<Text>().text = "";
            }
         }
      }
      // An empty list has nothing to describe.
      if (0 < list_count(mode))
      {
         if (mode == "skill")
         {
            detail_text.GetComponent<Text>().text = monster_data.skill_details[
                     monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.my_mons[turnSystem.keep_now_speed]][Scommand])];
         }
         if (mode == "item")
         {
            detail_text.GetComponent<Text>().text = monster_data.item_details[
                     monster_data.my_items[Scommand]];
         }
      }

      // Mmode is stored last; until then the loop and list_count use the mode argument.
      Mmode = mode;

   }

   /// <summary>
   /// How many entries the list of the given mode holds: the acting monster's skills or the side's items.
   /// </summary>
   int list_count(string mode)
   {
      return mode == "skill" ? monster_data.mon_skillnums[monster_data.my_mons[turnSystem.keep_now_speed]].Count : monster_data.my_items.Count;
   }
}
