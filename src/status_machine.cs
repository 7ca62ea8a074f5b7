/*
 * Registers three enemy templates with a sibling component, but only one second after Start. Start
 * caches the recipe_leader reference and schedules waited. waited then makes one Add_monster call
 * per template through that cached field, so the field must be set before the delayed call fires.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands three machine enemy templates to the recipe_leader on the same GameObject. Each
/// Add_monster call takes, in order: name, base stats, elemental resistances, skill names, sprite
/// name, animation set, trait lines and power-up names.
/// </summary>
public class status_machine : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start. If the GameObject has no recipe_leader, GetComponent leaves this
    /// null and the first Add_monster call in waited throws a NullReferenceException.
    /// </summary>
    recipe_leader recipe_Leader;

    void Start()
    {
        recipe_Leader = GetComponent<recipe_leader>();
        // Invoke finds waited by its string name at run time, so renaming the method without
        // changing this string stops all three registrations. The one-second delay runs on scaled
        // time, so with Time.timeScale at 0 the templates are never added.
        Invoke("waited",1);
    }

    /// <summary>
    /// Each call builds its own dictionaries and lists, so no two templates share a collection
    /// instance here. Every stats dictionary carries the same thirteen keys and every resistance
    /// dictionary the same nine. All three machines pass an empty trait list and the same twelve
    /// power-up names.
    /// </summary>
    void waited(){
    	// 球型機械
	    recipe_Leader.Add_monster("球型機械",new Dictionary<string, int>(){
	        {"体力",25},
	        {"魔力量",30},
	        {"攻撃力",12},
	        {"守備力",6},
	        {"俊敏力",6},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",8},
	        {"神聖力",0},
	        {"魔法抵抗",4},
	        {"運",0},
	        {"属性",0},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",100},
	        {"水",140},
	        {"雷",140},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",60},
	        {"光",100},
	        {"闇",100}
	    },new List<string>() {"自己修復","ライトニング","スパーク","オーバークロック"},"machine_ball","battle_anims",new List<string>(){},new List<string>(){
            "silver_hp","silver_mp","silver_at","silver_df","silver_sp","silver_mg",
            "gold_hp","gold_mp","gold_at","gold_df","gold_sp","gold_mg"
        });

    	// 柱型機械
	    recipe_Leader.Add_monster("柱型機械",new Dictionary<string, int>(){
	        {"体力",32},
	        {"魔力量",35},
	        {"攻撃力",10},
	        {"守備力",7},
	        {"俊敏力",2},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",8},
	        {"神聖力",0},
	        {"魔法抵抗",6},
	        {"運",0},
	        {"属性",0},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",100},
	        {"水",140},
	        {"雷",160},
	        {"土",80},
	        {"風",100},
	        {"氷",100},
	        {"機械",60},
	        {"光",100},
	        {"闇",100}
	    },new List<string>() {"自己修復","ロック","ロックブラスト","ロゴロス","オーバークロック"},"search","battle_anims",new List<string>(){},new List<string>(){
            "silver_hp","silver_mp","silver_at","silver_df","silver_sp","silver_mg",
            "gold_hp","gold_mp","gold_at","gold_df","gold_sp","gold_mg"
        });

    	// 砲台機械
	    recipe_Leader.Add_monster("砲台機械",new Dictionary<string, int>(){
	        {"体力",60},
	        {"魔力量",0},
	        {"攻撃力",30},
	        {"守備力",5},
	        {"俊敏力",0},
	        {"回避率",0},
	        {"命中率",43},
	        {"知力",9},
	        {"神聖力",0},
	        {"魔法抵抗",2},
	        {"運",0},
	        {"属性",0},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",100},
	        {"水",140},
	        {"雷",160},
	        {"土",80},
	        {"風",100},
	        {"氷",100},
	        {"機械",60},
	        {"光",100},
	        {"闇",100}
	    },new List<string>() {"自己修復","ロック","ウォーター","ダーク","オーバークロック"},"launcher","battle_anims",new List<string>(){},new List<string>(){
            "silver_hp","silver_mp","silver_at","silver_df","silver_sp","silver_mg",
            "gold_hp","gold_mp","gold_at","gold_df","gold_sp","gold_mg"
        });
    }
}
