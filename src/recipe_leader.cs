/*
 * Holds only the shared state of this partial MonoBehaviour: scene object references, recipe
 * material and result lists, counters, colors and views that the class's other parts read and
 * update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class recipe_leader : MonoBehaviour
{

    /// <summary>
    /// Public GameObject fields are serialized by Unity, so they can be set in the Inspector.
    /// </summary>
    public GameObject canvas;
    public GameObject recipe_text;
    public GameObject detail_button;
    public GameObject make_button;
    public GameObject leader;
    public GameObject mon_leader;
    public GameObject item_leader;
    public GameObject makecard;
    public GameObject itemcard;
    public GameObject recipe_top;
    public GameObject recipe_board;
    public GameObject pro_board;
    public GameObject keep_data;
    public GameObject skill_detail;
    public GameObject power_up;

    /// <summary>
    /// Unity does not serialize nested lists, so this starts from its empty initializer at runtime.
    /// </summary>
    public List<List<string>> recipe_material = new List<List<string>>();
    public List<string> recipe_finish;

    public List<List<string>> item_recipe_material = new List<List<string>>();
    public List<string> item_recipe_finish;

    public List<string> real;
    public List<GameObject> mon_objs;
    int mon_card_count = 0;
    int item_card_count = 0;
    int item_card_row = 0;

    public List<GameObject> recipes;
    monster monster_data;
    int choice_lookS;
    int choice_lookM;
    int keep_which;
    int make_count;

    bool ene_item_made;
    
    /// <summary>
    /// The field named black is a light tan: roughly (0.93, 0.70, 0.57) in RGB.
    /// </summary>
    Color black = new Color(236f/255f, 178f/255f, 146f/255f);
    Color red = new Color(1, 0, 0);

    /// <summary>
    /// A non-generic Hashtable, so its keys and values are typed as object and need casting when
    /// read.
    /// </summary>
    Hashtable special_box = new Hashtable();
    GameObject skill_view;
    GameObject skill_detail_view;
    GameObject special_view;
    GameObject Up_button;


}
