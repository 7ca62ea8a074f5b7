/*
 * Shows three battle-preparation dialogue lines in order, moving to the next on Return until the
 * last, and removes itself when the shared tutorial flag is off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class tutorialer_2nd : MonoBehaviour
{
	public GameObject command_obj; 
	public XX_say_YY say_command;
	private tutorial Tutorial;
	private monster monster_data;
	/// <summary>
	/// Index into whos and whats; -1 leaves the dialogue text unchanged, and Return stops advancing
	/// at 2, the last line.
	/// </summary>
	public int tutorial_count;
	List<string> whos=new List<string>(){"魔物将軍","魔物将軍","魔物将軍"};
	List<string> whats=new List<string>(){
	"戦闘準備が整ったようですね。\nこの状況は相手側も同じように素材からモンスターを作った状況です。\nこの4vs4で先に相手を倒し切った方が勝利です。",
	"ここからは、選んだモンスターによって大きく変わります。共通した使い方だけを説明すると、\n「攻撃」コマンドでは通常攻撃、「技」コマンドでは技の効果を見て技を選択、\n「アイテム」コマンドではアイテムの効果を見てアイテムを選択、「状態」コマンドでは相手の状態異常を見れます。",
	"あとはやってみたほうがいいとおもうので、実践しましょう。\nでは、戦闘を始めるために「戦闘開始」ボタンを押してください。"
	};
    void Start()
    {
        Tutorial=GameObject.Find("tutorial_data").GetComponent<tutorial>();
        monster_data=GameObject.Find("keep_data").GetComponent<monster>();
        if(Tutorial.tuto_do==false){
            // Destroy is deferred to the end of the frame, so the command panel is still hidden on
            // the next line.
            Destroy(this.gameObject);
			command_obj.SetActive(false);
        }else{
            command_obj.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(Tutorial.tuto_do){
            if(tutorial_count!=-1){
                say_command.say(whos[tutorial_count],whats[tutorial_count]);
            }
            if(tutorial_count<2&&Input.GetKeyDown(KeyCode.Return)){
                tutorial_count++;
            }
        }
    }
}
