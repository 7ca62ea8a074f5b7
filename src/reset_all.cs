/*
 * Destroys the keep_data and tutorial_data objects, then loads StartScene and unloads FinishScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class reset_all : MonoBehaviour
{
   public void RA()
   {
      Destroy(GameObject.Find("keep_data"));
      Destroy(GameObject.Find("tutorial_data"));
      SceneManager.LoadScene("StartScene");
      SceneManager.UnloadSceneAsync("FinishScene");
   }
}
