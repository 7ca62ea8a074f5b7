/*
 * Closes the pre-battle step. If an object named turorialer exists, start() does nothing while its
 * tutorial_count is below 2, and removes the tutorial when the count is exactly 2. In every other
 * case it hides this object and calls turn_system.next_monster.
 */
using UnityEngine;

public class battle_start : MonoBehaviour
{
    public GameObject main_system;
    public void start()
    {
        if (GameObject.Find("turorialer"))
        {
            if (GameObject.Find("turorialer").GetComponent<tutorialer_2nd>().tutorial_count < 2)
            {
                return;
            }
            else if (GameObject.Find("turorialer").GetComponent<tutorialer_2nd>().tutorial_count == 2)
            {
                Destroy(GameObject.Find("turorialer").GetComponent<tutorialer_2nd>().command_obj);
                Destroy(GameObject.Find("turorialer"));
            }
        }
        this.gameObject.SetActive(false);
        main_system.GetComponent<turn_system>().next_monster();

    }
}
