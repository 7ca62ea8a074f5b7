/*
 * Opens the detail card of my_mons[number] through recipe_leader.show_pro_card when the left mouse
 * button is pressed over this element while pro_board is hidden, with a tutorial gate that limits
 * which clicks count.
 */
using UnityEngine;

public class touch_card : MonoBehaviour
{
    public int number;
    private GameObject main_datas;
    private GameObject keep_data;
    private recipe_leader recipe_Leader;
    private monster monster_data;
    // Start is called before the first frame update
    void Start()
    {
        // The helper objects are found by name, so the scene must contain objects named main datas
        // and keep_data.
        main_datas = GameObject.Find("main datas");
        keep_data = GameObject.Find("keep_data");
        recipe_Leader = main_datas.GetComponent<recipe_leader>();
        monster_data = keep_data.GetComponent<monster>();
    }

    // Update is called once per frame
    void Update()
    {
        var dest_rect = GetComponent<RectTransform>();
        // The hit test spans sizeDelta on each side of the position: at x 100 with a width of 50,
        // it accepts x from 50 to 150.
        if(recipe_Leader.pro_board.activeSelf == false && Input.GetMouseButtonDown(0) && Input.mousePosition.x >= dest_rect.position.x-dest_rect.sizeDelta.x && Input.mousePosition.x <= dest_rect.position.x+dest_rect.sizeDelta.x && Input.mousePosition.y >= dest_rect.position.y-dest_rect.sizeDelta.y && Input.mousePosition.y <= dest_rect.position.y+dest_rect.sizeDelta.y)
        {
            // While the turorialer object exists, clicks are ignored while tutorial_count is below
            // 11. At 11, only card 0 passes, and it advances the count to 12 and calls reset_posi.
            // Above 11, any card passes.
            if(GameObject.Find("turorialer") != null)
            {
                if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count < 11)
                {
                    return;
                }
                if(number != 0 && GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count <= 11)
                {
                    return;
                }
                if(GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count == 11)
                {
                    GameObject.Find("turorialer").GetComponent<tutorialer>().tutorial_count ++;
                    GameObject.Find("turorialer").GetComponent<tutorialer>().reset_posi();
                }
            }
            recipe_Leader.show_pro_card(monster_data.my_mons[number],"up");
        }
    }
}
