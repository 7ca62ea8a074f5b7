/*
 * Loads BattleScene only when the keep_data object's my_mons holds at least three entries;
 * otherwise it only logs a message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class move_to_battle : MonoBehaviour
{
    public GameObject keep_data;
    // Start is called before the first frame update
    void Start()
    {
            // Found by name, so an object named keep_data must exist when Start runs.
            keep_data = GameObject.Find("keep_data");
    }

    public void to_Battle_Scene()
    {

        if (this.keep_data.GetComponent<monster>().my_mons.Count >= 3)
        {

            SceneManager.LoadScene("BattleScene");
            SceneManager.UnloadSceneAsync("SampleScene");
        }
        else
        {
            Debug.Log("モンスター数が足りません");
        }
    }
}
