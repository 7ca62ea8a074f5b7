/*
 * Stretches its RectTransform to five times the screen size at start. Closing it through
 * close_board, or by holding Escape, hides the board and reactivates every object in
 * recipe_leader's recipes list.
 */
using UnityEngine;

public class status_board : MonoBehaviour
{
    public GameObject maindatas;
    // Start is called before the first frame update
    void Start()
    {
        var rect = this.GetComponent<RectTransform>();
        var temp = rect.sizeDelta;
        temp.x = Screen.width*5f;
        temp.y = Screen.height*5f;
        rect.sizeDelta = temp;
    }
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
