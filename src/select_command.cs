/*
 * Runs the top battle menu while selecting is true: arrow keys move a red highlight through
 * commands, and Return passes control on according to the chosen object's name, to attack
 * targeting, to the skill or item list in select_skill, or to the detail view. The shared
 * from_cool_time on turn_system gates Return and is reset to 0.3 on every accept, so one key press
 * cannot also confirm the next menu.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class select_command : MonoBehaviour
{

   public bool selecting;
   public List<GameObject> commands;
   public int Scommand;

   public GameObject main_system;
   public GameObject skill_scroll;
   public GameObject skill_scroll_detail;

   private turn_system turnSystem;
   private select_skill select_Skill;


   Color black = new Color(0.2f, 0.2f, 0.2f, 1);
   Color red = new Color(1f, 0, 0, 1);

   void Start()
   {
      turnSystem = main_system.GetComponent<turn_system>();
      select_Skill = skill_scroll.GetComponent<select_skill>();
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
         if (Input.GetKeyDown(KeyCode.UpArrow) && 0 < Scommand)
         {
            commands[Scommand].GetComponent<Text>().color = black;
            Scommand -= 1;
            commands[Scommand].GetComponent<Text>().color = red;
         }
         if (Input.GetKeyDown(KeyCode.DownArrow) && Scommand < commands.Count - 1)
         {
            commands[Scommand].GetComponent<Text>().color = black;
            Scommand += 1;
            commands[Scommand].GetComponent<Text>().color = red;
         }
         if (Input.GetKeyDown(KeyCode.Return) && turnSystem.from_cool_time <= 0)
         {
            turnSystem.from_cool_time = 0.3f;

            turnSystem.target = 0;
            selecting = false;
            switch (commands[Scommand].name)
            {
               case "attack":
                  turnSystem.attack_selecting = true;
                  return;
               case "skill":
                  this.gameObject.SetActive(false);
                  skill_scroll.SetActive(true);
                  skill_scroll_detail.SetActive(true);
                  // Scommand must be zeroed before skill_ready, which reads it to fill the first
                  // detail text.
                  select_Skill.Scommand = 0;
                  select_Skill.selecting = true;
                  select_Skill.skill_ready("skill");
                  return;
               case "item":
                  this.gameObject.SetActive(false);
                  skill_scroll.SetActive(true);
                  skill_scroll_detail.SetActive(true);
                  select_Skill.Scommand = 0;
                  select_Skill.selecting = true;
                  select_Skill.skill_ready("item");
                  return;
               case "detail":
                  this.gameObject.SetActive(false);
                  turnSystem.detail_selecting = true;
                  return;
            }

            // This is reached only when the selected name matches no case, and it passes the turn
            // to the next monster.
            turnSystem.next_monster();
         }
      }

   }

}
