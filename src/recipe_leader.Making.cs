/*
 * Handles crafting for the player and the enemy. Each recipe is a list of card names, and an entry
 * containing "x" is a quantity marker for the material that follows it. That list is checked
 * against the card inventories kept in monster_data. Show_recipe lays out UI rows for the player's
 * craftable monster or item recipes, and make_item spends the player's cards and adds or updates
 * an item card. make_ene_item, make_ene_card and ene_powerup let the enemy craft from its own
 * cards: items are picked uniformly, monsters by weighted draw, and powerups are applied
 * repeatedly until none is affordable. The Add_ methods fill the parallel lists in monster_data,
 * where one shared index ties a name to its data.
 */
using System.Linq;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Random = UnityEngine.Random;

public partial class recipe_leader : MonoBehaviour
{
    /// <summary>
    /// The mode "monster" lists recipe_material/recipe_finish, and any other value lists
    /// item_recipe_material/item_recipe_finish. Only recipes the player can currently afford get a
    /// row. Each row is a text, a make button and a detail button, all recorded in recipes. Both
    /// buttons carry the recipe index i.
    /// </summary>
    public void Show_recipe(string mode){ //素材から出るモンスターやアイテムのレシピを表示。
        cards_data keep_cards_data = GetComponent<cards_data>();
        // Rows start 20 pixels below the top of the screen, with the text at x 336 and the make
        // button at x 422. Both move down 20 pixels only after a craftable row is placed, so
        // skipped recipes leave no gap.
        Vector3 text_of = new Vector3(336, Screen.height - 20);
        Vector3 make_of = new Vector3(422, Screen.height - 20);
        if(mode == "monster"){
            for (int i = 0; i < recipe_material.Count; i++)
            {
                bool can_make = true;
                int amount = 1;
                // A monster the player already owns is never offered again, even when its
                // materials are in hand.
                if(monster_data.my_mons.IndexOf(monster_data.mons.IndexOf(recipe_finish[i])) >= 0){
                    can_make = false;
                }
                for (int j = 0; j < recipe_material[i].Count; j++)
                {
                    // A material entry containing "x" is a quantity marker whose second
                    // space-separated token is the count. It applies only to the next material,
                    // and amount resets to 1 after every material.
                    if(recipe_material[i][j].IndexOf("x") >= 0){
                        // For a marker such as "x 2", Split(' ')[1] gives "2", so the next
                        // material needs at least 2 cards. The continue skips the reset at the end
                        // of the loop so the amount survives into that next entry.
                        amount = int.Parse(recipe_material[i][j].Split(' ')[1]);
                        continue;   
                    }
                    // mycards holds card indices into cards_data.name, and mycards_count holds the
                    // matching counts at the same position. A card name missing from either list
                    // fails the recipe.
                    if (monster_data.mycards.IndexOf(keep_cards_data.name.IndexOf(recipe_material[i][j])) >= 0) { // リストで指定したカードが手元にあるか
                        if (monster_data.mycards_count[monster_data.mycards.IndexOf(keep_cards_data.name.IndexOf(recipe_material[i][j]))] < amount)
                        {
                            can_make = false;
                        }
                    }
                    else
                    {
                        can_make = false;
                    }
                    amount = 1;
                }
                // can_make is only ever set to false, so one missing or short material is enough
                // to hide the recipe.
                if (can_make)
                {
                    GameObject text = Instantiate(recipe_text, recipe_board.transform);
                    text.transform.position = text_of;
                    recipes.Add(text);
                    GameObject make = Instantiate(make_button, recipe_board.transform);
                    recipes.Add(make);
                    make.GetComponent<RectTransform>().position = make_of;
                    // make_message and look_status receive the index into the recipe lists, not
                    // the row number. A hidden recipe therefore does not shift the indices of
                    // later rows.
                    make.GetComponent<make_message>().number = i;

                    GameObject detail = Instantiate(detail_button, recipe_board.transform);
                    recipes.Add(detail);
                    // The detail button sits 60 pixels left of the make button. make_of.x is
                    // restored right away so the next row's make button stays at x 422.
                    make_of.x -= 60;
                    detail.GetComponent<RectTransform>().position = make_of;
                    make_of.x += 60;
                    look_status detail_status = detail.GetComponent<look_status>();
                    // An empty keep_str marks a monster recipe, and the item branch sets "N"
                    // instead.
                    detail_status.keep_str = "";
                    detail_status.number = i;

                    Text label = text.GetComponent<Text>();

                    // Builds a readable line in which each marker is printed after its material.
                    // Example: ["A", "x 2", "B", "C"] with finish "D" becomes "A + Bx 2 + C = D".
                    string recipe_line = "";
                    for (int j = 0; j < recipe_material[i].Count; j++)
                    {
                        if (j + 1 < recipe_material[i].Count)
                        {
                            // A marker is written together with the entry after it, and j += 1
                            // then skips that entry so it is not written twice. " + " is added
                            // only when at least one more entry follows the pair.
                            if(recipe_material[i][j].IndexOf("x") >= 0){
                               if (j + 2 < recipe_material[i].Count)
                                {
                                    recipe_line += recipe_material[i][j+1] + recipe_material[i][j] + " + ";
                                    j += 1;
                                }else{
                                    recipe_line += recipe_material[i][j+1] + recipe_material[i][j];
                                    j += 1;
                                } 
                            }else{
                                recipe_line += recipe_material[i][j] + " + ";
                            }
                        }else{
                            if(recipe_material[i][j].IndexOf("x") >= 0){
                                recipe_line += recipe_material[i][j+1] + recipe_material[i][j];
                                j += 1;
                            }else{
                                recipe_line += recipe_material[i][j]; 
                            }
                        }
                    }
                    // The finished monster name closes the line after " = ".
                    recipe_line += " = " + recipe_finish[i];
                    text_of.y -= 20; make_of.y -= 20;
                    
                    // The monster line goes into the first of the two texts and an empty string
                    // into the second. The item branch does the reverse, so each mode fills its
                    // own slot.
                    label.GetComponent<recipe_change>().texts.Add(recipe_line);
                    label.GetComponent<recipe_change>().texts.Add("");
                }
            }
        }else{
            // The loop runs over the monster recipe count. Any index at or beyond
            // item_recipe_material.Count is marked not craftable and gets no row.
            for (int i = 0; i < recipe_material.Count; i++)
            {
                bool can_make = true;
                int amount = 1;
                // The affordability check is the same as in the monster branch, including the
                // quantity markers. It skips the already-owned test, so an item the player holds
                // can be crafted again.
                if(i < item_recipe_material.Count){
                    for (int j = 0; j < item_recipe_material[i].Count; j++)
                    {
                        if(item_recipe_material[i][j].IndexOf("x") >= 0){
                            amount = int.Parse(item_recipe_material[i][j].Split(' ')[1]);
                            continue;   
                        }
                        if (monster_data.mycards.IndexOf(keep_cards_data.name.IndexOf(item_recipe_material[i][j])) >= 0) { // リストで指定したカードが手元にあるか
                            if (monster_data.mycards_count[monster_data.mycards.IndexOf(keep_cards_data.name.IndexOf(item_recipe_material[i][j]))] < amount)
                            {
                                can_make = false;
                            }
                        }
                        else
                        {
                            can_make = false;
                        }
                        amount = 1;
                    }
                }else{
                    can_make = false;
                }
                if (can_make)
                {
                    GameObject text = Instantiate(recipe_text, recipe_board.transform);
                    text.transform.position = text_of;
                    recipes.Add(text);
                    GameObject make = Instantiate(make_button, recipe_board.transform);
                    recipes.Add(make);
                    make.GetComponent<RectTransform>().position = make_of;
                    make.GetComponent<make_message>().number = i;

                    GameObject detail = Instantiate(detail_button, recipe_board.transform);
                    recipes.Add(detail);
                    make_of.x -= 60;
                    detail.GetComponent<RectTransform>().position = make_of;
                    make_of.x += 60;
                    look_status detail_status = detail.GetComponent<look_status>();
                    // "N" tells the detail button this row is an item recipe, as opposed to the
                    // empty keep_str used for monsters.
                    detail_status.keep_str = "N";
                    detail_status.number = i;

                    Text label = text.GetComponent<Text>();

                    string recipe_line = "";
                    // This guard repeats the one above. A row only exists when i is within
                    // item_recipe_material, so the line is always built here.
                    if(i < item_recipe_material.Count){
                        for (int j = 0; j < item_recipe_material[i].Count; j++)
                        {
                            if (j + 1 < item_recipe_material[i].Count)
                            {
                                if(item_recipe_material[i][j].IndexOf("x") >= 0){
                                    if (j + 2 < item_recipe_material[i].Count)
                                    {
                                        recipe_line += item_recipe_material[i][j+1] + item_recipe_material[i][j] + " + ";
                                        j += 1;
                                    }else{
                                        recipe_line += item_recipe_material[i][j+1] + item_recipe_material[i][j];
                                        j += 1;
                                    } 
                                }else{
                                    recipe_line += item_recipe_material[i][j] + " + ";
                                }
                            }else{
                                if(item_recipe_material[i][j].IndexOf("x") >= 0){
                                    recipe_line += item_recipe_material[i][j+1] + item_recipe_material[i][j];
                                    j += 1;
                                }else{
                                    recipe_line += item_recipe_material[i][j]; 
                                }
                            }
                        }
                    recipe_line += " = " + item_recipe_finish[i];
                    }
                    text_of.y -= 20; make_of.y -= 20;
                    
                    // The item line goes into the second text slot, after an empty first slot.
                    label.GetComponent<recipe_change>().texts.Add("");
                    label.GetComponent<recipe_change>().texts.Add(recipe_line);
                }
            }
        }
    }
    /// <summary>
    /// Appends one monster to every parallel list in monster_data. Its position in mons becomes the
    /// index used in all those lists, and in my_mons and ene_mons.
    /// </summary>
    public void Add_monster(string name, Dictionary<string, int> status, Dictionary<string, int> attribute_status, List<string> skillnums, string imgname, string animname, List<string> special,List<string> powerup){
        monster_data.mons.Add(name);
        monster_data.mon_status.Add(status);
        // my_mon_status gets a new dictionary built from status, so later edits to one status
        // dictionary do not reach the other.
        monster_data.my_mon_status.Add(new Dictionary<string, int>(status));
        monster_data.mon_attribute_status.Add(attribute_status);
        monster_data.mon_imgname.Add(imgname);
        monster_data.mon_animname.Add(animname);
        monster_data.mon_skillnums.Add(skillnums);
        monster_data.mon_special.Add(special);
        monster_data.mon_powerup.Add(powerup);

        // Each monster gets two arrays of 100 zeros, one for the player and one for the enemy.
        // They count how often each powerup entry was applied, indexed by the entry's position in
        // mon_powerup.
        monster_data.mon_PU_count.Add(Enumerable.Repeat(0, 100).ToArray());
        monster_data.ene_mon_PU_count.Add(Enumerable.Repeat(0, 100).ToArray());
    }
    /// <summary>
    /// Like Add_monster, this adds one entry to each skill list, and the position in skills is the
    /// shared index. skill_need is what make_ene_card reads to classify a monster's skills.
    /// </summary>
    public void Add_skills(string name, Hashtable arg, List<Hashtable> effects, string detail, Hashtable need){
        monster_data.skills.Add(name);
        monster_data.skill_arg.Add(arg);
        monster_data.skill_efects.Add(effects);
        monster_data.skill_details.Add(detail);
        monster_data.skill_need.Add(need);
    }
    /// <summary>
    /// Adds one entry to each item list. The position in items is the index stored in my_items and
    /// ene_items.
    /// </summary>
    public void Add_items(string name, string imgname, Hashtable arg, List<Hashtable> effects, string detail, Hashtable need){
        monster_data.items.Add(name);
        monster_data.item_imgname.Add(imgname);
        monster_data.item_arg.Add(arg);
        monster_data.item_efects.Add(effects);
        monster_data.item_details.Add(detail);
        monster_data.item_need.Add(need);
    }
    /// <summary>
    /// powerup_status is read by ene_powerup. It uses the keys "materials" (name/amount pairs),
    /// "other" ("variation", "value", "max") and "change".
    /// </summary>
    public void Add_powerups(string name, Hashtable status){
        monster_data.powerups.Add(name);
        monster_data.powerup_status.Add(status);
    }
    /// <summary>
    /// Collects every item recipe the enemy can afford from enecards/enecards_count, then crafts
    /// one picked uniformly at random. It sets ene_item_made to report whether an item was made.
    /// </summary>
    public void make_ene_item(){ // アイテム作成
        cards_data keep_cards_data = GetComponent<cards_data>();

        List<int> can_make_list = new List<int>();

        // amount is reset at the start of each recipe as well as after each material, so a marker
        // can never carry over into the next recipe.
        int amount = 1;
        for (int i = 0; i < item_recipe_material.Count; i++)
        {
            bool can_make = true;
            amount = 1;
            for (int j = 0; j < item_recipe_material[i].Count; j++)
            {
                if(item_recipe_material[i][j].IndexOf("x") >= 0){
                    amount = int.Parse(item_recipe_material[i][j].Split(' ')[1]);
                    continue;   
                }

                if (monster_data.enecards.IndexOf(keep_cards_data.name.IndexOf(item_recipe_material[i][j])) >= 0)
                { // リストで指定したカードが手元にあるか
                    if (monster_data.enecards_count[monster_data.enecards.IndexOf(keep_cards_data.name.IndexOf(item_recipe_material[i][j]))] < amount)
                    {
                        can_make = false;
                    }
                }
                else
                {
                    can_make = false;
                }
                amount = 1;
            }

            if (can_make){
                can_make_list.Add(i);
            }
        }

        // ene_item_made reports whether the enemy managed to craft an item this call.
        if(can_make_list.Count < 1){
            // With nothing affordable the method returns before any cards change.
            ene_item_made = false;
            return;
        }

        // Random.Range with int arguments excludes the upper bound. With 3 affordable recipes it
        // returns 0, 1 or 2 with equal chance.
        int chosen = can_make_list[Random.Range(0, can_make_list.Count)];
        amount = 1;
        // Deduction redoes the marker parsing but not the lookup checks. It relies on the check
        // above having found every material in enecards with enough cards.
        for (int i = 0; i < item_recipe_material[chosen].Count; i++)
        {
            if(item_recipe_material[chosen][i].IndexOf("x") >= 0){
                amount = int.Parse(item_recipe_material[chosen][i].Split(' ')[1]);
                continue;
            }

            int num = monster_data.enecards.IndexOf(keep_cards_data.name.IndexOf(item_recipe_material[chosen][i])); // 指定のカードを取得
            monster_data.enecards_count[num] -= amount;
            amount = 1;
        }

        // 消費完了
        if (monster_data.ene_items.IndexOf(monster_data.items.IndexOf(item_recipe_finish[chosen])) == -1)
        {
            // A new item is appended to ene_items with a count of 1, and an item the enemy already
            // holds just has its count raised by one.
            monster_data.ene_items.Add(monster_data.items.IndexOf(item_recipe_finish[chosen]));
            monster_data.ene_items_count.Add(1);
        }
        else
        {
            monster_data.ene_items_count[monster_data.ene_items.IndexOf(monster_data.items.IndexOf(item_recipe_finish[chosen]))] += 1;
        }
        // Set only on the success path. The early return sets false.
        ene_item_made = true;
    }

    /// <summary>
    /// num is an index into item_recipe_material. The sound starts loading before the material
    /// check, so it plays even when crafting fails.
    /// </summary>
    public void make_item(int num)
    { // アイテム作成
        // "character" is an Addressables key.
        AudioSource keepAudio = GetComponent<AudioSource>();
        // The clip is assigned when the asynchronous load completes, and played then.
        Addressables.LoadAsset<AudioClip>("character").Completed += op =>
        {
            keepAudio.clip = op.Result;
            keepAudio.Play();
        };

        cards_data keepCardsData = GetComponent<cards_data>();
        // まずはカードがそろっているかを確認する。
        bool can_make = true;

        int amount = 1;
        // This first pass only checks. No cards are removed unless every material passes, so a
        // failed craft leaves the inventory unchanged.
        for (int i = 0; i < item_recipe_material[num].Count; i++)
        {
            if(item_recipe_material[num][i].IndexOf("x") >= 0){
                amount = int.Parse(item_recipe_material[num][i].Split(' ')[1]);
                continue;
            }
            if (monster_data.mycards.IndexOf(keepCardsData.name.IndexOf(item_recipe_material[num][i])) >= 0)
            { // リストで指定したカードが手元にあるか
                if (monster_data.mycards_count[monster_data.mycards.IndexOf(keepCardsData.name.IndexOf(item_recipe_material[num][i]))] < amount)
                {
                    can_make = false;
                }
            }
            else
            {
                can_make = false;
            }
            amount = 1;
        }


        if (can_make)
        {
            // Second pass: each material loses its required amount, and the card whose object name
            // is "card" plus its slot in mycards has its Count label updated. Example: 5 cards
            // with a marker "x 2" leaves 3 and shows "x3".
            for (int i = 0; i < item_recipe_material[num].Count; i++)
            {
                if(item_recipe_material[num][i].IndexOf("x") >= 0){
                    amount = int.Parse(item_recipe_material[num][i].Split(' ')[1]);
                    continue;
                }

                int slot = monster_data.mycards.IndexOf(keepCardsData.name.IndexOf(item_recipe_material[num][i])); // 指定のカードを取得
                monster_data.mycards_count[slot] -= amount; // カードの枚数を減らす。
                leader.transform.Find("card" + slot).Find("Count").gameObject.GetComponent<Text>().text = "x" + monster_data.mycards_count[slot]; // 減らした枚数を反映させる。
                amount = 1;
            }
            // 消費完了
            if (monster_data.my_items.IndexOf(monster_data.items.IndexOf(item_recipe_finish[num])) == -1)
            {
                // First copy of this item: it goes into my_items with count 1, and a new card is
                // built for it.
                monster_data.my_items.Add(monster_data.items.IndexOf(item_recipe_finish[num]));
                monster_data.my_items_count.Add(1);

                // New item cards go on a grid with one unit of spacing. The column comes from
                // item_card_count and the row from item_card_row.
                Vector3 item_card_pos = new Vector3((itemcard.GetComponent<RectTransform>().sizeDelta.x * itemcard.GetComponent<RectTransform>().localScale.x + 1) * item_card_count, -1 * (itemcard.GetComponent<RectTransform>().sizeDelta.y * itemcard.GetComponent<RectTransform>().localScale.y + 1) * item_card_row, 0);

                // The instance starts with no parent, so the grid position is set in its own
                // coordinates.
                GameObject copy_itemcard = Instantiate(itemcard);
                copy_itemcard.transform.position = item_card_pos;
                Vector3 of = copy_itemcard.GetComponent<RectTransform>().position;
                // The grid gives the card's top-left corner, and this shift moves it to the card's
                // centre. Example: a 100×150 card at scale 1 with item_card_count 2 and
                // item_card_row 1 starts at (202, -151) and ends at (252, -226).
                of.x += copy_itemcard.GetComponent<RectTransform>().sizeDelta.x * itemcard.GetComponent<RectTransform>().localScale.x / 2;
                of.y -= copy_itemcard.GetComponent<RectTransform>().sizeDelta.y * itemcard.GetComponent<RectTransform>().localScale.y / 2;
                copy_itemcard.GetComponent<RectTransform>().position = of;
                // With worldPositionStays false the coordinates set above are kept as local ones,
                // so the grid is laid out relative to item_leader.
                copy_itemcard.GetComponent<RectTransform>().SetParent(item_leader.transform, false);
                // The card is named after its index in my_items, as the update branch below looks
                // it up.
                copy_itemcard.name = "item_card" + (monster_data.my_items.Count - 1);
                // The card shows the item's name from items, looked up through the entry just
                // appended to my_items. Its Count label stays empty while only one is held.
                copy_itemcard.transform.Find("Name").gameObject.GetComponent<Text>().text = monster_data.items[monster_data.my_items[monster_data.my_items.Count - 1]];
                copy_itemcard.transform.Find("Count").gameObject.GetComponent<Text>().text = "";

                GameObject item = copy_itemcard.transform.Find("Item").gameObject;

                var spriteRenderer = item.GetComponent<Image>();

                // The sprite is loaded by the image name of that item and assigned when the load
                // completes, so the card can appear briefly without an image.
                Addressables.LoadAsset<Sprite>(monster_data.item_imgname[monster_data.my_items[monster_data.my_items.Count - 1]]).Completed += op =>
                {
                    spriteRenderer.sprite = op.Result;
                };

                // Four columns: item_card_count runs 0, 1, 2, 3, then resets to 0 while
                // item_card_row grows by one.
                if (item_card_count < 3)
                {
                    item_card_count += 1;
                }
                else
                {
                    item_card_count = 0;
                    item_card_row += 1;
                }

            }
            else
            {
                // The item is already held, so its count goes up and the matching "item_card"
                // label shows the new total, e.g. "x2".
                monster_data.my_items_count[monster_data.my_items.IndexOf(monster_data.items.IndexOf(item_recipe_finish[num]))] += 1;
                item_leader.transform.
                Find(string.Format("item_card{0}", monster_data.my_items.IndexOf(monster_data.items.IndexOf(item_recipe_finish[num])))).Find("Count").gameObject.GetComponent<Text>().text = "x" + monster_data.my_items_count[monster_data.my_items.IndexOf(monster_data.items.IndexOf(item_recipe_finish[num]))];
            }

        }
        else
        {
            Debug.Log("素材が足りません");
        }

        // make_count goes up on every call, even when the craft fails.
        make_count += 1;
    }

    /// <summary>
    /// Keeps applying random affordable powerups to the enemy's monsters until none qualifies. Each
    /// round consumes enecards and raises a use count, which changes what qualifies in the next
    /// round.
    /// </summary>
    private void ene_powerup(){
        cards_data keep_cards_data = GetComponent<cards_data>();
        // The candidate list is rebuilt every round because the previous round's spending and
        // counts change which powerups pass.
        while(true){
            List<Hashtable> can_powerup = new List<Hashtable>();
            for (int i = 0; i < monster_data.ene_mons.Count; i++)
            {
                // Each entry of mon_powerup for this monster is a powerup name. It may be followed
                // by a "change_max => N" marker that overrides that powerup's cap.
                if(monster_data.mon_powerup[monster_data.ene_mons[i]].Count > 0){
                    for (int j = 0; j < monster_data.mon_powerup[monster_data.ene_mons[i]].Count; j++)
                    {
                        bool can_up = true;
                        // "materials" is a flat list of name/amount pairs, so j1 steps by 2: the
                        // name is at j1 and the amount string at j1 + 1.
                        for (int j1 = 0; j1 < ((List<string>)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[i]][j])]["materials"]).Count; j1 += 2)
                        {
                            int amount = int.Parse(((List<string>)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[i]][j])]["materials"])[j1 + 1]);
                            // When the powerup's "other" table has variation "+", its "value" is
                            // added to every material amount. Example: amount "3" with value 2
                            // requires 5 cards.
                            if((string)((Hashtable)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[i]][j])]["other"])["variation"] == "+"){
                                amount += (int)((Hashtable)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[i]][j])]["other"])["value"];
                            }
                            int slot = monster_data.enecards.IndexOf(keep_cards_data.name.IndexOf(((List<string>)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[i]][j])]["materials"])[j1]));
                            if (slot < 0 || monster_data.enecards_count[slot] < amount)
                            {
                                can_up = false;
                            }
                        }
                        // skip becomes 1 when the next entry is a cap marker, so the loop does not
                        // treat the marker as a powerup.
                        int skip = 0;
                        if(j + 1 < monster_data.mon_powerup[monster_data.ene_mons[i]].Count){
                            if(monster_data.mon_powerup[monster_data.ene_mons[i]][j + 1].IndexOf("change_max => ") >= 0){
                                skip = 1;
                                // Substring(14) cuts off the 14-character "change_max => " prefix.
                                // "change_max => 3" caps this powerup at 3 uses for the monster.
                                if(monster_data.ene_mon_PU_count[monster_data.ene_mons[i]][j] >= (int.Parse(monster_data.mon_powerup[monster_data.ene_mons[i]][j + 1].Substring(14)))){
                                    can_up = false;
                                }
                            }else{
                                // Without a marker, the cap comes from "other"["max"], which this
                                // cast requires to be stored as a float.
                                if(monster_data.ene_mon_PU_count[monster_data.ene_mons[i]][j] >= (float)((Hashtable)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[i]][j])]["other"])["max"]){
                                    can_up = false;
                                }
                            }
                        }else{
                            if(monster_data.ene_mon_PU_count[monster_data.ene_mons[i]][j] >= (float)((Hashtable)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[i]][j])]["other"])["max"]){
                                can_up = false;
                            }
                        }
                        if(can_up){
                            can_powerup.Add(new Hashtable(){{"mon", monster_data.ene_mons[i]}, {"up", monster_data.mon_powerup[monster_data.ene_mons[i]][j]}, {"i", i}, {"j", j}});
                        }
                        // When the next entry was a change_max marker, skip is 1, so the loop steps
                        // over it and never looks it up as a powerup.
                        j += skip;
                    }
                }
            }
            // The only exit: the loop ends once a full scan finds no affordable powerup below its
            // cap.
            if(can_powerup.Count <= 0){
                break;
            }
            // The pick is uniform over the candidates, not weighted.
            int chosen = Random.Range(0, can_powerup.Count);
            Hashtable chosen_data = monster_data.powerup_status[monster_data.powerups.IndexOf((string)can_powerup[chosen]["up"])];
            // Material costs are worked out again the same way as in the check, including the "+"
            // variation, and subtracted from enecards_count.
            for (int j = 0; j < ((List<string>)monster_data.powerup_status[monster_data.powerups.IndexOf((string)can_powerup[chosen]["up"])]["materials"]).Count; j += 2) // 消費物
            {
                int amount = int.Parse(((List<string>)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[(int)can_powerup[chosen]["i"]]][(int)can_powerup[chosen]["j"]])]["materials"])[j + 1]);
                if((string)((Hashtable)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[(int)can_powerup[chosen]["i"]]][(int)can_powerup[chosen]["j"]])]["other"])["variation"] == "+"){
                    amount += (int)((Hashtable)monster_data.powerup_status[monster_data.powerups.IndexOf(monster_data.mon_powerup[monster_data.ene_mons[(int)can_powerup[chosen]["i"]]][(int)can_powerup[chosen]["j"]])]["other"])["value"];
                }
                int slot = monster_data.enecards.IndexOf(GetComponent<cards_data>().name.IndexOf(((List<string>)chosen_data["materials"])[j]));
                monster_data.enecards_count[slot] -= amount;
            }
            // The use count is raised at the first position of this powerup's name in the
            // monster's mon_powerup list, which is the index the cap check reads.
            monster_data.ene_mon_PU_count[(int)can_powerup[chosen]["mon"]][monster_data.mon_powerup[(int)can_powerup[chosen]["mon"]].IndexOf((string)can_powerup[chosen]["up"])] += 1;
            // Each key in "change" that names a status in mon_status adds its int value to that
            // status. Any other key is added as a skill name to mon_skillnums. Both changes go to
            // the shared monster tables, not to my_mon_status.
            foreach(string key in ((Hashtable)chosen_data["change"]).Keys){
                if(monster_data.mon_status[(int)can_powerup[chosen]["mon"]].ContainsKey(key)){
                    monster_data.mon_status[(int)can_powerup[chosen]["mon"]][key] += (int)((Hashtable)chosen_data["change"])[key];
                }else{
                    monster_data.mon_skillnums[(int)can_powerup[chosen]["mon"]].Add(key);
                }
            }
        }
    }
    /// <summary>
    /// The enemy crafts at most one monster per call. It weighs every affordable recipe by a score
    /// raised to the fifth power and draws one at random. make_count rises by one on every path.
    /// </summary>
    public void make_ene_card(){ // カードを作るときの関数
        cards_data keep_cards_data = GetComponent<cards_data>();
        // The enemy may hold at most 4 monsters. A failed attempt at the cap still counts toward
        // make_count at the end.
        if(monster_data.ene_mons.Count >= 4){
            Debug.Log("[敵]モンスター数が上限に達しています。");
        }else{
            // can_make_list and weights are appended together only for affordable recipes, so they
            // always have the same length.
            List<int> can_make_list = new List<int>();
            List<float> weights = new List<float>();

            int amount = 1;
            for (int i = 0; i < recipe_material.Count; i++)
            {
                bool can_make = true;
                amount = 1;
                // A monster already in ene_mons is not crafted again for the enemy.
                if(monster_data.ene_mons.IndexOf(monster_data.mons.IndexOf(recipe_finish[i])) >= 0){
                    can_make = false;
                }
                for (int j = 0; j < recipe_material[i].Count; j++)
                {
                    if(recipe_material[i][j].IndexOf("x") >= 0){
                        amount = int.Parse(recipe_material[i][j].Split(' ')[1]);
                        continue;
                    }
                    if (monster_data.enecards.IndexOf(keep_cards_data.name.IndexOf(recipe_material[i][j])) >= 0)
                    { // リストで指定したカードが手元にあるか
                        if (monster_data.enecards_count[monster_data.enecards.IndexOf(keep_cards_data.name.IndexOf(recipe_material[i][j]))] < amount)
                        {
                            can_make = false;
                        }
                    }
                    else
                    {
                        can_make = false;
                    }
                    amount = 1;
                }

                if (can_make){
                    can_make_list.Add(i);

                    // The score comes from the finished monster's base stats in mon_status and the
                    // kinds of skills it has.
                    float statusValue = 0;
                    float atkValue = 0;
                    float bulkValue = 0;
                    float healValue = 0;

                    float magicValue = 0;
                    float offenseValue = 0;
                    List<string> skillsTypes = new List<string>();
                    // skill_type_big turns each skill's requirement table into a category string,
                    // compared below with "物理攻撃", "魔法攻撃" and "回復".
                    foreach(string skill in monster_data.mon_skillnums[monster_data.mons.IndexOf(recipe_finish[i])]){
                        skillsTypes.Add(skill_type_big(monster_data.skill_need[monster_data.skills.IndexOf(skill)]));
                    }

                    // Both branches use the same formula, so the attack score is always counted.
                    // Example: 攻撃力 40, 魔力量 16 and 命中率 90 give 20 + 4 × 0.9 = 23.6.
                    if(skillsTypes.IndexOf("物理攻撃") != -1){
                        atkValue += (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["攻撃力"] * 0.5f) + Mathf.Sqrt(monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["魔力量"]) * (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["命中率"] / 100f);
                    }else{
                        atkValue += (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["攻撃力"] * 0.5f) + Mathf.Sqrt(monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["魔力量"]) * (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["命中率"] / 100f);
                    }
                    // Magic and heal scores are counted only when the monster has a skill of that
                    // category. Otherwise they stay 0.
                    if(skillsTypes.IndexOf("魔法攻撃") != -1){
                        magicValue += (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["知力"] * 0.5f) + Mathf.Sqrt(monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["魔力量"]);
                    }
                    if(skillsTypes.IndexOf("回復") != -1){
                        healValue += (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["神聖力"] * 0.5f) + Mathf.Sqrt(monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["魔力量"]);
                    }
                    // Only a score strictly above both others halves the other two. On a tie
                    // nothing is halved. After one halving the later tests cannot pass, so at most
                    // one halving happens.
                    if(atkValue > magicValue && atkValue > healValue){
                        magicValue *= 0.5f; healValue *= 0.5f;
                    }
                    if(magicValue > atkValue && magicValue > healValue){
                        atkValue *= 0.5f; healValue *= 0.5f;
                    }
                    if(healValue > atkValue && healValue > magicValue){
                        atkValue *= 0.5f; magicValue *= 0.5f;
                    }

                    // offenseValue feeds both the final score and, through its square root, the
                    // bulk term.
                    offenseValue = atkValue + magicValue + healValue;

                    // Example: 体力 100, 守備力 20 and 魔法抵抗 20 give (5 + 5) / 2 = 5, so 500. With
                    // offense 25 that becomes 500 × 5 = 2500, and with 回避率 10 the result is 250. A
                    // 回避率 of 0 makes bulk 0.
                    bulkValue = monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["体力"] * (((monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["守備力"] * 0.25f) + (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["魔法抵抗"] * 0.25f)) / 2) * Mathf.Sqrt(offenseValue) * (monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["回避率"] / 100f);

                    // 俊敏力 adds a fifth of its value.
                    statusValue = offenseValue + bulkValue + monster_data.mon_status[monster_data.mons.IndexOf(recipe_finish[i])]["俊敏力"] * 0.2f;

                    // special_box["ユグドラシル"] must hold a boxed float. After ユグドラシル is crafted it
                    // holds that monster's weight, and from then on half of it is added to トレント's
                    // score.
                    if((float)special_box["ユグドラシル"] > 0){
                        if(recipe_finish[i] == "トレント"){
                            statusValue += (float)special_box["ユグドラシル"] / 2;
                        }
                    }

                    // The fifth power makes higher scores dominate. Scores 10 and 20 weigh 100000
                    // and 3200000, so the 20 is picked about 97% of the time.
                    weights.Add(Mathf.Pow(statusValue, 5));
                }
            }

            // This early return skips the increment at the end, so it counts the attempt itself.
            if(can_make_list.Count < 1){
                make_count += 1;
                return;
            }

            // draw is in [0, total weight]. The loop subtracts each weight until draw fits within
            // one.
            float draw = Random.Range(0f, weights.Sum());
            // Defaults to the last affordable recipe.
            int chosen = can_make_list[can_make_list.Count - 1];

            for (int i = 0; i < weights.Count; i++)
            {
                // weights and can_make_list are filled together, so position i in the weights maps
                // back to recipe index can_make_list[i]. If rounding lets the loop run to the end
                // without breaking, chosen stays the last affordable recipe.
                if(draw > weights[i]){
                    draw -= weights[i];
                }else{
                    chosen = can_make_list[i];
                    break;
                }
            }

            amount = 1;
            // Spends the chosen recipe's materials, assuming each one was found in enecards by the
            // check above. The new monster's index in mons is then added to ene_mons.
            for (int i = 0; i < recipe_material[chosen].Count; i++)
            {
                if(recipe_material[chosen][i].IndexOf("x") >= 0){
                    amount = int.Parse(recipe_material[chosen][i].Split(' ')[1]);
                    continue;
                }

                int num = monster_data.enecards.IndexOf(keep_cards_data.name.IndexOf(recipe_material[chosen][i])); // 指定のカードを取得
                monster_data.enecards_count[num] -= amount;
                amount = 1;
            }
            
            // 消費完了
            monster_data.ene_mons.Add(monster_data.mons.IndexOf(recipe_finish[chosen]));

            // Crafting ユグドラシル stores its weight in special_box. can_make_list.IndexOf(chosen)
            // finds the weight that belongs to that recipe.
            switch(recipe_finish[chosen]){
                case "ユグドラシル":
                    special_box["ユグドラシル"] = weights[can_make_list.IndexOf(chosen)];
                    break;
                default:
                    break;
            }
        }

        // Reached after a successful craft and after the cap at 4 monsters.
        make_count += 1;
    }
}
