/*
 * Builds monsters from recipes and shows a profile board for monsters and items. make_card checks
 * the owned card counts against a recipe's material list. If enough are owned, it takes those
 * cards, records the new monster in monster_data.my_mons and lays out a new card under mon_leader.
 * show_pro_card fills the profile board for a monster or item chosen by a mode string, and sets
 * keep_which, choice_lookM and choice_lookS. Update reads those three fields each frame to move
 * the red skill cursor with the arrow keys and show the chosen skill's description.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;

public partial class recipe_leader : MonoBehaviour
{
    //モンスター合体する時
    public void make_card(int num)
    {
        // The sound starts as soon as make_card is called, before the limit and materials are
        // checked, so it plays even when no monster is made.
        AudioSource keep_audio = GetComponent<AudioSource>();
        // The clip is assigned when loading completes, and played then.
        Addressables.LoadAsset<AudioClip>("character").Completed += (op) => { keep_audio.clip = op.Result; keep_audio.Play();};
            
        cards_data keep_cards_data = GetComponent<cards_data>();
        // can_make starts true and only the check pass can turn it false. amount is the count
        // wanted for the next material and falls back to 1 after each material.
        bool can_make = true;
        int amount = 1;

        // At four or more made monsters nothing is checked or taken, and only a log line is
        // written.
        if (monster_data.my_mons.Count >= 4)
        {
            Debug.Log("モンスター数が上限に達しています。");
        } else {

            for (int i = 0; i < recipe_material[num].Count; i++)
            {
                // An entry containing "x" is a count, not a card: its second space-separated piece
                // becomes amount for the material entry that follows. For example, a count entry
                // whose second piece is 3, followed by a card name, asks for three of that card.
                if (recipe_material[num][i].IndexOf("x") >= 0) //個数に関する記述
                {
                    amount = int.Parse(recipe_material[num][i].Split(' ')[1]);
                } else {
                    // slot is the place in the owned-card list of this material's card id, and -1
                    // when that card is not owned at all.
                    int slot = monster_data.mycards.IndexOf(keep_cards_data.name.IndexOf(recipe_material[num][i]));
                    if (slot >= 0)
                    {
                        // One short or missing material fails the whole recipe, but the loop still
                        // runs through the remaining entries without changing anything.
                        if (monster_data.mycards_count[slot] < amount)
                        {
                            can_make = false;
                        }
                    } else {
                        can_make = false;
                    }
                    amount = 1;
                }
            }
            if (can_make)
            {
                // Second pass, run only after the check succeeded, so slot is never -1 here and no
                // count goes below zero.
                for (int i = 0; i < recipe_material[num].Count; i++)
                {
                    if (recipe_material[num][i].IndexOf("x") >= 0)
                    {
                        // Counts are parsed here the same way as in the check pass, so both passes
                        // pair each amount with the same material.
                        amount = int.Parse(recipe_material[num][i].Split(' ')[1]);
                    } else {
                        int slot = monster_data.mycards.IndexOf(keep_cards_data.name.IndexOf(recipe_material[num][i]));
                        monster_data.mycards_count[slot] -= amount;
                        // The owned-card object is looked up by its slot number, so "card"+slot must
                        // match the order of mycards.
                        leader.transform.Find("card"+slot).Find("Count").gameObject.GetComponent<Text>().text = "x"+monster_data.mycards_count[slot].ToString();
                        amount = 1;
                    }
                }
                // The new monster is stored as its index in monster_data.mons, found from the
                // recipe's result name.
                monster_data.my_mons.Add(monster_data.mons.IndexOf(recipe_finish[num])); //出来上がったモンスターを自分が作製したモンスターリストに追加していく

                //インスタンス生成(生成時の座標、生成する名称、生成先の親オブジェクト指定）
                Vector3 positionOffset = new Vector3((makecard.GetComponent<RectTransform>().localScale.x*76.8f+1)*mon_card_count,0, 0f); //最初のカードのサイズに合わせつつマージンをつける
                GameObject card = GameObject.Instantiate( makecard ); //インスタンス生成を行う
                // mon_objs keeps every made card object in the order the cards are made.
                mon_objs.Add(card);
                card.transform.position = positionOffset;
                // Count-1 is the index of the entry added to my_mons above, so the card knows
                // which made monster it stands for.
                card.GetComponent<touch_card>().number = monster_data.my_mons.Count-1; //作製したモンスターリストでの位置を記録
                Vector3 position = card.GetComponent<RectTransform>().position; 
                position.x += card.GetComponent<RectTransform>().sizeDelta.x; //元の座標からカードのサイズ分右に移動させる
                position.y -= card.GetComponent<RectTransform>().sizeDelta.y; //上から縦に配置する
                card.GetComponent<RectTransform>().position = position;
                // SetParent with worldPositionStays false keeps the position values set above and
                // reads them as local to mon_leader.
                card.GetComponent<RectTransform>().SetParent(mon_leader.transform, false);
                card.name = "mon_card"+mon_card_count; //わかりやすいようにオブジェクトに番号を付けて記録しておく
                card.transform.Find("Name").gameObject.GetComponent<Text>().text = monster_data.mons[monster_data.my_mons[monster_data.my_mons.Count-1]];
                card.transform.Find("Count").gameObject.GetComponent<Text>().text = "";
                GameObject itemObj = card.transform.Find("Item").gameObject;
                Image spriteRenderer = itemObj.GetComponent<Image>();
                // The sprite is assigned only when loading completes, so the card is shown without
                // its image until then.
                Addressables.LoadAsset<Sprite>(monster_data.mon_imgname[monster_data.my_mons[monster_data.my_mons.Count-1]]).Completed += (op) => { spriteRenderer.sprite = op.Result;};
                // mon_card_count rises only when a card is really made, so it matches the offset
                // and name number of the next card.
                mon_card_count++;
            } else {
                    Debug.Log("素材が足りません");
            }
        }
        // Counted on every call, whether or not a monster was made.
        make_count++;//レシピを見たら記録
    }

    //プロフィール画面を閉じる
    public void Close_pro_board()
    {
        // Closing is left to the board's status_board_only component.
        pro_board.GetComponent<status_board_only>().close_board();
    }


        //仲魔、プロフィールを見る
        //モードは以下の通り
        //diskTouch ディスク効果で渡すテープの時
        //recipe 誕生するモンスターの時
        //myMon  持っているモンスターの時
        //zukan  図鑑から見る時
        //tape_sp 特性・スキルテープの時
        //recipe_item 生成されるアイテムの時

    public void show_pro_card(int num, string mode)
    {
        // Every recipe card is hidden so that none of them covers the profile board.
        for(int i = 0; i < recipes.Count; i++) { //なんか前に出ているレシピカードを全部非表示
            recipes[i].SetActive(false);
        }

        power_up.SetActive(true);
        // The board's active state is flipped rather than set, so a call while the board is open
        // hides it.
        pro_board.SetActive(!pro_board.activeSelf); //プロフィールが画面に入るように設定
        int sample = 0;
        // sample becomes the index used for every lookup below. It is an index into
        // monster_data.mons for "recipe", into monster_data.items for any other mode containing
        // "recipe", and num itself for all other modes.
        if(mode.IndexOf("recipe") >= 0) //レシピの場合
        {
            if(mode == "recipe" ){
                pro_board.transform.Find("mon_name").GetComponent<Text>().text = recipe_finish[num];//押したレシピの誕生する仲魔
                sample = monster_data.mons.IndexOf(recipe_finish[num]);
            } else {
                pro_board.transform.Find("mon_name").GetComponent<Text>().text = item_recipe_finish[num];//押したレシピの誕生するアイテム
                sample = monster_data.items.IndexOf(item_recipe_finish[num]);
            }
        }  else {
            pro_board.transform.Find("mon_name").GetComponent<Text>().text = monster_data.mons[num];//発動する仲魔の名前
            sample = num;
        }

        //ステータス上昇ON/OFF
        if(mode != "sp") { 
            // Every mode except "sp" hides the status-up window.
            pro_board.transform.Find("up_window").gameObject.SetActive(false);
        } else {
            Up_button.GetComponent<up_select>().show_select();
            Up_button.GetComponent<up_select>().show_select();
        }

        // The power-up selector gets the same index, so it works on the monster or item shown.
        power_up.GetComponent<up_select>().number = sample;

        // A mode without a capital N gets the status view. A mode containing one gets the
        // item-effect view, which blanks the stat labels and hides the skill, special and
        // status-up parts.
        if(mode.IndexOf("N") < 0)
        {
            pro_board.transform.Find("kind").GetComponent<Text>().text = "ステータス";
            pro_board.transform.Find("about").GetComponent<Text>().text = "";
            // Each label shows the value stored in my_mon_status[sample] under the stat name it
            // reads, after that stat's caption.
            pro_board.transform.Find("hp").GetComponent<Text>().text = "HP:"+monster_data.my_mon_status[sample]["体力"];
            pro_board.transform.Find("mp").GetComponent<Text>().text = "MP:"+monster_data.my_mon_status[sample]["魔力量"];
            pro_board.transform.Find("at").GetComponent<Text>().text = "攻撃力:"+monster_data.my_mon_status[sample]["攻撃力"];
            pro_board.transform.Find("df").GetComponent<Text>().text = "守備力:"+monster_data.my_mon_status[sample]["守備力"];
            pro_board.transform.Find("sp").GetComponent<Text>().text = "俊敏:"+monster_data.my_mon_status[sample]["俊敏力"];
            pro_board.transform.Find("agi").GetComponent<Text>().text = "回避率:"+monster_data.my_mon_status[sample]["回避率"];
            pro_board.transform.Find("dex").GetComponent<Text>().text = "命中率:"+monster_data.my_mon_status[sample]["命中率"];
            pro_board.transform.Find("int").GetComponent<Text>().text = "知力:"+monster_data.my_mon_status[sample]["知力"];
            pro_board.transform.Find("wis").GetComponent<Text>().text = "神聖力:"+monster_data.my_mon_status[sample]["神聖力"];
            pro_board.transform.Find("luck").GetComponent<Text>().text = "運:"+monster_data.my_mon_status[sample]["運"];
            // The attribute is stored as a number and turned into a name by attributeToString.
            pro_board.transform.Find("attribute").GetComponent<Text>().text = "属性:"+attributeToString(monster_data.my_mon_status[sample]["属性"]);
            // These parts are switched back on here because the item-effect view switches them
            // off.
            skill_detail_view.SetActive(true); //スキルの説明
            skill_view.SetActive(true); //スキル
            special_view.SetActive(true); //特性
            Up_button.SetActive(true); //ステータス上昇

            if(monster_data.mon_special[sample].Count > 0)
            {
                // Each special trait goes on its own line. With no traits, the label says there
                // are none.
                string special_text = "";
                for(int i = 0; i  < monster_data.mon_special[sample].Count; i++)
                {
                    special_text += monster_data.mon_special[sample][i]+"\n";
                }
                GameObject.Find("special").GetComponent<Text>().text = "特性:"+special_text;
            } else {
                GameObject.Find("special").GetComponent<Text>().text = "特性なし";
            }

            // All five labels, skill_0 to skill_4, are rewritten every time. Labels past the
            // monster's skill count are blanked, and each one is reset to black so a cursor left
            // from an earlier board is cleared.
            for(int i = 0; i < 5; i++)
            {
                if(i < monster_data.mon_skillnums[sample].Count)
                {
                    GameObject.Find(string.Format("skill_{0}",i)).GetComponent<Text>().text = "スキル:"+monster_data.mon_skillnums[sample][i];
                } else {
                    GameObject.Find(string.Format("skill_{0}",i)).GetComponent<Text>().text = "";
                }
                GameObject.Find(string.Format("skill_{0}",i)).GetComponent<Text>().color = black;
            }
            // choice_lookM is the number of skills shown (at most the five labels), which Update
            // uses to limit the cursor; zero turns off arrow selection and clears the description.
            choice_lookM = Mathf.Min(monster_data.mon_skillnums[sample].Count, 5);
            choice_lookS = 0;
            // Update uses keep_which and choice_lookS to find the description of the highlighted
            // skill.
            keep_which = sample;
            // The first label is marked red as the starting cursor, even when the monster has no
            // skills.
            GameObject.Find(string.Format("skill_{0}",choice_lookS)).GetComponent<Text>().color = red;
        } else {
            pro_board.transform.Find("kind").GetComponent<Text>().text = "アイテムの効果";
            // The description comes from item_details at sample, so in this view sample must be an
            // index into that list.
            pro_board.transform.Find("about").GetComponent<Text>().text = monster_data.item_details[sample];
            pro_board.transform.Find("hp").GetComponent<Text>().text = "";
            pro_board.transform.Find("mp").GetComponent<Text>().text = "";
            pro_board.transform.Find("at").GetComponent<Text>().text = "";
            pro_board.transform.Find("df").GetComponent<Text>().text = "";
            pro_board.transform.Find("sp").GetComponent<Text>().text = "";
            pro_board.transform.Find("agi").GetComponent<Text>().text = "";
            pro_board.transform.Find("dex").GetComponent<Text>().text = "";
            pro_board.transform.Find("int").GetComponent<Text>().text = "";
            pro_board.transform.Find("wis").GetComponent<Text>().text = "";
            pro_board.transform.Find("luck").GetComponent<Text>().text = "";
            pro_board.transform.Find("attribute").GetComponent<Text>().text = "";
            GameObject.Find("special").GetComponent<Text>().text = "特殊効果なし";
            skill_detail_view.SetActive(false); //スキルの説明
            skill_view.SetActive(false); //スキル
            special_view.SetActive(false); //特性
            Up_button.SetActive(false); //ステータス上昇

        }
    }


    //属性を出力する
    public string attributeToString(int num)
    {
        // Numbers 0 to 9 map to no attribute, fire, water, thunder, earth, wind, ice, machine,
        // light and dark. Any other number gives the unknown label.
        switch (num)
        {
            case 0:
                return "無属性";
            case 1:
                return "火属性";
            case 2:
                return "水属性";
            case 3:
                return "雷属性";
            case 4:
                return "土属性";
            case 5:
                return "風属性";
            case 6:
                return "氷属性";
            case 7:
                return "機械属性";
            case 8:
                return "光属性";
            case 9:
                return "闇属性";
            default:
                return "不明";
        }
    }

    //スキルの効果を利用者が分かりやすく出力
    public string skill_type_big(Hashtable about_skill)
    {
        // Each group of three types maps to one kind of effect: heal, physical attack or magic
        // attack. A skill that also has a "val_cha" key gets the unknown label instead.
        if((string)about_skill["type"] == "heal" || (string)about_skill["type"] == "heal_all" || (string)about_skill["type"] == "heal_own")
        {
            if(about_skill.ContainsKey("val_cha"))
            {
                return "不明";
            } else {
                return "回復";
            }
        }
        if((string)about_skill["type"] == "damage" || (string)about_skill["type"] == "damage_all" || (string)about_skill["type"] == "damage_rand")
        {
            if(about_skill.ContainsKey("val_cha"))
            {
                return "不明";
            } else {
                return "物理攻撃";
            }
        }
        if((string)about_skill["type"] == "magic" || (string)about_skill["type"] == "magic_all" || (string)about_skill["type"] == "magic_rand")
        {
            if(about_skill.ContainsKey("val_cha"))
            {
                return "不明";
            } else {
                return "魔法攻撃";
            }
        }
        // Any other type also falls back to unknown. So does a table with no "type" entry, since
        // the Hashtable gives null and null matches none of the names.
        return "不明";
    }


    //矢印キーでスキルとか選択する
    void Update(){
        // With no skills shown, the arrow keys do nothing and the description is cleared every
        // frame.
        if(choice_lookM > 0)
        {
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                if(choice_lookS > 0)
                {
                    // Moving the cursor turns the old label black and the new one red.
                    GameObject.Find(string.Format("skill_{0}",choice_lookS)).GetComponent<Text>().color = black;
                    choice_lookS--;
                    GameObject.Find(string.Format("skill_{0}",choice_lookS)).GetComponent<Text>().color = red;
                }
            }
            if(Input.GetKeyDown(KeyCode.DownArrow))
            {
                // The cursor stays within 0 to choice_lookM-1, the shown labels.
                if(choice_lookS < choice_lookM-1)
                {
                    GameObject.Find(string.Format("skill_{0}",choice_lookS)).GetComponent<Text>().color = black;
                    choice_lookS++;
                    GameObject.Find(string.Format("skill_{0}",choice_lookS)).GetComponent<Text>().color = red;
                }
            }
             // The description is rewritten every frame. The highlighted skill's name is looked up
             // in monster_data.skills, and that index picks the text from skill_details.
             skill_detail.GetComponent<Text>().text = "説明:\n"+monster_data.skill_details[monster_data.skills.IndexOf(monster_data.mon_skillnums[keep_which][choice_lookS])];
        } else {
             skill_detail.GetComponent<Text>().text = "";
        }  
    }
}
