/*
 * Registers twelve skills with a recipe_leader component on the same GameObject, one second after
 * this component starts. Start caches that component in the single field and schedules waited by
 * name with Invoke. waited then calls Add_skills twelve times, each with the same five-part shape:
 * a skill name, a Hashtable giving the target choice and a list of per-creature stat changes, a
 * list of effect entries, a description text, and a Hashtable of type, multiplier and MP cost. The
 * field is the only shared state, so waited depends on Start having assigned it first; scheduling
 * waited from inside Start ensures that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
/// <summary>
/// Keeps no skill data in fields: every skill lives in literals built inside waited and handed to
/// Add_skills, so adding or changing a skill means editing those literals.
/// </summary>
public class skills_magic : MonoBehaviour
{
    /// <summary>
    /// Set once in Start and read by every Add_skills call in waited. If no recipe_leader is
    /// attached, GetComponent leaves it null and the first call in waited throws a
    /// NullReferenceException, so none of the twelve skills are registered.
    /// </summary>
    private recipe_leader recipe_Leader;
    /// <summary>
    /// Unity calls this once before the component's first Update; it registers nothing itself and
    /// only does the lookup and the delayed call.
    /// </summary>
    void Start()
    {
        // GetComponent looks only at this GameObject, not at parents or children, so recipe_leader
        // must sit beside this component.
        recipe_Leader = GetComponent<recipe_leader>();
        // Invoke finds waited by its string name, so renaming the method without changing this
        // string stops registration with no compiler error. The 1.0 second delay means none of
        // these twelve entries are in recipe_leader during the first second, and code that looks
        // them up sooner will not find them.
        Invoke("waited", 1.0f);
    }


    /// <summary>
    /// Each call below builds fresh collection literals, so no two skills share a Hashtable, list
    /// or dictionary instance. In every call the figures line up: the change_values amount, the
    /// scale_array value and the multiplier in the description carry the same number, and the own
    /// 魔力量 decrease matches uses mp. A balance change has to edit all of these together. Collection
    /// initializers call Add, so a repeated key inside any one Hashtable or Dictionary literal
    /// throws ArgumentException when this runs and skips the remaining calls.
    /// </summary>
    private void waited()
    {
        // ロック is the shape the other attacks copy. It starts with choice_in_enemy. Its target
        // entry lowers 体力 by 1.5 and pairs it with 知力 under change_influence, 守備力 under
        // change_influence_diff, 減少のみ under change_max and 土 as attribute. Its own entry lowers
        // 魔力量 by 5, with 必要 under change_if. Every per-stat dictionary in an entry uses the same
        // single key as change_values, here 体力 or 魔力量. The own entry stores the string "false" as
        // attribute, not a bool, and "N" for change_influence_diff.
        recipe_Leader.Add_skills(
            "ロック",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -1.5f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "土" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -5.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "rock"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用MP:5\n敵一体に土属性の魔法攻撃。\nダメージ倍率:x1.5",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 1.5f},{"uses", new Hashtable(){{"mp", 5f}}}}
        );


        // ロックブラスト differs from ロック only in numbers and effect name: 体力 -2.0 against a scale value
        // of 2 and x2 in the text, 魔力量 -10 against uses mp 10, and the effect rock2. The numbers
        // in the scale_array and uses Hashtables are boxed float, so a reader must unbox them as
        // float; unboxing straight to double or int throws InvalidCastException.
        recipe_Leader.Add_skills(
            "ロックブラスト",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -2.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "土" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -10.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "rock2"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用MP:10\n敵一体に土属性の魔法攻撃。\nダメージ倍率:x2",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 2f},{"uses", new Hashtable(){{"mp", 10f}}}}
        );


        // ロゴロス tops the earth series: 体力 -4.5 with scale value 4.5 and x4.5, and 魔力量 -30 with uses
        // mp 30. Multiplier per MP falls along the series: 1.5/5 = 0.3 for ロック, 2/10 = 0.2 for
        // ロックブラスト, and 4.5/30 = 0.15 here. Its description carries one sentence more than the
        // others, so description texts are written per skill and not built from the numbers.
        recipe_Leader.Add_skills(
            "ロゴロス",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -4.5f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "土" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -30.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "rock3"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用MP:30\n敵一体に土属性の魔法攻撃。超小型隕石。\nダメージ倍率:x4.5",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 4.5f},{"uses", new Hashtable(){{"mp", 30f}}}}
        );


        // ダーク repeats ロック's figures, 体力 -1.5 and 魔力量 -5, and changes only the attribute to 闇 and
        // the effect to Dark. Effect names are plain strings whose case varies across entries
        // (rock, Dark, Fire), so keep each one exactly as written when copying it.
        recipe_Leader.Add_skills(
            "ダーク",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -1.5f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "闇" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -5.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "Dark"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用MP:5\n敵一体に闇属性の魔法攻撃。\nダメージ倍率:x1.5",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 1.5f},{"uses", new Hashtable(){{"mp", 5f}}}}
        );





        // ファイア uses the same 1.5 and 5 figures with 火 as attribute and Fire as effect. Its
        // description begins 使用魔力量5 rather than the 使用MP:5 form of the earth and dark entries, so
        // the wording is not uniform. The cost exists as a number only in the own entry and in
        // uses mp.
        recipe_Leader.Add_skills(
            "ファイア",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -1.5f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "火" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -5.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "Fire"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用魔力量5\n敵一体に火属性の魔法攻撃。\nダメージ倍率:x1.5",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 1.5f},{"uses", new Hashtable(){{"mp", 5f}}}}
        );


    
        // ミニウォーター is the cheapest attack: 体力 -1.0 with scale value 1 and x1, and 魔力量 -2 with uses
        // mp 2. Its description writes the cost as 使用魔力量:2, with a colon, a third form of that
        // prefix.
        recipe_Leader.Add_skills(
            "ミニウォーター",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -1.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "水" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -2.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "water"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用魔力量:2\n敵一体に水属性の魔法攻撃。\nダメージ倍率:x1",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 1f},{"uses", new Hashtable(){{"mp", 2f}}}}
        );


        // ウォーター matches ロック, ダーク and ファイア at 1.5 and 5, with 水 as attribute. It names the same
        // water effect as ミニウォーター, in a separate string, so changing the effect for both water
        // skills needs an edit in each entry.
        recipe_Leader.Add_skills(
            "ウォーター",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -1.5f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "水" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -5.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "water"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用魔力量5\n敵一体に水属性の魔法攻撃。\nダメージ倍率:x1.5",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 1.5f},{"uses", new Hashtable(){{"mp", 5f}}}}
        );





        // ライトニング mirrors ロックブラスト's 2 and 10 with 雷 as attribute and lightning as effect; スパーク
        // names that same effect.
        recipe_Leader.Add_skills(
            "ライトニング",
            new Hashtable() { { "target", "choice_in_enemy" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -2.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "雷" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -10.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "lightning"},
                    {"基準位置", "target"},
                    {"追加参照", ""},
                    {"待機", 1f}
                }},

            "使用魔力量10\n敵一体に雷属性の魔法攻撃。\nダメージ倍率:x2",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 2f},{"uses", new Hashtable(){{"mp", 10f}}}}
        );


        // スパーク is the one entry whose description speaks of all enemies. Its top-level target is
        // own instead of choice_in_enemy, while its first change entry still says who target and
        // sets all to enemy, the only non-empty all value in this code. Its effect is placed at
        // center with you as extra reference, not at target. Figures: 体力 -1.0 with scale value 1,
        // and 魔力量 -22 with uses mp 22.
        recipe_Leader.Add_skills(
            "スパーク",
            new Hashtable() { { "target", "own" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", -1.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "知力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "守備力"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "雷" },
                        {"all", "enemy" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -22.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
                new Hashtable(){
                    {"エフェクト名", "lightning"},
                    {"基準位置", "center"},
                    {"追加参照", "you" },
                    {"待機", 1f}
                }},

            "使用魔力量22\n敵全体に雷属性の魔法攻撃。\nダメージ倍率:x1",

            // scale_array
            new Hashtable(){{"type", "magic"},{"value", 1f},{"uses", new Hashtable(){{"mp", 22f}}}}
        );








        // 魔力回復 has a single change entry and no cost entry. It raises the user's 魔力量 by 1.0, with
        // empty change_max and change_if instead of 減少のみ and 必要, and uses mp is 0. The effect list
        // is empty, and the scale type is mpal with value 1, matching the +1.0 change.
        recipe_Leader.Add_skills(
            "魔力回復",
            new Hashtable() { { "target", "own" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", 1.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", ""}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", ""}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){},

            "使用MP:0\n自分自身のMPを1回復する。",

            // scale_array
            new Hashtable(){{"type", "mpal"},{"value", 1f},{"uses", new Hashtable(){{"mp", 0f}}}}
        );

        // 魔力回復Lv2 copies 魔力回復 with 3.0 in change_values and 3 as the scale value; these two and
        // the 3 in the description must change together.
        recipe_Leader.Add_skills(
            "魔力回復Lv2",
            new Hashtable() { { "target", "own" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", 3.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", ""}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", ""}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){},

            "使用MP:0\n自分自身のMPを3回復する。",

            // scale_array
            new Hashtable(){{"type", "mpal"},{"value", 3f},{"uses", new Hashtable(){{"mp", 0f}}}}
        );


        // ヒール is the one skill here that picks from choice_in_team and raises 体力. The +1.5 is
        // paired with 神聖力, with "N" under change_influence_diff and 増加のみ under change_max, the
        // opposite of the 減少のみ the attacks use. Its target entry stores the string "false" as
        // attribute, like the cost entries, and it charges 魔力量 -5 through a normal own entry
        // matched by uses mp 5. The effect list is empty, as in the two 魔力回復 skills, and the scale
        // type is heal with value 1.5.
        recipe_Leader.Add_skills(
            "ヒール",
            new Hashtable() { { "target", "choice_in_team" } ,
                { "change_mons", new List<Hashtable>(){
                    new Hashtable(){
                        { "who", "target"},
                        {"change_values", new Dictionary<string, float>(){ { "体力", 1.5f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "体力", "神聖力" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "体力", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "体力", "増加のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "体力", ""}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    } ,
                    new Hashtable(){
                        { "who", "own"},
                        {"change_values", new Dictionary<string, float>(){ { "魔力量", -5.0f } } } ,
                        { "change_influence", new Dictionary<string, string>(){ { "魔力量", "" } } },
                        { "change_influence_diff", new Dictionary<string, string>(){ { "魔力量", "N"}}},
                        {"change_max", new Dictionary<string, string>(){ { "魔力量", "減少のみ"}}},
                        {"change_if", new Dictionary<string, string>(){ { "魔力量", "必要"}}},
                        {"change_attribite", "false" },
                        {"all", "" },
                        {"give_condition", new List<Hashtable>(){} }
                    }
                }
                }
            },

            // effect
            new List<Hashtable>(){
            },

            "使用MP:5\n味方一体の体力を回復。\n回復倍率:x1.5",

            // scale_array
            new Hashtable(){{"type", "heal"},{"value", 1.5f},{"uses", new Hashtable(){{"mp", 5f}}}}
        );




    }
}
