/*
 * Drives a UI Slider toward the mon_status stat chosen by version, one unit per frame, and labels
 * it "value/max", or "?/?" when show is false. When the bar for "体力" reaches zero, it destroys
 * every object in destlist and then its own game object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class hp_link : MonoBehaviour
{
    public mon_status Mon_Status;
    public string version = "体力";
    public bool show = true;
    private Slider slider;
    private Text text;

    public List<GameObject> destlist = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        slider = GetComponent<Slider>();
        text = GetComponentInChildren<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if(show)
            text.text = string.Format("{0}/{1}",slider.value,slider.maxValue);
        else
            text.text = "?/?";

        // Both dictionaries must hold the version key, or these lookups throw
        // KeyNotFoundException.
        if(slider.maxValue != Mon_Status.max_status[version])
            slider.maxValue = Mon_Status.max_status[version];
        // The bar moves one unit per frame, so a drop from 10 to 7 takes three frames.
        if(slider.value>Mon_Status.own_status[version])
            slider.value -= 1;
        if(slider.value<Mon_Status.own_status[version])
            slider.value += 1;
        if(version == "体力" && slider.value <= 0){
            foreach(GameObject obj in destlist){
                Destroy(obj);
            }
            Destroy(this.gameObject);
        }
            
    }

}
