/*
 * Handles a press on a recipe's make button. It asks recipe_leader to make the monster or item
 * given by number, then rebuilds the recipe list for the same mode and shows the rows and their
 * buttons. While an object named turorialer exists, monster making is blocked before step 4, and
 * at step 4 only number 2 is accepted, which advances the step. Start must run first because it
 * caches main_datas.
 */
using System.Collections.Generic;
using UnityEngine;


public class make_message : MonoBehaviour
{
    public int number;
    /// <summary>
    /// Either "monster" or "item". Buttons rebuilt here get the same mode, so a later press makes
    /// the same kind of thing.
    /// </summary>
    public string mode;
    private GameObject main_datas;
    // Start is called before the first frame update
    public void Start()
    {
        main_datas = GameObject.Find("main datas");
    }

    public void send_make_card(){
        // Button credits: each recipe row with text adds two, and each following look_status or
        // make_message object spends one to be toggled.
        int count = 0;
        if(mode == "monster"){
            if(GameObject.Find("turorialer")){
                if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count == 4){
                    // Trace: at step 4, number 2 moves the step to 5 and passes the check below;
                    // any other number returns without making anything.
                    if(number == 2)
                        GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count++;
                    else
                        return;
                }
                // Before step 4 nothing can be made; from step 5 on, the tutorial no longer
                // blocks.
                if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count < 4)
                    return;

            }
            GameObject.Find("main datas").GetComponent<recipe_leader>().make_card(number);
            List<GameObject> recs = main_datas.GetComponent<recipe_leader>().recipes;
            
            // Destroy takes effect at the end of the frame, so Clear is what empties the list at
            // once, before Show_recipe runs.
            foreach (GameObject obj in recs){
                Destroy(obj);
            }
            recs.Clear();
            main_datas.GetComponent<recipe_leader>().Show_recipe("monster");
            // The list is read again after Show_recipe, so the loop walks whatever that call
            // leaves in recipes.
            recs = main_datas.GetComponent<recipe_leader>().recipes;
            for(int i=0;i<recs.Count;i++){
                // SetActive flips the current state, so the result depends on the state a row was
                // created in. Monster lists show texts[0].
                if(mode == "monster" && recs[i].GetComponent<recipe_change>()){
                    recs[i].SetActive(!recs[i].activeSelf);
                    recs[i].GetComponent<UnityEngine.UI.Text>().text = recs[i].GetComponent<recipe_change>().texts[0];
                    // As on the board, only a recipe with text lets its two buttons toggle.
                    if(recs[i].GetComponent<recipe_change>().texts[0] != "")
                        count += 2;
                }
                if(mode == "item" && recs[i].GetComponent<recipe_change>()){
                    recs[i].SetActive(!recs[i].activeSelf);
                    recs[i].GetComponent<UnityEngine.UI.Text>().text = recs[i].GetComponent<recipe_change>().texts[1];
                    if(recs[i].GetComponent<recipe_change>().texts[1] != "")
                        count+=2;
                }
                // Example: the rows [A with text, look, make, B empty, look, make] give count 2
                // after A and spend it on A's two buttons. B adds nothing, so its buttons stay as
                // created.
                if(recs[i].GetComponent<look_status>() && count > 0){
                    count--;
                    recs[i].SetActive(!recs[i].activeSelf);
                    
                }
                if(recs[i].GetComponent<make_message>() && count > 0){
                    count--;
                    recs[i].SetActive(!recs[i].activeSelf);
                    // Passes the mode on, so the rebuilt button makes the same kind of thing.
                    recs[i].GetComponent<make_message>().mode = mode;
                }
            }
        }
        // Item making has no tutorial check; apart from that, it follows the monster path using
        // make_item and the item list.
        if(mode == "item"){
            GameObject.Find("main datas").GetComponent<recipe_leader>().make_item(number);
            List<GameObject> recs = main_datas.GetComponent<recipe_leader>().recipes;
            
            foreach (GameObject obj in recs){
                Destroy(obj);
            }
            recs.Clear();
            main_datas.GetComponent<recipe_leader>().Show_recipe("item");
            recs = main_datas.GetComponent<recipe_leader>().recipes;
            for(int i=0;i<recs.Count;i++){
                if(mode == "monster" && recs[i].GetComponent<recipe_change>()){
                    recs[i].SetActive(!recs[i].activeSelf);
                    recs[i].GetComponent<UnityEngine.UI.Text>().text = recs[i].GetComponent<recipe_change>().texts[0];
                    count += 2;
                }
                if(mode == "item" && recs[i].GetComponent<recipe_change>()){
                    recs[i].SetActive(!recs[i].activeSelf);
                    recs[i].GetComponent<UnityEngine.UI.Text>().text = recs[i].GetComponent<recipe_change>().texts[1];
                    if(recs[i].GetComponent<recipe_change>().texts[1] != "")
                        count+=2;
                }
                if(recs[i].GetComponent<look_status>() && count > 0){
                    count--;
                    recs[i].SetActive(!recs[i].activeSelf);
                    
                }
                if(recs[i].GetComponent<make_message>() && count > 0){
                    count--;
                    recs[i].SetActive(!recs[i].activeSelf);
                    recs[i].GetComponent<make_message>().mode = mode;
                }
            }
        }
        
    }
    
}
