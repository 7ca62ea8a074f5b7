/*
 * Applies a powerup to one of the player's monsters. It spends the card materials the powerup
 * lists, updates each spent card's count label, counts the application, and adds the powerup's
 * changes to the monster's stats or skills. All data comes from the monster component on the
 * object named keep_data, cached in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class power_up_leader : MonoBehaviour
{
    private GameObject keep_data;
    private monster monster_data;

    // Start is called before the first frame update
    void Start()
    {
        keep_data = GameObject.Find("keep_data");
        monster_data = keep_data.GetComponent<monster>();
    }

    public void Power_up(int mon_num, string kind_of){
        // materials alternates a card name and a count, so [A, 2, B, 1] gives two pairs and the
        // loop steps by two.
        List<string> materials = (List<string>)monster_data.powerup_status[
            monster_data.powerups.IndexOf(kind_of)]["materials"];
        for(int i=0;i<materials.Count;i+=2){
            // Maps the material name to a card id through cards_data.name, then finds that id's
            // slot in mycards. A name or id not found gives -1, and the indexing below throws.
            int slot = monster_data.mycards.IndexOf(
                transform.GetComponent<cards_data>().name.IndexOf(
                    materials[i]));
            int count = int.Parse(materials[i+1]);
            // With variation "+", value is added to the cost of every pair: [A, 2, B, 1] with
            // value 1 spends 3 and 2. The casts need a string and a boxed int.
            if((string)((Hashtable)monster_data.powerup_status[
                monster_data.powerups.IndexOf(monster_data.mon_powerup[mon_num][
                    monster_data.mon_powerup[mon_num].IndexOf(kind_of)]
                )]["other"])["variation"] == "+")
                    count += (int)((Hashtable)monster_data.powerup_status[
                        monster_data.powerups.IndexOf(monster_data.mon_powerup[mon_num][
                            monster_data.mon_powerup[mon_num].IndexOf(kind_of)]
                        )]["other"])["value"];

            monster_data.mycards_count[slot] -= count;

            // The label is the child card<slot>/Count under recipe_leader.leader, so the child
            // names must follow the slot numbers.
            transform.GetComponent<recipe_leader>().leader.transform.Find(
                "card" + slot).Find("Count").gameObject.GetComponent<Text>().text 
                = "x" + monster_data.mycards_count[slot];
        }
        
        // Counts the application at the kind's position in mon_powerup[mon_num].
        monster_data.mon_PU_count[mon_num][
                    monster_data.mon_powerup[mon_num].IndexOf(kind_of)] += 1;

        foreach(string key in ((Hashtable)monster_data.powerup_status[
            monster_data.powerups.IndexOf(kind_of)]["change"]).Keys){
                // Keys already in the monster's stats are added as numbers; any other key is
                // appended as a skill, even if it is already listed.
                if(monster_data.my_mon_status[mon_num].ContainsKey(key))
                    monster_data.my_mon_status[mon_num][key] += (int)((Hashtable)monster_data.powerup_status[
            monster_data.powerups.IndexOf(kind_of)]["change"])[key];
                else{
                    monster_data.my_mon_skillnums[mon_num].Add(key);
                }
            }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
