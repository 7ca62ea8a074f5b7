/*
 * Builds an item card catalogue as three parallel lists indexed by card id, fills the player's
 * hand in the shared monster component, copies it as the enemy's hand and lays the hand out as UI
 * cards. Start registers 16 items, each with a weight. It then either grants a fixed tutorial hand
 * or draws 380 weighted random cards through ChangeItem, and afterwards calls ShowCards. The hand
 * is two parallel lists: mycards holds card ids and mycards_count holds the count at the same
 * position. ChangeItem keeps each id at most once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement;

public class cards_data : MonoBehaviour
{
    // Start is called before the first frame update
    public List<string> name = new List<string>();
    /// <summary>
    /// Relative draw weight for each card id, not a probability; ChangeItem turns these weights
    /// into cumulative ranges.
    /// </summary>
    public List<int> rarity = new List<int>();
    public List<string> imgname = new List<string>();
    [AssetReferenceLabelRestriction("Text")]
    public string prefabList = "PrefabList";
    public GameObject have_cards;
    public GameObject leader;
    public GameObject makecard;
    public Resources img_link;
    public Sprite keep;
    public GameObject keep_data;
    private style_data style_Data;
    private monster monster_data;

    void Start()
    {
        // Reads keep_data from this public field, not by a name lookup as the battle scripts do.
        monster_data = this.keep_data.GetComponent<monster>();
        AddItem("草", 200, "Grass");
        AddItem("原木", 50, "wood_09");
        AddItem("石", 100, "Rocks");
        AddItem("布", 60, "Cloth_02");
        AddItem("キノコ", 52, "mushroom");
        AddItem("水", 40, "bottle");
        AddItem("火", 40, "Fire_01");
        AddItem("鉄", 20, "Iron");
        AddItem("牙", 15, "tooth");
        AddItem("銀", 12, "Silver");
        AddItem("金", 8, "Gold");
        AddItem("ダイアモンド", 3, "Gem_03");
        AddItem("サファイア", 2, "sapphire_02");
        AddItem("変温石", 2, "fragment_04");
        AddItem("魔法石", 2, "magic_stone_02");
        AddItem("魔心核", 2, "Heart_A");
        style_Data = GetComponent<style_data>();
        // The tutorial hand looks ids up by name, so each name must match an AddItem call above,
        // or IndexOf returns -1.
        if (GameObject.Find("tutorial_data").GetComponent<tutorial>().tuto_do == true)
        {
            monster_data.mycards.Add(name.IndexOf("原木"));
            monster_data.mycards_count.Add(50);
            monster_data.mycards.Add(name.IndexOf("鉄"));
            monster_data.mycards_count.Add(10);
            monster_data.mycards.Add(name.IndexOf("魔法石"));
            monster_data.mycards_count.Add(1);

            monster_data.mycards.Add(name.IndexOf("草"));
            monster_data.mycards_count.Add(100);
            monster_data.mycards.Add(name.IndexOf("水"));
            monster_data.mycards_count.Add(6);
            monster_data.mycards.Add(name.IndexOf("火"));
            monster_data.mycards_count.Add(6);
            monster_data.mycards.Add(name.IndexOf("ダイアモンド"));
            monster_data.mycards_count.Add(1);
        }
        else
        {
            ChangeItem(380);
        }
        // new List copies both lists, so later changes to the enemy's hand do not touch the
        // player's.
        monster_data.enecards = new List<int>(monster_data.mycards);
        monster_data.enecards_count = new List<int>(monster_data.mycards_count);
        ShowCards();

        Vector3 pos = leader.transform.position;
        // Shifts leader one unit to the right each time Start runs.
        pos.x++;
        leader.transform.position = pos;
    }
    /// <summary>
    /// Appends to all three lists together, so index i refers to the same card in each list.
    /// </summary>
    private void AddItem(string givename, int rare, string url)
    {
        name.Add(givename);
        rarity.Add(rare);
        imgname.Add(url);
    }
    public void ChangeItem(int card_count)
    {
        // Running totals of the weights; with the items from Start these are 200, 250, 350 and so
        // on, up to 608.
        List<int> sum_up_rarity = new List<int>();
        int count = 0;
        for (int count3 = 0; count3 < rarity.Count; count3++)
        {
            count += rarity[count3];
            sum_up_rarity.Add(count);
        }
        for (int count2 = 0; count2 < card_count; count2++)
        {
            // Random.Range with int arguments excludes the upper bound, so rarity_num runs from 0
            // to 607 with the Start weights; with no items registered, reading the last total
            // throws.
            int rarity_num = Random.Range(0, sum_up_rarity[sum_up_rarity.Count - 1]);
            // Each id owns the half-open range from the previous total up to its own total; for
            // example, 260 lies in [250, 350) and picks id 2. The ranges don't overlap, so each
            // draw matches exactly one id, and a zero weight gives an empty range.
            for (int count3 = 0; count3 < sum_up_rarity.Count; count3++)
            {
                if (count3 == 0)
                {
                    if (rarity_num < sum_up_rarity[count3])
                    {
                        // If the id is already in the hand, its count goes up by one; otherwise
                        // the id is appended with a count of 1.
                        int slot = monster_data.mycards.IndexOf(count3);
                        if (slot >= 0)
                        {
                            monster_data.mycards_count[slot] = monster_data.mycards_count[slot] + 1;
                        }
                        else
                        {
                            monster_data.mycards.Add(count3);
                            monster_data.mycards_count.Add(1);
                        }
                    }
                }
                else if (rarity_num >= sum_up_rarity[count3 - 1] && rarity_num < sum_up_rarity[count3])
                {
                    int slot = monster_data.mycards.IndexOf(count3);
                    if (slot >= 0)
                    {
                        monster_data.mycards_count[slot] = monster_data.mycards_count[slot] + 1;
                    }
                    else
                    {
                        monster_data.mycards.Add(count3);
                        monster_data.mycards_count.Add(1);
                    }
                }
            }
        }

    }
    public void ShowCards()
    {
        // Cards fill columns of card_lines rows each; with card_lines 3, card 4 goes to column 1,
        // row 1.
        for (int count = 0; count < monster_data.mycards.Count; count++)
        {
            float window_scale_width_make = makecard.GetComponent<RectTransform>().localScale.x;
            float window_scale_height_make = makecard.GetComponent<RectTransform>().localScale.y;

            var moninst = Instantiate(makecard);
            Vector3 re_pos = moninst.transform.position;
            // Each column step is the 76.8-unit card width times makecard's x scale plus a 1-unit
            // gap; each row steps down by 96 units times the y scale plus 1.
            re_pos.x += (76.8f * window_scale_width_make + 1f) * Mathf.Floor(count / style_Data.card_lines);
            re_pos.y -= (96.0f * window_scale_height_make + 1f) * (count % style_Data.card_lines);
            moninst.transform.position = re_pos;
            // SetParent with false keeps the values set above as local position, so the grid is
            // laid out relative to have_cards.
            moninst.transform.SetParent(have_cards.transform, false);
            moninst.name = "card" + count.ToString();

            moninst.transform.Find("Name").gameObject.GetComponent<Text>().text = name[monster_data.mycards[count]];
            moninst.transform.Find("Count").gameObject.GetComponent<Text>().text = "x" + monster_data.mycards_count[count].ToString();
            var mon_sprite_showing = moninst.transform.Find("Item").gameObject;
            Image spriteRenderer = mon_sprite_showing.GetComponent<Image>();

            // The sprite arrives asynchronously and is put on the Item image when the load
            // completes.
            var loadHandle = Addressables.LoadAsset<Sprite>(imgname[monster_data.mycards[count]]);
            loadHandle.Completed += (IAsyncOperation<Sprite> op) =>
            {
                spriteRenderer.sprite = op.Result;
            };
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
