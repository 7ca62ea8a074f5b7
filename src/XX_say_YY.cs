/*
 * Writes a speaker name and a message into the Text components of two assigned objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class XX_say_YY : MonoBehaviour 
{
    public GameObject who;
    public GameObject what;

    public void say(string person,string thing){
        who.GetComponent<Text>().text=person;
        what.GetComponent<Text>().text=thing;
    }
}
