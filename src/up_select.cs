/*
 * Lists the power-ups for monster slot number: it toggles the window, drops the previous rows and
 * adds one row per power-up that is below its use cap and whose card materials are all held. Each
 * row shows required and held amounts and hands number and the power-up key to its up_send. While
 * a tutorialer named turorialer exists, the list opens only from step 12, and opening it at 12
 * advances that tutorial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class up_select : MonoBehaviour
{
    /// <summary>
    /// Rows made by the last show_select call, destroyed by Destroy_Re before each rebuild.
    /// </summary>
    List<GameObject> up_recipes=new List<GameObject>();
    public GameObject keep_data;
    public GameObject main_data;
    public GameObject show_window;
    public GameObject show_content;
    public GameObject pow_text;
    /// <summary>
    /// Slot whose power-ups are listed; indexes mon_powerup and mon_PU_count and is passed on to
    /// each row.
    /// </summary>
    public int number;
    private monster monster_data;
    private recipe_leader recipe_Leader;
    private cards_data cards_Data;
    public void Destroy_Re(){
        if(up_recipes.Count>0)
        {
            foreach (GameObject up_recipe in up_recipes)
            {
                Destroy(up_recipe);
            }
            up_recipes.Clear();
        }
    }
    public void show_select(){
		//tuto
        if(GameObject.Find("turorialer")){
			// Before step 12 the call returns before anything changes, including the window
			// toggle.
			if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count<12){
				return;
			}
            if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count==12){
                GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count++;
            }
        }
		//tutoend
		Destroy_Re();
        monster_data=keep_data.GetComponent<monster>();
        recipe_Leader=main_data.GetComponent<recipe_leader>();
        cards_Data=main_data.GetComponent<cards_data>();
        show_window.SetActive(!show_window.activeSelf);
        float y=0;
        // mon_powerup[number] and mon_PU_count[number] are read in parallel by i; an entry may be
        // followed by a "change_max => N" marker that sets its cap and is skipped through
        // plus_num.
        for(int i=0;i<monster_data.mon_powerup[number].Count;i++)
        {
            int plus_num=0;
            if(i+1<monster_data.mon_powerup[number].Count){
                if(monster_data.mon_powerup[number][i+1].IndexOf("change_max => ")>=0){
                    plus_num++;
                    // The number starts after the 14-character prefix, e.g. "change_max => 5" caps
                    // the entry before it at 5 uses; a capped entry skips its marker here, since
                    // continue bypasses the i+=plus_num at the end.
                    if(monster_data.mon_PU_count[number][i]>=int.Parse(monster_data.mon_powerup[number][i+1].Substring(14)))
                    {
                        i+=plus_num;
                        continue;
                    }
                } else{
                    // Without a marker, the cap is the float max under other in the power-up's
                    // powerup_status entry, found by its position in powerups.
                    if(monster_data.mon_PU_count[number][i]>=(float)((Hashtable)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["other"]))["max"])
                    {
                        continue;
                    }
                }
            } else{
                if(monster_data.mon_PU_count[number][i]>=(float)((Hashtable)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["other"]))["max"])
                {
                    continue;
                }
            }
            bool material_short=false;
            // materials holds pairs of card name and amount string, so j steps by 2; with
            // variation "+" each amount rises by value, e.g. ["A","2","B","1"] with value 1 needs
            // 3 A and 2 B, and holding 4 A but 1 B marks it short.
            for(int j=0;j<((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"])).Count;j+=2)
            {
                int amount=int.Parse(((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"]))[j+1]);
                if((string)(((Hashtable)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["other"]))["variation"])=="+"){
					amount+=(int)(((Hashtable)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["other"]))["value"]);
				}
                // Card name maps to a cards_data index, then to a slot in mycards and its held
                // count; a card not held at all is short too.
                if(
                    !monster_data.mycards.Contains(cards_Data.name.IndexOf(((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"]))[j])) ||
                    monster_data.mycards_count[
                        monster_data.mycards.IndexOf(
                            cards_Data.name.IndexOf(((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"]))[j])
                        )
                    ]<amount
                )
                {
                    material_short=true;
                }
            }
            if(material_short==false){
                // Each shown row sits 20 units below the previous one; skipped power-ups take no
                // slot.
                var row=Instantiate(pow_text,show_content.transform);
                Vector3 row_pos=row.GetComponent<RectTransform>().position;
                row_pos.y-=y;
                row.GetComponent<RectTransform>().position=row_pos;
                up_recipes.Add(row);
                string row_text="材料:";
                for(int j=0;j<((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"])).Count;j+=2)
                {
                    int amount=int.Parse(((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"]))[j+1]);
					if((string)(((Hashtable)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["other"]))["variation"])=="+"){
						amount+=(int)(((Hashtable)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["other"]))["value"]);
					}
					row_text+=((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"]))[j]+"(";
					row_text+=string.Format("{0}/{1})",amount,monster_data.mycards_count[monster_data.mycards.IndexOf(cards_Data.name.IndexOf(((List<string>)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["materials"]))[j]))]);
                }
                // Text lists each material as name(required/held), then the power-up text and its
                // use count against the max under other.
                row_text+=string.Format(" => {0} (回数:{1}/{2})",monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["text"],monster_data.mon_PU_count[number][i],((Hashtable)(monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[number][i])]["other"]))["max"]);
                row.GetComponentInChildren<Text>(true).text=row_text;
                row.GetComponent<up_send>().number=number;
                row.GetComponent<up_send>().key=monster_data.mon_powerup[number][i];
                y+=20f;
            }
            // Skips the marker of an uncapped entry so the loop does not treat it as a power-up.
            i+=plus_num;
             
        }
    }
}
