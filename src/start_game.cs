/*
 * Stores the tuto flag on the tutorial component of the tutorial_data object, then switches from
 * StartScene to SampleScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class start_game : MonoBehaviour
{
    public bool tuto;
    public void next_game()
    {
        GameObject.Find("tutorial_data").GetComponent<tutorial>().tuto_do = tuto;
        SceneManager.LoadScene("SampleScene");
        SceneManager.UnloadSceneAsync("StartScene");
    }
}
