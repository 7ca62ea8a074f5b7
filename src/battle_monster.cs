/*
 * Spawns the battle's monsters from the shared monster component on the keep_data object, then
 * shows both team names. The player's monsters go into slots 0 to 3 and enemies into slots 4 and
 * up. For one slot, summon picks a fixed position and clones start_mon under mon_leader. It then
 * copies the monster's stats, attribute stats and special moves into the clone's mon_status,
 * starts Addressables loads for its animator override and sprite, and scales and lifts it by its
 * "大きさ" status. Last, it creates HP and MP bars on the canvas that are linked to that mon_status.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement;
using UnityEngine.UI;

public class battle_monster : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject start_mon;
    public GameObject hp_bar;
    public GameObject mp_bar;
    public GameObject mon_leader;
    public GameObject canvas;
    public GameObject my_name;
    public GameObject your_name;
    /// <summary>
    /// Set in Start before any summon call, because summon reads every per-monster table from it by
    /// monster id.
    /// </summary>
    private monster monster_data;
    public Camera camera;
    private GameObject keep_data;

    void Start()
    {
        keep_data = GameObject.Find("keep_data");
        monster_data = keep_data.GetComponent<monster>();
        make_enemy();
        // Each entry in my_mons takes the next slot, starting from 0.
        for (int count = 0; count < monster_data.my_mons.Count; count++)
        {
            summon(count);
        }
        // Enemy slots are offset by 4, so enemy index i becomes slot i + 4; three enemies take
        // slots 4, 5 and 6.
        for (int count = 4; count < monster_data.ene_mons.Count + 4; count++)
        {
            summon(count);
        }

        my_name.GetComponent<Text>().text = "my_team:" + monster_data.my_name;
        your_name.GetComponent<Text>().text = "your_team:" + monster_data.your_name;
    }
    public void make_enemy()
    {
    }
    public void summon(int num)
    {
        // This default equals slot 2's position; any slot number without a case below, such as 8
        // or higher, keeps it.
        Vector3 latest = new Vector3(-14.5f, -1.01f, 0);
        switch (num)
        {
            case 0:
                latest = new Vector3(-18.62f, -1.11f, 0);
                break;
            case 1:
                latest = new Vector3(-16.27f, -1.05f, 0);
                break;
            case 2:
                latest = new Vector3(-14.5f, -1.01f, 0);
                break;
            case 3:
                latest = new Vector3(-10.86f, 0.38f, 0);
                break;
            case 4:
                latest = new Vector3(-26.31f, -0.6f, 0);
                break;
            case 5:
                latest = new Vector3(-25.1f, -0.49f, 0);
                break;
            case 6:
                latest = new Vector3(-22.98f, -0.72f, 0);
                break;
            case 7:
                latest = new Vector3(-21.21f, -1.03f, 0);
                break;
        }

        // The clone takes this object's rotation, and assigning its parent afterward keeps its
        // world position.
        var moninst = Instantiate(start_mon, latest, transform.rotation);
        moninst.transform.parent = mon_leader.transform;
        float height = 0;
        bool show = false;

        // Slots below 4 are the player's side: its bars are shown, its sprite is mirrored in X and
        // its stat values come from my_mon_status.
        if (num < 4)
        {
            show = true;
            moninst.name = string.Format("my_monster{0}", num);

            moninst.tag = "my_monster";
            mon_status mon_data = moninst.GetComponent<mon_status>();
            mon_data.mon_id = monster_data.my_mons[num];
            // Keys are taken from the base mon_status table but values from my_mon_status, so each
            // base key must also be present in my_mon_status for this id; own_status and
            // max_status start with equal values.
            foreach (string status in monster_data.mon_status[monster_data.my_mons[num]].Keys)
            {
                mon_data.own_status.Add(status, monster_data.my_mon_status[monster_data.my_mons[num]][status]);
                mon_data.max_status.Add(status, monster_data.my_mon_status[monster_data.my_mons[num]][status]);
            }
            foreach (string status in monster_data.mon_attribute_status[monster_data.my_mons[num]].Keys)
            {
                mon_data.own_attribute_status.Add(status, monster_data.mon_attribute_status[monster_data.my_mons[num]][status]);
            }
            //特殊技があるかどうか調べる
            if (monster_data.mon_special[monster_data.my_mons[num]].Count > 0)
            {
                //特殊技があったら
                for (int count4 = 0; count4 < monster_data.mon_special[monster_data.my_mons[num]].Count; count4++)
                {
                    //持ってる限りは追加する
                    mon_data.special.Add(monster_data.mon_special[monster_data.my_mons[num]][count4]);
                }
            }

            //アニメーションをロードして適応
            var anime_handle = Addressables.LoadAsset<AnimatorOverrideController>(monster_data.mon_animname[monster_data.my_mons[num]]);
            // The load completes asynchronously, so the animator override and the sprite are
            // applied in a later frame, after summon has returned.
            anime_handle.Completed += (IAsyncOperation<AnimatorOverrideController> op) =>
            {
                mon_data.GetComponentInChildren<Animator>().runtimeAnimatorController = op.Result;
            };

            //画像をロードして適応
            var spriteRenderer = moninst.GetComponentInChildren<SpriteRenderer>();
            spriteRenderer.flipX = true;
            var sprite_handle = Addressables.LoadAsset<Sprite>(monster_data.mon_imgname[monster_data.my_mons[num]]);
            sprite_handle.Completed += (IAsyncOperation<Sprite> op) =>
            {
                spriteRenderer.sprite = op.Result;
            };

            //大きさの設定
            Vector3 scale;
            scale = moninst.transform.localScale;
            // Only x and y scale come from the size status; z keeps the prefab's value.
            scale.x = mon_data.own_status["大きさ"];
            scale.y = mon_data.own_status["大きさ"];
            moninst.transform.localScale = scale;

            //ポジションの設定
            Vector3 pos;
            pos = moninst.transform.position;
            // height stores size minus 1 for the bar offset below; with size 2 the monster rises
            // 0.4 units and height is 1.
            height = mon_data.own_status["大きさ"] - 1;
            pos.y += 0.4f * (mon_data.own_status["大きさ"] - 1.0f);
            moninst.transform.position = pos;

        }
        else
        {
            show = false;
            moninst.name = string.Format("your_monster{0}", num);

            moninst.tag = "your_monster";
            mon_status mon_data = moninst.GetComponent<mon_status>();
            // Enemy slots start at 4, so the enemy index is num minus 4.
            mon_data.mon_id = monster_data.ene_mons[num - 4];
            // Unlike the player's side, enemy stats take both keys and values from the base
            // mon_status table.
            foreach (string status in monster_data.mon_status[monster_data.ene_mons[num - 4]].Keys)
            {
                mon_data.own_status.Add(status, monster_data.mon_status[monster_data.ene_mons[num - 4]][status]);
                mon_data.max_status.Add(status, monster_data.mon_status[monster_data.ene_mons[num - 4]][status]);
            }
            foreach (string status in monster_data.mon_attribute_status[monster_data.ene_mons[num - 4]].Keys)
            {
                mon_data.own_attribute_status.Add(status, monster_data.mon_attribute_status[monster_data.ene_mons[num - 4]][status]);
            }
            //特殊技があるかどうか調べる
            if (monster_data.mon_special[monster_data.ene_mons[num - 4]].Count > 0)
            {
                //特殊技があったら
                for (int count4 = 0; count4 < monster_data.mon_special[monster_data.ene_mons[num - 4]].Count; count4++)
                {
                    //持ってる限りは追加する
                    mon_data.special.Add(monster_data.mon_special[monster_data.ene_mons[num - 4]][count4]);
                }
            }

            //アニメーションをロードして適応
            var anime_handle = Addressables.LoadAsset<AnimatorOverrideController>(monster_data.mon_animname[monster_data.ene_mons[num - 4]]);
            anime_handle.Completed += (IAsyncOperation<AnimatorOverrideController> op) =>
            {
                mon_data.GetComponentInChildren<Animator>().runtimeAnimatorController = op.Result;
            };

            //回転の設定
            Quaternion rota;
            rota = moninst.transform.rotation;
            // Puts a 180-degree turn about X before the clone's current rotation; flipY is also
            // set on the sprite below.
            rota = Quaternion.Euler(new Vector3(180, 0, 0)) * rota;
            moninst.transform.rotation = rota;

            //画像をロードして適応
            var spriteRenderer = moninst.GetComponentInChildren<SpriteRenderer>();
            spriteRenderer.flipX = false;
            spriteRenderer.flipY = true;
            var sprite_handle = Addressables.LoadAsset<Sprite>(monster_data.mon_imgname[monster_data.ene_mons[num - 4]]);
            sprite_handle.Completed += (IAsyncOperation<Sprite> op) =>
            {
                spriteRenderer.sprite = op.Result;
            };

            //大きさの設定
            Vector3 scale;
            scale = moninst.transform.localScale;
            scale.x = mon_data.own_status["大きさ"];
            scale.y = mon_data.own_status["大きさ"];
            moninst.transform.localScale = scale;

            //ポジションの設定
            Vector3 pos;
            pos = moninst.transform.position;
            pos.y += 0.4f * (mon_data.own_status["大きさ"] - 1.0f);
            height = mon_data.own_status["大きさ"] - 1;
            moninst.transform.position = pos;

        }
        Vector3 po;
        po = moninst.transform.position;
        // Subtracting 0.4 * height cancels the size lift added above, so the HP bar sits 0.7 below
        // the slot's base y for any size; slot 0 at y -1.11 puts it at -1.81.
        po.y -= 0.7f + 0.4f * height;
        // The bars are UI objects, so the world point is turned into a screen point with camera
        // before they are created and parented to the canvas.
        var inst_hp = Instantiate(hp_bar, camera.WorldToScreenPoint(po), transform.rotation);
        inst_hp.GetComponent<hp_link>().version = "体力";
        // show is true only for slots below 4, the player's side.
        inst_hp.GetComponent<hp_link>().show = show;
        inst_hp.GetComponent<RectTransform>().SetParent(canvas.transform);
        inst_hp.GetComponent<hp_link>().Mon_Status = moninst.GetComponent<mon_status>();
        // The MP bar goes another 0.15 units down, 0.85 below the slot's base y.
        po.y = po.y - 0.15f;
        var inst_mp = Instantiate(mp_bar, camera.WorldToScreenPoint(po), transform.rotation);
        inst_mp.GetComponent<hp_link>().version = "魔力量";
        inst_mp.GetComponent<hp_link>().show = show;
        inst_mp.GetComponent<RectTransform>().SetParent(canvas.transform);
        inst_mp.GetComponent<hp_link>().Mon_Status = moninst.GetComponent<mon_status>();
        inst_hp.GetComponent<hp_link>().destlist.Add(inst_mp);

    }
}
