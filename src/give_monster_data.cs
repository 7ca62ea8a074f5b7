/*
 * When Changed is called, copies the InputField's text into my_name on the shared monster
 * component; Start must first have found keep_data.
 */
using UnityEngine;
using UnityEngine.UI;

public class give_monster_data : MonoBehaviour
{
    // Start is called before the first frame update
    private monster monster_data;
    private InputField inputField;

    void Start()
    {
        inputField = GetComponent<InputField>();
        monster_data = GameObject.Find("keep_data").GetComponent<monster>();
    }

    public void Changed()
    {
        monster_data.my_name = inputField.text;
    }
}
