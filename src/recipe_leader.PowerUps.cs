/*
 * Fills a table of fixed power-up definitions, runs a one-time setup sequence and records crafting
 * recipes. reset_pow empties monster_data's two power-up collections. It then builds each
 * definition as a Hashtable with four keys (materials, change, text and other) and passes it, with
 * a string name, to Add_powerups before handing off to the up_machine component. waited seeds a
 * special_box entry, generates enemy cards and items, applies enemy power-ups, rebuilds the
 * power-up table through reset_pow and only then looks up four child objects under pro_board.
 * Add_recipe and Add_item_recipe append to paired lists so that matching indexes describe one
 * recipe.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class recipe_leader : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the power-up list from scratch, so it can be called again without stacking
    /// definitions. Every block below reuses the name and power_data variables but creates fresh
    /// Hashtables each time, so no two definitions share a table.
    /// </summary>
    public void reset_pow()
    {
        // Both collections are cleared before any Add_powerups call so that entries from an
        // earlier call do not remain alongside the new ones.
        monster_data.powerups.Clear();
        monster_data.powerup_status.Clear();

        string name = "mush_hp";
        Hashtable power_data = new Hashtable();
        // Materials are a flat list of alternating name and count, with each count kept as a
        // string; here it is one material with count "1". Anything reading it has to parse the
        // count and step through the list two elements at a time.
        List<string> mush_1 = new List<string> { "キノコ", "1" };
        power_data.Add("materials", mush_1);
        // change maps a stat key to an integer delta. A definition may hold several keys, and
        // deltas may be negative, as later entries show.
        Hashtable change1 = new Hashtable();
        change1.Add("体力", 1);
        power_data.Add("change", change1);
        // text is the display string and is stored separately from change, so editing one does not
        // update the other.
        power_data.Add("text", "HP+1");
        // other holds four settings. condition is "none" in every definition here and max is boxed
        // as a float in every one. variation is "none", "+" or an empty string. value is boxed as
        // a float in the first four definitions and as an int in the rest, so a direct cast when
        // unboxing must match the boxed type.
        Hashtable other1 = new Hashtable();
        other1.Add("condition", "none");
        other1.Add("max", 20f);
        other1.Add("variation", "none");
        other1.Add("value", 0f);
        power_data.Add("other", other1);
        // The table must be complete before this call, because power_data is pointed at a new
        // Hashtable right after it.
        Add_powerups(name, power_data);

        name = "mush_at";
        power_data = new Hashtable();
        // Same single-material shape with a count string of "10" and a lower max of 1f than the
        // entry above.
        List<string> mush_2 = new List<string> { "キノコ", "10" };
        power_data.Add("materials", mush_2);
        Hashtable change2 = new Hashtable();
        change2.Add("攻撃力", 1);
        power_data.Add("change", change2);
        power_data.Add("text", "攻撃力+1");
        Hashtable other2 = new Hashtable();
        other2.Add("condition", "none");
        other2.Add("max", 1f);
        other2.Add("variation", "none");
        other2.Add("value", 0f);
        power_data.Add("other", other2);
        Add_powerups(name, power_data);

        name = "wood_hp";
        power_data = new Hashtable();
        List<string> wood_4 = new List<string> { "原木", "5" };
        power_data.Add("materials", wood_4);
        Hashtable change3 = new Hashtable();
        change3.Add("体力", 1);
        power_data.Add("change", change3);
        power_data.Add("text", "体力+1");
        Hashtable other3 = new Hashtable();
        other3.Add("condition", "none");
        other3.Add("max", 3f);
        other3.Add("variation", "none");
        other3.Add("value", 0f);
        power_data.Add("other", other3);
        Add_powerups(name, power_data);

        name = "wood_df";
        power_data = new Hashtable();
        List<string> wood_5 = new List<string> { "原木", "5" };
        power_data.Add("materials", wood_5);
        Hashtable change4 = new Hashtable();
        change4.Add("守備力", 1);
        power_data.Add("change", change4);
        power_data.Add("text", "守備力+1");
        Hashtable other4 = new Hashtable();
        other4.Add("condition", "none");
        other4.Add("max", 3f);
        other4.Add("variation", "none");
        other4.Add("value", 0f);
        power_data.Add("other", other4);
        Add_powerups(name, power_data);

        // From here through wood_sp, variation is "+" with a non-zero int value, unlike the four
        // definitions above, which use "none" and 0f.
        name = "stone_df";
        power_data = new Hashtable();
        List<string> stone_2 = new List<string> { "石", "5" };
        power_data.Add("materials", stone_2);
        Hashtable change5 = new Hashtable();
        change5.Add("体力", 1);
        power_data.Add("change", change5);
        power_data.Add("text", "体力+1");
        Hashtable other5 = new Hashtable();
        other5.Add("condition", "none");
        other5.Add("max", 5f);
        other5.Add("variation", "+");
        other5.Add("value", 1);
        power_data.Add("other", other5);
        Add_powerups(name, power_data);

        name = "stone_at";
        power_data = new Hashtable();
        List<string> stone_3 = new List<string> { "石", "10" };
        power_data.Add("materials", stone_3);
        Hashtable change6 = new Hashtable();
        change6.Add("攻撃力", 1);
        power_data.Add("change", change6);
        power_data.Add("text", "攻撃力+1");
        Hashtable other6 = new Hashtable();
        other6.Add("condition", "none");
        other6.Add("max", 2f);
        other6.Add("variation", "+");
        other6.Add("value", 5);
        power_data.Add("other", other6);
        Add_powerups(name, power_data);

        name = "wood_at";
        power_data = new Hashtable();
        List<string> wood_6 = new List<string> { "原木", "10" };
        power_data.Add("materials", wood_6);
        Hashtable change7 = new Hashtable();
        change7.Add("攻撃力", 1);
        power_data.Add("change", change7);
        power_data.Add("text", "攻撃力+1");
        Hashtable other7 = new Hashtable();
        other7.Add("condition", "none");
        other7.Add("max", 2f);
        other7.Add("variation", "+");
        other7.Add("value", 5);
        power_data.Add("other", other7);
        Add_powerups(name, power_data);

        name = "wood_df";
        power_data = new Hashtable();
        List<string> wood_7 = new List<string> { "原木", "5" };
        power_data.Add("materials", wood_7);
        Hashtable change8 = new Hashtable();
        change8.Add("守備力", 1);
        power_data.Add("change", change8);
        power_data.Add("text", "守備力+1");
        Hashtable other8 = new Hashtable();
        other8.Add("condition", "none");
        other8.Add("max", 2f);
        other8.Add("variation", "+");
        other8.Add("value", 1);
        power_data.Add("other", other8);
        Add_powerups(name, power_data);

        name = "wood_sp";
        power_data = new Hashtable();
        List<string> wood_8 = new List<string> { "原木", "2" };
        power_data.Add("materials", wood_8);
        Hashtable change9 = new Hashtable();
        change9.Add("俊敏力", 1);
        power_data.Add("change", change9);
        power_data.Add("text", "俊敏力+1");
        Hashtable other9 = new Hashtable();
        other9.Add("condition", "none");
        other9.Add("max", 10f);
        other9.Add("variation", "+");
        other9.Add("value", 1);
        power_data.Add("other", other9);
        Add_powerups(name, power_data);

        // Starting here, variation is an empty string rather than "none", so the two are distinct
        // values to any string comparison made on this field.
        name = "rain_hp";
        power_data = new Hashtable();
        List<string> water_4 = new List<string> { "水", "3" };
        power_data.Add("materials", water_4);
        Hashtable change10 = new Hashtable();
        change10.Add("体力", 1);
        power_data.Add("change", change10);
        power_data.Add("text", "体力+1");
        Hashtable other10 = new Hashtable();
        other10.Add("condition", "none");
        other10.Add("max", 20f);
        other10.Add("variation", "");
        other10.Add("value", 0);
        power_data.Add("other", other10);
        Add_powerups(name, power_data);

        name = "fire_hp";
        power_data = new Hashtable();
        List<string> fire_4 = new List<string> { "火", "3" };
        power_data.Add("materials", fire_4);
        Hashtable change11 = new Hashtable();
        change11.Add("体力", 1);
        power_data.Add("change", change11);
        power_data.Add("text", "体力+1");
        Hashtable other11 = new Hashtable();
        other11.Add("condition", "none");
        other11.Add("max", 20f);
        other11.Add("variation", "");
        other11.Add("value", 0);
        power_data.Add("other", other11);
        Add_powerups(name, power_data);

        name = "fire_mg";
        power_data = new Hashtable();
        List<string> fire_5 = new List<string> { "火", "6" };
        power_data.Add("materials", fire_5);
        Hashtable change12 = new Hashtable();
        change12.Add("知力", 1);
        power_data.Add("change", change12);
        power_data.Add("text", "知力+1");
        Hashtable other12 = new Hashtable();
        other12.Add("condition", "none");
        other12.Add("max", 8f);
        other12.Add("variation", "");
        other12.Add("value", 0);
        power_data.Add("other", other12);
        Add_powerups(name, power_data);

        // water_hp, water_at and water_df go back to variation "+" with an int value of 1. Their
        // costs rise from 1 to 8 to 16 units of the same material.
        name = "water_hp";
        power_data = new Hashtable();
        List<string> water_5 = new List<string> { "水", "1" };
        power_data.Add("materials", water_5);
        Hashtable change13 = new Hashtable();
        change13.Add("体力", 1);
        power_data.Add("change", change13);
        power_data.Add("text", "体力+1");
        Hashtable other13 = new Hashtable();
        other13.Add("condition", "none");
        other13.Add("max", 30f);
        other13.Add("variation", "+");
        other13.Add("value", 1);
        power_data.Add("other", other13);
        Add_powerups(name, power_data);

        name = "water_at";
        power_data = new Hashtable();
        List<string> water_6 = new List<string> { "水", "8" };
        power_data.Add("materials", water_6);
        Hashtable change14 = new Hashtable();
        change14.Add("攻撃力", 1);
        power_data.Add("change", change14);
        power_data.Add("text", "攻撃力+1");
        Hashtable other14 = new Hashtable();
        other14.Add("condition", "none");
        other14.Add("max", 5f);
        other14.Add("variation", "+");
        other14.Add("value", 1);
        power_data.Add("other", other14);
        Add_powerups(name, power_data);

        name = "water_df";
        power_data = new Hashtable();
        List<string> water_7 = new List<string> { "水", "16" };
        power_data.Add("materials", water_7);
        Hashtable change15 = new Hashtable();
        change15.Add("守備力", 1);
        power_data.Add("change", change15);
        power_data.Add("text", "守備力+1");
        Hashtable other15 = new Hashtable();
        other15.Add("condition", "none");
        other15.Add("max", 5f);
        other15.Add("variation", "+");
        other15.Add("value", 1);
        power_data.Add("other", other15);
        Add_powerups(name, power_data);

        name = "gem_hp";
        power_data = new Hashtable();
        // Two materials in one list: names sit at indexes 0 and 2 and their counts at 1 and 3, so
        // the list holds four elements for two requirements.
        List<string> gem_3 = new List<string> { "ダイアモンド", "1", "サファイア", "1" };
        power_data.Add("materials", gem_3);
        Hashtable change16 = new Hashtable();
        change16.Add("体力", 1);
        power_data.Add("change", change16);
        power_data.Add("text", "体力+1");
        Hashtable other16 = new Hashtable();
        other16.Add("condition", "none");
        other16.Add("max", 2f);
        other16.Add("variation", "");
        other16.Add("value", 1);
        power_data.Add("other", other16);
        Add_powerups(name, power_data);

        name = "iron_at";
        power_data = new Hashtable();
        List<string> mineral_iron_2 = new List<string> { "鉄", "2" };
        power_data.Add("materials", mineral_iron_2);
        Hashtable change17 = new Hashtable();
        change17.Add("攻撃力", 1);
        power_data.Add("change", change17);
        power_data.Add("text", "攻撃力+1");
        Hashtable other17 = new Hashtable();
        other17.Add("condition", "none");
        other17.Add("max", 10f);
        other17.Add("variation", "");
        other17.Add("value", 0);
        power_data.Add("other", other17);
        Add_powerups(name, power_data);

        name = "iron_hp_to_at"; 
        power_data = new Hashtable();
        List<string> mineral_iron_5 = new List<string> { "鉄", "1" };
        power_data.Add("materials", mineral_iron_5);
        // change holds two keys here: one stat rises by 2 while another falls by 2, and text
        // spells out both deltas.
        Hashtable change18 = new Hashtable();
        change18.Add("攻撃力", 2);
        change18.Add("体力", -2);
        power_data.Add("change", change18);
        power_data.Add("text", "攻撃力+2,体力-2");
        Hashtable other18 = new Hashtable();
        other18.Add("condition", "none");
        other18.Add("max", 5f);
        other18.Add("variation", "");
        other18.Add("value", 0);
        power_data.Add("other", other18);
        Add_powerups(name, power_data);

        name = "iron_df";
        power_data = new Hashtable();
        List<string> mineral_iron_8 = new List<string> { "鉄", "7" };
        power_data.Add("materials", mineral_iron_8);
        Hashtable change19 = new Hashtable();
        change19.Add("守備力", 1);
        power_data.Add("change", change19);
        power_data.Add("text", "守備力+1");
        Hashtable other19 = new Hashtable();
        other19.Add("condition", "none");
        other19.Add("max", 10f);
        other19.Add("variation", "");
        other19.Add("value", 0);
        power_data.Add("other", other19);
        Add_powerups(name, power_data);

        name = "cloth_hp";
        power_data = new Hashtable();
        List<string> cloth_2 = new List<string> { "布", "1" };
        power_data.Add("materials", cloth_2);
        Hashtable change20 = new Hashtable();
        change20.Add("体力", 1);
        power_data.Add("change", change20);
        power_data.Add("text", "体力+1");
        Hashtable other20 = new Hashtable();
        other20.Add("condition", "none");
        other20.Add("max", 50f);
        other20.Add("variation", "");
        other20.Add("value", 0);
        power_data.Add("other", other20);
        Add_powerups(name, power_data);

        name = "magic_up";
        power_data = new Hashtable();
        List<string> material_ruby_2 = new List<string> { "魔法石", "1" };
        power_data.Add("materials", material_ruby_2);
        // Three stat keys change at once. Hashtable does not keep insertion order, so code that
        // enumerates change may visit these keys in any order, while text lists them in a fixed
        // order.
        Hashtable change21 = new Hashtable();
        change21.Add("体力", 3);
        change21.Add("知力", 2);
        change21.Add("守備力", 1);
        power_data.Add("change", change21);
        power_data.Add("text", "体力+3,知力+2,守備力+1");
        Hashtable other21 = new Hashtable();
        other21.Add("condition", "none");
        other21.Add("max", 2f);
        other21.Add("variation", "");
        other21.Add("value", 0);
        power_data.Add("other", other21);
        Add_powerups(name, power_data);

        name = "undead_up";
        power_data = new Hashtable();
        List<string> material_jewel_9 = new List<string> { "魔心核", "1" };
        power_data.Add("materials", material_jewel_9);
        Hashtable change22 = new Hashtable();
        change22.Add("体力", 5);
        change22.Add("魔力量", 4);
        change22.Add("攻撃力", 3);
        power_data.Add("change", change22);
        power_data.Add("text", "体力+5、魔力量+4,攻撃力+3");
        Hashtable other22 = new Hashtable();
        other22.Add("condition", "none");
        other22.Add("max", 5f);
        other22.Add("variation", "");
        other22.Add("value", 0);
        power_data.Add("other", other22);
        Add_powerups(name, power_data);

        name = "change_fire_up";
        power_data = new Hashtable();
        List<string> mineral_fire_1 = new List<string> { "火", "1" };
        power_data.Add("materials", mineral_fire_1);
        // A large negative delta of -30 is paired with +1 on another stat. text here is a longer
        // description that ends with the bracketed deltas.
        Hashtable change23 = new Hashtable();
        change23.Add("体力", -30);
        change23.Add("攻撃力", 1);
        power_data.Add("change", change23);
        power_data.Add("text", "自らに火をつけ攻撃の威力を向上させる。しかし、代償に体力を持って行かれる。[体力-30、攻撃力+1]");
        Hashtable other23 = new Hashtable();
        other23.Add("condition", "none");
        other23.Add("max", 3f);
        other23.Add("variation", "");
        other23.Add("value", 0);
        power_data.Add("other", other23);
        Add_powerups(name, power_data);

        name = "grass_hp";
        power_data = new Hashtable();
        List<string> plant_4 = new List<string> { "草", "10" };
        power_data.Add("materials", plant_4);
        Hashtable change24 = new Hashtable();
        change24.Add("神聖力", 1);
        power_data.Add("change", change24);
        power_data.Add("text", "神聖力+1");
        Hashtable other24 = new Hashtable();
        other24.Add("condition", "none");
        other24.Add("max", 5f);
        other24.Add("variation", "");
        other24.Add("value", 0);
        power_data.Add("other", other24);
        Add_powerups(name, power_data);

        name = "grass_mp";
        power_data = new Hashtable();
        List<string> plant_6 = new List<string> { "草", "20" };
        power_data.Add("materials", plant_6);
        Hashtable change25 = new Hashtable();
        change25.Add("魔力量", 5);
        power_data.Add("change", change25);
        power_data.Add("text", "魔力量+5");
        Hashtable other25 = new Hashtable();
        other25.Add("condition", "none");
        other25.Add("max", 1f);
        other25.Add("variation", "");
        other25.Add("value", 0);
        power_data.Add("other", other25);
        Add_powerups(name, power_data);
        // Runs only after every definition has been registered, so up_pro sees the full table.
        // GetComponent returns null when no up_machine is on the same GameObject, and this line
        // then throws.
        GetComponent<up_machine>().up_pro();

    }
    /// <summary>
    /// The steps run strictly in sequence within one call, so a step placed earlier cannot rely on
    /// anything a later step sets up, such as the four view fields assigned at the end.
    /// </summary>
    void waited()
    {
        // The entry is set to 0 before any enemy generation runs.
        special_box["ユグドラシル"] = 0f;
        // Exactly four cards are generated, one per make_ene_card call.
        for (int ee = 0; ee < 4; ee++)
        {
            make_ene_card();
        }
        // The loop keeps going until make_ene_item sets ene_item_made to false. If that never
        // happens, this loop never ends.
        ene_item_made = true;
        while (ene_item_made)
        {
            make_ene_item();
        }
        // ene_powerup runs before reset_pow clears and refills monster_data's two power-up
        // collections. Anything it leaves in those two collections is discarded by the rebuild.
        ene_powerup();
        reset_pow();
        // Transform.Find looks up a child under pro_board by name or slash-separated path and
        // returns null when nothing matches. Reading .gameObject then throws, so the four names
        // must match the hierarchy exactly.
        skill_detail_view = pro_board.transform.Find("skill_detail_view").gameObject;
        skill_view = pro_board.transform.Find("skill_view").gameObject;
        special_view = pro_board.transform.Find("special_view").gameObject;
        Up_button = pro_board.transform.Find("Up_Button").gameObject;
    }

    /// <summary>
    /// recipe_material and recipe_finish are parallel lists: the materials at index i produce the
    /// result at index i. That pairing holds only while both are appended together, as here. The
    /// caller's list is stored by reference, so changes the caller makes to it later show up in the
    /// stored recipe.
    /// </summary>
    public void Add_recipe(List<string> materials, string finish)
    {
        recipe_material.Add(materials);
        recipe_finish.Add(finish);
    }
    /// <summary>
    /// Same pairing for item recipes, kept in a separate pair of lists so item recipes and ordinary
    /// recipes never share indexes.
    /// </summary>
    public void Add_item_recipe(List<string> materials, string finish)
    {
        item_recipe_material.Add(materials);
        item_recipe_finish.Add(finish);
    }



}
