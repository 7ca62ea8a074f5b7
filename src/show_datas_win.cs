using UnityEngine;
using UnityEngine.UI;

public class show_datas_win : MonoBehaviour {
    public GameObject winner_text;
   private monster monster_data;

   // Use this for initialization
   void Start () {
      monster_data = GameObject.Find ("keep_data").GetComponent<monster>();
      // The winner name is read once from keep_data when the results screen starts.
      winner_text.GetComponent<Text>().text = "勝者:" + monster_data.winner;
   }

   // Update is called once per frame
   void Update () {

   }
}
