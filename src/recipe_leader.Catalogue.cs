/*
 * Registers the game's fixed content in code when the object starts: monster and item crafting
 * recipes, monster stat blocks, skill definitions and consumable items. Each entry is built from
 * plain lists, dictionaries and Hashtables and handed to an Add_ method of this partial class. The
 * order is recipes, item recipes, monsters, skills, then items. The same local variables are
 * reassigned with fresh collections before every call, so nothing handed over earlier is touched
 * again. Once everything is registered, reset_pow runs, leader is shown, every object in recipes
 * is hidden, and waited is scheduled two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public partial class recipe_leader : MonoBehaviour
{
        // Start is called before the first frame update
    void Start()
    {
        // GetComponent returns null when keep_data has no monster component, so monster_data can
        // be null from here on. It is assigned before any Add_ call, so it is already set when the
        // registration calls below run.
        monster_data = keep_data.GetComponent<monster>();

        // A recipe is a flat list of strings. A token of the form "x N" gives a count, and the
        // string right after it names a material. For グラス the list is ["x 50","草"], which is fifty
        // of 草. The product name is passed to Add_recipe separately, as the second argument.
        List<string> make = new List<string>();
        // The count token holds the letter, one space and the digits in a single string, so
        // anything that splits it depends on that exact layout. "x50" or a full-width space would
        // be a different string.
        make.Add("x 50");
        make.Add("草");
        // The result name here is the same string used as mon_name in a stat block further down.
        // Identical spelling in both places is the only link between them that this method shows.
        Add_recipe(make,"グラス");
        // make is given a new list instead of being cleared. The list just passed to Add_recipe
        // therefore stays as it was, which matters if that method keeps the reference.
        make = new List<string>();
        make.Add("x 5");
        make.Add("原木");
        // Five 原木 make トレント. The single count token sits directly before the one material it goes
        // with.
        Add_recipe(make, "トレント");
        make = new List<string>();
        make.Add("x 20");
        make.Add("原木");
        // A second "x N" token starts a new pair. ["x 20","原木","x 1","魔法石"] lays out 20 of 原木
        // followed by 1 of 魔法石, so each count must stay directly before its material.
        make.Add("x 1");
        make.Add("魔法石");
        // ユグドラシル's recipe extends the 原木 theme of トレント. It needs four times the 原木 of トレント's
        // recipe (20 against 5) plus one 魔法石.
        Add_recipe(make, "ユグドラシル");
        make = new List<string>();
        make.Add("x 2");
        make.Add("水");
        // 2 of 水 for エル・レイン. The three エル recipes below all start with a count of 2.
        Add_recipe(make, "エル・レイン");
        make = new List<string>();
        make.Add("x 2");
        make.Add("水");
        make.Add("x 1");
        make.Add("変温石");
        // エル・フォグ reuses エル・レイン's two 水 and adds one 変温石 as a second counted pair.
        Add_recipe(make, "エル・フォグ");
        make = new List<string>();
        make.Add("x 2");
        make.Add("火");
        // エル・ファイア mirrors the エル・レイン recipe, with 火 in place of 水.
        Add_recipe(make, "エル・ファイア");
        make = new List<string>();
        // A material with no count token before it, like ダイアモンド here, stands alone in the list.
        // Which count it stands for is left to Add_recipe.
        make.Add("ダイアモンド");
        Add_recipe(make, "生きる宝石");
        make = new List<string>();
        make.Add("x 3");
        make.Add("ダイアモンド");
        // Three ダイアモンド for クリスタルヘッド, against the single uncounted ダイアモンド of 生きる宝石 just above.
        Add_recipe(make, "クリスタルヘッド");
        make = new List<string>();
        // Two uncounted materials, 水 then 牙, sit side by side. A reader of these lists cannot
        // assume that counts and materials strictly alternate.
        make.Add("水");
        make.Add("牙");
        Add_recipe(make, "レモラ");
        make = new List<string>();
        make.Add("キノコ");
        // マタンゴ needs a single uncounted キノコ.
        Add_recipe(make, "マタンゴ");
        make = new List<string>();
        make.Add("石");
        make.Add("魔法石");
        // 石の精霊 lists 石 and 魔法石, neither with a count.
        Add_recipe(make, "石の精霊");
        make = new List<string>();
        // Only 水 gets a count token here. 魔法石 right after it has none, so "x 5" is followed by two
        // material strings.
        make.Add("x 5");
        make.Add("水");
        make.Add("魔法石");
        Add_recipe(make, "ウンディーネ");
        make = new List<string>();
        make.Add("x 2");
        make.Add("魔法石");
        // ウィスプ needs 2 魔法石, the only material in its list.
        Add_recipe(make, "ウィスプ");
        make = new List<string>();
        make.Add("x 3");
        make.Add("鉄");
        // 妖刀 needs 3 鉄. The same pair opens the 柱型機械 and 球型機械 recipes below.
        Add_recipe(make, "妖刀");
        make = new List<string>();
        make.Add("x 3");
        make.Add("金");
        // 踊る金貨 needs 3 金, matching the gold theme of its file names and skills further down.
        Add_recipe(make, "踊る金貨");
        make = new List<string>();
        make.Add("x 20");
        make.Add("原木");
        // 木のトーテム and 石のトーテム below use the same count, 20, with 原木 and 石 respectively.
        Add_recipe(make, "木のトーテム");
        make = new List<string>();
        make.Add("x 20");
        make.Add("石");
        Add_recipe(make, "石のトーテム");
        make = new List<string>();
        // 鉄 is counted in several recipes: 3 here and for 妖刀 and 球型機械, 15 for 砲台機械, 10 for 亡者の鎧
        // and 5 for フランケン.
        make.Add("x 3");
        make.Add("鉄");
        make.Add("x 2");
        make.Add("ダイアモンド");
        Add_recipe(make, "柱型機械");
        make = new List<string>();
        make.Add("x 3");
        make.Add("鉄");
        make.Add("x 2");
        make.Add("サファイア");
        // 球型機械 swaps the 2 ダイアモンド of 柱型機械 for 2 サファイア. Its 鉄 count of 3 is unchanged.
        Add_recipe(make, "球型機械");
        make = new List<string>();
        // This list pairs three counts with three materials: 15 鉄, 1 サファイア and 1 ダイアモンド. That
        // gives six strings in count-then-material order.
        make.Add("x 15");
        make.Add("鉄");
        make.Add("x 1");
        make.Add("サファイア");
        make.Add("x 1");
        make.Add("ダイアモンド");
        Add_recipe(make, "砲台機械");
        make = new List<string>();
        make.Add("x 10");
        make.Add("鉄");
        make.Add("x 1");
        make.Add("銀");
        // 亡者の鎧 needs 10 鉄 and 1 銀. It matches the stat block of that name further down.
        Add_recipe(make, "亡者の鎧");
        make = new List<string>();
        // ゾンビ and スケルトン use identical single-material lists, ["魔心核"]. Each still gets its own list
        // object, because make is reassigned between them.
        make.Add("魔心核");
        Add_recipe(make, "ゾンビ");
        make = new List<string>();
        make.Add("魔心核");
        Add_recipe(make, "スケルトン");
        make = new List<string>();
        make.Add("魔心核");
        make.Add("魔法石");
        // スカルヘッド lists two uncounted materials, 魔心核 and 魔法石.
        Add_recipe(make, "スカルヘッド");
        make = new List<string>();
        // Here the count token follows an uncounted material. 魔心核 stands alone, and "x 5" then
        // goes with 火.
        make.Add("魔心核");
        make.Add("x 5");
        make.Add("火");
        Add_recipe(make, "ゾンビキャンドル");
        make = new List<string>();
        make.Add("x 20");
        make.Add("石");
        make.Add("魔心核");
        // 石人形 counts 20 石 and then lists 魔心核 without a count. This is the reverse of the ゾンビキャンドル
        // layout just above.
        Add_recipe(make, "石人形");
        make = new List<string>();
        make.Add("x 2");
        make.Add("魔心核");
        // 魔界虫 is the first recipe in this run that gives 魔心核 a count, here 2.
        Add_recipe(make, "魔界虫");
        make = new List<string>();
        make.Add("x 2");
        make.Add("魔心核");
        make.Add("x 1");
        make.Add("魔法石");
        // シャドー, マミー and フランケン each start with 2 魔心核 and add a second counted material: 1 魔法石, 10 布
        // and 5 鉄 respectively.
        Add_recipe(make, "シャドー");
        make = new List<string>();
        make.Add("x 2");
        make.Add("魔心核");
        make.Add("x 10");
        make.Add("布");
        Add_recipe(make, "マミー");
        make = new List<string>();
        make.Add("x 2");
        make.Add("魔心核");
        make.Add("x 5");
        make.Add("鉄");
        // This is the last monster recipe. From here the same list layout goes to Add_item_recipe
        // instead of Add_recipe.
        Add_recipe(make, "フランケン");

        // Item recipes use the same count-then-material lists. Their product names are the item
        // names registered by Add_items at the end of this method, starting with 薬草.
        make = new List<string>();
        make.Add("x 5");
        make.Add("草");
        // 薬草 takes 5 草. The items 深薬草 and 密薬草 below take 10 and 60 of the same material.
        Add_item_recipe(make, "薬草");
        make = new List<string>();
        make.Add("x 10");
        make.Add("草");
        Add_item_recipe(make, "深薬草");
        make = new List<string>();
        make.Add("x 60");
        make.Add("草");
        // The 草 counts for these item recipes run 5, 10, 60, then 20 plus a 魔法石. The first three
        // items heal 3, 5 and 10 in their summaries below.
        Add_item_recipe(make, "密薬草");
        make = new List<string>();
        make.Add("x 20");
        make.Add("草");
        make.Add("魔法石");
        // 魔薬草 is the one item recipe with two materials: 20 草 and an uncounted 魔法石.
        Add_item_recipe(make, "魔薬草");

        //モンスター情報
        string mon_name = "エル・レイン"; //モンスター名
        // Each monster is described by a group of locals: a name, powers keyed by stat names,
        // influence keyed by element names, a skills list, a script name, a sprite sheet name, an
        // info list and a file-name list. All of them are reassigned for the next monster.
        Dictionary<string, int> powers = new Dictionary<string, int>(); //モンスター能力値
        // Dictionary.Add throws ArgumentException on a duplicate key. Repeating a stat name in one
        // block would throw here and end Start before the later registrations, reset_pow and the
        // UI calls run.
        powers.Add("体力", 22);
        powers.Add("魔力量", 50);
        powers.Add("攻撃力", 5);
        powers.Add("守備力", 1);
        powers.Add("俊敏力", 5);
        powers.Add("回避率", 0);
        // 命中率 is 96 in most stat blocks here; レモラ uses 98.
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 1);
        powers.Add("運", 0);
        powers.Add("属性", 2); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        // influence has one entry for each element in the 属性 list except 無. Most values are 100.
        // This monster's table differs only in 火, which is 50.
        Dictionary<string, int> influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 50); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        List<string> skills = new List<string>(); //モンスター特性
        // mon_anim differs for each monster in this method. sprite_name repeats: "matango_anims"
        // here and in many blocks, with "battle_anims", "coin_anims" and "totem_anims" elsewhere.
        string mon_anim = "el_rain"; //モンスクリプト
        string sprite_name = "matango_anims"; //画像本体
        // info holds a title string followed by a description string. Monsters with no such text
        // pass an empty list, so the list is either empty or title-then-description.
        List<string> info = new List<string>();
        info.Add("恵みの雨");
        info.Add("効果:毎ターン味方全員のHPが1ずつ回復する。");
        // file_address collects plain name strings. A monster may have none, one or several, and
        // the same name can appear for different monsters, as fire_hp does for エル・ファイア and プロミネンス.
        string file_name = "rain_hp";
        List<string> file_address = new List<string>();
        file_address.Add(file_name);
        // Add_monster takes eight arguments in a fixed order: name, powers, influence, skills,
        // script, sprite sheet, info, file names. mon_anim and sprite_name are both strings, so
        // swapping them compiles but registers each under the wrong role.
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // Every collection is replaced with a new instance rather than cleared. The dictionaries
        // and lists already passed to Add_monster for エル・レイン stay as they were.
        mon_name = "エル・ファイア"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 22);
        powers.Add("魔力量", 50);
        powers.Add("攻撃力", 5);
        powers.Add("守備力", 1);
        powers.Add("俊敏力", 5);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 1);
        powers.Add("運", 0);
        // Apart from 属性 1, the powers here equal エル・レイン's.
        powers.Add("属性", 1); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 50); //火属性
        // 水 at 200 replaces エル・レイン's 100. That entry and 属性 are the only numeric differences
        // between the two blocks.
        influence.Add("水", 200); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        mon_anim = "el_fire"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        info.Add("戦の炎");
        // The description is the second element of info. Adding a title without a description, or
        // the reverse, would shift which string sits in each position.
        info.Add("効果:毎ターン的全員のHPが1ずつ減少する。");
        file_name = "fire_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        mon_name = "エル・フォグ"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 22);
        powers.Add("魔力量", 50);
        powers.Add("攻撃力", 5);
        powers.Add("守備力", 1);
        powers.Add("俊敏力", 5);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 1);
        powers.Add("運", 0);
        // 属性 0 is 無, so no element entry of this monster's own appears in influence. Only 光
        // departs from 100, at 150.
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 150);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        mon_anim = "fog"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        info.Add("霧の地");
        info.Add("効果:毎ターン敵のモンスターの命中率を本来の命中率の-2~6%にする。");
        // No file names are given for エル・フォグ, so a new empty list is passed inline. file_address
        // still holds the previous monster's list but is not used in this call.
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, new List<string>());

        // ガスト・クラウド passes its skills, script, sprite sheet, info and file names inline. skills,
        // mon_anim, sprite_name, info and file_address keep エル・フォグ's values, but this call does
        // not read them.
        mon_name = "ガスト・クラウド"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 40);
        powers.Add("魔力量", 20);
        powers.Add("攻撃力", 9);
        powers.Add("守備力", 0);
        powers.Add("俊敏力", 5);
        // 回避率 is 3 here, the only non-zero 回避率 among these stat blocks. 守備力 is 0.
        powers.Add("回避率", 3);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 1);
        powers.Add("運", 0);
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 150);
        influence.Add("闇", 100);
        // The literal values go straight in: an empty skills list, "ghast" as the script,
        // "matango_anims" as the sprite sheet, and empty info and file lists.
        Add_monster(mon_name, powers, influence, new List<string>(), "ghast", "matango_anims", new List<string>(), new List<string>());

        // プロミネンス is a fire-element block with 体力 50 and 攻撃力 12, against 22 and 5 for エル・ファイア. It
        // repeats エル・ファイア's influence entries of 火 50 and 水 200.
        mon_name = "プロミネンス"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 50);
        powers.Add("魔力量", 50);
        powers.Add("攻撃力", 12);
        powers.Add("守備力", 1);
        powers.Add("俊敏力", 5);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 1);
        powers.Add("運", 0);
        powers.Add("属性", 1); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 50); //火属性
        influence.Add("水", 200); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        mon_anim = "prominence"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        info.Add("炎の世界");
        // The "\n" inside the description string is a newline character, so the text holds two
        // lines: one about 水 evaporating and one about water damage.
        info.Add("効果:全ての水が蒸発する。\n水属性のダメージが0となる。");
        file_name = "fire_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        // file_name is set again to "fire_hp", the same name given to エル・ファイア. Each monster still
        // receives its own new file_address list.
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        mon_name = "ジャクスー"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        // ジャクスー starts at 体力 1 and 攻撃力 1, with 0 in most other stats. 命中率 96 is the one value at
        // the usual level. Its info text speaks of every stat growing each turn.
        powers.Add("体力", 1);
        powers.Add("魔力量", 0);
        powers.Add("攻撃力", 1);
        powers.Add("守備力", 0);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 0);
        powers.Add("運", 0);
        powers.Add("属性", 2); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 50); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        mon_anim = "tadpole"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        info.Add("成長するもの");
        info.Add("効果:毎ターン自分のステータス全てが1ずつ上昇する");
        // water_hp is the only file name for ジャクスー. レモラ below uses water_at and water_df.
        file_name = "water_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // トレント lists two skills, ダブルウッド and 木の根. Both names are defined by Add_skills later in
        // this method.
        mon_name = "トレント"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 30);
        powers.Add("魔力量", 5);
        powers.Add("攻撃力", 6);
        powers.Add("守備力", 0);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 5);
        powers.Add("運", 0);
        powers.Add("属性", 4); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        // 大きさ is 3 here, which the size comment above marks as small. トレント, ユグドラシル and グラス are the
        // only blocks that use 3.
        powers.Add("大きさ", 3); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        // 火 200 and 雷 80 are the entries that depart from 100. ユグドラシル and グラス below use the same
        // influence values.
        influence.Add("火", 200); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 80);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("ダブルウッド");
        skills.Add("木の根");
        mon_anim = "treant"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        // The two file names are added by reassigning file_name and calling Add again. The list
        // ends as ["wood_hp","wood_df"], in that order.
        file_name = "wood_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "wood_df";
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // ユグドラシル keeps トレント's element, size, influence, skills and file names. It raises 体力 to 70,
        // 魔力量 to 50, 攻撃力 to 14, 知力 to 12 and 魔法抵抗 to 10.
        mon_name = "ユグドラシル"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 70);
        powers.Add("魔力量", 50);
        powers.Add("攻撃力", 14);
        powers.Add("守備力", 0);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 12);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 10);
        powers.Add("運", 0);
        powers.Add("属性", 4); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 3); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 200); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 80);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("ダブルウッド");
        skills.Add("木の根");
        mon_anim = "yggrdrasill"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        info.Add("老樹");
        // The info strings are text only. Nothing in this block's powers, skills or files encodes
        // the team condition the description mentions.
        info.Add("チーム内にトレントがいる場合全ステータス+50%,相手にトレントがいるとき全ステータス-50%");
        file_name = "wood_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "wood_df";
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // グラス has トレント's stats except 神聖力 5. Its skills list holds a single name, ヒール.
        mon_name = "グラス"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 30);
        powers.Add("魔力量", 5);
        powers.Add("攻撃力", 6);
        powers.Add("守備力", 0);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 5);
        powers.Add("魔法抵抗", 5);
        powers.Add("運", 0);
        powers.Add("属性", 4); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 3); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 200); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 80);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("ヒール");
        mon_anim = "grassM"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        file_name = "grass_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        // グラス gets two file names, grass_hp then grass_mp, added to the same list in that order.
        file_name = "grass_mp";
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // 生きる宝石 has 体力 1 but 守備力 and 魔法抵抗 of 9999. These are the largest stat values in any block
        // here.
        mon_name = "生きる宝石"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 1);
        powers.Add("魔力量", 10);
        powers.Add("攻撃力", 8);
        powers.Add("守備力", 9999);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 9999);
        powers.Add("運", 0);
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        // 大きさ 1, which the size comment marks as large, appears in this block alone.
        powers.Add("大きさ", 1); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 80);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        // 宝石の花 is defined below as a damage_all skill with "val_cha" "none" and a flat value of 2
        // in its summary.
        skills.Add("宝石の花");
        mon_anim = "crystal"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        file_name = "gem_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // クリスタルヘッド reuses 生きる宝石's influence values, with 雷 at 80, and its gem_hp file name. It has
        // 守備力 10, 魔法抵抗 20 and the skill 宝石隆起 instead.
        mon_name = "クリスタルヘッド"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 10);
        powers.Add("魔力量", 2);
        powers.Add("攻撃力", 8);
        powers.Add("守備力", 10);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 20);
        powers.Add("運", 0);
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 80);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("宝石隆起");
        mon_anim = "icicle"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        file_name = "gem_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // マタンゴ's influence table is 100 for every element. Its two skills, 癒しの胞子 and 胞子爆散, both
        // carry heal types in their summaries below.
        mon_name = "マタンゴ"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 20);
        powers.Add("魔力量", 5);
        powers.Add("攻撃力", 4);
        powers.Add("守備力", 0);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 0);
        powers.Add("運", 0);
        powers.Add("属性", 4); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("癒しの胞子");
        skills.Add("胞子爆散");
        mon_anim = "matango"; //モンスクリプト
        sprite_name = "matango_anims"; //画像本体
        info = new List<string>();
        file_name = "mush_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "mush_at";
        file_address.Add(file_name);
        // File names mush_hp then mush_at are passed in that order.
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // レモラ has 命中率 98 against the usual 96. It is also the first block here that uses
        // "battle_anims" rather than "matango_anims".
        mon_name = "レモラ"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 20);
        powers.Add("魔力量", 5);
        powers.Add("攻撃力", 6);
        powers.Add("守備力", 0);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 98);
        powers.Add("知力", 0);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 0);
        powers.Add("運", 0);
        powers.Add("属性", 2); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 50); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("噛みつき");
        mon_anim = "remora"; //モンスクリプト
        sprite_name = "battle_anims"; //画像本体
        info = new List<string>();
        file_name = "water_at";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "water_df";
        file_address.Add(file_name);
        // The skill 噛みつき is defined below. Its summary gives a damage value of 1.2.
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // 属性 9 is 闇, the last code in the element list, paired with 光 120 and 闇 80 in influence.
        // 踊る金貨 below uses the opposite pair, 光 80 and 闇 120.
        mon_name = "妖刀"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 10);
        powers.Add("魔力量", 10);
        powers.Add("攻撃力", 12);
        powers.Add("守備力", 3);
        powers.Add("俊敏力", 3);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 2);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 3);
        powers.Add("運", 0);
        powers.Add("属性", 9); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 120);
        influence.Add("闇", 80);
        skills = new List<string>(); //モンスター特性
        // Both skill names are defined later with Add_skills. 妖術「鋭刀」 is a self-buff, and 妖魔剣 is a
        // damage skill whose summary costs both hp and mp.
        skills.Add("妖術「鋭刀」");
        skills.Add("妖魔剣");
        mon_anim = "katana"; //モンスクリプト
        sprite_name = "battle_anims"; //画像本体
        info = new List<string>();
        file_name = "iron_at";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "iron_df";
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // 踊る金貨 gets seven file names, more than any other monster here. They are added one at a
        // time in the order hp, mp, at, df, sp, mg, mr.
        mon_name = "踊る金貨"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 10);
        powers.Add("魔力量", 10);
        powers.Add("攻撃力", 12);
        powers.Add("守備力", 4);
        powers.Add("俊敏力", 3);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 2);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 3);
        powers.Add("運", 0);
        powers.Add("属性", 4); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 80);
        influence.Add("闇", 120);
        skills = new List<string>(); //モンスター特性
        skills.Add("ゴールドシャワー");
        skills.Add("ゴールドレールガン");
        mon_anim = "coin_mon"; //モンスクリプト
        // "coin_anims" is used by this monster alone.
        sprite_name = "coin_anims"; //画像本体
        info = new List<string>();
        file_name = "gold_hp";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "gold_mp";
        file_address.Add(file_name);
        file_name = "gold_at";
        file_address.Add(file_name);
        file_name = "gold_df";
        file_address.Add(file_name);
        file_name = "gold_sp";
        file_address.Add(file_name);
        file_name = "gold_mg";
        file_address.Add(file_name);
        file_name = "gold_mr";
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // 木のトーテム, 石のトーテム and 石人形 share the "totem_anims" sprite sheet and the 自己修復 skill.
        mon_name = "木のトーテム"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 30);
        powers.Add("魔力量", 6);
        powers.Add("攻撃力", 14);
        powers.Add("守備力", 4);
        powers.Add("俊敏力", 1);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 1);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 0);
        powers.Add("運", 0);
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        // Here 火 120 and 土 80 are the entries that depart from 100. 石のトーテム below is 100 across its
        // whole table.
        influence.Add("火", 120); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 80);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("自己修復");
        mon_anim = "totempole"; //モンスクリプト
        sprite_name = "totem_anims"; //画像本体
        info = new List<string>();
        // Three file names are added: wood_at, wood_df and wood_sp. wood_df also appears for トレント
        // and ユグドラシル.
        file_name = "wood_at";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "wood_df";
        file_address.Add(file_name);
        file_name = "wood_sp";
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        mon_name = "石のトーテム"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 40);
        powers.Add("魔力量", 8);
        // 石のトーテム has 攻撃力 18 and 体力 40, against 14 and 30 for 木のトーテム.
        powers.Add("攻撃力", 18);
        powers.Add("守備力", 5);
        powers.Add("俊敏力", 0);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 2);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 0);
        powers.Add("運", 0);
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("自己修復");
        mon_anim = "stone_mon"; //モンスクリプト
        sprite_name = "totem_anims"; //画像本体
        info = new List<string>();
        file_name = "stone_at";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "stone_df";
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // 石人形 lists three skills in order: 自己修復, 魔再生 and ロック. 魔再生 is defined below as an MP-for-HP
        // self heal.
        mon_name = "石人形"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 30);
        powers.Add("魔力量", 12);
        powers.Add("攻撃力", 12);
        powers.Add("守備力", 3);
        powers.Add("俊敏力", 8);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 8);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 0);
        powers.Add("運", 0);
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("自己修復");
        skills.Add("魔再生");
        skills.Add("ロック");
        mon_anim = "mini_golem"; //モンスクリプト
        sprite_name = "totem_anims"; //画像本体
        info = new List<string>();
        file_name = "stone_at";
        file_address = new List<string>();
        file_address.Add(file_name);
        file_name = "stone_df";
        file_address.Add(file_name);
        // File names stone_at and stone_df, the same pair given to 石のトーテム.
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);

        // 亡者の鎧 has 魔力量 0 and 攻撃力 25, the highest 攻撃力 in these blocks, with 体力 60.
        mon_name = "亡者の鎧"; //モンスター名
        powers = new Dictionary<string, int>(); //モンスター能力値
        powers.Add("体力", 60);
        powers.Add("魔力量", 0);
        powers.Add("攻撃力", 25);
        powers.Add("守備力", 6);
        powers.Add("俊敏力", 3);
        powers.Add("回避率", 0);
        powers.Add("命中率", 96);
        powers.Add("知力", 2);
        powers.Add("神聖力", 0);
        powers.Add("魔法抵抗", 6);
        powers.Add("運", 0);
        powers.Add("属性", 0); //属性 0:無 1:火 2:水 3:雷 4:土 5:風 6:氷 7:機械 8:光 9:闇
        powers.Add("大きさ", 2); //機体サイズ 1大 2中 3小
        influence = new Dictionary<string, int>(); //属性相性
        influence.Add("火", 100); //火属性
        influence.Add("水", 100); //水属性
        influence.Add("雷", 100);
        influence.Add("土", 100);
        influence.Add("風", 100);
        influence.Add("氷", 100);
        influence.Add("機械", 100);
        influence.Add("光", 100);
        influence.Add("闇", 100);
        skills = new List<string>(); //モンスター特性
        skills.Add("自己修復");
        mon_anim = "knight"; //モンスクリプト
        sprite_name = "battle_anims"; //画像本体
        info = new List<string>();
        info.Add("すでに亡き者");
        info.Add("効果:毎ターン自分に15ダメージ");
        // Its only file name is iron_hp_to_at. iron_at and iron_df were given to 妖刀.
        file_name = "iron_hp_to_at";
        file_address = new List<string>();
        file_address.Add(file_name);
        Add_monster(mon_name, powers, influence, skills, mon_anim, sprite_name, info, file_address);


        //スキル情報
        //①名前(mon_name) ②発動先(target) ③スキル効果(act)

        mon_name = "妖術「鋭刀」";
        // A skill is an act Hashtable. "target" gives where it is aimed, and "change_mons" lists
        // one Hashtable per group whose values change. In each group, change_values,
        // change_influence, change_influence_diff, change_max and change_if use the same stat
        // names as keys. Here the single "own" group changes 魔力量 by -5 with "減少のみ" and "必要", and
        // 攻撃力 by +6 with "増加のみ". Keys are plain strings matched by exact spelling, so renaming one
        // here alone would make a lookup miss.
        Hashtable act = new Hashtable() { //行動効果
            { "target", "own" }, //使用先※敵の選択はvs
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "own" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"魔力量",-5},{"攻撃力",6}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照する属性
                        {"魔力量","" },{"攻撃力","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ //参照する差の値
                        {"魔力量","N" },{"攻撃力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //最大値で制限
                        {"魔力量","減少のみ"},{"攻撃力","増加のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"},{"攻撃力",""}
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
                 }}
        };
        // effects is empty for skills with no visual entries, but a list object is still passed.
        // None of the Add_skills calls here receives null for it.
        List<Hashtable> effects = new List<Hashtable>();

        // The last argument summarises the skill apart from act: "type" up, "value" 6 and "uses"
        // mp 5. These are the same numbers as the +6 攻撃力, the -5 魔力量 and the description text, so
        // an edit to one of these places does not update the others.
        Add_skills(mon_name,act,effects,"使用MP:5\n使用者の攻撃力を6上昇させる。",new Hashtable(){{"type","up"},{"value",6f},{"uses",new Hashtable(){ {"mp",5f}}}});
        
        // The target group takes -1.5 on 体力, with 攻撃力 as change_influence and 守備力 as
        // change_influence_diff. change_attribite is "闇" rather than "false". The user group pays
        // 2 魔力量, marked "必要" in change_if. The 1.5 and 2 reappear in the summary and description.
        mon_name = "剣技「妖斬撃」";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){ 
                        {"体力",-1.5f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ { "体力","攻撃力" } }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){ 
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力",""}
                        }},
                    { "change_attribite", "闇" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
                ,new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-2f}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量",""}
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量",""}
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ"}
                    }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        // effects is reassigned rather than cleared, so the list handed to Add_skills for the
        // previous skill is left as it was.
        effects = new List<Hashtable>();

        // Summary numbers are float literals such as 1.5f and 2f because a Hashtable stores them
        // boxed. Unboxing a boxed int as float throws InvalidCastException, so writing plain 2
        // here would fail anywhere the value is read back as float.
        Add_skills(mon_name,act,effects,"使用MP:2\n闇属性の剣技。\nダメージ倍率x1.5",new Hashtable(){{"type","damage"},{"value",1.5f},{"uses",new Hashtable(){ {"mp",2f}}}});

        // 魔羽 has the same shape as 妖術「鋭刀」, with 俊敏力 as the raised stat. change_max keeps "増加のみ" on
        // 俊敏力 and "減少のみ" on 魔力量.
        mon_name = "魔羽";
        act = new Hashtable() {
            { "target", "own" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-5},{"俊敏力",6}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" },{"俊敏力","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" },{"俊敏力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" },{"俊敏力","増加のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"},{"俊敏力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>();
        // The summary carries its own mp figure in "uses", stored apart from the 魔力量 entry in
        // act's change_values. Each is edited in its own place.
        Add_skills(mon_name,act,effects,"使用MP:2\n使用者の俊敏力を6上昇させる。",new Hashtable(){{"type","up"},{"value",6f},{"uses",new Hashtable(){ {"mp", 2f } }}});

        // One own group changes five stats at once: 魔力量 -3, and +1 each to 攻撃力, 守備力, 俊敏力 and 知力.
        // Every one of the five keys appears in all five per-stat dictionaries.
        mon_name = "オーバークロック";
        act = new Hashtable() {
            { "target", "own" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-3},{"攻撃力",1},{"守備力",1},{"俊敏力",1},{"知力",1}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" },{"攻撃力","" },{"守備力","" },{"俊敏力","" },{"知力","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" },{"攻撃力","N" },{"守備力","N" },{"俊敏力","N" },{"知力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" },{"攻撃力","増加のみ" },{"守備力","増加のみ" },{"俊敏力","増加のみ" },{"知力","増加のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"},{"攻撃力","" },{"守備力","" },{"俊敏力","" },{"知力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
                 }}
        };
        effects = new List<Hashtable>();
        // The summary has type "up" and mp 3, the same 3 as the 魔力量 cost in act. The description
        // names the four raised stats.
        Add_skills(mon_name,act,effects,"使用MP:3\n使用者の攻撃力、知力、守備力、俊敏力を1ずつ上昇させる。",new Hashtable(){{"type","up"},{"value",5f},{"uses",new Hashtable(){ {"mp", 3f } }}});

        // A heal aimed at one ally through "choice_in_team". The target group gains 6 体力, with
        // empty change_max and change_if. A second group on the user spends 5 魔力量, marked "必要".
        mon_name = "癒しの胞子";
        act = new Hashtable() {
            { "target", "choice_in_team" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",6}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }}},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-5}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                    }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }
            }
        };
        // Each effect Hashtable names a visual with エフェクト名 and an anchor with 基準位置. Anchors used
        // here are "target", "own" or "center". 追加参照 is an extra reference, and 待機 is a float, 1
        // here.
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","spore2"},
                {"基準位置","target" },
                { "追加参照","" },
                {"待機",1f}
            }
        };
        // Heal summaries add "val_cha" "none". Here type heal, value 6 and mp 5 repeat the figures
        // in act.
        Add_skills(mon_name,act,effects,"使用MP:5\n味方一人のHPを6回復させる。",new Hashtable(){{"type","heal"},{"val_cha","none"},{"value",6f},{"uses",new Hashtable(){ {"mp",5f}, }}});



        // 自己修復 costs nothing. Its single own group adds 5 体力 and has no 魔力量 entry at all, and the
        // summary gives mp 0.
        mon_name = "自己修復";
        act = new Hashtable() { //行動効果
            { "target", "own" }, //使用先※敵の選択はvs
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "own" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",5}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照する属性
                        {"体力","" }}
                        },
                    { "change_influence_diff", new Dictionary<string,string>(){ //参照する差の値
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //最大値で制限
                        {"体力","" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
                 }}
        };
        effects = new List<Hashtable>();
        // The summary type heal_own marks a self heal, unlike the ally-targeted heal of 癒しの胞子.
        Add_skills(mon_name,act,effects,"使用MP:0\n自分自身のHPを5回復する。",new Hashtable(){{"type","heal_own"},{"val_cha","none"},{"value",5f},{"uses",new Hashtable(){ {"mp", 0f}}}});

        // Both changes sit in one own group: +15 体力 with empty change_max, and -3 魔力量 with "減少のみ"
        // and "必要".
        mon_name = "魔再生";
         act = new Hashtable() { //行動効果
            { "target", "own" }, //使用先※敵の選択はvs
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "own" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",15},{"魔力量",-3}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照する属性
                        {"体力","" },{"魔力量","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ //参照する差の値
                        {"体力","N" },{"魔力量","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //最大値で制限
                        {"体力","" },{"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" },{"魔力量","必要" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
                 }}
        };
        // The visual is anchored at "own" with 待機 0, the same dark_sword entry that 妖魔剣 uses
        // below.
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","dark_sword"},
                {"基準位置","own" },
                { "追加参照","" },
                {"待機",0f}
            }
        };
        // Heal 15 and mp 3 in the summary repeat the +15 体力 and -3 魔力量 of act. The description
        // text also repeats them.
        Add_skills(mon_name,act,effects,"使用MP:3\n魔力で自分の体を生成する悪魔の術式。\n自分自身のHPを15回復する。",new Hashtable(){{"type","heal_own"},{"val_cha","none"},{"value",15f},{"uses",new Hashtable(){ {"mp",3f}}}});

        // The act has two groups. The first has "all" set to "team" and adds 8 体力. The second
        // takes -9999 体力 from the user with "減少のみ". 9999 is far larger than any 体力 in the stat
        // blocks; the largest is 70, for ユグドラシル.
        mon_name = "胞子爆散";
         act = new Hashtable() { //行動効果
            { "target", "own" }, //使用先※敵の選択はvs
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",8}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照する属性
                        {"体力","" }}
                        },
                    { "change_influence_diff", new Dictionary<string,string>(){ //参照する差の値
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //最大値で制限
                        {"体力","" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "team" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable(){
                    { "who", "own" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",-9999}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照する属性
                        {"体力","" }}
                        },
                    { "change_influence_diff", new Dictionary<string,string>(){ //参照する差の値
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //最大値で制限
                        {"体力","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }} },
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                },
                 }}
        };
        // Adds 特殊待機 1f beside 待機. The only other effect with that key is the one for the item 魔薬草.
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","spore" },
                {"基準位置","own" },
                {"追加参照","" },
                {"待機",1f},
                {"特殊待機",1f }
            }
        };
        // "uses" lists hp 9999 as well as mp 0, the same 9999 as the second group's 体力 change. The
        // type is heal_all, with value 8.
        Add_skills(mon_name,act,effects,"使用MP:0\n仲間全員を8ずつ回復。\n代わりに自分は死亡する。",new Hashtable(){{"type","heal_all"},{"val_cha","none"},{"value",8f},{"uses",new Hashtable(){ {"hp",9999f},{"mp",0f}}}});


        // The target takes -2 on 体力, with 攻撃力 and 守備力 as influence keys and "闇" as attribute. The
        // user pays 9 体力 and 10 魔力量, both "減少のみ" and both "必要" in change_if. 9 and 10 also appear
        // in the description and "uses".
        mon_name = "妖魔剣";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-2}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                    }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力",""},{"魔力量","" }
                        }},
                    { "change_attribite", "闇" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
                ,new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-9f},
                        {"魔力量",-10f}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","" },{"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"体力","N" },{"魔力量","N" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ" },{"魔力量","減少のみ" }
                    }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","必要"},{"魔力量","必要" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","dark_sword"},
                {"基準位置","own" },
                { "追加参照","" },
                {"待機",0f}
            }
        };
        // "uses" holds both hp 9 and mp 10, so a summary may carry more than one cost key.
        Add_skills(mon_name,act,effects,"使用HP:9\n使用MP:10\n命を削り相手に2倍のダメージを与える。",new Hashtable(){{"type","damage"},{"value",2f},{"uses",new Hashtable(){ {"hp",9f}, {"mp",10f}}}});

        // The recoil is a second group on the user with 体力 -10. Its change_if entry is empty
        // rather than "必要". The target group takes -2 on 体力, matching value 2 in the summary.
        mon_name = "タックル";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-2}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" },{"魔力量","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-10}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>();
        // Here "uses" has only hp 10 and no mp key.
        Add_skills(mon_name,act,effects,"使用HP:10\n反動のあるタックルを与える。\nダメージ倍率x2",new Hashtable(){{"type","damage"},{"value",2f},{"uses",new Hashtable(){ {"hp",10f}}}});

        // give_condition holds one Hashtable: "persents" 33, "type" ノック and "time" 1. The
        // description speaks of sometimes stopping the foe for one turn. These numbers are boxed
        // ints, unlike the float summary values.
        mon_name = "鉄球ノック";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-1.1f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>(){
                        new Hashtable(){
                            {"persents",33},
                            {"type","ノック" },
                            {"time",1}
                        }
                        }}
                }
                ,new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-2}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>();
        // Value 1.1 and mp 2 repeat act's -1.1 on 体力 and -2 on 魔力量.
        Add_skills(mon_name,act,effects,"使用MP:2\n鉄球を相手にぶつける。\n相手を1ターン行動させなくすることもある。\nダメージ倍率x1.1",new Hashtable(){{"type","damage"},{"value",1.1f},{"uses",new Hashtable(){ {"mp",2f}}}});

        // Same shape as 鉄球ノック, with -1.5 in place of -1.1, persents 80 in place of 33, and a 10
        // 魔力量 cost.
        mon_name = "鉄球フルノック";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-1.5f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>(){
                        new Hashtable(){
                            {"persents",80},
                            {"type","ノック"},
                            {"time",1}
                        }
                        }}
                }
                ,new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-10}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量",""},
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>();
        // Value 1.5 and mp 10 repeat the act figures. The condition's time stays at 1.
        Add_skills(mon_name,act,effects,"使用MP:10\n鉄球を思いっきり相手にぶつける。\nかなりの確率で敵を1ターン行動不能にする。\nダメージ倍率x1.5",new Hashtable(){{"type","damage"},{"value",1.5f},{"uses",new Hashtable(){ {"mp",10f}}}});

        // -1.2 on the target's 体力 pairs with value 1.2 in the summary. The user group spends 魔力量
        // marked "必要".
        mon_name = "噛みつき";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-1.2f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-2}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>();
        Add_skills(mon_name,act,effects,"使用MP:1\n噛みついて相手にダメージを与える。\nダメージ倍率x1.2",new Hashtable(){{"type","damage"},{"value",1.2f},{"uses",new Hashtable(){ {"mp",2f}}}});

        // The user pays 1 魔力量 for a -1.1 hit. The same 1 and 1.1 appear in the summary and
        // description.
        mon_name = "剣技「ボーンブレード」";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-1.1f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>() {
                        {"体力",""}
                    } },
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition", new List<Hashtable>()}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-1}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>();
        Add_skills(mon_name,act,effects,"使用MP:1\n人間の頃の記憶をもとに扱う剣技。\nダメージ倍率x1.1",new Hashtable(){{"type","damage"},{"value",1.1f},{"uses",new Hashtable(){ {"mp",1f}}}});

        // Aimed at "own", but the damage group has "all" set to "enemy" and -0.5 on 体力, with 攻撃力
        // and 守備力 as influence keys. The summary type is damage_all, with value 0.5.
        mon_name = "ゴールドシャワー";
        act = new Hashtable() {
            { "target", "own" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-0.5f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "enemy" },
                    {"give_condition",new List<Hashtable>(){}
                }
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-2}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        // 基準位置 "center" with 追加参照 "you" anchors this visual differently from the target- or
        // own-anchored ones. 待機 is 1.
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","gold_shower"},
                {"基準位置","center" },
                {"追加参照","you" },
                {"待機",1f}
            }
        };
        Add_skills(mon_name,act,effects,"使用MP:2\n全体に金貨の雨で攻撃。\nダメージ倍率:x0.5",new Hashtable(){{"type","damage_all"},{"value",0.5f},{"uses",new Hashtable(){ {"mp",2f}}}});

        // act carries only "target" and "change_mons". The target takes -3 on 体力 with
        // change_attribite "雷". The user pays 10 体力 and 10 魔力量, and only 魔力量 is marked "必要".
        mon_name = "ゴールドレールガン";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-3}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" },{ "魔力量","" }
                        }},
                    { "change_attribite", "雷" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-10},
                        {"魔力量",-10}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","" },{ "魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"体力","" },{ "魔力量","" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ" },{ "魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力",""},{"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        // 待機 1.3 is the longest wait set in any effect here.
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","rail_gun"},
                {"基準位置","target" },
                {"追加参照","" },
                {"待機",1.3f}
            }
        };
        Add_skills(mon_name,act,effects,"使用HP:10\n使用MP:10\n自分を玉として敵に打ち込む。\nダメージ倍率:x3",new Hashtable(){{"type","damage"},{"value",3f},{"uses",new Hashtable(){ {"hp",10f}, {"mp",10f}}}});

        // Two identical target groups, each -0.6 on 体力, make two hits. The summary value 1.2 is
        // their sum, 0.6 + 0.6. The description states x0.6 twice.
        mon_name = "ダブルウッド";
        act = new Hashtable() {
            { "target", "choice_in_enemy" },
            { "type","direct" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-0.6f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-0.6f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-1}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>();
        Add_skills(mon_name,act,effects,"使用MP:1\n二連続の打撃攻撃。\nダメージ倍率:x0.6(2回)",new Hashtable(){{"type","damage"},{"value",1.2f},{"uses",new Hashtable(){ {"mp",1f}}}});

        // Aimed at "own", with the damage group's "all" set to "enemy". It deals -0.4 on 体力, with
        // 攻撃力 and 守備力 as influence keys.
        mon_name = "木の根";
        act = new Hashtable() {
            { "target", "own" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-0.4f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "enemy" },
                    {"give_condition",new List<Hashtable>()}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-1}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>(){
            new Hashtable()
            {
                {"エフェクト名","root"},
                {"基準位置","center" },
                {"追加参照","you" },
                {"待機",0.3f}
            }
        };
        // The summary is damage_all with value 0.4 and mp 1, the same 1 as the user's 魔力量 change.
        Add_skills(mon_name,act,effects,"使用MP:1\n木の根で敵全体にダメージ。\nダメージ倍率:x0.4",new Hashtable(){{"type","damage_all"},{"value",0.4f},{"uses",new Hashtable(){ {"mp",1f}}}});

        // Deals -0.1 on 体力 to all enemies, plus a give_condition of 魔霧 with persents 50 and time
        // 10. 10 is the longest time here; ノック uses 1.
        mon_name = "魔界の霧";
        act = new Hashtable() {
            { "target", "own" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-0.1f}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","攻撃力" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","守備力" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "enemy" },
                    {"give_condition",new List<Hashtable>(){
                        new Hashtable(){
                            {"persents",50},
                            {"type","魔霧"},
                            {"time",10}
                        }
                         }}
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-4}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要"}
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>(){
            new Hashtable()
            {
                {"エフェクト名","poison_gas"},
                {"基準位置","center" },
                {"追加参照","you" },
                {"待機",0.3f}
            }
        };
        // mp 4 in "uses" is the same 4 as the user's 魔力量 change in act.
        Add_skills(mon_name,act,effects,"使用MP:4\n魔の霧を発生させ、ダメージを与え、継続ダメージを与える。\nダメージ倍率:x0.4",new Hashtable(){{"type","damage_all"},{"value",0.4f},{"uses",new Hashtable(){ {"mp",4f}}}});

        // A flat hit. change_influence is empty and change_influence_diff is "N" for 体力, where the
        // scaled hits pair 攻撃力 with 守備力. The summary adds val_cha "none". The description calls it
        // 2 damage that ignores defence.
        mon_name = "宝石の花";
        act = new Hashtable() {
            { "target", "own" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-2}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","N" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "enemy" },
                    {"give_condition",new List<Hashtable>(){
                        }
                         }
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-1}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","flower"},
                {"基準位置","center" },
                {"追加参照","you" },
                {"待機",0.3f}
            }
        };
        Add_skills(mon_name,act,effects,"使用魔力量1\n宝石の花を咲かし、敵全体に防御無視の2ダメージ。",new Hashtable(){{"type","damage_all"},{"val_cha","none"},{"value",2f},{"uses",new Hashtable(){ {"mp",1f}}}});

        // Same as 宝石の花, with -5 in place of -2 and the same flower visual.
        mon_name = "宝石隆起";
         act = new Hashtable() {
            { "target", "own" },
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){
                    { "who", "target" },
                    { "change_values", new Dictionary<string,float>(){
                        {"体力",-5}
                        }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"体力","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ { "体力","N" } }},
                    { "change_max", new Dictionary<string,string>(){
                        {"体力","減少のみ"}
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "enemy" },
                    {"give_condition",new List<Hashtable>(){
                        }
                    }
                },
                new Hashtable()
                {
                    { "who", "own" },
                    { "change_values", new Dictionary<string,float>(){
                        {"魔力量",-1}
                    }},
                    { "change_influence", new Dictionary<string,string>(){
                        {"魔力量","" }
                    }},
                    { "change_influence_diff", new Dictionary<string,string>(){
                        {"魔力量","N" }
                    }},
                    { "change_max", new Dictionary<string,string>(){
                        {"魔力量","減少のみ" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"魔力量","必要" }
                        }},
                    { "change_attribite", "false" },
                    { "all", "" },
                    {"give_condition",new List<Hashtable>()}
                }
            }}
        };
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","flower"},
                {"基準位置","center" },
                {"追加参照","you" },
                {"待機",0.3f}
            }
        };
        // Value 5 and mp 1 repeat the act figures.
        Add_skills(mon_name,act,effects,"使用魔力量1\n宝石の花を咲かし、敵全体に防御無視の5ダメージ。",new Hashtable(){{"type","damage_all"},{"val_cha","none"},{"value",5f},{"uses",new Hashtable(){ {"mp",1f}}}});

        //アイテム情報
        string item_name = "薬草";
        // Items take a sprite name as well as the fields a skill has. Add_items receives name,
        // sprite, act, effects, description and summary, in that order.
        string sprite_name_i = "medicinal_harbs";
        // Item acts reuse the skill layout. 薬草 has a single target group, +3 体力 for the chosen
        // ally, and no group on the user.
        Hashtable act_i = new Hashtable() { //行動効果
            { "target", "choice_in_team" }, //選択先
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){ //モンスターのステータス変更
                    { "who", "target" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",3}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照先
                        {"体力","" }}
                        },
                    { "change_influence_diff", new Dictionary<string,string>(){ //使用時参照先
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //限界値扱い
                        {"体力","" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" }, //fieldの全体の場合[team/enemy/""]」
                    {"give_condition",new List<Hashtable>()} //状態異常の付与
                },
                 }}
        };
        // The same spore2 visual, anchored at the target, that 癒しの胞子 uses.
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","spore2"},
                {"基準位置","target" },
                { "追加参照","" },
                {"待機",1f}
            }
        };

        // uses is built as a separate variable and then placed in the summary. A new Hashtable is
        // made for each item, so no two summaries share one.
        Hashtable uses = new Hashtable(){ {"mp",0f }};
        // Heal value 3 matches the +3 体力 in act and the number in the description.
        Add_items(item_name, sprite_name_i,act_i,effects,"消費アイテム\n味方一人のHPを3回復させる。",new Hashtable(){{"type","heal"},{"val_cha","none"},{"value",3f},{"uses",uses}});

        // 深薬草 and 密薬草 differ from 薬草 only in sprite name, heal amount (5 and 10) and description.
        item_name = "深薬草";
        sprite_name_i = "medicinal_harbs2";
        act_i = new Hashtable() { //行動効果
            { "target", "choice_in_team" }, //選択先
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){ //モンスターのステータス変更
                    { "who", "target" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",5}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照先
                        {"体力","" }}
                        },
                    { "change_influence_diff", new Dictionary<string,string>(){ //使用時参照先
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //限界値扱い
                        {"体力","" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" }, //fieldの全体の場合[team/enemy/""]」
                    {"give_condition",new List<Hashtable>()} //状態異常の付与
                },
                 }}
        };
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","spore2"},
                {"基準位置","target" },
                { "追加参照","" },
                {"待機",1f}
            }
        };
        uses = new Hashtable(){ {"mp",0f } };
        // Heal value 5 matches the +5 体力 in act.
        Add_items(item_name, sprite_name_i,act_i,effects,"消費アイテム\n味方一人のHPを5回復させる。",new Hashtable(){{"type","heal"},{"val_cha","none"},{"value",5f},{"uses",uses}});

        item_name = "密薬草";
        sprite_name_i = "medicinal_harbs3";
        act_i = new Hashtable() { //行動効果
            { "target", "choice_in_team" }, //選択先
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){ //モンスターのステータス変更
                    { "who", "target" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",10}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照先
                        {"体力","" }}
                        },
                    { "change_influence_diff", new Dictionary<string,string>(){ //使用時参照先
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //限界値扱い
                        {"体力","" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "" }, //fieldの全体の場合[team/enemy/""]」
                    {"give_condition",new List<Hashtable>()} //状態異常の付与
                },
                 }}
        };
        effects = new List<Hashtable>()
        {
            new Hashtable()
            {
                {"エフェクト名","spore2"},
                {"基準位置","target" },
                { "追加参照","" },
                {"待機",1f}
            }
        };
        uses = new Hashtable(){ {"mp",0f } };
        // Heal value 10 matches the +10 体力 in act.
        Add_items(item_name, sprite_name_i,act_i,effects,"消費アイテム\n味方一人のHPを10回復させる。",new Hashtable(){{"type","heal"},{"val_cha","none"},{"value",10f},{"uses",uses}});

        // "target" is "own" and the group's "all" is "team", the same pairing as 胞子爆散's healing
        // group, with +5 体力.
        item_name = "魔薬草";
        sprite_name_i = "medicinal_harbs4";
        act_i = new Hashtable() { //行動効果
            { "target", "own" }, //選択先
            { "change_mons", new List<Hashtable>(){
                new Hashtable(){ //モンスターのステータス変更
                    { "who", "target" }, //選択者
                    { "change_values", new Dictionary<string,float>(){ //変わる値({特性,変化値})
                        {"体力",5}
                        }},
                    { "change_influence", new Dictionary<string,string>(){ //参照先
                        {"体力","" }
                        }},
                    { "change_influence_diff", new Dictionary<string,string>(){ //使用時参照先
                        {"体力","N" }
                        }},
                    { "change_max", new Dictionary<string,string>(){ //限界値扱い
                        {"体力","" }
                        }},
                    { "change_if", new Dictionary<string,string>(){ //条件付きで実行
                        {"体力","" }
                        }},
                    { "change_attribite", "false" }, //相性を含めるか含めないか
                    { "all", "team" }, //fieldの全体の場合[team/enemy/""]」
                    {"give_condition",new List<Hashtable>()} //状態異常の付与
                },
                 }}
        };
        effects = new List<Hashtable>(){
            new Hashtable()
            {
                {"エフェクト名","spore"},
                {"基準位置","own" },
                { "追加参照","" },
                {"待機",1f},
                {"特殊待機",1f }
            }
        };
        uses = new Hashtable(){ {"mp",0f } };
        // The summary type is heal_all with value 5, the same 5 as in act.
        Add_items(item_name, sprite_name_i,act_i,effects,"消費アイテム\n味方一人のHPを5回復させる。",new Hashtable(){{"type","heal_all"},{"val_cha","none"},{"value",5f},{"uses",uses}});



        // reset_pow is called only after every registration call above has run.
        reset_pow();
        // leader is shown, and then the loop hides each GameObject in recipes. An empty recipes
        // list skips the loop.
        leader.SetActive(true);
        // box runs from 0 to recipes.Count - 1, so each element is visited once. A null element
        // would throw NullReferenceException at SetActive.
        for (int box = 0; box < recipes.Count; box++)
        {
            recipes[box].SetActive(false);
        }
        // Invoke finds waited by name at run time, so renaming that method without changing this
        // string stops the call from happening. The 2-second delay counts from when Start reaches
        // this line.
        Invoke("waited", 2f);

    }

}
