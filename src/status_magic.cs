/*
 * Registers four spirit-type enemy templates with the recipe_leader on the same GameObject, using
 * the same pattern as the other template components. Start caches the component and schedules
 * waited one second later. waited then uses the cached field for each Add_monster call, in source
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

public class status_magic : MonoBehaviour
{
    /// <summary>
    /// Set only in Start. It stays null when no recipe_leader is attached, and then waited throws
    /// on its first call.
    /// </summary>
    recipe_leader recipe_Leader;

    void Start()
    {
        recipe_Leader = GetComponent<recipe_leader>();
        // The string must match the method name exactly, because Invoke resolves it by name at run
        // time. The delay counts scaled time, so a time scale of zero postpones registration
        // indefinitely.
        Invoke("waited",1);
    }

    /// <summary>
    /// Only ウンディーネ passes a non-empty trait list, holding two strings in order: a trait name, then
    /// its effect text. The other three pass empty lists. All four share the single power-up name
    /// magic_up. ウィスプ and シャドー use coin_anims, while the first two use battle_anims.
    /// </summary>
    void waited(){
    	// 石の精霊
	    recipe_Leader.Add_monster("石の精霊",new Dictionary<string, int>(){
	        {"体力",18},
	        {"魔力量",10},
	        {"攻撃力",2},
	        {"守備力",1},
	        {"俊敏力",1},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",12},
	        {"神聖力",0},
	        {"魔法抵抗",10},
	        {"運",0},
	        {"属性",4},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",100},
	        {"水",100},
	        {"雷",100},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",100},
	        {"光",100},
	        {"闇",100}
	    },new List<string>() {"ロック","魔力回復"},"stone_spirit","battle_anims",new List<string>(){},new List<string>(){
            "magic_up"
        });

    	// ウンディーネ
	    recipe_Leader.Add_monster("ウンディーネ",new Dictionary<string, int>(){
	        {"体力",18},
	        {"魔力量",30},
	        {"攻撃力",1},
	        {"守備力",1},
	        {"俊敏力",1},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",12},
	        {"神聖力",0},
	        {"魔法抵抗",10},
	        {"運",0},
	        {"属性",4},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",50},
	        {"水",90},
	        {"雷",100},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",100},
	        {"光",100},
	        {"闇",100}
	    },new List<string>() {"ミニウォーター","魔力回復"},"undine","battle_anims",new List<string>(){"MP自動回復(小)","効果:毎ターン自分のMPが1ずつ回復する。"},new List<string>(){
            "magic_up"
        });

    	// ウィスプ
	    recipe_Leader.Add_monster("ウィスプ",new Dictionary<string, int>(){
	        {"体力",30},
	        {"魔力量",20},
	        {"攻撃力",2},
	        {"守備力",1},
	        {"俊敏力",1},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",16},
	        {"神聖力",0},
	        {"魔法抵抗",10},
	        {"運",0},
	        {"属性",4},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",100},
	        {"水",80},
	        {"雷",80},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",100},
	        {"光",100},
	        {"闇",100}
	    },new List<string>() {"ウォーター","ライトニング","魔力回復Lv2"},"wisp","coin_anims",new List<string>(){},new List<string>(){
            "magic_up"
        });

    	// シャドー
	    recipe_Leader.Add_monster("シャドー",new Dictionary<string, int>(){
	        {"体力",25},
	        {"魔力量",50},
	        {"攻撃力",1},
	        {"守備力",0},
	        {"俊敏力",1},
	        {"回避率",30},
	        {"命中率",96},
	        {"知力",13},
	        {"神聖力",0},
	        {"魔法抵抗",5},
	        {"運",0},
	        {"属性",9},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",100},
	        {"水",100},
	        {"雷",100},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",100},
	        {"光",150},
	        {"闇",100}
	    },new List<string>() {"ダーク","魔力回復Lv2"},"shadow","coin_anims",new List<string>(){},new List<string>(){
            "magic_up"
        });
    }
}
