/*
 * Sets the attached Scrollbar's value to 0 once, when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class set_scroll : MonoBehaviour
{
   void Start()
   {
      GetComponent<Scrollbar>().value = 0;
   }
}
