/*
 * On a press, asks recipe_leader on "main datas" to show card number under a "recipe"-prefixed
 * key.
 */
using UnityEngine;


public class look_status : MonoBehaviour
{
    public int number;
    public string keep_str = "";
    public void send_status_message(){
        GameObject.Find("main datas").GetComponent<recipe_leader>().show_pro_card(number, "recipe" + keep_str);
    }
}
