/*
 * Holds one monster's battle stats in dictionaries keyed by stat name and runs its melee lunge.
 * Each frame it caps current "体力" and "魔力量" at their maximum. While moving is set, it advances
 * along move_point for half a second and records each frame's step, then plays the kinsetu
 * animation. One second later it walks back by undoing the recorded steps, oldest first, one per
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class mon_status : MonoBehaviour
{
    //描画に使用
    public int mon_id;

    //能力値１０段階に使用
    public float value = 100;
    //基礎ステータスHP、攻撃、防御、魔力量,すばやさ

    public Dictionary<string, int> own_status = new Dictionary<string, int>();
    public Dictionary<string, int> max_status = new Dictionary<string, int>();
    public Dictionary<string, int> own_attribute_status = new Dictionary<string, int>();
    public List<string> special = new List<string>();
    public List<string> own_condition = new List<string>();
    public List<int> own_condi_count = new List<int>();

    public Vector3 move_point = new Vector3(0, 0, 0);

    public float max_using;

    public bool moving = false;
    public bool turning = false;
    public int enemy = 1;

    public Animator animator;

    public float tims;

    int first_count;
    /// <summary>
    /// Per-frame displacements of the lunge; the return subtracts one per frame, so it takes as
    /// many frames as the lunge did.
    /// </summary>
    public List<Vector3> keep_moved = new List<Vector3>();
    public List<GameObject> on_Dest = new List<GameObject>();
    public List<GameObject> condi_objs = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // own_status and max_status must both hold these keys before the first Update, or the
        // lookups throw KeyNotFoundException.
        if (own_status["体力"] > max_status["体力"]){
            own_status["体力"] = max_status["体力"];
        }
        if (own_status["魔力量"] > max_status["魔力量"])
            own_status["魔力量"] = max_status["魔力量"];

        if (moving)
        {
            Vector3 ref_move = transform.position;
            // tims counts seconds of lunge. With the factor 2 and 0.5 s, a move_point of (4,0,0)
            // carries the monster about 4 units.
            if(tims >= 0.5f){
                moving = false;
                animator.Play("kinsetu");
                // reback runs one second later and sets turning, which starts the return below.
                Invoke("reback",1.0f);
            }else{
                transform.position = transform.position + new Vector3(move_point.x*Time.deltaTime*2, move_point.y*Time.deltaTime*2, 0);
                tims += 1.0f * Time.deltaTime;
                keep_moved.Add(transform.position - ref_move);
            }
        }

        if(turning){
            if(keep_moved.Count <= 0){
                turning = false;
                return;
            }
            transform.position = transform.position - keep_moved[0];
            tims -= Time.deltaTime;
            keep_moved.RemoveAt(0);
        }

    }

    void reback(){
        turning = true;
    }
}
