/*
 * Registers seven undead-themed enemy templates with the recipe_leader on the same GameObject.
 * Start caches that component and schedules waited one second later. waited then calls Add_monster
 * once per template through the cached field, in source order. Every template uses battle_anims,
 * passes an empty trait list and includes undead_up among its power-up names.
 */
using System.Collections.Generic;
using UnityEngine;

public class status_undead : MonoBehaviour
{
    /// <summary>
    /// Written only in Start and read only in waited. The one-second gap between them means the
    /// reference must still be valid when the delayed call runs.
    /// </summary>
    recipe_leader recipe_Leader;

    void Start()
    {
        // GetComponent searches only this GameObject. If no recipe_leader is attached, the field
        // stays null and the first Add_monster call in waited fails with a NullReferenceException,
        // so none of the seven templates is registered.
        recipe_Leader = GetComponent<recipe_leader>();
        // Invoke looks up waited by its string name, so the string and the method name must change
        // together. The one-second delay uses scaled time, so registration waits as long as
        // Time.timeScale stays at 0.
        Invoke("waited",1);
    }

    /// <summary>
    /// The argument order matches the other template components: name, stats, resistances, skills,
    /// sprite, animation set, traits, power-ups. Every stats dictionary holds the same thirteen
    /// keys and every resistance dictionary the same nine, so a new template should repeat both key
    /// sets. ゾンビ passes an empty skill list. ゾンビキャンドル, スカルヘッド and マミー list extra power-up names
    /// ahead of undead_up. 魔界の霧 appears in the skill lists of 魔界虫, フランケン and マミー. Each call
    /// allocates fresh collections, so editing one template's literals leaves the others unchanged.
    /// </summary>
    void waited(){
    	// ゾンビ
	    recipe_Leader.Add_monster("ゾンビ",new Dictionary<string, int>(){
	        {"体力",60},
	        {"魔力量",2},
	        {"攻撃力",7},
	        {"守備力",0},
	        {"俊敏力",0},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",0},
	        {"神聖力",0},
	        {"魔法抵抗",0},
	        {"運",0},
	        {"属性",0},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",200},
	        {"水",100},
	        {"雷",100},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",100},
	        {"光",100},
	        {"闇",100}
	    },new List<string>() {},"zombie","battle_anims",new List<string>(){},new List<string>(){
            "undead_up"
        });

    	// ゾンビキャンドル
	    recipe_Leader.Add_monster("ゾンビキャンドル",new Dictionary<string, int>(){
	        {"体力",45},
	        {"魔力量",5},
	        {"攻撃力",7},
	        {"守備力",0},
	        {"俊敏力",0},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",7},
	        {"神聖力",7},
	        {"魔法抵抗",0},
	        {"運",0},
	        {"属性",0},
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
	    },new List<string>() {"ファイア","ヒール"},"candle","battle_anims",new List<string>(){},new List<string>(){
            "fire_hp","fire_mg","undead_up"
        });

    	// スケルトン
	    recipe_Leader.Add_monster("スケルトン",new Dictionary<string, int>(){
	        {"体力",30},
	        {"魔力量",2},
	        {"攻撃力",10},
	        {"守備力",2},
	        {"俊敏力",2},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",0},
	        {"神聖力",0},
	        {"魔法抵抗",0},
	        {"運",0},
	        {"属性",0},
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
	    },new List<string>() {"剣技「ボーンブレード」"},"skeleton","battle_anims",new List<string>(){},new List<string>(){
            "undead_up"
        });

    	// スカルヘッド
	    recipe_Leader.Add_monster("スカルヘッド",new Dictionary<string, int>(){
	        {"体力",30},
	        {"魔力量",10},
	        {"攻撃力",7},
	        {"守備力",2},
	        {"俊敏力",2},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",7},
	        {"神聖力",0},
	        {"魔法抵抗",0},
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
	        {"光",120},
	        {"闇",80}
	    },new List<string>() {"ダーク"},"skull","battle_anims",new List<string>(){},new List<string>(){
            "magic_up","undead_up"
        });

    	// 魔界虫
	    recipe_Leader.Add_monster("魔界虫",new Dictionary<string, int>(){
	        {"体力",40},
	        {"魔力量",20},
	        {"攻撃力",18},
	        {"守備力",1},
	        {"俊敏力",1},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",0},
	        {"神聖力",0},
	        {"魔法抵抗",0},
	        {"運",0},
	        {"属性",0},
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
	        {"闇",50}
	    },new List<string>() {"タックル","魔界の霧","魔羽"},"devil-insect","battle_anims",new List<string>(){},new List<string>(){
            "undead_up"
        });

    	// フランケン
	    recipe_Leader.Add_monster("フランケン",new Dictionary<string, int>(){
	        {"体力",60},
	        {"魔力量",20},
	        {"攻撃力",18},
	        {"守備力",0},
	        {"俊敏力",0},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",0},
	        {"神聖力",0},
	        {"魔法抵抗",0},
	        {"運",0},
	        {"属性",0},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",150},
	        {"水",100},
	        {"雷",100},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",100},
	        {"光",150},
	        {"闇",50}
	    },new List<string>() {"鉄球ノック","鉄球フルノック","魔界の霧"},"franken","battle_anims",new List<string>(){},new List<string>(){
            "undead_up"
        });

    	// マミー
	    recipe_Leader.Add_monster("マミー",new Dictionary<string, int>(){
	        {"体力",180},
	        {"魔力量",0},
	        {"攻撃力",8},
	        {"守備力",0},
	        {"俊敏力",0},
	        {"回避率",0},
	        {"命中率",96},
	        {"知力",0},
	        {"神聖力",0},
	        {"魔法抵抗",0},
	        {"運",0},
	        {"属性",0},
	        {"大きさ",2}
	    },new Dictionary<string, int>(){
	        {"火",160},
	        {"水",100},
	        {"雷",100},
	        {"土",100},
	        {"風",100},
	        {"氷",100},
	        {"機械",100},
	        {"光",160},
	        {"闇",40}
	    },new List<string>() {"魔界の霧"},"mummy","battle_anims",new List<string>(){},new List<string>(){
            "cloth_hp","undead_up"
        });
    }
}
