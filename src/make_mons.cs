/*
 * Opens or closes a recipe board for making monsters or items, chosen by make, when its button is
 * pressed. It plays an open or close clip, flips the board, and rebuilds the recipe list through
 * recipe_leader. Each row shows its text, and only rows with text get their buttons toggled. While
 * an object named turorialer exists, presses count only at set tutorial steps, and each such press
 * advances the step. Start must run first to cache the AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;


public class make_mons : MonoBehaviour
{
    public string make;

    public GameObject main_datas;
    public GameObject recipe_board;
    bool open_played = false;

    public AudioClip open;
    public AudioClip close;
    AudioSource audioSource;

    /// <summary>
    /// Tracks recipe_board's active state; a press toggles the board and rebuilds the list only
    /// while the two agree.
    /// </summary>
    bool clicked = false;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        
    }

    public void show_recipe(){

        // The monster board responds only at tutorial steps 3 and 6, each advancing the step by
        // one. At any other step the press returns before any sound plays.
        if(make == "monster" && GameObject.Find("turorialer")){
            if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count != 3 && GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count != 6)
                return;
            else if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count == 3)
                GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count += 1;
            else if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count == 6)
                GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count += 1;
        }
        // The item board responds only at steps 7 and 9; step 7 becomes 8.
        if(make == "item" && GameObject.Find("turorialer")){
            if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count != 7 && GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count != 9)
                return;
            else if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count == 7)
                GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count += 1;
            else if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count == 9){
                // Step 9 skips to 11 and calls point_X.
                GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count += 2;
                GameObject.Find("turorialer").GetComponent<tutorialer>().point_X();
            }
        }

        // open_played alternates the sound independently of the board state, so a mismatch between
        // them can make open and close play the wrong clip.
        if(open_played){
            // The close clip plays at volume 0.2 and the open clip at 0.08.
            audioSource.clip = close;
            audioSource.volume = 0.2f;
            open_played = false;
        }else{
            audioSource.clip = open;
            audioSource.volume = 0.08f;
            open_played = true;
        }

        audioSource.Play();

        // Trace: clicked false and an inactive board agree, so clicked becomes true and the board
        // opens; the next press closes it. If another script changes the board, the two stop
        // agreeing, and presses only play a sound until they agree again.
        if(clicked == recipe_board.activeSelf){
            clicked = !clicked;
            int count = 0;
            recipe_board.SetActive(!recipe_board.activeSelf);
            // The list is rebuilt on both open and close; Destroy is deferred, so Clear empties
            // the references at once.
            List<GameObject> recs = main_datas.GetComponent<recipe_leader>().recipes;
            
            foreach (GameObject obj in recs){
                Destroy(obj);
            }
            recs.Clear();
            main_datas.GetComponent<recipe_leader>().Show_recipe(make);
            recs = main_datas.GetComponent<recipe_leader>().recipes;
            // Each row with text grants two credits, which the following look_status and
            // make_message objects spend to be toggled; the buttons of empty rows stay as created.
            for(int i=0;i<recs.Count;i++){
                if(make == "monster" && recs[i].GetComponent<recipe_change>()){
                    recs[i].SetActive(!recs[i].activeSelf);
                    recs[i].GetComponent<UnityEngine.UI.Text>().text = recs[i].GetComponent<recipe_change>().texts[0];
                    if(recs[i].GetComponent<recipe_change>().texts[0] != "")
                        count += 2;
                }
                if(make == "item" && recs[i].GetComponent<recipe_change>()){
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
                    // Hands the board kind to the button, so its send_make_card uses the same
                    // list.
                    recs[i].GetComponent<make_message>().mode = make;
                }
            }
        }
    }
    
    

    
}
