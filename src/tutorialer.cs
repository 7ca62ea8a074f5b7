/*
 * Runs a step-by-step dialogue tutorial: each frame it shows the line for the current step, and
 * the step advances on Return, when enough monsters or items exist, or when up_select and up_send
 * move it at steps 12 and 13. The object removes itself at start when the shared tutorial flag is
 * off, and after the final Return. point_X saves the command panel position that reset_posi
 * restores, so point_X must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class tutorialer : MonoBehaviour
{
	public GameObject command_obj;
	public XX_say_YY say_command;
	private tutorial Tutorial;
	private monster monster_data;
	public int tutorial_count=-1;
	List<string> whos=new List<string>(){"説明","???","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍","魔物将軍"};
	List<string> whats=new List<string>(){"会話方法:\nReturnで進めて、\n何か指示されたときはそれを実行することで進みます。",
	"はじめまして、私は魔物将軍といいます。\n私は初心者魔物召喚士に戦い方を教える仕事です。\nこの世界では魔物を召喚して戦います。",
	"これからまず、召喚士としての基本を教えていきたいと思います。","左上のボタンを見てください。\n上から、モンスターの召喚,アイテムの作成、対戦となっています。",
	"一番上のモンスター作成を押してください。","今表示されたのは現在作成できるモンスターの一覧です。\n試しに「ユグドラシル」を作ってみましょう。",
	"できましたね。\n一回の対戦に必要なのは4体です。まずは4体そろえてください。\n「詳細」でモンスターのステータスを見ることができます。",
	"そろったみたいですね。\nモンスター作成をクリックして、ウィンドウを閉じて下さい。","次はアイテムを作りましょう。\nアイテム作成をクリックしてください。",
	"アイテムは戦闘中に使えます。\nパーティーに向いた回復アイテムを作りましょう。",
	"モンスター、アイテムがこれでできました。\n最後にモンスターの強化を行いましょう。\nアイテム作成でウィンドウを閉じてください。","(調整用)",
	"「ユグドラシル」のカードをクリックしてください。",
	"モンスターのステータス画面と同じですね。\nこのウィンドウの左下にあるモンスター強化を押してください。",
	"これが強化できる選択肢です。\n試しに体力+1を押してみましょう。","できました。\nほかのモンスターも強化してみてください。\nもし終わったらモンスター対戦をクリックしてください。"};
	private Vector3 keep_9th;
    void Start()
    {
        Tutorial=GameObject.Find("tutorial_data").GetComponent<tutorial>();
        monster_data=GameObject.Find("keep_data").GetComponent<monster>();
        if(Tutorial.tuto_do==false){
            command_obj.SetActive(false);
            Destroy(this.gameObject);
        }else{
            command_obj.SetActive(true);
        }
    }
	/// <summary>
	/// Restores the command panel to the spot saved by point_X (the zero vector if point_X never
	/// ran) and right-aligns this panel, e.g. width 200 on an 800-pixel screen puts x at 700; the
	/// 180-degree turn about Y adds up, so a second call turns it back.
	/// </summary>
	public void reset_posi(){
		command_obj.transform.position=keep_9th;
		Vector3 posi=this.GetComponent<RectTransform>().position;
		posi.x=Screen.width-this.GetComponent<RectTransform>().sizeDelta.x/2;
		this.GetComponent<RectTransform>().position=posi;
		this.GetComponent<RectTransform>().Rotate(new Vector3(0,180,0));
	}
	public void point_X(){
		keep_9th=command_obj.transform.position;
		Vector3 posi=command_obj.GetComponent<RectTransform>().position;
		// Example: screen height 600 and panel height 100 give y = 300 - 50*1.2 = 240.
		posi.y=Screen.height/2f-this.GetComponent<RectTransform>().sizeDelta.y/2*1.2f;
		command_obj.transform.position=posi;
	}
    void Update()
    {
        if(Tutorial.tuto_do){
            if(tutorial_count==-1){
                say_command.say(whos[0],whats[0]);
            }else{
                say_command.say(whos[tutorial_count+1],whats[tutorial_count+1]);
            }
            // Return only advances steps -1 through 2 and step 14; the other steps move through
            // the checks below or from other scripts.
            if(tutorial_count<3||tutorial_count==14){
                if(Input.GetKeyDown(KeyCode.Return)){
                    if(tutorial_count==14){
                        Destroy(command_obj);
                        Destroy(this.gameObject);
                    }
                    // The increment still runs at step 14, because Destroy removes objects at the
                    // end of the frame.
                    tutorial_count++;
                }
            }
            // Step 5 completes itself once four monsters are owned, and step 8 once at least one
            // item exists.
            if(tutorial_count==5&&monster_data.my_mons.Count==4){
                tutorial_count++;
            }
			if(tutorial_count==8&&monster_data.my_items.Count>0){
                tutorial_count++;
            }
        }
    }
}
