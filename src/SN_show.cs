/*
 * Fades an image and a text out together and then hides its own object; Reset_this_obj and the
 * else branch of Update both restore full alpha and a count of 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SN_show : MonoBehaviour
{
    public Image flame;
    public Text text;
    public float count = 2f;
    public void Reset_this_obj()
    {
        var temp = flame.color;
        temp.a = 1f;
        flame.color = temp;
        var ts = text.color;
        ts.a = 1f;
        text.color = ts;
        count = 2f;
    }
    private void Update()
    {
        if(this.gameObject.activeSelf == true)
        {
            // At 0.5 alpha per second and 1 count per second, both alphas go from 1 to 0 in the
            // same two seconds that count runs from 2 to 0.
            if(count > 0f)
            {
                var temp = flame.color;
                temp.a -= 0.5f*Time.deltaTime;
                flame.color = temp;
                var ts = text.color;
                ts.a -= 0.5f*Time.deltaTime;
                text.color = ts;
                count -= 1f * Time.deltaTime;
            }
            else
            {
                var temp = flame.color;
                temp.a = 1f;
                flame.color = temp;
                var ts = text.color;
                ts.a = 1f;
                text.color = ts;
                count = 2f;
                this.gameObject.SetActive(false);
            }
        }
    }
}
