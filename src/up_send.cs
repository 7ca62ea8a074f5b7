/*
 * Applies one power-up to a monster slot through power_up_leader on the main datas object, then
 * closes and reshows that monster's card through recipe_leader; in the tutorial, steps before 13
 * block it, and step 13 accepts only wood_hp and advances to 14.
 */
using UnityEngine;
using UnityEngine.UI;
public class up_send : MonoBehaviour
{
    public int number;
    public string key;
    private GameObject main_data;
    void Start()
    {
        main_data=GameObject.Find("main datas");
    }
    public void Send_message(){
		//tutorial
	    if(GameObject.Find("turorialer")){
			if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count<13){
				return;
			}else if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count==13){
				if(key=="wood_hp"){
					GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count++;
					
				}else{
					return;
				}
			}
        }
		//end
        main_data.GetComponent<power_up_leader>().Power_up(number,key);
        main_data.GetComponent<recipe_leader>().Close_pro_board();
        main_data.GetComponent<recipe_leader>().show_pro_card(number,"sp");
    }
}
