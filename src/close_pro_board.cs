/*
 * Tells the status_board_only component on the assigned pro_board object to close its board.
 */
using UnityEngine;
using UnityEngine.UI;

public class close_pro_board : MonoBehaviour
{
    public GameObject pro_board;
    public void send_close_message(){
        pro_board.GetComponent<status_board_only>().close_board();
    }
}
