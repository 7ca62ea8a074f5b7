/*
 * Opens a panel that lists the status conditions of the selected battle monster, lets the arrow
 * keys pick one to show its description, and closes on Escape. mon_special fills specials and
 * spawns one text row per condition into dest_list. Update highlights the chosen row and, on
 * Escape, destroys the rows and hands input back to the select window of the stored turn_system.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class special_detail : MonoBehaviour
{
    public GameObject add;
    List<string> specials = new List<string>();
    List<GameObject> dest_list = new List<GameObject>();
    private int choice;
    private Color black = new Color(0.2f,0.2f,0.2f,1f);
    private Color red = new Color(1f,0f,0f,1f);
    private bool showing;
    private turn_system keep_turn;
    /// <summary>
    /// turn_System.target indexes your_monsters first and then my_monsters: with 3 entries in
    /// your_monsters, target 4 reads my_monsters[1].
    /// </summary>
    public void mon_special(turn_system turn_System)
    {
        keep_turn = turn_System;
        showing = true;
        choice = 0;
        this.gameObject.SetActive(true);
        specials.Clear();
        string temp = "状態異常:\n";
        if(turn_System.target < turn_System.your_monsters.Count)
        {
            for(int i = 0;i < turn_System.your_monsters[turn_System.target].GetComponent<mon_status>().own_condition.Count;i++)
            {
                temp += turn_System.your_monsters[turn_System.target].GetComponent<mon_status>().own_condition[i];
                specials.Add(turn_System.your_monsters[turn_System.target].GetComponent<mon_status>().own_condition[i]);
            }
        }
        else
        {
            for(int i = 0;i < turn_System.my_monsters[turn_System.target-turn_System.your_monsters.Count].GetComponent<mon_status>().own_condition.Count;i++)
            {
                temp += turn_System.my_monsters[turn_System.target-turn_System.your_monsters.Count].GetComponent<mon_status>().own_condition[i];
                specials.Add(turn_System.my_monsters[turn_System.target-turn_System.your_monsters.Count].GetComponent<mon_status>().own_condition[i]);
            }
        }
        // temp is only compared with its header here, so an unchanged header means the monster has
        // no conditions and no rows are made.
        if(temp == "状態異常:\n")
        {
            GameObject.Find("full_special").GetComponent<Text>().text = ("状態異常特になし");
        }
        else
        {
            GameObject.Find("full_special").GetComponent<Text>().text = ("状態異常:");
            var master = GameObject.Find("full_cont");
            for(int i = 0;i < specials.Count;i++)
            {
                // The first row is placed 60 units below the parent's position, and each next
                // row 20 units below the one before.
                GameObject ts = Instantiate(add,master.transform);
                ts.GetComponent<Text>().text = specials[i];
                var temp_posi = ts.GetComponent<RectTransform>().position;
                temp_posi.y -= 60 + 20 * i;
                ts.GetComponent<RectTransform>().position = temp_posi;
                dest_list.Add(ts);
            }
        }
    }
    void Update()
    {
       // With no rows, the detail text is blanked each frame instead of indexing an empty list.
       if(showing == true && dest_list.Count > 0)
       {
            // choice stays between 0 and dest_list.Count-1, and the row being left is set back to
            // black before the index moves.
            if(Input.GetKeyDown(KeyCode.DownArrow) && choice < dest_list.Count-1)
            {
                dest_list[choice].GetComponent<Text>().color = black;
                choice ++;
            }
            if(Input.GetKeyDown(KeyCode.UpArrow) && choice > 0)
            {
                dest_list[choice].GetComponent<Text>().color = black;
                choice --;
            }
            // The current row is painted red each frame, and the detail text shows the description
            // of that row's condition name.
            dest_list[choice].GetComponent<Text>().color = red;
            GameObject.Find("detail_special").GetComponent<Text>().text = this_special(dest_list[choice].GetComponent<Text>().text);
       }
       else
       {
            GameObject.Find("detail_special").GetComponent<Text>().text = "";
       }
       // Escape closes the panel and destroys the created rows, so the next mon_special starts
       // with an empty dest_list.
       if(Input.GetKeyDown(KeyCode.Escape) && showing == true)
       {
            showing = false;
            this.gameObject.SetActive(false);
            if(dest_list.Count > 0)
            {
                foreach(GameObject dest in dest_list)
                {
                    Destroy(dest);
                }
                dest_list.Clear();
            }
            // The stored turn_system gets a from_cool_time of 0.3, leaves detail selection, and
            // reopens its command window with selection enabled.
            keep_turn.from_cool_time = 0.3f;
            keep_turn.detail_selecting = false;
            keep_turn.select_window.SetActive(true);
            keep_turn.select_window.GetComponent<select_command>().selecting = true;
       }
    }
    /// <summary>
    /// Maps each of the two known condition names to its description and any other name to an empty
    /// string.
    /// </summary>
    public string this_special(string give)
    {
        switch(give)
            {
                case "魔霧":
                    return "毎ターン1ダメージを受ける";
                case "ノック":
                    return "次のターンまで動けない";
                default :
                    return "";
            }
    }
}
