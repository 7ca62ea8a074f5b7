/*
 * Appends lines to an attached Text and drops the oldest lines so that at most 30 newlines remain.
 * CountOf counts non-overlapping occurrences of each given substring. Start must run before
 * add_log, because it caches the Text.
 */
using UnityEngine;
using UnityEngine.UI;


public class log_text : MonoBehaviour
{
    Text logger_text;

    public void add_log(string text){
        logger_text.text += "\n" + text;
        // Each pass cuts the text up to and including the first newline, so the oldest line goes
        // first; 31 newlines take one pass.
        while (CountOf(logger_text.text, "\n") > 30){
            logger_text.text = logger_text.text.Substring(logger_text.text.IndexOf("\n") + 1);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        logger_text = GetComponent<Text>();
    }

    /// 文字列中から対象の文字の数を数える
    private int CountOf(
        string self,
        params string[] strArray)
    {
        // 配列に格納された値を部分文字列として１つずつ数える
        int result = 0;
            
        foreach (string s in strArray)
        {
            // 最初に対象が出てくる位置
            int p = self.IndexOf(s, 0);
            while (p != -1)
            {
                result++;
                // 最後に対象が出てきた位置から探す
                // （対象文字列の長さだけ足す必要がある）
                p = self.IndexOf(s, p + s.Length);
            }
        }
            
        return result;
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
