/*
 * Each done_command call flips the assigned object between active and inactive.
 */
using UnityEngine;

public class show_it : MonoBehaviour
{
   public GameObject it;

   public void done_command()
   {
      it.SetActive(!it.activeSelf);
   }
}
