/*
 * Runs a turn-based battle between the player's monsters and enemy monsters. Each round it builds
 * an action order by descending 俊敏力 with random tie-breaks. Each slot goes either to the player,
 * through a command window and arrow-key targeting, or to a weighted random choice for the enemy.
 * Monsters are addressed by one combined index shared by speed_lunk, keep_now_speed, need_check
 * and death_system: values below my_monsters.Count index my_monsters, and higher values index
 * your_monsters after that count is subtracted. Control passes through Invoke delays and Update
 * polling: look_choice arms a choice, Update confirms a target, the wait_pro methods call
 * add_damage, and next_monster is scheduled again. When the order runs out, next_monster refreshes
 * both sides from their tags, applies 特性 and 状態異常, resolves knock-outs, and loads FinishScene once
 * a side is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// All battle state lives in this component, and the lists and indices below are read and rewritten
/// by nearly every method. A change to how one list is laid out affects all of the index
/// arithmetic. The public scene references are not assigned in this class, so they must be set
/// before Start and before the first round.
/// </summary>
public class turn_system : MonoBehaviour
{
    //特性発動時に出てくるダメージ関連
    public GameObject damage;
    /// <summary>
    /// Command window. It is hidden while the enemy acts or while a target or status is being
    /// picked, and it is reactivated with its select_command.selecting flag set when the player is
    /// to choose.
    /// </summary>
    public GameObject select_window;
    /// <summary>
    /// When a status view is confirmed, this component is passed to this object's
    /// special_detail.mon_special, which presumably reads target.
    /// </summary>
    public GameObject detail_leader;
    /// <summary>
    /// Round banner, shown with opaque black text whenever next_monster starts a new round.
    /// </summary>
    public GameObject turn_text;
    /// <summary>
    /// Start fetches log_text from this object, and add_log is how every battle message in this
    /// class is written.
    /// </summary>
    public GameObject logger;
    /// <summary>
    /// Shows the name of the player monster whose turn it is, looked up through
    /// monster_data.my_mons.
    /// </summary>
    public GameObject select_name;
    /// <summary>
    /// Parent for damage popups. The popups are placed at screen coordinates taken from
    /// camera.WorldToScreenPoint.
    /// </summary>
    public GameObject canvas;
    /// <summary>
    /// When a basic attack is confirmed, this banner is set to 攻撃 and restarted through
    /// SN_show.Reset_this_obj.
    /// </summary>
    public GameObject skill_name;

    /// <summary>
    /// Converts monster world positions to screen points so that popups appear over the monster
    /// they refer to.
    /// </summary>
    public Camera camera;

    //ログ出力に必要
    private log_text log_Text;
    //敵味方データに必要
    private monster monster_data;

    /// <summary>
    /// Fetched from this same GameObject. look_choice hands enemy skill and item use to its
    /// use_skill with a slot index and the kind "skill" or "item".
    /// </summary>
    private skill_system skill_System;

    //先攻の決定
    public List<int> speed_lunk = new List<int>();
    //行動の順番
    public List<GameObject> my_monsters = new List<GameObject>();
    /// <summary>
    /// Combined indices from my_monsters.Count upward map onto this list, and speed_lunk above
    /// stores those combined indices in acting order. Both lists are rebuilt from the my_monster
    /// and your_monster tags at each round start, and they shrink as soon as death_system removes a
    /// defeated monster.
    /// </summary>
    public List<GameObject> your_monsters = new List<GameObject>();

    /// <summary>
    /// The GameObject named keep_data. Its monster component carries names, skill and item tables,
    /// the per-side id lists and the winner.
    /// </summary>
    private GameObject keep_data;
    /// <summary>
    /// Combined index of the monster now acting. look_choice sets it from the front of speed_lunk
    /// before that entry is removed, and Update, add_damage and the wait_pro methods use it to find
    /// the attacker.
    /// </summary>
    public int keep_now_speed;

    /// <summary>
    /// Material applied to a monster's SpriteRenderer while it is the highlighted target.
    /// </summary>
    public Material mate;
    /// <summary>
    /// Material put back on a monster's SpriteRenderer when the highlight moves away or the
    /// selection ends.
    /// </summary>
    public Material mate2;

    //攻撃先選択中のロック判定
    public bool attack_selecting;

    //ステータスを見ているときロック判定
    public bool detail_selecting;

    //攻撃先の決定
    public int target;

    //エンターがダブルで入力されるの防止
    public float from_cool_time;

    //属性変化の基本単位
    private float one_mp;

    /// <summary>
    /// Tells Update whose attack is being targeted. look_choice sets it to me or enemy, and Update
    /// reads it only while attack_selecting is true.
    /// </summary>
    private string attack_side = "unknown";

    // Start is called before the first frame update
    void Start()
    {
        //敵味方データを保管している場所からデータを取得
        keep_data = GameObject.Find("keep_data");
        // The scene must contain an object named keep_data that has a monster component. Otherwise
        // keep_data is null here and every later lookup through monster_data fails.
        monster_data = keep_data.GetComponent<monster>();

        //ロガーからログを入力する方法を取得
        log_Text = logger.GetComponent<log_text>();

        //gameobject自身のスキルシステムからスキルシステムを取得
        skill_System = this.GetComponent<skill_system>();
    }
    /// <summary>
    /// Fills speed_lunk with every combined index from highest to lowest 俊敏力. Example: my speeds
    /// [5, 8] and one enemy at 8 give combined indices 0:5, 1:8 and 2:8, and the result is [1, 2,
    /// 0] or [2, 1, 0] with equal chance.
    /// </summary>
    public void make_speed_lunk()
    {
        // Cleared first, because the placed-index filter below treats anything already in
        // speed_lunk as placed this round.
        speed_lunk.Clear();

        //味方も敵も全部の俊敏力リストを作成
        List<float> speeds = new List<float>();
        foreach (GameObject mine in my_monsters)
        {
            float speed = mine.GetComponent<mon_status>().own_status["俊敏力"];
            speeds.Add(speed);
        }
        foreach (GameObject enemy in your_monsters)
        {
            float speed = enemy.GetComponent<mon_status>().own_status["俊敏力"];
            speeds.Add(speed);
        }
        // Sorted ascending, so the loop below walks from the end to get descending speeds. Equal
        // speeds appear once per monster that has them.
        speeds.Sort();
        // The last element is the highest speed. At least one monster must exist on either side,
        // or this read and the loop start index fall outside the list.
        Debug.Log(speeds[speeds.Count-1]);
        // For the example [5, 8, 8], i=2 places both speed-8 monsters in random order. i=1 finds
        // both already placed and adds nothing, and i=0 places the 5.
        for (int i= speeds.Count-1;i >= 0; i--)
        {
            bool looping = true;

            while (looping)
            {
                // Every monster whose speed equals speeds[i] is a candidate. Indices already
                // placed are removed, so a speed value that repeats in speeds never places the same
                // monster twice.
                List<int> candidates = new List<int>();
                // num is the monster's position in my_monsters, which is already its combined
                // index.
                int num = 0;
                foreach (GameObject mine in my_monsters)
                {
                    float speed = mine.GetComponent<mon_status>().own_status["俊敏力"];
                    if (speed == speeds[i])
                    {
                        candidates.Add(num);
                    }
                    num++;
                }
                // Restarted for the enemy list. Enemy positions get my_monsters.Count added below
                // to become combined indices.
                num = 0;
                foreach (GameObject enemy in your_monsters)
                {
                    float speed = enemy.GetComponent<mon_status>().own_status["俊敏力"];
                    if (speed == speeds[i])
                    {
                        candidates.Add(num + my_monsters.Count);
                    }
                    num++;
                }
                // Drops every candidate that speed_lunk already contains, so each combined index
                // is placed exactly once.
                for(int j = 0; j < speed_lunk.Count;j++) {
                    if (candidates.IndexOf(speed_lunk[j])!=-1) {
                        candidates.RemoveAt(candidates.IndexOf(speed_lunk[j]));
                    }
                }
                // The while loop ends once every monster with this speed is placed, and the outer
                // loop moves on to the next lower value.
                if (candidates.Count < 1)
                {
                    looping = false; break;
                }
                else
                {
                    // The integer Random.Range excludes its upper bound, so r runs from 0 to
                    // candidates.Count-1 and each remaining tied monster is equally likely.
                    int r = Random.Range(0, candidates.Count);
                    speed_lunk.Add(candidates[r]);
                }
            }
        }
    }
    /// <summary>
    /// Advances the battle to the next actor. When speed_lunk is empty, it first runs the
    /// round-start work and schedules wait_command a second later. Otherwise it checks for a
    /// finished battle and calls look_choice at once. Update, through the wait_pro methods, and
    /// look_choice, for a stunned actor, both call it back.
    /// </summary>
    public void next_monster()
    {
        //なくなったらリストをもう一度作る
        if(speed_lunk.Count <= 0)
        {
            // The banner appears only on this round-start path, and its text color is forced to
            // opaque black.
            turn_text.SetActive(true);
            turn_text.GetComponent<Text>().color = new Color(0f, 0f, 0f, 1f);
            // FindGameObjectsWithTag returns only active objects. death_system calls
            // SetActive(false) on defeated monsters, so they drop out of both lists here.
            my_monsters = new List<GameObject>(GameObject.FindGameObjectsWithTag("my_monster"));
            your_monsters = new List<GameObject>(GameObject.FindGameObjectsWithTag("your_monster"));

            // Receives the combined index of every monster whose 体力 was lowered this round.
            // Duplicates and survivors can appear in it: death_checks skips repeats, and
            // death_system ignores monsters whose 体力 is still above zero.
            List<int> need_check = new List<int>();

            // keep_point is the index of mine in my_monsters, which is also its combined index for
            // need_check.
            int keep_point = 0;
            foreach (GameObject mine in my_monsters)
            {
                ////////特性処理始まり
                if (mine.GetComponent<mon_status>().special.Count > 0)
                {
                    //特性「老樹」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("老樹") != -1)
                    {
                        // Starts from 100, adds 50 for each allied トレント and subtracts 50 for each
                        // enemy トレント. The actor counts itself if it is a トレント. Example: itself and
                        // one more allied トレント against one enemy トレント give 100+50+50-50 = 150.
                        float keep_wood = 100f;
                        foreach (GameObject i in my_monsters)
                        {
                            // Compares the display name stored in monster_data.mons at the
                            // monster's mon_id, not a field on mon_status.
                            if (monster_data.mons[i.GetComponent<mon_status>().mon_id] == "トレント")
                            {
                                //味方にトレントがいれば、効力が+50される
                                keep_wood = keep_wood + 50f;
                            }
                        }
                        foreach (GameObject i in your_monsters)
                        {
                            if (monster_data.mons[i.GetComponent<mon_status>().mon_id] == "トレント")
                            {
                                //敵にトレントがいれば、効力が-50される
                                keep_wood = keep_wood - 50f;
                            }
                        }
                        // A multiplier of zero is skipped. Applying it would zero the stats and
                        // store value = 0, and the next rescale divides by value.
                        if (keep_wood != 0f)
                        {
                            log_Text.add_log("[自]特性「老樹」の効果が発動。");
                            // The keys are copied into a list first, so the status table is not
                            // written to while its own key collection is being enumerated.
                            List<string> keep_all = new List<string>();

                            foreach (string key in mine.GetComponent<mon_status>().own_status.Keys)
                            {
                                keep_all.Add(key);
                            }
                            for (int j = 0; j < keep_all.Count; j++)
                            {
                                // 属性 and 大きさ are left untouched. Every other key must also exist
                                // in max_status, since the same key is read there.
                                if (keep_all[j] != "属性" && keep_all[j] != "大きさ")
                                {
                                    // Removes the previous multiplier and applies the new one.
                                    // Example: value 100, keep_wood 150 and 攻撃力 20 give round(20 /
                                    // 100 × 150) = 30. The next round, with value 150 and
                                    // keep_wood still 150, gives round(30 / 150 × 150) = 30,
                                    // unchanged.
                                    mine.GetComponent<mon_status>().own_status[keep_all[j]] = Mathf.RoundToInt(mine.GetComponent<mon_status>().own_status[keep_all[j]] / mine.GetComponent<mon_status>().value * keep_wood);
                                    mine.GetComponent<mon_status>().max_status[keep_all[j]] = Mathf.RoundToInt(mine.GetComponent<mon_status>().max_status[keep_all[j]] / mine.GetComponent<mon_status>().value * keep_wood);
                                }
                            }
                            // value remembers the multiplier now applied, so later rounds scale
                            // relative to it instead of stacking.
                            mine.GetComponent<mon_status>().value = keep_wood;
                        }
                    }
                    //特性「恵みの雨」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("恵みの雨") != -1)
                    {
                        // Every monster on the actor's side gets one 体力, the actor included. The
                        // increase is not compared against max_status.
                        foreach (GameObject i in my_monsters)
                        {
                            i.GetComponent<mon_status>().own_status["体力"] = i.GetComponent<mon_status>().own_status["体力"] + 1;

                            //ダメージ表示を作り出す
                            Vector3 ps = camera.WorldToScreenPoint(i.transform.position);
                            // Popup pattern reused for every effect in this file: an instance of
                            // the damage prefab is created at the monster's screen position,
                            // parented to the canvas, given its number, then jittered.
                            var ds = Instantiate(damage, ps, transform.rotation);

                            // Parenting under the canvas is what makes the UI Text render, and its
                            // screen-space position is kept as set.
                            ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                            ds.GetComponent<Text>().text = "1";
                            // Green is used here for the heal and also for the 魔霧 and すでに亡き者
                            // losses. Popups that set no color keep the prefab's color.
                            ds.GetComponent<Text>().color = new Color(78f/255f, 255f/255f, 0f);

                            // A random shift of up to 20 pixels on each axis keeps popups that
                            // land on the same monster in one round from stacking exactly.
                            Vector3 dr = ds.GetComponent<RectTransform>().position;
                            dr.x = dr.x + Random.Range(-20f, 20f);
                            dr.y = dr.y + Random.Range(-20f, 20f);
                            ds.GetComponent<RectTransform>().position = dr;
                        }
                        log_Text.add_log("[自]特性「恵みの雨」の効果が発動。");
                    }
                    //特性「MP自動回復(小)」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("MP自動回復(小)") != -1)
                    {
                        // One 魔力量 for the holder alone, not compared against max_status.
                        mine.GetComponent<mon_status>().own_status["魔力量"] = mine.GetComponent<mon_status>().own_status["魔力量"] + 1;
                        log_Text.add_log("[自]特性「MP自動回復(小)」の効果が発動。");
                    }
                    //特性「戦の炎」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("戦の炎") != -1)
                    {
                        // keep_num tracks each enemy's position so that its combined index can be
                        // recorded for the knock-out check.
                        int keep_num = 0;
                        //相手が2体以上いても固有効果は発動する
                        foreach (GameObject i in your_monsters)
                        {
                            i.GetComponent<mon_status>().own_status["体力"] = i.GetComponent<mon_status>().own_status["体力"] - 1;

                            //ダメージ表示を作り出す
                            Vector3 ps = camera.WorldToScreenPoint(i.transform.position);
                            var ds = Instantiate(damage, ps, transform.rotation);

                            ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                            ds.GetComponent<Text>().text = "1";

                            Vector3 dr = ds.GetComponent<RectTransform>().position;
                            dr.x = dr.x + Random.Range(-20f, 20f);
                            dr.y = dr.y + Random.Range(-20f, 20f);
                            ds.GetComponent<RectTransform>().position = dr;

                            // Converts the enemy position to a combined index by adding
                            // my_monsters.Count.
                            need_check.Add(keep_num + my_monsters.Count);
                            keep_num++;
                        }
                        log_Text.add_log("[自]特性「戦の炎」の効果が発動。");
                    }
                    //特性「霧の地」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("霧の地") != -1)
                    {
                        //相手が2体以上いても固有効果は発動する
                        foreach (GameObject i in your_monsters)
                        {
                            // Recomputed from max_status each round, so the loss does not
                            // accumulate. The integer Random.Range(2, 6) yields 2 to 5, so 命中率 90
                            // becomes 85 to 88.
                            i.GetComponent<mon_status>().own_status["命中率"] = i.GetComponent<mon_status>().max_status["命中率"] - Random.Range(2, 6);
                        }
                        log_Text.add_log("[自]特性「霧の地」の効果が発動。");
                    }
                    //特性「炎の世界」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("炎の世界") != -1)
                    {
                        //相手が2体以上いても固有効果は発動する
                        foreach (GameObject i in my_monsters)
                        {
                            // Sets 水 to 0 on both sides. add_damage multiplies damage by
                            // own_attribute_status[attribute] / 100, so any 水 attack then deals 0.
                            i.GetComponent<mon_status>().own_attribute_status["水"] = 0;
                        }
                        foreach (GameObject i in your_monsters)
                        {
                            i.GetComponent<mon_status>().own_attribute_status["水"] = 0;
                        }
                        log_Text.add_log("[自]特性「炎の世界」の効果が発動。");
                    }
                    //特性「成長するもの」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("成長するもの") != -1)
                    {
                        // Unlike 老樹, every key is raised, 属性 and 大きさ included. The key list is
                        // copied because both tables are written during the loop.
                        foreach (string i in new List<string>(mine.GetComponent<mon_status>().own_status.Keys))
                        {
                            mine.GetComponent<mon_status>().own_status[i] = mine.GetComponent<mon_status>().own_status[i] + 1;
                            mine.GetComponent<mon_status>().max_status[i] = mine.GetComponent<mon_status>().max_status[i] + 1;
                        }
                        log_Text.add_log("[自]特性「成長するもの」の効果が発動。");
                    }
                    //特性「すでに亡き者」が含まれていたら
                    if (mine.GetComponent<mon_status>().special.IndexOf("すでに亡き者") != -1)
                    {
                        // The holder loses 15 体力 every round it keeps this 特性, which can knock it
                        // out.
                        mine.GetComponent<mon_status>().own_status["体力"] = mine.GetComponent<mon_status>().own_status["体力"] - 15;
                        // The log names 鎧の騎士 whatever monster holds the 特性.
                        log_Text.add_log("[自]特性「すでに亡き者」の効果が発動。\n" + "[自]鎧の騎士に" + 15 + "ダメージ");

                        //ダメージ表示を作り出す
                        Vector3 ps = camera.WorldToScreenPoint(mine.transform.position);
                        var ds = Instantiate(damage, ps, transform.rotation);

                        ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                        ds.GetComponent<Text>().color = new Color(78f/255f, 255f/255f, 0f);
                        ds.GetComponent<Text>().text = "15";

                        Vector3 dr = ds.GetComponent<RectTransform>().position;
                        dr.x = dr.x + Random.Range(-20f, 20f);
                        dr.y = dr.y + Random.Range(-20f, 20f);
                        ds.GetComponent<RectTransform>().position = dr;

                        // keep_point is this monster's combined index, so its own 体力 loss is
                        // checked after both loops.
                        need_check.Add(keep_point);
                    }
                }
                //////////特性処理終了

                ////////状態異常処理始まり
                if (mine.GetComponent<mon_status>().own_condition.Count > 0)
                {
                    // Collects the positions of conditions whose count reaches zero. They are
                    // removed after the loop so that positions stay valid while iterating.
                    List<int> DestroyCheck = new List<int>();
                    // own_condition, own_condi_count and condi_objs are parallel lists, and
                    // position i means the same condition in all three.
                    for (int i = 0; i < mine.GetComponent<mon_status>().own_condition.Count; i++)
                    {
                        //魔霧の効果は敵味方関係ない
                        if (mine.GetComponent<mon_status>().own_condition[i] == "魔霧")
                        {
                            mine.GetComponent<mon_status>().own_status["体力"] = mine.GetComponent<mon_status>().own_status["体力"] - 1;
                            log_Text.add_log("[自]" + monster_data.mons[mine.GetComponent<mon_status>().mon_id] + "に魔霧の効果発動。");

                            //ダメージ表示を作り出す
                            Vector3 ps = camera.WorldToScreenPoint(mine.transform.position);
                            var ds = Instantiate(damage, ps, transform.rotation);

                            ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                            ds.GetComponent<Text>().color = new Color(78f/255f, 255f/255f, 0f);
                            ds.GetComponent<Text>().text = "1";

                            Vector3 dr = ds.GetComponent<RectTransform>().position;
                            dr.x = dr.x + Random.Range(-20f, 20f);
                            dr.y = dr.y + Random.Range(-20f, 20f);
                            ds.GetComponent<RectTransform>().position = dr;

                            need_check.Add(keep_point);
                        }
                        // Every condition counts down once per round, including ノック, which
                        // look_choice checks to skip a turn.
                        mine.GetComponent<mon_status>().own_condi_count[i] -= 1;
                        if (mine.GetComponent<mon_status>().own_condi_count[i] <= 0)
                        {
                            DestroyCheck.Add(i);
                        }
                    }
                    // DestroyCheck was filled in ascending order. Reversing it removes higher
                    // positions first, so lower positions stay valid in all three lists.
                    DestroyCheck.Reverse();
                    foreach (int i in DestroyCheck)
                    {
                        mine.GetComponent<mon_status>().own_condition.RemoveAt(i);
                        mine.GetComponent<mon_status>().own_condi_count.RemoveAt(i);
                        Destroy(mine.GetComponent<mon_status>().condi_objs[i]);
                        mine.GetComponent<mon_status>().condi_objs.RemoveAt(i);
                    }
                }
                //////////状態異常処理終了

                keep_point++;
            }

            // Reset so that keep_point now counts positions in your_monsters. Combined indices for
            // this side add my_monsters.Count.
            keep_point = 0;
            // Mirrors the loop above with the sides swapped. Effects aimed at the opponent now hit
            // my_monsters, whose positions are already combined indices.
            foreach (GameObject enemy in your_monsters)
            {
                ////////特性処理始まり
                if (enemy.GetComponent<mon_status>().special.Count > 0)
                {
                    //特性「老樹」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("老樹") != -1)
                    {
                        // The signs are reversed relative to the first loop: a トレント in my_monsters
                        // counts against an enemy holder.
                        float keep_wood = 100f;
                        foreach (GameObject i in my_monsters)
                        {
                            if (monster_data.mons[i.GetComponent<mon_status>().mon_id] == "トレント")
                            {
                                //敵にトレントがいれば、効力が-50される
                                keep_wood = keep_wood - 50f;
                            }
                        }
                        foreach (GameObject i in your_monsters)
                        {
                            if (monster_data.mons[i.GetComponent<mon_status>().mon_id] == "トレント")
                            {
                                //味方にトレントがいれば、効力が+50される
                                keep_wood = keep_wood + 50f;
                            }
                        }
                        // Same zero guard as for my side, because value is divided by on the next
                        // rescale.
                        if (keep_wood != 0f)
                        {
                            log_Text.add_log("[敵]特性「老樹」の効果が発動。");
                            List<string> keep_all = new List<string>();

                            foreach (string key in enemy.GetComponent<mon_status>().own_status.Keys)
                            {
                                keep_all.Add(key);
                            }
                            for (int j = 0; j < keep_all.Count; j++)
                            {
                                if (keep_all[j] != "属性" && keep_all[j] != "大きさ")
                                {
                                    enemy.GetComponent<mon_status>().own_status[keep_all[j]] = Mathf.RoundToInt(enemy.GetComponent<mon_status>().own_status[keep_all[j]] / enemy.GetComponent<mon_status>().value * keep_wood);
                                    enemy.GetComponent<mon_status>().max_status[keep_all[j]] = Mathf.RoundToInt(enemy.GetComponent<mon_status>().max_status[keep_all[j]] / enemy.GetComponent<mon_status>().value * keep_wood);
                                }
                            }
                            enemy.GetComponent<mon_status>().value = keep_wood;
                        }
                    }
                    //特性「恵みの雨」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("恵みの雨") != -1)
                    {
                        // Heals the enemy side, the holder included, without a cap.
                        foreach (GameObject i in your_monsters)
                        {
                            i.GetComponent<mon_status>().own_status["体力"] = i.GetComponent<mon_status>().own_status["体力"] + 1;

                            //ダメージ表示を作り出す
                            Vector3 ps = camera.WorldToScreenPoint(i.transform.position);
                            var ds = Instantiate(damage, ps, transform.rotation);

                            ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                            ds.GetComponent<Text>().text = "1";
                            ds.GetComponent<Text>().color = new Color(78f/255f, 255f/255f, 0f);

                            Vector3 dr = ds.GetComponent<RectTransform>().position;
                            dr.x = dr.x + Random.Range(-20f, 20f);
                            dr.y = dr.y + Random.Range(-20f, 20f);
                            ds.GetComponent<RectTransform>().position = dr;
                        }
                        log_Text.add_log("[敵]特性「恵みの雨」の効果が発動。");
                    }
                    //特性「MP自動回復(小)」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("MP自動回復(小)") != -1)
                    {
                        enemy.GetComponent<mon_status>().own_status["魔力量"] = enemy.GetComponent<mon_status>().own_status["魔力量"] + 1;
                        log_Text.add_log("[敵]特性「MP自動回復(小)」の効果が発動。");
                    }
                    //特性「戦の炎」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("戦の炎") != -1)
                    {
                        // keep_num is a position in my_monsters and needs no offset.
                        int keep_num = 0;
                        //相手が2体以上いても固有効果は発動する
                        foreach (GameObject i in my_monsters)
                        {
                            i.GetComponent<mon_status>().own_status["体力"] = i.GetComponent<mon_status>().own_status["体力"] - 1;

                            //ダメージ表示を作り出す
                            Vector3 ps = camera.WorldToScreenPoint(i.transform.position);
                            var ds = Instantiate(damage, ps, transform.rotation);

                            ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                            ds.GetComponent<Text>().text = "1";

                            Vector3 dr = ds.GetComponent<RectTransform>().position;
                            dr.x = dr.x + Random.Range(-20f, 20f);
                            dr.y = dr.y + Random.Range(-20f, 20f);
                            ds.GetComponent<RectTransform>().position = dr;

                            // My-side combined index, equal to the position itself.
                            need_check.Add(keep_num);
                            keep_num++;
                        }
                        log_Text.add_log("[敵]特性「戦の炎」の効果が発動。");
                    }
                    //特性「霧の地」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("霧の地") != -1)
                    {
                        //相手が2体以上いても固有効果は発動する
                        foreach (GameObject i in my_monsters)
                        {
                            // Lowers 命中率 on my side, recomputed from max_status.
                            i.GetComponent<mon_status>().own_status["命中率"] = i.GetComponent<mon_status>().max_status["命中率"] - Random.Range(2, 6);
                        }
                        log_Text.add_log("[敵]特性「霧の地」の効果が発動。");
                    }
                    //特性「炎の世界」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("炎の世界") != -1)
                    {
                        //相手が2体以上いても固有効果は発動する
                        foreach (GameObject i in my_monsters)
                        {
                            i.GetComponent<mon_status>().own_attribute_status["水"] = 0;
                        }
                        foreach (GameObject i in your_monsters)
                        {
                            i.GetComponent<mon_status>().own_attribute_status["水"] = 0;
                        }
                        log_Text.add_log("[敵]特性「炎の世界」の効果が発動。");
                    }
                    //特性「成長するもの」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("成長するもの") != -1)
                    {
                        // Same full-key growth as for my side, applied to the enemy holder.
                        foreach (string i in new List<string>(enemy.GetComponent<mon_status>().own_status.Keys))
                        {
                            enemy.GetComponent<mon_status>().own_status[i] = enemy.GetComponent<mon_status>().own_status[i] + 1;
                            enemy.GetComponent<mon_status>().max_status[i] = enemy.GetComponent<mon_status>().max_status[i] + 1;
                        }
                        log_Text.add_log("[敵]特性「成長するもの」の効果が発動。");
                    }
                    //特性「すでに亡き者」が含まれていたら
                    if (enemy.GetComponent<mon_status>().special.IndexOf("すでに亡き者") != -1)
                    {
                        // Same 15-point loss, applied to the enemy holder.
                        enemy.GetComponent<mon_status>().own_status["体力"] = enemy.GetComponent<mon_status>().own_status["体力"] - 15;
                        log_Text.add_log("[敵]特性「すでに亡き者」の効果が発動。\n" + "[敵]鎧の騎士に" + 15 + "ダメージ");

                        //ダメージ表示を作り出す
                        Vector3 ps = camera.WorldToScreenPoint(enemy.transform.position);
                        var ds = Instantiate(damage, ps, transform.rotation);

                        ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                        ds.GetComponent<Text>().color = new Color(78f/255f, 255f/255f, 0f);
                        ds.GetComponent<Text>().text = "15";

                        Vector3 dr = ds.GetComponent<RectTransform>().position;
                        dr.x += Random.Range(-20f, 20f);
                        dr.y += Random.Range(-20f, 20f);
                        ds.GetComponent<RectTransform>().position = dr;

                        // Enemy position plus my_monsters.Count gives the combined index.
                        need_check.Add(keep_point + my_monsters.Count);
                    }
                }
                ////////特性処理終了

                //////////状態異常処理始まり
                if (enemy.GetComponent<mon_status>().own_condition.Count > 0)
                {
                    // Same expiry bookkeeping as for my side, over the enemy's parallel condition
                    // lists.
                    List<int> DestroyCheck = new List<int>();
                    for (int i = 0; i < enemy.GetComponent<mon_status>().own_condition.Count; i++)
                    {
                        //魔霧の効果は敵味方関係ない
                        if (enemy.GetComponent<mon_status>().own_condition[i] == "魔霧")
                        {
                            enemy.GetComponent<mon_status>().own_status["体力"] = enemy.GetComponent<mon_status>().own_status["体力"] - 1;
                            log_Text.add_log("[敵]" + monster_data.mons[enemy.GetComponent<mon_status>().mon_id] + "に魔霧の効果発動。");

                            //ダメージ表示を作り出す
                            Vector3 ps = camera.WorldToScreenPoint(enemy.transform.position);
                            var ds = Instantiate(damage, ps, transform.rotation);

                            ds.GetComponent<RectTransform>().SetParent(canvas.transform);

                            ds.GetComponent<Text>().color = new Color(78f/255f, 255f/255f, 0f);
                            ds.GetComponent<Text>().text = "1";

                            Vector3 dr = ds.GetComponent<RectTransform>().position;
                            dr.x = dr.x + Random.Range(-20f, 20f);
                            dr.y = dr.y + Random.Range(-20f, 20f);
                            ds.GetComponent<RectTransform>().position = dr;

                            // Enemy combined index for the 魔霧 loss.
                            need_check.Add(keep_point + my_monsters.Count);
                        }
                        enemy.GetComponent<mon_status>().own_condi_count[i] -= 1;
                        if (enemy.GetComponent<mon_status>().own_condi_count[i] <= 0)
                        {
                            DestroyCheck.Add(i);
                        }
                    }
                    // Highest position first, so the three parallel lists stay aligned.
                    DestroyCheck.Reverse();
                    foreach (int i in DestroyCheck)
                    {
                        enemy.GetComponent<mon_status>().own_condition.RemoveAt(i);
                        enemy.GetComponent<mon_status>().own_condi_count.RemoveAt(i);
                        Destroy(enemy.GetComponent<mon_status>().condi_objs[i]);
                        enemy.GetComponent<mon_status>().condi_objs.RemoveAt(i);
                    }
                }
                //////////状態異常処理終了

                keep_point++;
            }
            //倒した情報があれば、特性処理を行わなかったモンスターまで倒されてしまうので、倒した後処理を後からする
            death_checks(need_check);
            // If both sides are empty, both blocks run and the second assignment leaves winner set
            // to my_name.
            if (my_monsters.Count <= 0)
            {
                monster_data.winner = monster_data.your_name;
                SceneManager.LoadScene("FinishScene");
                SceneManager.UnloadSceneAsync("BattleScene");
            }
            // The enemy side being empty gives the win to my_name.
            if (your_monsters.Count <= 0)
            {
                monster_data.winner = monster_data.my_name;
                SceneManager.LoadScene("FinishScene");
                SceneManager.UnloadSceneAsync("BattleScene");
            }

            // wait_command runs one second later. It builds the new order and starts the first
            // actor's turn.
            Invoke("wait_command", 1f);
        }
        else
        {
            // Checked again on every mid-round step, because an attack or skill during the
            // previous action may have removed the last monster of a side.
            if (my_monsters.Count <= 0)
            {
                monster_data.winner = monster_data.your_name;
                SceneManager.LoadScene("FinishScene");
                SceneManager.UnloadSceneAsync("BattleScene");
            }
            if (your_monsters.Count <= 0)
            {
                monster_data.winner = monster_data.my_name;
                SceneManager.LoadScene("FinishScene");
                SceneManager.UnloadSceneAsync("BattleScene");
            }

            // Starts the turn of the monster at the front of speed_lunk.
            look_choice();
        }
    }
    /// <summary>
    /// Polls the keyboard each frame for two modes: attack targeting (attack_selecting) and status
    /// viewing (detail_selecting). Enemy targeting also runs here, on the first frame after
    /// look_choice arms it.
    /// </summary>
    void Update()
    {
        // Set by look_choice for an enemy's basic attack, and presumably by the command window for
        // the player. It is cleared as soon as an attack is committed or cancelled.
        if (attack_selecting)
        {
            //攻撃可能のためcommand選択を邪魔
            select_window.SetActive(false);

            // The player picks the enemy target, and target is used as a position in
            // your_monsters.
            if (attack_side == "me")
            {
                //一応クールタイムを経過させる
                if(from_cool_time > 0f)
                {
                    // The cooldown decreases by elapsed seconds, but only while one of these modes
                    // is active.
                    from_cool_time = from_cool_time - 1f * Time.deltaTime;
                }

                // target stays between 0 and your_monsters.Count-1. The old target's highlight is
                // cleared before it moves.
                if (Input.GetKeyDown(KeyCode.RightArrow) && target < your_monsters.Count - 1)
                {
                    your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate2;
                    target = target + 1;
                }
                if (Input.GetKeyDown(KeyCode.LeftArrow) && target > 0)
                {
                    your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate2;
                    target = target - 1;
                }
                // Reapplied every frame, so the current target stays highlighted after each move.
                your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate;

                // Return needs the 0.3-second cooldown to have run out. A confirm then sets it
                // again.
                if (Input.GetKeyDown(KeyCode.Return) && from_cool_time<=0)
                {
                    from_cool_time = 0.3f;
                    attack_selecting = false;
                    // For the player side, keep_now_speed is the attacker's position in
                    // my_monsters.
                    mon_status status = my_monsters[keep_now_speed].GetComponent<mon_status>();
                    // move_point is the attacker-to-target offset in world x and y. Together with
                    // the reset fields below, it hands the lunge to mon_status.
                    status.move_point.x = your_monsters[target].transform.position.x - my_monsters[keep_now_speed].transform.position.x;
                    status.move_point.y = your_monsters[target].transform.position.y - my_monsters[keep_now_speed].transform.position.y;
                    status.keep_moved = new List<Vector3>();
                    status.moving = true;
                    status.tims = 0f;
                    log_Text.add_log(monster_data.mons[status.mon_id] + "の攻撃!");

                    skill_name.SetActive(true);
                    skill_name.GetComponent<SN_show>().Reset_this_obj();
                    skill_name.GetComponentInChildren<Text>().text = "攻撃";

                    // The damage is applied one second later in wait_pro_my_att.
                    Invoke("wait_pro_my_att", 1f);
                }
                //キャンセル
                if (Input.GetKeyDown(KeyCode.Escape) && from_cool_time <= 0)
                {
                    // Escape returns to the command window without using the turn. speed_lunk was
                    // already advanced in look_choice, so keep_now_speed still names the actor.
                    from_cool_time = 0.3f;
                    attack_selecting = false;
                    select_window.SetActive(true);
                    select_window.GetComponent<select_command>().selecting = true;
                    // Clears the highlight, since no later frame reapplies it once
                    // attack_selecting is false.
                    your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate2;
                }
            }

            // The enemy target is chosen without input in one frame, and attack_selecting is
            // cleared below, so this runs once per enemy attack.
            if (attack_side == "enemy")
            {
                List<float> occupancy = new List<float>();

                // Weights favor weakened targets: (100 / 体力)^2.3. 体力 50 gives about 4.92 and 100
                // gives 1, so among these two the 50-HP monster is hit about 83% of the time.
                foreach (GameObject i in my_monsters)
                {
                    float weight = 100f;
                    // Every target is expected to have positive 体力, because the weight divides by
                    // it.
                    weight = weight / i.GetComponent<mon_status>().own_status["体力"];
                    occupancy.Add(Mathf.Pow(weight, 2.3f));
                }

                // total is the sum of all weights and the upper end of the draw.
                float total = 0f;
                
                foreach (float weight in occupancy)
                {
                    total = total + weight;
                }

                // The float Random.Range can return its upper bound. A draw equal to total passes
                // every slot, and the loop then draws again instead of picking a default.
                bool looping = true;
                int keep_target = 0;
                while (looping)
                {
                    float draw = Random.Range(0f, total);

                    keep_target = 0;

                    // Roulette walk: the draw is reduced by each weight until it falls inside one.
                    // Example: weights [4.92, 1] with draw 5.2 give 5.2 - 4.92 = 0.28, which is
                    // below 1, so target 1.
                    for (int i = 0; i < occupancy.Count; i++)
                    {
                        if (draw < occupancy[i])
                        {
                            keep_target = i;
                            looping = false;
                            break;
                        }
                        else
                        {
                            draw = draw - occupancy[i];
                            if (i + 1 == occupancy.Count)
                            {
                                looping = true;
                                break;
                            }
                        }
                    }
                }
                // target becomes a position in my_monsters, as read by wait_pro_your_att.
                target = keep_target;
                attack_selecting = false;
                // The enemy actor's combined index minus my_monsters.Count is its position in
                // your_monsters.
                mon_status status = your_monsters[keep_now_speed-my_monsters.Count].GetComponent<mon_status>();
                status.move_point.x = my_monsters[target].transform.position.x - your_monsters[keep_now_speed - my_monsters.Count].transform.position.x;
                status.move_point.y = my_monsters[target].transform.position.y - your_monsters[keep_now_speed - my_monsters.Count].transform.position.y;
                status.keep_moved = new List<Vector3>();
                status.moving = true;
                status.tims = 0f;
                log_Text.add_log(monster_data.mons[status.mon_id] + "の攻撃!");

                skill_name.SetActive(true);
                skill_name.GetComponent<SN_show>().Reset_this_obj();
                skill_name.GetComponentInChildren<Text>().text = "攻撃";

                // Damage follows one second later in wait_pro_your_att.
                Invoke("wait_pro_your_att", 1f);
            }
        }


        //////////敵味方のステータス説明
        if (detail_selecting)
        {
            //攻撃可能のためcommand選択を邪魔
            select_window.SetActive(false);

            // In this mode, target uses a different numbering from combined indices: enemies come
            // first at 0 to your_monsters.Count-1, and my monsters follow from
            // your_monsters.Count.
            if (from_cool_time > 0)
            {
                from_cool_time = from_cool_time - 1f * Time.deltaTime;
            }
            // From the last enemy, target steps to your_monsters.Count, the first of my monsters.
            // The inner check stops it at the last of my monsters.
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if (target < your_monsters.Count)
                {
                    your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate2;
                    target = target + 1;
                }
                else
                {
                    // The upper bound is the total count minus one, the last of my monsters.
                    if (target < your_monsters.Count + my_monsters.Count - 1)
                    {
                        my_monsters[target - your_monsters.Count].GetComponentInChildren<SpriteRenderer>().material = mate2;
                        target = target + 1;
                    }
                }
            }
            // Stepping left from your_monsters.Count clears my_monsters[0] and lands on the last
            // enemy.
            if (Input.GetKeyDown(KeyCode.LeftArrow) && target > 0)
            {
                if (target < your_monsters.Count)
                {
                    your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate2;
                    target = target - 1;
                }
                else
                {
                    my_monsters[target - your_monsters.Count].GetComponentInChildren<SpriteRenderer>().material = mate2;
                    target = target - 1;
                }
            }
            // Highlights whichever list target currently falls in.
            if (target < your_monsters.Count)
            {
                your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate;
            }
            else
            {
                my_monsters[target - your_monsters.Count].GetComponentInChildren<SpriteRenderer>().material = mate;
            }

            // Confirming hands this component to special_detail.mon_special with target still set,
            // then clears the highlight.
            if (Input.GetKeyDown(KeyCode.Return) && from_cool_time <= 0)
            {
                from_cool_time = 0.3f;
                detail_selecting = false;
                // Called before the highlight is cleared, so target still indexes the viewed
                // monster.
                detail_leader.GetComponent<special_detail>().mon_special(this);

                if (target < your_monsters.Count)
                {
                    your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate2;
                }
                else
                {
                    my_monsters[target - your_monsters.Count].GetComponentInChildren<SpriteRenderer>().material = mate2;
                }
            }
            //キャンセル
            if (Input.GetKeyDown(KeyCode.Escape) && from_cool_time<=0)
            {
                // Cancelling reopens the command window and clears the highlight from whichever
                // list target is in.
                from_cool_time = 0.3f;
                detail_selecting = false;
                select_window.SetActive(true);
                select_window.GetComponent<select_command>().selecting = true;

                if (target < your_monsters.Count)
                {
                    your_monsters[target].GetComponentInChildren<SpriteRenderer>().material = mate2;
                }
                else
                {
                    my_monsters[target - your_monsters.Count].GetComponentInChildren<SpriteRenderer>().material = mate2;
                }
            }
        }
    }
    /// <summary>
    /// Round-start continuation scheduled by next_monster. The order must be built before
    /// look_choice reads speed_lunk[0].
    /// </summary>
    public void wait_command()
    {
        make_speed_lunk();
        look_choice();
    }
    /// <summary>
    /// Starts the turn of the combined index at the front of speed_lunk, which must be non-empty.
    /// An enemy actor gets a weighted random choice among a basic attack, its skills and its
    /// stocked items. A player actor gets the command window. A stunned actor is logged and
    /// skipped. The front entry is then consumed.
    /// </summary>
    public void look_choice()
    {
        // conti marks a turn lost to ノック, so that next_monster is called at once instead of
        // waiting for input or a scheduled call.
        bool conti = false;
        // Indices at or above my_monsters.Count belong to the enemy side.
        if (speed_lunk[0] >= my_monsters.Count)
        {
            // A ノック condition costs the whole turn. The condition is not removed here and expires
            // through its count in next_monster.
            if(your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_condition.IndexOf("ノック") >= 0)
            {
                log_Text.add_log(monster_data.mons[your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().mon_id] + "は行動できない。");
                conti = true;
            }
            else
            {
                //command選択を消去
                select_window.SetActive(false);

                // Update later reads this to choose which attacker and target lists to use.
                attack_side = "enemy";

                List<float> keep_rate = new List<float>();

                float all = 0f;
                // The extra 10 in all has no slot of its own. A draw landing beyond every slot
                // falls back to choice 0, so a basic attack effectively weighs 攻撃力 + 10.
                all = all + 10f;

                // These fields hold the actor's 攻撃力, 知力 and 神聖力. heal_important is read by
                // use_choice_system as a bonus when a heal would fill a wound completely.
                att_important = 0f;
                att_important = att_important + your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"];
                magic_important = 0f;
                magic_important = magic_important + your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"];
                heal_important = 0f;
                heal_important = heal_important + your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"];

                // Slot 0 is the basic attack, weighted by 攻撃力.
                keep_rate.Add(att_important);

                // use_choice_system raises one_mp and appends to mpal_num while the slots are
                // evaluated, so both are reset for each decision.
                one_mp = 0;
                mpal_num.Clear();
                
                // Skill i fills slot i+1. Skill ids come from monster_data.mon_skillnums for the
                // actor's id in ene_mons, and their tables come from skill_need at the id's
                // position in skills.
                for (int i=0; i<monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count] ].Count;i++)
                {
                    // The skill's slot index i is passed so that an MP-recovery skill can record
                    // where its weight sits.
                    keep_rate.Add(use_choice_system(monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])],i));
                    // HP cost handling. The cost is read with a float cast, so it must be stored
                    // as a boxed float, and an int would fail the cast.
                    if (((Hashtable)monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["uses"]).ContainsKey("hp"))
                    {
                        if((float)((Hashtable)monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["uses"])["hp"] > 0f)
                        {
                            if ((float)((Hashtable)monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["uses"])["hp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"])
                            {
                                // A cost above current 体力 divides by 体力 × 0.7. Example: cost 60
                                // and 体力 50 divide the weight by 35.
                                keep_rate[keep_rate.Count - 1] = keep_rate[keep_rate.Count - 1] / (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"] * 0.7f);
                            }
                            else
                            {

                                // An affordable cost divides by cost² / 体力. Example: cost 10 and
                                // 体力 50 divide by 10 × 10 / 50 = 2, and cost 25 divides by 12.5.
                                keep_rate[keep_rate.Count - 1] = keep_rate[keep_rate.Count - 1] / ((float)((Hashtable)monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["uses"])["hp"] * ((float)((Hashtable)monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["uses"])["hp"] / (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"])));
                            }
                        }
                        // Skills flagged hp_need get a further ×0.1 when the cost exceeds current
                        // 体力.
                        if ((float)((Hashtable)monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["uses"])["hp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"] && ((Hashtable)monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["uses"]).ContainsKey("hp_need"))
                        {
                            // Example: after the ÷35 above, a weight of 70 becomes 2, then 0.2.
                            keep_rate[keep_rate.Count - 1] *= 0.1f;
                        }
                    }
                    // GC names a condition the skill inflicts, which adds a bonus to its weight.
                    if (monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])].ContainsKey("GC"))
                    {
                        switch (monster_data.skill_need[monster_data.skills.IndexOf(monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]][i])]["GC"])
                        {
                            case "魔霧":
                                // 魔霧 adds 0.5 for each of my monsters, for example +1.5 against
                                // three.
                                keep_rate[keep_rate.Count - 1] += 0.5f * my_monsters.Count;
                                break;
                            case "ノック":
                                // ノック scales the weight by 1.3, for example 20 becomes 26.
                                keep_rate[keep_rate.Count - 1] *= 1.3f;
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Item i fills slot 1 + skill count + i.
                for (int i = 0; i < monster_data.ene_items.Count; i++)
                {
                    // Items out of stock keep a zero slot, so slot positions still match item
                    // positions.
                    if (monster_data.ene_items_count[i] > 0)
                    {
                        keep_rate.Add(use_choice_system(monster_data.item_need[monster_data.ene_items[i]], i));
                    }
                    else
                    {
                        keep_rate.Add(0f);
                    }
                }

                // Skills recorded in mpal_num (MP-recovery skills used at 0 MP) are scaled by
                // one_mp; a skill's slot is one past its index, after the attack slot. Recovering
                // MP therefore becomes more attractive the more value the actor's unaffordable
                // skills would give.
                for (int i = 0; i < mpal_num.Count; i++)
                {
                    keep_rate[mpal_num[i] + 1] *= one_mp;
                }

                // Adds every slot weight onto the base 10.
                for (int i = 0; i < keep_rate.Count; i++)
                {
                    Debug.Log(string.Format("それぞれ{0}", keep_rate[i]));
                    all = all + keep_rate[i];
                }


                // The float Random.Range can return all itself, which lands in the fallback below.
                float draw = Random.Range(0f, all);
                int choice = 0;

                // Roulette walk over the slots. Example: slots [20, 30] with all = 60 and a draw
                // of 55 give 55-20 = 35, then 35-30 = 5, so the draw passes both slots and choice
                // stays 0.
                for (int i = 0; i < keep_rate.Count; i++)
                {
                    if (draw < keep_rate[i])
                    {
                        choice = i;
                       break;
                    }
                    else
                    {
                        draw = draw - keep_rate[i];
                        if (i + 1 == keep_rate.Count)
                        {
                            // A draw past every slot falls back to the basic attack.
                            choice = 0;
                        }
                    }
                }

                //攻撃を選択
                if (choice == 0)
                {
                    // Update chooses the target on a following frame, since attack_side is enemy.
                    attack_selecting = true;
                }
                else if (choice <= monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]].Count)
                {
                    // Skill slots run from 1 to the skill count, and use_skill takes the
                    // zero-based skill position.
                    if (monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]].Count > 0)
                    {
                        // Set here as well as at the end, so it already names the acting enemy
                        // when use_skill runs.
                        keep_now_speed = speed_lunk[0];
                        skill_System.use_skill(choice - 1, "skill");
                    }
                    else
                    {
                        attack_selecting = true;
                    }
                }
                else
                {
                    keep_now_speed = speed_lunk[0];
                    // Subtracting 1 and the skill count turns the slot back into an item position.
                    // Example: with 3 skills, slot 5 is item 1.
                    skill_System.use_skill(choice - 1 - monster_data.mon_skillnums[monster_data.ene_mons[speed_lunk[0] - my_monsters.Count]].Count, "item");
                }
            }
        }
        else
        {
            // A player monster's index is its position in my_monsters.
            if (my_monsters[speed_lunk[0]].GetComponent<mon_status>().own_condition.IndexOf("ノック") >= 0)
            {
                log_Text.add_log(monster_data.mons[my_monsters[speed_lunk[0]].GetComponent<mon_status>().mon_id] + "は行動できない。");
                conti = true;
            }
            else
            {
                // The player chooses through the command window. Nothing else happens in this
                // method until it or Update drives the turn on.
                select_window.SetActive(true);
                select_window.GetComponent<select_command>().selecting = true;

                attack_side = "me";

                // my_mons runs in parallel with my_monsters, which is why death_system removes
                // from both at the same position.
                select_name.GetComponent<Text>().text = monster_data.mons[monster_data.my_mons[speed_lunk[0]]];
            }
        }

        // Set for every branch, including a lost turn, before the front entry is removed.
        keep_now_speed = speed_lunk[0];
        speed_lunk.RemoveAt(0);
        if (conti)
        {
            // A lost turn moves straight on to the next actor, or to a new round if the order is
            // now empty.
            next_monster();
        }


    }
    /// <summary>
    /// Scores a skill for the enemy actor: ((at × xX) − actor 攻撃力) / xY × xX^1.75. at × xX is the
    /// skill's strength, 攻撃力 is subtracted so a plain attack scores zero, and xY rewards a low MP
    /// share. Example: at 20, xX 1.5, cost 5 of 10 MP give xY = 0.5^1.5 ≈ 0.354 and (30 − 20) /
    /// 0.354 × 1.5^1.75 ≈ 57.5. full_mp is the actor's current 魔力量, and the result drops below zero
    /// when at × xX is less than 攻撃力.
    /// </summary>
    float skill_lunk(float use_mp,float full_mp,float at,float xX)
    {
        //乗算係数
        float xY = Mathf.Pow(use_mp / full_mp, 15f / full_mp);

        //使用MPが0以下の時
        if (use_mp <= 0 && full_mp > 0)
        {
            //MPを減らすよう促さる機能
            use_mp = 0.8f;
            // Without this substitution a zero cost gives xY = 0 and the return divides by zero.
            // With 10 MP, xY becomes 0.08^1.5 ≈ 0.023, which strongly favors costless skills.
            xY = Mathf.Pow(use_mp / full_mp, 15f / full_mp);
        }

        // With no MP at all, the exponent 15 / full_mp cannot be used, so a fixed 0.25 stands in
        // for xY.
        if (full_mp <= 0)
        {
            //MPが存在しない場合
            xY = 0.25f;
        }


        // The actor is read from speed_lunk[0], so this is valid only inside look_choice before
        // the front entry is removed. sqrt(xX) × sqrt(sqrt(xX)) equals xX^0.75.
        return ((at * xX) - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"]) / xY * xX * Mathf.Sqrt(xX) * Mathf.Sqrt(Mathf.Sqrt(xX));

    }
    /// <summary>
    /// Returns the roulette weight of one skill or item table for the enemy about to act. A table
    /// whose MP cost exceeds the actor's current 魔力量 returns 0 and records its value-per-MP in
    /// one_mp. An MP-recovery table used at 0 MP records num in mpal_num so look_choice can scale
    /// it. Unknown types weigh a flat 10.
    /// </summary>
    public float use_choice_system(Hashtable check, int num)
    {

        // type selects how value is interpreted. Values are read with float casts, so tables must
        // hold boxed floats.
        switch (check["type"])
        {
            // Single-target heal, scored by the largest useful heal on any wounded ally of the
            // actor.
            case "heal":

                float heal_check = 0f;
                foreach (GameObject i in your_monsters)
                {
                    // Allies with すでに亡き者 and allies at full 体力 are skipped.
                    if (i.GetComponent<mon_status>().special.IndexOf("すでに亡き者") < 0 && i.GetComponent<mon_status>().own_status["体力"] < i.GetComponent<mon_status>().max_status["体力"])
                    {
                        // With val_cha the heal is the fixed value. Without it, the value is
                        // multiplied by the actor's 神聖力.
                        if (check.ContainsKey("val_cha"))
                        {
                            // A heal smaller than the wound counts in full.
                            if ((float)(check["value"]) < ( i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"]))
                            {
                                if (heal_check < (((float)check["value"])))
                                {
                                    heal_check = ((float)check["value"]);
                                }
                            }
                            else
                            {
                                // A heal that would fill the wound counts as the wound plus
                                // heal_important. Example: value 10 against a 6-point wound with
                                // 神聖力 4 counts as 10.
                                if (heal_check < (i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"] + heal_important))
                                {
                                    heal_check = (i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"] + heal_important);
                                }
                            }
                        }
                        else
                        {
                            // Example: value 2 and 神聖力 5 give a 10-point heal, which counts in
                            // full against a wound of 12.
                            if ((float)(check["value"]) * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"] < (i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"]))
                            {
                                if (heal_check < ((float)check["value"] * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"]))
                                {
                                    heal_check = ((float)check["value"] * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"]);
                                }
                            }
                            else
                            {
                                if (heal_check < ((float)i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"]) + heal_important)
                                {
                                    heal_check = ((float)i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"] + heal_important);
                                }
                            }
                        }
                    }
                }
                // No wounded eligible ally, so the heal is not chosen.
                if (heal_check == 0)
                {
                    return 0f;
                }

                // heal, heal_all, heal_own, up and down tables must carry uses["mp"], since it is
                // read without a ContainsKey check.
                if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                {
                    //* one_mp の値返すことでmpの減少を抑え込もうとする
                    if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], heal_check * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                    {
                        // one_mp keeps the largest weight-per-MP among unaffordable tables.
                        // Example: a score of 40 at cost 8 makes one_mp 5 unless a larger rate was
                        // already seen.
                        one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], heal_check * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"];
                    }
                    return 0f;
                }
                else
                {
                    // The heal is doubled and passed as at with xX 1, so it competes with 攻撃力
                    // directly.
                    return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], heal_check * 2f, 1f);
                }
            // Heal-all weight sums each eligible ally's capped heal. There is no heal_important
            // bonus here.
            case "heal_all":
                // Counts wounded eligible allies. With none, the weight is 0.
                int check_how = 0;
                float heal_check_all = 0f;
                foreach (GameObject i in your_monsters)
                {
                    if (i.GetComponent<mon_status>().special.IndexOf("すでに亡き者") < 0 && i.GetComponent<mon_status>().own_status["体力"]< i.GetComponent<mon_status>().max_status["体力"])
                    {
                        check_how++;
                        if (check.ContainsKey("val_cha"))
                        {
                            if ((float)(check["value"]) < ( i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"]))
                            {
                                heal_check_all += ((float)check["value"]);
                            }
                            else
                            {
                                heal_check_all += (i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"]);
                            }
                        }
                        else
                        {
                            if ((float)(check["value"]) * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"] < (i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"]))
                            {
                                heal_check_all += ((float)check["value"] * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"]);
                            }
                            else
                            {
                                heal_check_all += (i.GetComponent<mon_status>().max_status["体力"] - i.GetComponent<mon_status>().own_status["体力"]);
                            }
                        }
                    }
                }
                // Example: fixed value 10 against wounds of 4 and 15 sums to 4 + 10 = 14, which is
                // doubled to 28 for skill_lunk.
                if (check_how >= 1)
                {
                    if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                    {
                        //* one_mp の値返すことでmpの減少を抑え込もうとする
                        if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], heal_check_all * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                        {
                            one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], heal_check_all * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"];
                        }
                        return 0f;
                    }
                    else
                    {
                        return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], heal_check_all * 2f, 1f);
                    }
                }
                else
                {
                    return 0f;
                }
            // Self-heal, scored from the actor's own wound, capped at the wound and doubled.
            case "heal_own":
                //gethitみたいなのが使われると考えて、起動する場合の考え方
                if (!(your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]>= your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"]))
                {
                    // A holder of すでに亡き者 never rates self-healing.
                    if (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().special.IndexOf("すでに亡き者") >= 0)
                    {
                        return 0f;
                    }else if (check.ContainsKey("val_cha"))
                    {
                        // Fixed heal smaller than the wound: the value itself is scored.
                        if ((float)(check["value"]) < (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]))
                        {
                            if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                            {
                                //* one_mp の値返すことでmpの減少を抑え込もうとする
                                if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (float)(check["value"]) * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                                {
                                    one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (float)(check["value"]) * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"];
                                }
                                return 0f;
                            }
                            else
                            {
                                return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (float)(check["value"]) * 2f, 1f);
                            }
                        }
                        else
                        {
                            if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                            {
                                //* one_mp の値返すことでmpの減少を抑え込もうとする
                                if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]) * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                                {
                                    one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]) * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"];
                                }
                                return 0f;
                            }
                            else
                            {
                                return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]) * 2f, 1f);
                            }
                        }
                    }
                    else
                    {
                        // Heal scaled by 神聖力 when it is smaller than the wound. Otherwise the
                        // wound size is scored.
                        if ((float)(check["value"]) * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"] < (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]))
                        {
                            if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                            {
                                //* one_mp の値返すことでmpの減少を抑え込もうとする
                                if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (float)(check["value"]) * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"] * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                                {
                                    one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (float)(check["value"]) * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"] * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"];
                                }
                                return 0f;
                            }
                            else
                            {
                                return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (float)(check["value"]) * your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["神聖力"] * 2f, 1f);
                            }
                        }
                        else
                        {
                            if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                            {
                                //* one_mp の値返すことでmpの減少を抑え込もうとする
                                if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]) * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                                {
                                    one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]) * 2f, 1f) / (float)((Hashtable)check["uses"])["mp"];
                                }
                                return 0f;
                            }
                            else
                            {
                                return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["体力"] - your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["体力"]) * 2f, 1f);
                            }
                        }
                    }
                }
                else
                {
                    // At full 体力 the weight is a token 0.01 instead of zero.
                    return 0.01f;
                }
            // MP recovery. The weight rises as MP runs out.
            case "mpal":
                if (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"] == 0)
                {
                    // At exactly 0 MP the slot is recorded, and look_choice multiplies it by
                    // one_mp. If no unaffordable table raised one_mp, the product is 0.
                    mpal_num.Add(num);
                    return (float)check["value"];
                }
                else if (your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"] < your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().max_status["魔力量"])
                {
                    // Partly drained MP uses the plain value.
                    return (float)check["value"];
                }
                else
                {
                    // At full MP the weight is a token 0.1.
                    return 0.1f;
                }
            // Physical single-target damage, scored by skill_lunk with at = 攻撃力 and xX = value.
            case "damage":
                // A damage table without uses["mp"] is treated as costless.
                if (((Hashtable)check["uses"]).ContainsKey("mp"))
                {
                    if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                    {
                        //* one_mp の値返すことでmpの減少を抑え込もうとする
                        if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                        {
                            one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"];
                        }
                        return 0f;
                    }
                    else
                    {
                        return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]);
                    }
                }
                else
                {
                    // A zero cost makes skill_lunk substitute 0.8 when the actor has MP.
                    return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]);
                }
            // Physical hit on all of my monsters. xX is value times the number of targets.
            case "damage_all":
                // With val_cha, at is 1, so at × xX is a fixed value × targets. Example: value 30
                // against 2 targets gives 60 before 攻撃力 is subtracted.
                if (check.ContainsKey("val_cha"))
                {
                    if (((Hashtable)check["uses"]).ContainsKey("mp"))
                    {
                        if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                        {
                            //* one_mp の値返すことでmpの減少を抑え込もうとする
                            if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                            {
                                one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"];
                            }
                            return 0f;
                        }
                        else
                        {
                            return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count);
                        }
                    }
                    else
                    {
                        // Costless fixed-amount variant, scored through the 0.8 substitution.
                        return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count);
                    }
                }
                else
                {
                    // Without val_cha, at is 攻撃力. Example: value 0.8 against 3 targets gives xX
                    // 2.4.
                    if (((Hashtable)check["uses"]).ContainsKey("mp"))
                    {
                        if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                        {
                            //* one_mp の値返すことでmpの減少を抑え込もうとする
                            if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                            {
                                one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"];
                            }
                            return 0f;
                        }
                        else
                        {
                            return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"] * my_monsters.Count);
                        }
                    }
                    else
                    {
                        return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"] * my_monsters.Count);
                    }
                }
            // Random-target damage is scored like a single hit, with xX = value.
            case "damage_rand":
                if (((Hashtable)check["uses"]).ContainsKey("mp"))
                {
                    if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                    {
                        //* one_mp の値返すことでmpの減少を抑え込もうとする
                        if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                        {
                            one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"];
                        }
                        return 0f;
                    }
                    else
                    {
                        return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]);
                    }
                }
                else
                {
                    return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], (float)check["value"]);
                }
            // Magic single-target. at is 知力, but skill_lunk still subtracts 攻撃力, so a caster with
            // 知力 above 攻撃力 rates these higher.
            case "magic":
                if (((Hashtable)check["uses"]).ContainsKey("mp"))
                {
                    if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                    {
                        //* one_mp の値返すことでmpの減少を抑え込もうとする
                        if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                        {
                            one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"];
                        }
                        return 0f;
                    }
                    else
                    {
                        return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]);
                    }
                }
                else
                {
                    // Costless magic, scored through the 0.8 substitution.
                    return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]);
                }
            // Magic on all of my monsters, scaled by target count like damage_all.
            case "magic_all":
                if (check.ContainsKey("val_cha"))
                {
                    if (((Hashtable)check["uses"]).ContainsKey("mp"))
                    {
                        if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                        {
                            //* one_mp の値返すことでmpの減少を抑え込もうとする
                            if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                            {
                                one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"];
                            }
                            return 0f;
                        }
                        else
                        {
                            return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count);
                        }
                    }
                    else
                    {
                        return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], 1f, (float)check["value"] * my_monsters.Count);
                    }
                }
                else
                {
                    if (((Hashtable)check["uses"]).ContainsKey("mp"))
                    {
                        if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                        {
                            //* one_mp の値返すことでmpの減少を抑え込もうとする
                            if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                            {
                                one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"] * my_monsters.Count) / (float)((Hashtable)check["uses"])["mp"];
                            }
                            return 0f;
                        }
                        else
                        {
                            return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"] * my_monsters.Count);
                        }
                    }
                    else
                    {
                        return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"] * my_monsters.Count);
                    }
                }
            // Random-target magic is scored like a single cast.
            case "magic_rand":
                if (((Hashtable)check["uses"]).ContainsKey("mp"))
                {
                    if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                    {
                        //* one_mp の値返すことでmpの減少を抑え込もうとする
                        if ((float)((Hashtable)check["uses"])["mp"] > 0 && (skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                        {
                            one_mp = skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]) / (float)((Hashtable)check["uses"])["mp"];
                        }
                        return 0f;
                    }
                    else
                    {
                        return skill_lunk((float)((Hashtable)check["uses"])["mp"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]);
                    }
                }
                else
                {
                    return skill_lunk(0, your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"], your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["知力"], (float)check["value"]);
                }
            // Buff. The weight is the raw value and does not go through skill_lunk.
            case "up":
                if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                {
                    //* one_mp の値返すことでmpの減少を抑え込もうとする
                    if ((float)((Hashtable)check["uses"])["mp"] > 0 && ((float)check["value"] / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                    {
                        // value per MP point. Example: value 12 at cost 4 records 3.
                        one_mp = (float)check["value"] / (float)((Hashtable)check["uses"])["mp"];
                    }
                    return 0f;
                }
                else
                {
                    return (float)check["value"];
                }
            // Side-wide buff, multiplied by the number of enemy monsters that benefit.
            case "up_all":
                if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                {
                    //* one_mp の値返すことでmpの減少を抑え込もうとする
                    if ((float)((Hashtable)check["uses"])["mp"] > 0 && (your_monsters.Count * (float)check["value"] / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                    {
                        one_mp = your_monsters.Count * (float)check["value"] / (float)((Hashtable)check["uses"])["mp"];
                    }
                    return 0f;
                }
                else
                {
                    // Example: value 5 with 3 allies gives 15.
                    return your_monsters.Count * (float)check["value"];
                }
            // Self buff, weighted by its raw value.
            case "up_own":

                if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                {
                    //* one_mp の値返すことでmpの減少を抑え込もうとする
                    if ((float)((Hashtable)check["uses"])["mp"] > 0 && ((float)check["value"] / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                    {
                        one_mp = (float)check["value"] / (float)((Hashtable)check["uses"])["mp"];
                    }
                    return 0f;
                }
                else
                {
                    return (float)check["value"];
                }
            // Debuff on one target, weighted by its raw value.
            case "down":
                if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                {
                    //* one_mp の値返すことでmpの減少を抑え込もうとする
                    if ((float)((Hashtable)check["uses"])["mp"] > 0 && ((float)check["value"] / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                    {
                        one_mp = (float)check["value"] / (float)((Hashtable)check["uses"])["mp"];
                    }
                    return 0f;
                }
                else
                {
                    return (float)check["value"];
                }
            // Debuff on all of my monsters, multiplied by their count.
            case "down_all":
                if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                {
                    //* one_mp の値返すことでmpの減少を抑え込もうとする
                    if ((float)((Hashtable)check["uses"])["mp"] > 0 && (my_monsters.Count * (float)check["value"] / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                    {
                        one_mp = my_monsters.Count * (float)check["value"] / (float)((Hashtable)check["uses"])["mp"];
                    }
                    return 0f;
                }
                else
                {
                    return my_monsters.Count * (float)check["value"];
                }
            // Random-target debuff, weighted by its raw value.
            case "down_rand":
                if ((float)((Hashtable)check["uses"])["mp"] > your_monsters[speed_lunk[0] - my_monsters.Count].GetComponent<mon_status>().own_status["魔力量"])
                {
                    //* one_mp の値返すことでmpの減少を抑え込もうとする
                    if ((float)((Hashtable)check["uses"])["mp"] > 0 && ((float)check["value"] / (float)((Hashtable)check["uses"])["mp"]) > one_mp)
                    {
                        one_mp = (float)check["value"] / (float)((Hashtable)check["uses"])["mp"];
                    }
                    return 0f;
                }
                else
                {
                    return (float)check["value"];
                }
            // Any other type gets a flat weight of 10.
            default:
                return 10f;

        }
    }
    /// <summary>
    /// Resolves knock-outs collected while a round or a skill was applied: each combined index
    /// once, highest first, because a knock-out shifts only the indices above it.
    /// </summary>
    public void death_checks(List<int> need_check)
    {
        // Sorting puts equal indices next to each other, so a repeat is detected by comparing with
        // the previous element.
        need_check.Sort();
        // Walks from the highest index down. Enemy combined indices sit above all of mine, so
        // enemies are resolved before a my-side removal lowers my_monsters.Count and shifts them.
        for (int i = need_check.Count - 1; i >= 0; i--)
        {
            // Example: [3, 0, 3, 1] sorts to [0, 1, 3, 3]. i=3 is skipped as a repeat, then 3, 1
            // and 0 are each checked once.
            if (i == 0 || need_check[i] != need_check[i - 1])
                death_system(need_check[i]);
        }
    }

    /// <summary>
    /// Removes the monster at a combined index if its 体力 is 0 or less, and does nothing otherwise.
    /// It keeps speed_lunk consistent with the shrunken lists. A removal lowers by one every later
    /// combined index.
    /// </summary>
    public void death_system(int send_tg)
    {
        // tg starts as the combined index and becomes a position within the chosen list.
        int tg = send_tg;
        if (tg >= my_monsters.Count)
        {
            tg = tg - my_monsters.Count;
            // Only a monster at or below zero 体力 is removed, so callers may pass survivors.
            if (your_monsters[tg].GetComponent<mon_status>().own_status["体力"] <= 0)
            {
                log_Text.add_log(monster_data.mons[your_monsters[tg].GetComponent<mon_status>().mon_id] + "を倒した。");
                // Deactivating also keeps the monster out of the next round's tag search.
                your_monsters[tg].SetActive(false);
                // Objects listed in on_Dest are destroyed together with the monster.
                foreach (GameObject l in your_monsters[tg].GetComponent<mon_status>().on_Dest)
                {
                    Destroy(l);
                }
                // your_monsters and monster_data.ene_mons run in parallel and are removed at the
                // same position.
                your_monsters.RemoveAt(tg);
                monster_data.ene_mons.RemoveAt(tg);
                // Nothing needs adjusting when no turns remain this round.
                if (speed_lunk.Count > 0)
                {
                    List<int> keep_num = new List<int>();
                    for (int i = 0; i < speed_lunk.Count; i++)
                    {
                        // The removed monster's own entry is collected. make_speed_lunk places
                        // each index once, so at most one position is found.
                        if (speed_lunk[i] == tg + my_monsters.Count)
                        {
                            keep_num.Add(i);
                        }
                        // Later enemy entries move down by one. Example: my 3 and enemy 2 with
                        // enemy 0 removed turn 4 into 3.
                        if (speed_lunk[i] > tg + my_monsters.Count)
                        {
                            speed_lunk[i] -= 1;
                        }
                    }
                    if (keep_num.Count > 0)
                    {
                        foreach (int j in keep_num)
                        {
                            speed_lunk.RemoveAt(j);
                        }
                    }
                    if (keep_now_speed > tg)
                    {
                        keep_now_speed = keep_now_speed - tg;
                    }
                }
            }
        }
        else
        {
            // My-side removal. Every entry above tg drops by one, including every enemy entry,
            // because enemy combined indices depend on my_monsters.Count.
            if (my_monsters[tg].GetComponent<mon_status>().own_status["体力"] <= 0)
            {
                log_Text.add_log(monster_data.mons[my_monsters[tg].GetComponent<mon_status>().mon_id] + "は死んでしまった。");
                my_monsters[tg].SetActive(false);
                foreach (GameObject l in my_monsters[tg].GetComponent<mon_status>().on_Dest)
                {
                    Destroy(l);
                }
                // my_monsters and monster_data.my_mons run in parallel, and look_choice reads
                // names through my_mons.
                my_monsters.RemoveAt(tg);
                monster_data.my_mons.RemoveAt(tg);
                if (speed_lunk.Count > 0)
                {
                    List<int> keep_num = new List<int>();
                    for (int i = 0; i < speed_lunk.Count; i++)
                    {
                        if (speed_lunk[i] == tg)
                        {
                            keep_num.Add(i);
                        }
                        // Example: my 3 and enemy 2 with my index 1 removed turn [4, 1, 0, 3, 2]
                        // into [3, 0, 2, 1] after the entry for 1 is dropped.
                        if (speed_lunk[i] > tg)
                        {
                            speed_lunk[i] -= 1;
                        }
                    }
                    if (keep_num.Count > 0)
                    {
                        foreach (int j in keep_num)
                        {
                            speed_lunk.RemoveAt(j);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies one hit and checks for a knock-out. MorY "M" means a player monster hits
    /// your_monsters[tg], and anything else means an enemy hits my_monsters[tg]. The hit roll uses
    /// the actor at keep_now_speed.
    /// </summary>
    public void add_damage(string MorY, int as_at, int as_df, int tg, mon_status ownS, mon_status toS, string special_attribute)
    {
        if (MorY == "M")
        {
            // Clears the target highlight left by Update.
            your_monsters[tg].GetComponentInChildren<SpriteRenderer>().material = mate2;
            // The base is half the attack minus a quarter of the defence. Example: attack 40 and
            // defence 20 give 20 − 5 = 15.
            float waza = as_at / 2f;
            float guard = as_df / 4f;
            // Clamped at zero before the spread is added.
            float recomm = waza - guard;
            if (recomm < 0f)
            {
                recomm = 0f;
            }
            float t = 0f;
            // The spread is ±(t + 1), with t one sixteenth of the positive margin. For 15, t =
            // 0.9375 and the spread is ±1.9375, so 13.06 to 16.94.
            if ((waza - guard) / 16f > 0f)
            {
                t = (waza - guard) / 16f;
            }
            // A zero or negative margin still spreads ±1. After the clamp below this gives 0 to 1
            // damage, rounded to 0 or 1.
            recomm = recomm + Random.Range(-1f * (t + 1), t + 1);
            //攻撃属性と守備属性の相性を参考に(のこす必要を考えて)ダメージの量を調整する
            string my_attribute = "";
            // An empty attribute means 無, which skips scaling.
            if(special_attribute == "")
            {
                my_attribute = "無";
            }
            else
            {
                my_attribute = special_attribute;
            }
            // 無 and 不明, as produced by attributeToString for unknown codes, apply no attribute
            // scaling. Any other name must be a key of the target's own_attribute_status.
            if (my_attribute != "不明" && my_attribute != "無")
            {
                // The value is a percentage. Example: 150 turns 15 into 22.5, and 0 removes the
                // damage entirely.
                recomm = recomm * (toS.own_attribute_status[my_attribute] / 100f);
            }

            // Clamped again, since the random spread can push a small base below zero.
            if (recomm < 0f)
            {
                recomm = 0f;
            }
            // The hit chance is 命中率 × (1 − 回避率 / 100) percent. Example: 命中率 90 and 回避率 10 give 81.
            if (Random.Range(0f, 100f) <= my_monsters[keep_now_speed].GetComponent<mon_status>().own_status["命中率"] / 100f * (1.0f - (your_monsters[tg].GetComponent<mon_status>().own_status["回避率"] / 100f)) * 100f)
            {
                // Mathf.RoundToInt returns the even integer for a .5 fraction, so 22.5 becomes 22.
                your_monsters[tg].GetComponent<mon_status>().own_status["体力"] = your_monsters[tg].GetComponent<mon_status>().own_status["体力"] - Mathf.RoundToInt(recomm);
                log_Text.add_log(string.Format("{0}に{1}のダメージ。", monster_data.mons[your_monsters[tg].GetComponent<mon_status>().mon_id], Mathf.RoundToInt(recomm)));

                Vector3 ps = camera.WorldToScreenPoint(your_monsters[tg].transform.position);
                var ds = Instantiate(damage, ps, transform.rotation);

                ds.GetComponent<RectTransform>().parent = canvas.transform;
                ds.GetComponent<Text>().text = "" + Mathf.RoundToInt(recomm);

                Vector3 dr = ds.GetComponent<RectTransform>().position;
                dr.x = dr.x + Random.Range(-20f, 20f);
                dr.y = dr.y + Random.Range(-20f, 20f);
                ds.GetComponent<RectTransform>().position = dr;
                // Enemy positions are offset by my_monsters.Count to form the combined index
                // death_system expects.
                death_system(tg + my_monsters.Count);
            }
            else
            {
                // A miss still shows a 0 popup at the target.
                log_Text.add_log("ミス!!");

                //ミスの時のエフェクト
                Vector3 ps = camera.WorldToScreenPoint(your_monsters[tg].transform.position);
                var ds = Instantiate(damage, ps, transform.rotation);

                ds.GetComponent<RectTransform>().parent = canvas.transform;
                ds.GetComponent<Text>().text = "0";
                
                Vector3 dr = ds.GetComponent<RectTransform>().position;
                dr.x = dr.x + Random.Range(-20f, 20f);
                dr.y = dr.y + Random.Range(-20f, 20f);
                ds.GetComponent<RectTransform>().position = dr;
            }
        }
        else
        {
            // Same damage model for an enemy attacking one of my monsters. No highlight is cleared
            // on this path.
            float waza = as_at / 2f;
            float guard = as_df / 4f;
            float recomm = waza - guard;
            if (recomm < 0f)
            {
                recomm = 0f;
            }
            float t = 0f;
            if ((waza - guard) / 16f > 0f)
            {
                t = (waza - guard) / 16f;
            }
            recomm = recomm + Random.Range(-1f * (t + 1), t + 1);
            //攻撃属性と守備属性の相性を参考に(のこす必要を考えて)ダメージの量を調整する
            string your_attribute = "";
            if (special_attribute == "")
            {
                your_attribute = "無";
            }
            else
            {
                your_attribute = special_attribute;
            }
            if (your_attribute != "不明" && your_attribute != "無")
            {
                recomm = recomm * (toS.own_attribute_status[your_attribute] / 100f);
            }

            if (recomm < 0f)
            {
                recomm = 0f;
            }
            // The attacker is your_monsters at keep_now_speed minus my_monsters.Count.
            if (Random.Range(0f, 100f) <= your_monsters[keep_now_speed - my_monsters.Count].GetComponent<mon_status>().own_status["命中率"] / 100f * (1.0f - (my_monsters[tg].GetComponent<mon_status>().own_status["回避率"] / 100f)) * 100f)
            {
                my_monsters[tg].GetComponent<mon_status>().own_status["体力"] = my_monsters[tg].GetComponent<mon_status>().own_status["体力"] - Mathf.RoundToInt(recomm);
                log_Text.add_log(string.Format("{0}に{1}のダメージ。", monster_data.mons[my_monsters[tg].GetComponent<mon_status>().mon_id], Mathf.RoundToInt(recomm)));

                Vector3 ps = camera.WorldToScreenPoint(my_monsters[tg].transform.position);
                var ds = Instantiate(damage, ps, transform.rotation);

                ds.GetComponent<RectTransform>().SetParent(canvas.transform);
                ds.GetComponent<Text>().text = "" + Mathf.RoundToInt(recomm);

                Vector3 dr = ds.GetComponent<RectTransform>().position;
                dr.x = dr.x + Random.Range(-20f, 20f);
                dr.y = dr.y + Random.Range(-20f, 20f);
                ds.GetComponent<RectTransform>().position = dr;
                // A my-side position is already its combined index.
                death_system(tg);
            }
            else
            {
                log_Text.add_log("ミス!!");

                //ミスの時のエフェクト
                Vector3 ps = camera.WorldToScreenPoint(my_monsters[tg].transform.position);
                var ds = Instantiate(damage, ps, transform.rotation);

                ds.GetComponent<RectTransform>().SetParent(canvas.transform);
                ds.GetComponent<Text>().text = "0";

                Vector3 dr = ds.GetComponent<RectTransform>().position;
                dr.x = dr.x + Random.Range(-20f, 20f);
                dr.y = dr.y + Random.Range(-20f, 20f);
                ds.GetComponent<RectTransform>().position = dr;
            }
        }
    }
    /// <summary>
    /// Runs one second after the player confirms an attack in Update, using keep_now_speed and
    /// target as they are at that moment.
    /// </summary>
    public void wait_pro_my_att()
    {
        // A basic attack carries no attribute, so add_damage treats it as 無.
        add_damage("M", my_monsters[keep_now_speed].GetComponent<mon_status>().own_status["攻撃力"], your_monsters[target].GetComponent<mon_status>().own_status["守備力"], target, my_monsters[keep_now_speed].GetComponent<mon_status>(), your_monsters[target].GetComponent<mon_status>(),"");
        // Keeps the command window closed while the next turn is scheduled.
        select_window.SetActive(false);
        // next_monster then either starts the next actor or opens a new round.
        Invoke("next_monster", 1f);
    }
    /// <summary>
    /// Enemy counterpart, run one second after Update picks a target in my_monsters.
    /// </summary>
    public void wait_pro_your_att()
    {
        // The attacker is found by subtracting my_monsters.Count from keep_now_speed.
        add_damage("Y", your_monsters[keep_now_speed - my_monsters.Count].GetComponent<mon_status>().own_status["攻撃力"], my_monsters[target].GetComponent<mon_status>().own_status["守備力"], target, your_monsters[keep_now_speed - my_monsters.Count].GetComponent<mon_status>(), my_monsters[target].GetComponent<mon_status>(), "");
        Invoke("next_monster", 1f);
    }
    /// <summary>
    /// Maps attribute codes 0 to 9 to the names used as own_attribute_status keys.
    /// </summary>
    public string attributeToString(int num)
    {
        switch (num)
        {
            case 0:
                return "無";
            case 1:
                return "火";
            case 2:
                return "水";
            case 3:
                return "雷";
            case 4:
                return "土";
            case 5:
                return "風";
            case 6:
                return "氷";
            case 7:
                return "機械";
            case 8:
                return "光";
            case 9:
                return "闇";
            // Any other code yields 不明, which add_damage skips just like 無.
            default:
                return "不明";
        }
    }
    /// <summary>
    /// Overwritten in look_choice with the acting enemy's 攻撃力 before any slot is scored.
    /// </summary>
    private float att_important = 1f;
    /// <summary>
    /// Holds the acting enemy's 知力 after look_choice starts scoring.
    /// </summary>
    private float magic_important = 1f;
    /// <summary>
    /// Holds the acting enemy's 神聖力. The single-target heal adds it to a wound the heal would fully
    /// close.
    /// </summary>
    private float heal_important = 1f;

    /////魔法AL用に大事な奴後から定義する
    private List<int> mpal_num = new List<int>();
}
