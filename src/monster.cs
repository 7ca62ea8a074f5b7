/*
 * Holds the game's shared data in parallel lists, where an entry stands for one monster, card,
 * item, skill or powerup by its index. Other scripts fetch it from the object named keep_data:
 * power_up_leader spends cards and raises stats there, and move_to_battle checks my_mons. At start
 * it picks one of four opponent names at random.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class monster : MonoBehaviour
{

    /// <summary>
    /// Per-monster stat dictionaries, indexed by monster number, that power_up_leader raises.
    /// Change keys not found here are added to my_mon_skillnums instead.
    /// </summary>
    public List<Dictionary<string, int>> my_mon_status = new List<Dictionary<string, int>>();
    public List<Dictionary<string, int>> mon_status = new List<Dictionary<string, int>>();
    public List<Dictionary<string, int>> mon_attribute_status = new List<Dictionary<string, int>>();
    public List<List<string>> mon_skillnums = new List<List<string>>();
    public List<List<string>> my_mon_skillnums = new List<List<string>>();
    public List<List<string>> mon_special = new List<List<string>>();

    /// <summary>
    /// For each monster, the powerup kinds it can take; mon_PU_count keeps, at the same position,
    /// how many times each kind was applied.
    /// </summary>
    public List<List<string>> mon_powerup = new List<List<string>>();
    public List<int[]> mon_PU_count = new List<int[]>();
    public List<int[]> ene_mon_PU_count = new List<int[]>();

    public List<string> mons;
    public List<string> mon_imgname;
    public List<string> mon_animname;
    public List<List<Hashtable>> mon_anims;
    public List<int> my_mons;
    public List<int> ene_mons;

    /// <summary>
    /// powerups names each powerup, and powerup_status holds its "materials", "other" and "change"
    /// entries at the same index.
    /// </summary>
    public List<string> powerups = new List<string>();
    public List<Hashtable> powerup_status = new List<Hashtable>();

    /// <summary>
    /// mycards holds card ids, and mycards_count holds the count for each id at the same slot;
    /// power_up_leader subtracts spent materials from these counts.
    /// </summary>
    public List<int> mycards = new List<int>();
    public List<int> mycards_count = new List<int>();
    public List<int> enecards = new List<int>();
    public List<int> enecards_count = new List<int>();

    public List<int> my_items;
    public List<int> my_items_count;
    public List<int> ene_items;
    public List<int> ene_items_count;

    public List<string> skills;
    public List<string> skill_funcs;

    public List<Hashtable> skill_arg = new List<Hashtable>();
    public List<List<Hashtable>> skill_efects = new List<List<Hashtable>>();
    public List<string> skill_details = new List<string>();
    public List<Hashtable> skill_need = new List<Hashtable>();
    
    public List<string> items;
    public List<string> item_imgname;

    public List<Hashtable> item_arg = new List<Hashtable>();
    public List<List<Hashtable>> item_efects = new List<List<Hashtable>>();
    public List<string> item_details = new List<string>();
    public List<Hashtable> item_need = new List<Hashtable>();

    public string winner = "";
    public string my_name = "tester";
    public string your_name = "dark_monster";

    // Start is called before the first frame update
    void Start()
    {
        //enemy_name
        switch (Random.Range(0, 4))
        {
            // Random.Range with int arguments excludes the upper bound, so it returns 0 to 3 and
            // each case can be picked.
            case 0: 
                your_name = "dark_monster";
                break;
            case 1:
                your_name = "闇夜団";
                break;
            case 2:
                your_name = "ブラックス";
                break;
            case 3:
                your_name = "fff";
                break;
        }
       
    }
}
