/*
 * Resolves one monster action, a skill or an item, during a battle turn. use_skill loads that
 * action's rows from the shared monster component and branches on its target mode. "own" and
 * "all_in_team" go straight to target_selected. The two choice modes set choicing, and Update then
 * picks the target, either by a weighted random draw for the enemy side or by arrow keys and
 * Return for the player. target_selected first dry-runs every cost with check_need, then starts
 * movement, animation and effects and schedules wait_damage and next_M_send with Invoke.
 * wait_damage applies change_by_skill to the same targets, uses up items and sends the touched
 * indices to turn_system.death_checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement;


///手持ちのモンスターからそのスキルを発動させる(パクリ)
public class skill_system : MonoBehaviour
{
    /// <summary>
    /// Parent transforms for effects whose 基準位置 is "center". your_center is used when the computed
    /// team flag is true, which means the enemy side.
    /// </summary>
    public GameObject your_center;
    public GameObject my_center;
    public GameObject keep_data;
    /// <summary>
    /// Object carrying the log_text component that use_skill caches into log_Text on every call.
    /// </summary>
    public GameObject logger;
    /// <summary>
    /// Panel shown by target_selected with the action's name. Its SN_show component is reset before
    /// the text is set.
    /// </summary>
    public GameObject skill_name;
    /// <summary>
    /// Parent for the status-condition icons created in change_by_skill's asynchronous load
    /// callback.
    /// </summary>
    public GameObject canvas;
    /// <summary>
    /// monster_data, turnSystem and log_Text are looked up again on every use_skill call. Any
    /// method that runs before the first call would find them unset.
    /// </summary>
    monster monster_data;
    turn_system turnSystem;
    log_text log_Text;
    /// <summary>
    /// Combined index of the acting monster, copied from keep_now_speed in use_skill. Own-side
    /// slots are 0 to count-1, and enemy slots follow at count plus their local slot. wait_damage
    /// and the effect callbacks read this instead of keep_now_speed.
    /// </summary>
    public int Mown;
    /// <summary>
    /// Combined index of the single target. In the player's "CE" branch of Update it holds a local
    /// enemy slot until Return adds the own-side count.
    /// </summary>
    public int Mtarget;
    /// <summary>
    /// Extra delay added to the 2.5 seconds before next_M_send. target_selected resets it only
    /// after the cost check, so the shortfall path adds whatever value is still left from the
    /// previous action.
    /// </summary>
    public float send_wait;
    /// <summary>
    /// Slot chosen by the caller. It indexes the acting monster's skill-name row, or
    /// my_items/ene_items and their count lists.
    /// </summary>
    int Scommand;
    /// <summary>
    /// Either "skill" or "item". With any other value the SK lists keep whatever they held from
    /// before.
    /// </summary>
    string Smode;
    /// <summary>
    /// Row in SKname, SKarg and SKeffects. For skills it comes from IndexOf on the skill name, so a
    /// name that is not listed gives -1.
    /// </summary>
    int skill_number;
    bool short_of_need;
    /// <summary>
    /// These three lists are references to monster_data's parallel lists, picked per mode. All
    /// three are indexed by skill_number.
    /// </summary>
    List<string> SKname;
    List<Hashtable> SKarg;
    List<List<Hashtable>> SKeffects;  
    public Hashtable skill_datas = new Hashtable();
    /// <summary>
    /// Monster ids gathered in the order target_selected walks its targets. wait_damage reads them
    /// back through a running counter, so both walks must visit targets in exactly the same order.
    /// </summary>
    public List<int> keep_targets = new List<int>();
    /// <summary>
    /// Receives one combined index per changed key in change_by_skill, so a target can appear
    /// several times. It is cleared at the start of wait_damage.
    /// </summary>
    List<int> need_check = new List<int>();
    List<int> arg_ints = new List<int>();
    List<string> arg_strings = new List<string>();
    List<float> arg_floats = new List<float>();
    /// <summary>
    /// Refilled by tag lookup on every use_skill call. The list order is whatever
    /// FindGameObjectsWithTag returns.
    /// </summary>
    public List<GameObject> my_monsters = new List<GameObject>();
    public List<GameObject> your_monsters = new List<GameObject>();

    /// <summary>
    /// "" means idle, "CE" means choosing an enemy and "CT" means choosing a teammate. Update polls
    /// this every frame and clears it once a target is committed.
    /// </summary>
    string choicing ="";

    /// <summary>
    /// Entry point for one action. It records the slot and mode, resolves the table row and hands
    /// control to use_skills.
    /// </summary>
    public void use_skill(int sent,string mode)
    {
        // Both tagged lists and all cached components are refreshed here, so state from an earlier
        // battle is not reused.
        my_monsters = new List<GameObject>(GameObject.FindGameObjectsWithTag("my_monster"));
        your_monsters = new List<GameObject>(GameObject.FindGameObjectsWithTag("your_monster"));
        keep_data=GameObject.Find("keep_data");
        monster_data=keep_data.GetComponent<monster>();
        turnSystem=this.GetComponent<turn_system>();
        log_Text = logger.GetComponent<log_text>();
        if(mode == "skill"){
            SKname=monster_data.skills;
            SKarg = monster_data.skill_arg;
            SKeffects = monster_data.skill_efects;                
            // mons_num turns the actor's combined index into a monster id. That id's skill row at
            // slot sent gives a name, and IndexOf turns the name into the table row.
            skill_number = SKname.IndexOf(monster_data.mon_skillnums[mons_num(turnSystem.keep_now_speed)][sent]);
        }
        if(mode == "item"){
            SKname = monster_data.items;
            SKarg = monster_data.item_arg;
            SKeffects = monster_data.item_efects;
            // An actor index at or past the own-side count belongs to the enemy, so its item comes
            // from ene_items instead of my_items.
            if(turnSystem.keep_now_speed >= my_monsters.Count){
                skill_number =  monster_data.ene_items[sent];
            }
            else{
                skill_number = monster_data.my_items[sent];
            }
        }
        Scommand = sent;
        Smode = mode;
        Mown = turnSystem.keep_now_speed;
        // short_of_need must start false on every use. check_need only ever sets it, and any true
        // value cancels the whole action.
        short_of_need = false;
        // The choice modes start their cursor at slot 0. The AI branches in Update overwrite it
        // directly.
        Mtarget = 0;
        use_skills();
    }

    /// <summary>
    /// Maps a combined index to a monster id. With 3 monsters on the own side, num 4 gives
    /// ene_mons[1] and num 2 gives my_mons[2]. This assumes the tagged own-side count matches
    /// my_mons.Count.
    /// </summary>
    public int mons_num(int num)
    {
        if(num >=  my_monsters.Count){
            return monster_data.ene_mons[num-my_monsters.Count];
        }
        else{
            return monster_data.my_mons[num];
        }
    }

    /// <summary>
    /// Dispatches on the row's "target" string. For the immediate modes it logs the usage line,
    /// with a [敵] or [自] prefix and a wording that depends on the mode, and then continues. Any
    /// target string not listed does nothing further here.
    /// </summary>
    public void use_skills()
    {   
        switch ((string)SKarg[skill_number]["target"])
        {
            case "own":
                // The actor is its own target, so Mtarget must be set before target_selected reads
                // it for "target" entries.
                Mtarget=turnSystem.keep_now_speed;
                if(turnSystem.keep_now_speed >=  monster_data.my_mons.Count ){
                    if(Smode == "skill") log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "の"+ SKname[skill_number]+"!");
                    if(Smode == "item" ) log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "が"+ SKname[skill_number]+"を使った。");
                }
                else{
                    if(Smode == "skill")log_Text.add_log("[自]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "の"+ SKname[skill_number]+"!");
                    if(Smode == "item" )log_Text.add_log("[自]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "が"+ SKname[skill_number]+"を使った。");
                }
                target_selected();                
                break;
            case "choice_in_enemy":
                // The action pauses here, and Update finishes target choice on later frames before
                // calling target_selected.
                choicing = "CE";
                break;
            case "choice_in_team":
                choicing = "CT";
               break;
            case "all_in_team":
                Mtarget=turnSystem.keep_now_speed;
                if(turnSystem.keep_now_speed >= monster_data.my_mons.Count ){
                    if(Smode == "skill")log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "の"+ SKname[skill_number]+"!");
                    if(Smode == "item" )log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "が"+ SKname[skill_number]+"を使った。");
                }
                else{
                    if(Smode == "skill")log_Text.add_log("[自]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "の"+ SKname[skill_number]+"!");
                    if(Smode == "item" )log_Text.add_log("[自]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "が"+ SKname[skill_number]+"を使った。");
                }
                target_selected();   
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// This is a dry run of change_by_skill's value formula, without the status chance or the hit
    /// roll. If any cost would take more than the target currently has in a stat, it logs the
    /// shortfall and sets short_of_need. Nothing is changed here, so stats are only touched when the
    /// whole action can be paid.
    /// </summary>
    public void check_need(mon_status target_status,mon_status my_status,int i)
    {
        // Walks every key of change_values in entry i. Only keys whose change_if is non-empty
        // count as costs.
        foreach(string key in ((Dictionary<string,float>)((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["change_values"]).Keys){       
            Hashtable changeList = ((List<Hashtable>)SKarg[skill_number]["change_mons"])[i];
            if(((Dictionary<string,string>)changeList["change_if"])[key]!= ""){
                float damage = 0;
                // The magnitude is used from here on, and the sign of the configured value is
                // applied again further down.
                float power = Mathf.Abs(((Dictionary<string,float>)changeList["change_values"])[key]);
                if(((Dictionary<string,string>)changeList["change_influence"])[key] != ""){
                    Debug.Log(((Dictionary<string,string>)changeList["change_influence"])[key]);
                    // change_influence names a stat of the user that multiplies the base value.
                    // For example, 10 with an influence stat of 4 gives 40.
                    power *= my_status.own_status[((Dictionary<string,string>)changeList["change_influence"])[key]];
                }
                if(((Dictionary<string,string>)changeList["change_influence_diff"])[key] != "" && ((Dictionary<string,string>)changeList["change_influence_diff"])[key] != "N"){
                    float RorM = 0;
                    // "D" means nothing is subtracted for defence, but the halving below still
                    // applies.
                    if(((Dictionary<string,string>)changeList["change_influence_diff"])[key]=="D"){ 
                        RorM = 0;
                    }
                    else{
                        RorM = target_status.own_status[((Dictionary<string,string>)changeList["change_influence_diff"])[key]];
                    }
                    // Worked example: power 40 against a stat of 20 becomes 20 minus 5, a base of
                    // 15. The spread is ±(15/16+1), about ±1.94, so the result falls between about
                    // 13.06 and 16.94.
                    power/=2; RorM/=4;
                    damage = power - RorM + Random.Range( -1*((power-RorM)/16 +1),(power-RorM)/16 +1);
                }
                else{
                    damage = power;
                }
                // "N" skips attribute scaling as well as the defence formula.
                if(((Dictionary<string,string>)changeList["change_influence_diff"])[key] != "N"){
                    if((string)changeList["change_attribite"] == "false"){
                        // When change_attribite is "false", the user's 属性 stat is mapped to a name
                        // and the target's percentage for it scales the result, so 150 gives ×1.5.
                        // 無 and 不明 leave the value unscaled.
                        if(attributeToString(my_status.own_status["属性"]) != "無"&&attributeToString(my_status.own_status["属性"]) != "不明" )damage *= target_status.own_attribute_status[attributeToString(my_status.own_status["属性"])]/100f;
                    }
                    else {
                        if((string)changeList["change_attribite"] != "無"&&(string)changeList["change_attribite"] != "不明"  )damage *= target_status.own_attribute_status[(string)changeList["change_attribite"]]/100f;
                    }
                }
                damage*=Mathf.Sign(((Dictionary<string,float>)changeList["change_values"])[key]);
                switch(((Dictionary<string,string>)changeList["change_max"])[key])
                {
                    case "増加のみ":
                        if(damage < 0)damage = 0;
                        break;
                    case "減少のみ":
                        if(damage > 0)damage = 0;
                        break;
                }
                // Compares the magnitude with the target's current stat. A cost of 12 against 10
                // fails, while a cost equal to the stat passes.
                if(Mathf.Abs(damage) > target_status.own_status[key]) {log_Text.add_log("しかし、"+key+"が足りない。"); short_of_need=true; }                
            }
        }
    }

    /// <summary>
    /// Applies change entry i to one target. It rolls conditions first, then changes each stat key
    /// and builds one log line, starting from making_log, which the caller passes in as the
    /// target's label.
    /// </summary>
    public void change_by_skill(mon_status target_status,mon_status my_status,int i,string making_log,int local_target,int target_E)
    {
        List<Hashtable> conditions = (List<Hashtable>)((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["give_condition"];
        if(conditions.Count>0){
            for(int co = 0; co < conditions.Count ; co++){
                // A roll of 0 to 99 below persents succeeds, so 30 gives a 30% chance. A condition
                // the target already holds is never added twice, and own_condition and
                // own_condi_count grow together.
                if(Random.Range(0,100)<(int)conditions[co]["persents"]&& target_status.own_condition.IndexOf((string)conditions[co]["type"])<0){
                    target_status.own_condition.Add((string)conditions[co]["type"]);
                    target_status.own_condi_count.Add((int)conditions[co]["time"]);
                    // The screen position and the number of statuses held are taken now and
                    // captured by the callback, because the asset loads asynchronously.
                    Vector3 this_screen_posi = turnSystem.camera.WorldToScreenPoint(target_status.gameObject.transform.position);
                    int held = target_status.own_condition.Count;
                    Addressables.LoadAsset<GameObject>((string)conditions[co]["type"]).Completed += (op) => {
                        GameObject condiObj = Instantiate(op.Result,this_screen_posi,this.transform.rotation);
                        target_status.condi_objs.Add(condiObj);
                        target_status.on_Dest.Add(condiObj);
                        condiObj.transform.SetParent(canvas.transform);
                        Vector3 setPos = condiObj.GetComponent<RectTransform>().position;
                        // held decides the icon's slot. At scale 1 the first status moves left by
                        // 25/1370 of the screen width, and a held count of 2 gives no x shift, so
                        // each extra icon steps further right.
                        setPos.x -= (25 * target_status.gameObject.transform.localScale.x - (held-1)*25)/1370 * Screen.width;
                        setPos.y -= 25f * target_status.gameObject.transform.localScale.y / 599f * Screen.height;
                        condiObj.GetComponent<RectTransform>().position = setPos;
                    };
                    log_Text.add_log(monster_data.mons[target_status.mon_id] + "に"+(string)conditions[co]["type"]+"の状態を付与。");
                }
            }       
        }
        // Unlike check_need, every key is applied here, including those with an empty change_if.
        foreach(string key in ((Dictionary<string,float>)((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["change_values"]).Keys){
            Hashtable changeList = ((List<Hashtable>)SKarg[skill_number]["change_mons"])[i];
            float damage = 0;
            float power = Mathf.Abs(((Dictionary<string,float>)changeList["change_values"])[key]);
            if(((Dictionary<string,string>)changeList["change_influence"])[key] != ""){
                power *= my_status.own_status[((Dictionary<string,string>)changeList["change_influence"])[key]];
            }
            if(((Dictionary<string,string>)changeList["change_influence_diff"])[key] != "" && ((Dictionary<string,string>)changeList["change_influence_diff"])[key] != "N"){
                float RorM = 0;
                if(((Dictionary<string,string>)changeList["change_influence_diff"])[key]=="D"){
                    RorM = 0;
                }
                else{
                    RorM = target_status.own_status[((Dictionary<string,string>)changeList["change_influence_diff"])[key]];
                }
                power/=2; RorM/=4;
                // When the quarter defence exceeds the half power, the result is a random value
                // between -1 and 1, which rounds to -1, 0 or 1 before the sign is applied.
                if( power - RorM < 0){
                    damage = Random.Range( -1f,1f );
                }
                else{
                    damage = power - RorM + Random.Range( -1*((power-RorM)/16 +1),(power-RorM)/16 +1);
                } 
            }
            else{
                damage = power;
            }
            if(((Dictionary<string,string>)changeList["change_influence_diff"])[key] != "N"){
                if((string)changeList["change_attribite"] == "false"){
                    if(attributeToString(my_status.own_status["属性"]) != "無"&&attributeToString(my_status.own_status["属性"]) != "不明" ) damage *= target_status.own_attribute_status[attributeToString(my_status.own_status["属性"])]/100f;
                }
                else {
                    if((string)changeList["change_attribite"] != "無"&&(string)changeList["change_attribite"] != "不明" ) damage *= target_status.own_attribute_status[(string)changeList["change_attribite"]]/100f;
                }
            }
            damage*=Mathf.Sign(((Dictionary<string,float>)changeList["change_values"])[key]);
            switch(((Dictionary<string,string>)changeList["change_max"])[key])
            {
                case "増加のみ":
                    if(damage < 0)damage = 0;
                    break;
                case "減少のみ":
                    if(damage > 0)damage = 0;
                    break;
            }
            
            // Healing on 体力 skips the hit roll and adds the rounded amount. It shows a green popup
            // at a random offset of up to 20 pixels on each axis.
            if(key=="体力"&&Mathf.RoundToInt(damage) >0){
                making_log += string.Format("の [{0}が{1}回復した]",key,Mathf.RoundToInt(damage));
                target_status.own_status[key]+=Mathf.RoundToInt(damage);
                Vector3 damagePos =  turnSystem.camera.WorldToScreenPoint(target_status.gameObject.transform.position);
                GameObject damageObj = Instantiate(turnSystem.damage,damagePos,this.transform.rotation);
                damageObj.GetComponent<RectTransform>().SetParent(turnSystem.canvas.transform);
                damageObj.GetComponent<Text>().color = new Color32(78,255,0,255);
                damageObj.GetComponent<Text>().text = Mathf.Abs(Mathf.RoundToInt(damage)).ToString();
                Vector3 pos = damageObj.GetComponent<RectTransform>().position;
                pos.x += Random.Range(-20f,20f);
                pos.y += Random.Range(-20f,20f);
                damageObj.GetComponent<RectTransform>().position = pos;
            }
            if(key=="体力"&&Mathf.RoundToInt(damage) <0){
                 // Hit chance in percent is 命中率 × (1 − 回避率/100). With 90 and 20 that is 72. On a
                 // miss the stat is untouched and the whole log text, label included, becomes
                 // ミス!!.
                 if(Random.Range(0f,100f) <= my_status.own_status["命中率"]/100f* (1f-target_status.own_status["回避率"]/100f) * 100f){
                    making_log += string.Format("に[{0}ダメージ]",Mathf.Abs(Mathf.RoundToInt(damage)));
                    target_status.own_status[key]+=Mathf.RoundToInt(damage);
                    Vector3 damagePos =  turnSystem.camera.WorldToScreenPoint(target_status.gameObject.transform.position);
                    GameObject damageObj = Instantiate(turnSystem.damage,damagePos,this.transform.rotation);
                    damageObj.GetComponent<RectTransform>().SetParent(turnSystem.canvas.transform);
                    damageObj.GetComponent<Text>().text = Mathf.Abs(Mathf.RoundToInt(damage)).ToString();
                    Vector3 pos = damageObj.GetComponent<RectTransform>().position;
                    pos.x += Random.Range(-20f,20f);
                    pos.y += Random.Range(-20f,20f);
                    damageObj.GetComponent<RectTransform>().position = pos;
                }
                else{
                    making_log = "ミス!!";
                }
            }
            // A value that rounds to zero only logs "unchanged", because adding zero changes
            // nothing.
            if(Mathf.RoundToInt(damage) == 0){
                making_log+=" ["+key + "が変化しなかった]";
                target_status.own_status[key]+=Mathf.RoundToInt(damage);

            }
            else if(key!="体力"){
                making_log+=" [" + key + "が" + Add_word(Mathf.RoundToInt(damage)) + "した]";
                target_status.own_status[key]+=Mathf.RoundToInt(damage);                  
            }
            // The combined index is local slot plus target_E. Callers pass the own-side count for
            // enemy slots so that death_system receives the same index scheme as the turn order.
            // Knock-outs wait until wait_damage has applied every entry, as the round's need_check.
            need_check.Add(local_target + target_E);
        }
        log_Text.add_log(making_log);               
    }

    /// <summary>
    /// First pass over the chosen action. It shows the name, walks every change entry to record
    /// targets in keep_targets and dry-run the costs, and then either abandons the action or starts
    /// its visuals and timers.
    /// </summary>
    public void target_selected()
    {
        skill_name.SetActive(true);
        skill_name.GetComponent<SN_show>().Reset_this_obj();
        if(Smode == "skill"){
            skill_name.GetComponentInChildren<Text>().text =monster_data.mon_skillnums[mons_num(turnSystem.keep_now_speed)][Scommand];
        }
        if(Smode == "item"){
            if(turnSystem.keep_now_speed >= my_monsters.Count){
                skill_name.GetComponentInChildren<Text>().text = monster_data.items[monster_data.ene_items[Scommand]];
            }
            else{
                skill_name.GetComponentInChildren<Text>().text = monster_data.items[ monster_data.my_items[Scommand]];
            }
        }
        // keep_targets is rebuilt from scratch, because wait_damage consumes it from index 0.
        keep_targets.Clear();
        for(int i=0;i < ((List<Hashtable>)SKarg[skill_number]["change_mons"]).Count;i++)
        {
            int local_target = 0;
            string label = "";
            // "own" selects the actor and "target" selects Mtarget. Any other value leaves slot 0,
            // the first own-side monster.
            switch(((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["who"] as string){
                case "own":
                    local_target = turnSystem.keep_now_speed;
                    break;
                case "target":
                    local_target = Mtarget;
                    break;
                default:
                    break;
            }
            // An empty "all" means a single target, and any other value means a whole side.
            if((string)((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["all"] == ""){
                mon_status targetStatus;
                mon_status this_mon_status = null;
                if(turnSystem.keep_now_speed >=  monster_data.my_mons.Count ){
                    this_mon_status = turnSystem.your_monsters[turnSystem.keep_now_speed - monster_data.my_mons.Count].GetComponent<mon_status>();
                }
                else{
                    this_mon_status = turnSystem.my_monsters[turnSystem.keep_now_speed].GetComponent<mon_status>();
                }
                label += monster_data.mons[mons_num(local_target)];
                keep_targets.Add(mons_num(local_target));
                if(local_target >=  monster_data.my_mons.Count ){
                    targetStatus = turnSystem.your_monsters[local_target - monster_data.my_mons.Count].GetComponent<mon_status>();
                }
                else{
                    targetStatus = turnSystem.my_monsters[local_target].GetComponent<mon_status>();
                }
                check_need(targetStatus,this_mon_status,i);
                if(short_of_need){break;}
            }
            else{
                // A true team means the enemy side. "enemy" flips it once and an enemy actor flips
                // it again, so "enemy" used by the enemy hits the player's side. Any other
                // non-empty value hits the actor's own side.
                bool team = false;
                if((string)((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["all"] == "enemy"){
                    team = !team;
                }
                mon_status this_mon_status = null;
                if( turnSystem.keep_now_speed >=  monster_data.my_mons.Count ){
                    team = !team;
                    this_mon_status = turnSystem.your_monsters[turnSystem.keep_now_speed - monster_data.my_mons.Count].GetComponent<mon_status>();
                }
                else{
                    this_mon_status = turnSystem.my_monsters[turnSystem.keep_now_speed].GetComponent<mon_status>();
                }
                if(team){
                    for(int local_target2 = 0;local_target2<monster_data.ene_mons.Count;local_target2++){
                        label += monster_data.mons[monster_data.ene_mons[local_target2]];
                        keep_targets.Add(monster_data.ene_mons[local_target2]);
                        mon_status targetStatus2 = turnSystem.your_monsters[local_target2].GetComponent<mon_status>();
                        check_need(targetStatus2,this_mon_status,i); 
                        // Each break stops the walk at the first shortfall. The partly filled
                        // keep_targets is not read, because wait_damage is then never scheduled.
                        if(short_of_need){break;}
                    }              
                }
                else{
                    for(int local_target2 = 0;local_target2<monster_data.my_mons.Count;local_target2++){
                        label += monster_data.mons[monster_data.my_mons[local_target2]];
                        keep_targets.Add(monster_data.my_mons[local_target2]);
                        mon_status targetStatus2 = turnSystem.my_monsters[local_target2].GetComponent<mon_status>();
                        check_need(targetStatus2,this_mon_status,i);
                        if(short_of_need){break;}             
                    }
                }
                if(short_of_need){break;}
            }
        }
        // A shortfall skips movement, effects and stat changes and only passes the turn on after
        // the delay.
        if(short_of_need){
            Invoke("next_M_send",2.5f + send_wait);
            return;
        }
        // Seconds before wait_damage runs. It is the sum of 1 for "direct" and each effect's 待機
        // value.
        float send_matching=0f;
        if(SKarg[skill_number].ContainsKey("type")){
            switch(SKarg[skill_number]["type"] as string){
                // For a "direct" action, move_point becomes the vector from the actor to the
                // target, and moving is raised with fresh timers. This path assumes the target is
                // on the opposite side, since it indexes the other side's list with Mtarget.
                case "direct":
                    send_matching = 1f;
                    if(Mown >= my_monsters.Count){
                        mon_status their_status=your_monsters[Mown - my_monsters.Count].GetComponent<mon_status>();
                        their_status.move_point.x=my_monsters[Mtarget].transform.position.x - your_monsters[Mown - my_monsters.Count].transform.position.x;
                        their_status.move_point.y=my_monsters[Mtarget].transform.position.y - your_monsters[Mown - my_monsters.Count].transform.position.y;
                        their_status.keep_moved=new List<Vector3>();
                        their_status.moving = true;
                        their_status.tims = 0f;
                    }
                    else{
                        mon_status their_status=my_monsters[Mown].GetComponent<mon_status>();
                        their_status.move_point.x=your_monsters[Mtarget - my_monsters.Count].transform.position.x - my_monsters[Mown].transform.position.x;
                        their_status.move_point.y=your_monsters[Mtarget - my_monsters.Count].transform.position.y - my_monsters[Mown].transform.position.y;
                        their_status.keep_moved=new List<Vector3>();
                        their_status.moving = true;
                        their_status.tims = 0f;
                    }
                    break;
                default:
                    break;
            }
        }
        else{
            // Without a "type" key the actor plays the "enkyori" animation state. A type other
            // than "direct" plays nothing.
            if(Mown >= my_monsters.Count){
                your_monsters[Mown - my_monsters.Count].GetComponent<mon_status>().animator.Play("enkyori"); 
            }
            else{
                my_monsters[Mown].GetComponent<mon_status>().animator.Play("enkyori");
            }
        }
        send_wait = 0f;
        if(SKeffects[skill_number].Count > 0){
            for(int i = 0;i<SKeffects[skill_number].Count;i++){
                send_matching += (float)SKeffects[skill_number][i]["待機"];
                // Only the last effect that has 特殊待機 sets send_wait, so later entries override
                // earlier ones.
                send_wait = SKeffects[skill_number][i].ContainsKey("特殊待機") ? (float)SKeffects[skill_number][i]["特殊待機"] :send_wait ;
                switch((string)SKeffects[skill_number][i]["基準位置"]){
                    case "own":
                        // These callbacks read Mown, Mtarget and the lists when the load
                        // completes, not when it is requested. The prefab's own position is used
                        // as an offset from the chosen monster.
                        Addressables.LoadAsset<GameObject>(SKeffects[skill_number][i]["エフェクト名"]).Completed += (op) => {
                            if(Mown >= my_monsters.Count){
                            Instantiate(op.Result,your_monsters[Mown - my_monsters.Count].transform.position + op.Result.transform.position,op.Result.transform.rotation);
                            }
                            else{
                                Instantiate(op.Result,my_monsters[Mown].transform.position + op.Result.transform.position,op.Result.transform.rotation);
                            }
                        };
                        break;
                    case "target":
                        Addressables.LoadAsset<GameObject>(SKeffects[skill_number][i]["エフェクト名"]).Completed += (op) => {
                            if(Mtarget >= my_monsters.Count){
                            Instantiate(op.Result,your_monsters[Mtarget - my_monsters.Count].transform.position + op.Result.transform.position,op.Result.transform.rotation);
                            }
                            else{
                                Instantiate(op.Result,my_monsters[Mtarget].transform.position + op.Result.transform.position,op.Result.transform.rotation);
                            }
                        };
                        break;
                    case "center":
                        // Same team rule as in the target walk, with 追加参照 "you" in place of
                        // "enemy".
                        bool team = false;
                        if((string)SKeffects[skill_number][i]["追加参照"]=="you"){
                            team = !team;
                        }
                        if(turnSystem.keep_now_speed >=  monster_data.my_mons.Count ){
                            team = !team;
                        }
                        Addressables.LoadAsset<GameObject>(SKeffects[skill_number][i]["エフェクト名"]).Completed += (op) => {
                            if(team){
                            Instantiate(op.Result,your_center.transform);
                            }
                            else{
                                Instantiate(op.Result,my_center.transform);
                            }
                        };
                        break;
                    default:
                        break;
                }    
            }
        }
        // Example: a direct action with effects waiting 0.5 and 0.3 applies damage at 1.8 seconds
        // and passes the turn at 2.5 plus send_wait.
        Invoke("wait_damage",send_matching);
        Invoke("next_M_send",2.5f + send_wait);
    }

    /// <summary>
    /// The second pass repeats target_selected's target walk and applies change_by_skill. It reads
    /// its labels from keep_targets in the same order they were stored, and resolves the knock-outs
    /// last.
    /// </summary>
    public void wait_damage()
    {     
        // Cursor into keep_targets. It advances once per target in the same order target_selected
        // stored them.
        int damageCount = 0;
        need_check.Clear();
        for(int i=0;i < ((List<Hashtable>)SKarg[skill_number]["change_mons"]).Count;i++)
        {
            int local_target = 0;
            string label = "";
            switch(((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["who"] as string){
                case "own":
                    // Mown is used here instead of keep_now_speed, so the actor stays fixed even
                    // after the turn has moved on.
                    local_target = Mown;
                    break;
                case "target":
                    local_target = Mtarget;
                    break;
                default:
                    break;
            }
            if((string)((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["all"] == ""){
                mon_status targetStatus;
                mon_status this_mon_status = null;
                if(Mown >=  my_monsters.Count ){
                    this_mon_status = your_monsters[Mown - my_monsters.Count].GetComponent<mon_status>();
                }
                else{
                    this_mon_status = my_monsters[Mown].GetComponent<mon_status>();
                }
                label += monster_data.mons[keep_targets[damageCount]];
                damageCount+=1;
                if(local_target >=  my_monsters.Count ){
                    targetStatus = your_monsters[local_target - my_monsters.Count].GetComponent<mon_status>();
                }
                else{
                    targetStatus = my_monsters[local_target].GetComponent<mon_status>();
                }
                // local_target is already a combined index, so no offset is passed.
                change_by_skill(targetStatus,this_mon_status,i,label,local_target,0);
            }
            else{
                bool team = false;
                if((string)((List<Hashtable>)SKarg[skill_number]["change_mons"])[i]["all"] == "enemy"){
                    team = !team;
                }
                mon_status this_mon_status = null;
                if(Mown >=  my_monsters.Count ){
                    team = !team;
                    this_mon_status = your_monsters[Mown - my_monsters.Count].GetComponent<mon_status>();
                }
                else{
                    this_mon_status = my_monsters[Mown].GetComponent<mon_status>();
                }
                if(team){
                    for(int local_target2 = 0;local_target2<monster_data.ene_mons.Count;local_target2++){
                        string target_label = label + monster_data.mons[keep_targets[damageCount]];
                        damageCount+=1;
                        mon_status targetStatus2 = turnSystem.your_monsters[local_target2].GetComponent<mon_status>();
                        // With 3 own monsters, enemy slot 1 is reported as combined index 4.
                        change_by_skill(targetStatus2,this_mon_status,i,target_label,local_target2,monster_data.my_mons.Count);              
                    }              
                }
                else{
                    for(int local_target2 = 0;local_target2<monster_data.my_mons.Count;local_target2++){
                        string target_label = label + monster_data.mons[keep_targets[damageCount]];
                        damageCount+=1;
                        mon_status targetStatus2 = turnSystem.my_monsters[local_target2].GetComponent<mon_status>();
                        change_by_skill(targetStatus2,this_mon_status,i,target_label,local_target2,0);                      
                    }  
                }
            }           
        }        
        if(Smode=="item"){
            if(Mown >= my_monsters.Count){
                // Each use lowers the slot's count. At zero the item and its count are removed
                // together, which shifts every later slot down by one.
                if(--monster_data.ene_items_count[Scommand] <= 0 ){
                    monster_data.ene_items.RemoveAt(Scommand);
                    monster_data.ene_items_count.RemoveAt(Scommand);
                }
            }
            else{
                 if(--monster_data.my_items_count[Scommand] <= 0 ){
                    monster_data.my_items.RemoveAt(Scommand);
                    monster_data.my_items_count.RemoveAt(Scommand);
                }
            }
        }
        // Knock-outs are checked only after all entries have been applied.
        turnSystem.death_checks(need_check);
    }

    /// <summary>
    /// Maps the numeric 属性 stat to the key used in own_attribute_status. 0 gives 無, and anything
    /// outside 0 to 9 gives 不明. Both of those skip attribute scaling in the damage code.
    /// </summary>
    public string attributeToString(int num){
        switch(num){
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
            default:
                return "不明";
        }
    }
    /// <summary>
    /// Formats a signed amount as its magnitude with 増加 or 減少 appended, so -3 becomes "3減少". Zero
    /// returns "???", although change_by_skill logs zero separately.
    /// </summary>
    public string Add_word(float start){
        if(start>0){
            return string.Format("{0}増加",Mathf.Abs(start));
        }
        else if(start<0){
            return string.Format("{0}減少",Mathf.Abs(start));
        }
        return "???";
    }

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // When the actor is an enemy, the teammate pick runs in a single frame as an AI choice.
        if(choicing == "CT"){
            if(turnSystem.keep_now_speed >=  monster_data.my_mons.Count ){
                List<float> choicing_datas = new List<float>();
                foreach(GameObject ally in your_monsters){
                    // Weight is missing HP over current HP. For example, max 100 and current 50
                    // gives 1.0. When 守備力 is above 50 the weight is scaled by 守備力/50, so 75 gives
                    // 1.5. Negative weights become 0.
                    float HP_rate = ally.GetComponent<mon_status>().max_status["体力"] - ally.GetComponent<mon_status>().own_status["体力"];
                    HP_rate/=ally.GetComponent<mon_status>().own_status["体力"];
                    if(ally.GetComponent<mon_status>().own_status["守備力"]/50f > 1)HP_rate *= ally.GetComponent<mon_status>().own_status["守備力"]/50f;
                    if(HP_rate<=0)HP_rate = 0;
                    choicing_datas.Add(HP_rate);
                }

                float all = 0;
                foreach(float choices in choicing_datas){
                    all += choices;
                }
                float draw = 0;
                int chosen = 0;
                // With no teammates or only zero weights, the draw is skipped and slot 0 is
                // chosen.
                bool picked = choicing_datas.Count == 0 || all <= 0;
                // Roulette selection: each slot is chosen with probability weight/all. The loop
                // draws again if the draw lands exactly on all and passes every slot.
                while(!picked){
                    draw = Random.Range(0,all);
                    for(int num=0;num < choicing_datas.Count;num++){
                        if(draw < choicing_datas[num]){
                            chosen = num;
                            picked = true;
                            break;
                        }
                        draw -= choicing_datas[num];
                    }
                }
                // The local enemy slot is shifted into the combined index scheme.
                Mtarget = chosen + monster_data.my_mons.Count;
                choicing = "";
                if(Smode == "skill")log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "の"+ SKname[skill_number]+"!");
                if(Smode == "item") log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "が"+ SKname[skill_number]+"を使った。");
                target_selected(); 
            }
            else{
                // from_cool_time blocks Return until it counts down, so the key press that opened
                // the choice does not commit it at once.
                if(turnSystem.from_cool_time > 0){
                    turnSystem.from_cool_time -=1f*Time.deltaTime;
                }
                // Arrows move the cursor within bounds and restore mate2 on the slot being left.
                // The current slot is highlighted with mate on every frame.
                if(Input.GetKeyDown(KeyCode.RightArrow)&&Mtarget<turnSystem.my_monsters.Count-1){
                    turnSystem.my_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate2;
                    Mtarget+=1;
                }
                if(Input.GetKeyDown(KeyCode.LeftArrow)&&Mtarget>0){
                    turnSystem.my_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate2;
                    Mtarget-=1;
                }
                turnSystem.my_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate; 
                if(Input.GetKeyDown(KeyCode.Return)&&turnSystem.from_cool_time <= 0f){
                    turnSystem.my_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate2;
                    choicing = "";
                    if(Smode == "skill")log_Text.add_log("[自]"+monster_data.mons[monster_data.my_mons[turnSystem.keep_now_speed]] + "の"+ SKname[skill_number]+"!");
                    if(Smode == "item") log_Text.add_log("[自]"+monster_data.mons[monster_data.my_mons[turnSystem.keep_now_speed]] + "が"+ SKname[skill_number]+"を使った。");
                    target_selected(); 
                }
            } 
        }
        if(choicing == "CE"){
            if(turnSystem.keep_now_speed >=  monster_data.my_mons.Count ){//AIが選択
                List<float> choicing_datas = new List<float>();
                foreach(GameObject my_monster in my_monsters){
                    float HP_rate = 100f;
                    // Weight is 100 over current HP minus 守備力/10. HP 50 with defence 10 gives 1.
                    // Non-positive results are raised to 0.1, so every player monster keeps some
                    // chance.
                    HP_rate/=my_monster.GetComponent<mon_status>().own_status["体力"];
                    HP_rate -= my_monster.GetComponent<mon_status>().own_status["守備力"]/10;
                    if(HP_rate<=0)HP_rate = 0.1f;
                    choicing_datas.Add(HP_rate);
                }
                float all = 0f;
                foreach(float choices in choicing_datas){
                    all += choices;
                }
                float draw = 0f;
                int chosen = 0;
                // Because of the 0.1 floor, all is positive whenever the list has entries, so only
                // an empty list skips the draw.
                bool picked = choicing_datas.Count == 0;
                while(!picked){
                    draw = Random.Range(0f,all);
                    for(int num=0;num < choicing_datas.Count;num++){
                        if(draw < choicing_datas[num]){
                            chosen = num;
                            picked = true;
                            break;
                        }
                        draw -= choicing_datas[num];
                    }
                }
                Mtarget = chosen;
                choicing = "";
                if(Smode == "skill")log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "の"+ SKname[skill_number]+"!");
                if(Smode == "item") log_Text.add_log("[敵]"+monster_data.mons[mons_num(turnSystem.keep_now_speed)] + "が"+ SKname[skill_number]+"を使った。");
                target_selected(); 
            }
            else{//プレイヤーが選択
                if(turnSystem.from_cool_time > 0){
                    turnSystem.from_cool_time -=1f*Time.deltaTime;
                }
                if(Input.GetKeyDown(KeyCode.RightArrow)&&Mtarget<turnSystem.your_monsters.Count-1){
                    turnSystem.your_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate2;
                    Mtarget+=1;
                }
                if(Input.GetKeyDown(KeyCode.LeftArrow)&&Mtarget>0){
                    turnSystem.your_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate2;
                    Mtarget-=1;
                }
                turnSystem.your_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate; 
                if(Input.GetKeyDown(KeyCode.Return)&&turnSystem.from_cool_time<=0f){
                    turnSystem.your_monsters[Mtarget].GetComponentInChildren<SpriteRenderer>().material=turnSystem.mate2;
                    // The cursor held a local enemy slot, so the own-side count is added here to
                    // make it a combined index.
                    Mtarget+=turnSystem.my_monsters.Count;
                    choicing = "";
                    if(Smode == "skill")log_Text.add_log("[自]"+monster_data.mons[monster_data.my_mons[turnSystem.keep_now_speed]] + "の"+ SKname[skill_number]+"!");
                    if(Smode == "item") log_Text.add_log("[自]"+monster_data.mons[monster_data.my_mons[turnSystem.keep_now_speed]] + "が"+ SKname[skill_number]+"を使った。");
                    target_selected(); 
                }
            }  
        }
    }

    /// <summary>
    /// Called by name through Invoke. It hands control back to turn_system for the next monster.
    /// </summary>
    public void next_M_send(){
        turnSystem.next_monster();
    }
}
