/*
 * Hides the board when close_board is called or Escape is held, and reactivates every object in
 * the recipes list of the recipe_leader on maindatas.
 */
using UnityEngine;

public class status_board_only : MonoBehaviour
{
    public GameObject maindatas;
    public void close_board()
    {
        this.gameObject.SetActive(false);
        var dest_master = maindatas.GetComponent<recipe_leader>().recipes;
        for(int i = 0;i < dest_master.Count;i++)
        {
            dest_master[i].SetActive(true);
        }
    }
   void Update()
   {
        if(this.gameObject.activeSelf == true && Input.GetKey(KeyCode.Escape) == true)
        {
            close_board();
        }
   }
}
