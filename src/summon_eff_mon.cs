/*
 * Spawns eff_mon copies at this object's transform at random intervals. Each copy shows a sprite
 * loaded through Addressables under a random entry of names. Every tracked copy slides left until
 * it passes a fixed x limit, where it leaves eff_mons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement;

public class summon_eff_mon : MonoBehaviour
{
    public GameObject eff_mon;
    List<GameObject> eff_mons = new List<GameObject>();
    public List<string> names;
    /// <summary>
    /// Starting at 10 makes the first Update spawn a copy at once.
    /// </summary>
    private float count = 10;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // count grows by a random 0 to 10 per second, about 5 on average, so a spawn comes roughly
        // every two seconds; names must hold at least one entry.
        count += Random.Range(0.0f,10.0f) * Time.deltaTime;
        if(count >= 10f)
        {
            count = 0f;
            var handle = Addressables.LoadAsset<Sprite>(names[Random.Range(0,names.Count)]);
            // The copy is created only when the sprite load completes, so it appears some frames
            // after the trigger.
            handle.Completed += (op) =>
            {
                var ts = Instantiate(eff_mon, transform.position, transform.rotation);
                ts.GetComponentInChildren<SpriteRenderer>().sprite = op.Result;
                eff_mons.Add(ts);
            };
        }
        if(eff_mons.Count > 0)
        {
            // Indices are collected here and removed after the loop, because the foreach cannot
            // change the list it walks.
            List<int> dest_des = new List<int>();
            int num = 0;
            foreach(GameObject dest in eff_mons)
            {
                Vector3 dest_posi = dest.transform.position;
                dest_posi.x -= 3.0f * Time.deltaTime;
                dest.transform.position = dest_posi;
                if(dest_posi.x < -20.67883f)
                {
                    dest_des.Add(num);
                }
                num++;
            }
            if(dest_des.Count > 0)
            {
                // Highest index first, so each removal leaves the lower indices in place.
                for(int i = dest_des.Count - 1;i >= 0;i--)
                {
                    eff_mons.RemoveAt(dest_des[i]);
                }
            }
        }
    }
}
