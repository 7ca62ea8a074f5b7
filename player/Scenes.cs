/*
 * Builds the objects of each scene and gives every script the objects it uses before that script's
 * first Start. A builder runs either at boot or at the end of a frame, so Start always runs on a
 * later frame. Small helpers make UI objects with a RectTransform, world objects, labels, and
 * buttons whose onClick calls a handler on a script added to the same button. Templates that
 * scripts clone are built as roots and passed to Engine.Prefab, which keeps them out of the scene.
 * SampleScene and BattleScene find by name the keep_data object that StartScene creates, so it
 * must still exist when they load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the four scenes in code: the objects that the scripts find by name or take as Inspector
/// fields, wired as the scripts expect, and the buttons that call their handlers. UI objects sit on
/// a canvas in screen pixels; monsters and effects are in world units.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Black is a dark grey of 0.2; the battle commands all start Black, and the first, attack, is
    /// then turned Red.
    /// </summary>
    static readonly Color Black = new Color(0.2f, 0.2f, 0.2f, 1), Red = new Color(1, 0, 0, 1);

    /// <summary>
    /// Each name maps to its builder, and registering a name again replaces the builder.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("StartScene", StartScene);
        Engine.RegisterScene("SampleScene", SampleScene);
        Engine.RegisterScene("BattleScene", BattleScene);
        Engine.RegisterScene("FinishScene", FinishScene);
    }

    /// <summary>A UI object at (x, y) under parent, with a RectTransform.</summary>
    static GameObject Ui(string name, GameObject parent, float x, float y, params Type[] types)
    {
        // Every UI object carries a RectTransform, which Card relies on when it casts the
        // transform; the position is set after parenting, so (x, y) is relative to the parent, or
        // to the world for a root.
        var go = new GameObject(name, types.Prepend(typeof(RectTransform)).ToArray());
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject World(string name, GameObject parent, float x, float y, params Type[] types)
    {
        var go = new GameObject(name, types);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(string name, GameObject parent, float x, float y, string text = "", params Type[] types)
    {
        // Text is added ahead of any extra types, so Label(..., typeof(Text_set)) gives
        // RectTransform, Text and Text_set on one object.
        Text label = Ui(name, parent, x, y, types.Prepend(typeof(Text)).ToArray()).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A button with a Text child and a script T whose handler its click calls.</summary>
    static T Press<T>(string name, GameObject parent, float x, float y, string label, Func<T, UnityAction> handler) where T : Component
    {
        // The button and its Text caption come first, then the script T on the same object.
        // handler is called once with that instance, so s => s.next_game binds next_game of this
        // very start_game. The delegate is added to onClick, which Program's click command
        // invokes.
        GameObject go = Ui(name, parent, x, y, typeof(Button));
        Label("Text", go, 0, 0, label);
        T script = go.AddComponent<T>();
        go.GetComponent<Button>().onClick.AddListener(handler(script));
        return script;
    }

    /// <summary>A card with the Name, Count and Item children that the card scripts fill in.</summary>
    static GameObject Card(string name, params Type[] types)
    {
        // The card is a root of 76.8 by 96 pixels, a width to height ratio of 0.8, with Name 30
        // above and Count 30 below its centre; it is then made, with its children, into a prefab,
        // so only copies of it can enter the scene.
        GameObject card = Ui(name, null, 0, 0, types);
        ((RectTransform)card.transform).sizeDelta = new Vector2(76.8f, 96);
        Label("Name", card, 0, 30);
        Label("Count", card, 0, -30);
        Ui("Item", card, 0, 0, typeof(Image));
        return Engine.Prefab(card);
    }

    static XX_say_YY Talk(GameObject canvas)
    {
        // The talk box sits at (685, 80), with who 500 pixels left of it and 40 up; who and what
        // receive the label objects, not their Text components.
        XX_say_YY talk = Ui("talk", canvas, 685, 80, typeof(XX_say_YY)).GetComponent<XX_say_YY>();
        talk.who = Label("who", talk.gameObject, -500, 40).gameObject;
        talk.what = Label("what", talk.gameObject, 0, 0).gameObject;
        return talk;
    }

    static void StartScene()
    {
        // Both data holders are roots with a keep_data script; later scenes look up the first one
        // by the name keep_data.
        monster data = new GameObject("keep_data", typeof(monster), typeof(keep_data)).GetComponent<monster>();
        new GameObject("tutorial_data", typeof(tutorial), typeof(keep_data));

        GameObject canvas = Ui("Canvas", null, 0, 0, typeof(get_screen));
        Label("title", canvas, 685, 450, "魔物召喚士", typeof(Text_set));
        // Both buttons call start_game.next_game; only the tuto flag on each button's own script
        // tells them apart.
        Press<start_game>("start", canvas, 685, 250, "スタート", s => s.next_game).tuto = false;
        Press<start_game>("tutorial", canvas, 685, 200, "チュートリアル", s => s.next_game).tuto = true;
        GameObject name = Ui("name_input", canvas, 685, 320, typeof(InputField), typeof(give_monster_data));
        // The field's change event calls Changed on the give_monster_data beside it; Program's
        // type command raises this event after setting the text.
        name.GetComponent<InputField>().onValueChanged.AddListener(_ => name.GetComponent<give_monster_data>().Changed());

        move_XX backdrop = World("backdrop", null, 0, 0, typeof(SpriteRenderer), typeof(move_XX)).GetComponent<move_XX>();
        backdrop.one_move = new Vector3(-1, 0, 0);
        // eff_mon gets its sprite child before Prefab is called, so the template and the child
        // both stay out of the scene, and summoner holds the template in eff_mon.
        GameObject marcher = World("eff_mon", null, 0, 0);
        World("sprite", marcher, 0, 0, typeof(SpriteRenderer));
        summon_eff_mon summoner = World("summoner", null, 20, -3, typeof(summon_eff_mon)).GetComponent<summon_eff_mon>();
        summoner.eff_mon = Engine.Prefab(marcher);
        summoner.names = new List<string> { "el_rain", "treant", "matango", "machine_ball", "skeleton" };
        World("bgm", null, 0, 0, typeof(AudioSource), typeof(bgm_system));
    }

    static void SampleScene()
    {
        GameObject keep = GameObject.Find("keep_data");
        // One object carries nine data scripts and an AudioSource; the make buttons, the status
        // boards and the up button each receive this object, not a single script.
        GameObject main = new GameObject("main datas", typeof(recipe_leader), typeof(cards_data), typeof(style_data),
            typeof(up_machine), typeof(power_up_leader), typeof(skills_magic), typeof(status_machine),
            typeof(status_magic), typeof(status_undead), typeof(AudioSource));
        GameObject canvas = Ui("Canvas", null, 0, 0);
        GameObject leader = Ui("leader", canvas, 40, 0, typeof(match_screen_y));
        leader.GetComponent<match_screen_y>().number = -0.25f;
        GameObject monLeader = Ui("mon_leader", canvas, 560, 560);
        GameObject itemLeader = Ui("item_leader", canvas, 560, 300);

        GameObject board = Ui("recipe_board", canvas, 0, 0, typeof(match_screen_Hei));
        Ui("scroll", board, 660, 300, typeof(Scrollbar), typeof(set_scroll));
        // The board is switched off after its scroll is made, so neither is shown nor gets Start
        // or Update until something activates it.
        board.SetActive(false);

        GameObject recipeText = Engine.Prefab(Ui("recipe_text", null, 0, 0, typeof(Text), typeof(recipe_change)));
        GameObject makeButton = Press<make_message>("make_button", null, 0, 0, "作成", m => m.send_make_card).gameObject;
        GameObject detailButton = Press<look_status>("detail_button", null, 0, 0, "詳細", l => l.send_status_message).gameObject;
        // The row templates are switched off; a clone copies activeSelf, so each row cloned from
        // them starts inactive too.
        foreach (GameObject row in new[] { recipeText, makeButton, detailButton }) Engine.Prefab(row).SetActive(false);

        GameObject pro = Ui("pro_board", canvas, 685, 300, typeof(status_board_only));
        pro.GetComponent<status_board_only>().maindatas = main;
        Label("mon_name", pro, 0, 250);
        Label("kind", pro, -200, 220);
        Label("about", pro, -200, 190);
        string[] stats = { "hp", "mp", "at", "df", "sp", "agi", "dex", "int", "wis", "luck", "attribute" };
        // The eleven stat labels step down 20 pixels from y 190: hp at 190, luck at 10 and
        // attribute at -10.
        for (int i = 0; i < stats.Length; i++) Label(stats[i], pro, -200, 190 - 20 * i);
        Label("special", pro, 200, 100);
        GameObject window = Ui("up_window", pro, 0, 0, typeof(status_board));
        window.GetComponent<status_board>().maindatas = main;
        GameObject content = Ui("content", window, 0, 150);
        // up_window and its content start hidden; content keeps its own flag on, so turning the
        // window on shows it too.
        window.SetActive(false);
        Text skillDetail = Label("skill_detail_view", pro, 200, -150);
        GameObject skillView = Ui("skill_view", pro, 200, 200);
        // Five labels, skill_0 to skill_4, at 20-pixel steps, the last at y -80.
        for (int i = 0; i < 5; i++) Label("skill_" + i, skillView, 0, -20 * i);
        Ui("special_view", pro, 200, 100);
        up_select up = Press<up_select>("Up_Button", pro, -200, -250, "モンスター強化", u => u.show_select);
        up.keep_data = keep;
        up.main_data = main;
        up.show_window = window;
        up.show_content = content;
        up.pow_text = Engine.Prefab(Ui("pow_text", null, 0, 0, typeof(Text), typeof(Button), typeof(up_send)));
        up.pow_text.GetComponent<Button>().onClick.AddListener(up.pow_text.GetComponent<up_send>().Send_message);
        Press<close_pro_board>("close", pro, 250, 250, "閉じる", c => c.send_close_message).pro_board = pro;
        // pro_board is switched off last, after every child and reference is set, so the whole
        // status board starts hidden.
        pro.SetActive(false);

        recipe_leader recipes = main.GetComponent<recipe_leader>();
        recipes.recipe_text = recipeText;
        recipes.make_button = makeButton;
        recipes.detail_button = detailButton;
        recipes.leader = leader;
        recipes.mon_leader = monLeader;
        recipes.item_leader = itemLeader;
        recipes.makecard = Card("mon_card", typeof(touch_card));
        recipes.itemcard = Card("item_card");
        recipes.recipe_board = board;
        recipes.pro_board = pro;
        recipes.keep_data = keep;
        recipes.skill_detail = skillDetail.gameObject;
        recipes.power_up = up.gameObject;
        cards_data cards = main.GetComponent<cards_data>();
        // cards_data receives the same leader object as have_cards and as leader, and
        // recipe_leader holds it too.
        cards.have_cards = leader;
        cards.leader = leader;
        cards.makecard = Card("card");
        cards.keep_data = keep;

        string[] makes = { "monster", "item" };
        string[] labels = { "モンスター作成", "アイテム作成" };
        for (int i = 0; i < 2; i++)
        {
            // The two buttons stack 30 pixels apart: monster_button at y 570 with make "monster",
            // and item_button at y 540 with make "item"; battle_button follows at 510.
            make_mons make = Press<make_mons>(makes[i] + "_button", canvas, 60, 570 - 30 * i, labels[i], m => m.show_recipe);
            make.gameObject.AddComponent<AudioSource>();
            make.gameObject.AddComponent<keep_ratio_from>();
            make.make = makes[i];
            make.main_datas = main;
            make.recipe_board = board;
        }
        Press<move_to_battle>("battle_button", canvas, 60, 510, "モンスター対戦", m => m.to_Battle_Scene).gameObject.AddComponent<keep_ratio_from>();

        tutorialer guide = Ui("turorialer", canvas, 1150, 300, typeof(tutorialer)).GetComponent<tutorialer>();
        // The guide's say_command is the talk box's XX_say_YY, and command_obj is that same box's
        // object.
        guide.say_command = Talk(canvas);
        guide.command_obj = guide.say_command.gameObject;
    }

    static void BattleScene()
    {
        GameObject keep = GameObject.Find("keep_data");
        GameObject eye = World("Main Camera", null, -18.5f, 0, typeof(Camera), typeof(CamerController));
        // Tagged MainCamera so that Camera.main, which searches by that tag, returns this camera.
        eye.tag = "MainCamera";
        CamerController pan = eye.GetComponent<CamerController>();
        // The start x of -18.5 lies within -25 to -12, given as clampLeft and clampRight, as do
        // the two centres at -24 and -14 set below.
        pan.speed = 5;
        pan.clampLeft = -25;
        pan.clampRight = -12;
        GameObject background = World("background", null, 0, 0, typeof(SpriteRenderer), typeof(sprite_system));
        background.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "background" };
        GameObject monLeader = World("mon_leader", null, 0, 0);
        GameObject main = World("main_system", null, 0, 0, typeof(turn_system), typeof(skill_system), typeof(battle_monster));
        GameObject canvas = Ui("Canvas", null, 0, 0);

        GameObject monster = World("monster", null, 0, 0, typeof(mon_status));
        World("sprite", monster, 0, 0, typeof(SpriteRenderer), typeof(Animator));
        // The monster template is made a prefab after its sprite child exists, so both stay out of
        // the scene.
        Engine.Prefab(monster);
        GameObject[] bars = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Index 0 is the hp bar and 1 the mp bar, each a Slider with an hp_link and a Text
            // child; spawner takes them in that order.
            bars[i] = Engine.Prefab(Ui(i == 0 ? "hp_bar" : "mp_bar", null, 0, 0, typeof(Slider), typeof(hp_link)));
            Label("Text", bars[i], 0, 0);
        }

        GameObject log = Ui("log_panel", canvas, 685, 0, typeof(CM_logger));
        log.GetComponent<CM_logger>().Size_for_Screen = 0.3f;
        GameObject logger = Label("log", log, 0, 0, "", typeof(log_text)).gameObject;
        Press<show_it>("log_button", canvas, 1300, 570, "ログ", s => s.done_command).it = log;

        GameObject detailPanel = Ui("skill_detail", canvas, 1000, 300);
        Text detailText = Label("detail_text", detailPanel, 0, 0);
        detailPanel.SetActive(false);
        select_skill list = Ui("skill_list", canvas, 1150, 300, typeof(select_skill)).GetComponent<select_skill>();
        // Eight labels, s0 to s7, step down 20 pixels, with s7 at y -140, and fill commands in
        // that order.
        list.commands = Enumerable.Range(0, 8).Select(i => Label("s" + i, list.gameObject, 0, -20 * i).gameObject).ToList();
        list.main_system = main;
        list.keep_data = keep;
        list.logger = logger;
        list.detail = detailPanel;
        list.detail_text = detailText.gameObject;
        list.gameObject.SetActive(false);

        select_command command = Ui("command", canvas, 1150, 150, typeof(select_command)).GetComponent<select_command>();
        string[] names = { "attack", "skill", "item", "detail" }, words = { "攻撃", "技", "アイテム", "状態" };
        // Each name is paired with the caption at the same index of words: attack at y 0, skill at
        // -20, item at -40 and detail at -60.
        command.commands = names.Select((n, i) => Label(n, command.gameObject, 0, -20 * i, words[i]).gameObject).ToList();
        command.commands.ForEach(c => c.GetComponent<Text>().color = Black);
        command.commands[0].GetComponent<Text>().color = Red;
        command.main_system = main;
        command.skill_scroll = list.gameObject;
        command.skill_scroll_detail = detailPanel;
        command.gameObject.SetActive(false);

        special_detail conditions = Ui("detail_leader", canvas, 685, 300, typeof(special_detail)).GetComponent<special_detail>();
        // condition_row is a template Text object held as add, outside the scene.
        conditions.add = Engine.Prefab(Ui("condition_row", null, 0, 0, typeof(Text)));
        Label("full_special", conditions.gameObject, 0, 100);
        Ui("full_cont", conditions.gameObject, 0, 80);
        Label("detail_special", conditions.gameObject, 0, -100);
        conditions.gameObject.SetActive(false);

        Text turn = Label("turn_text", canvas, 685, 400, "ターン開始", typeof(text_size));
        turn.GetComponent<text_size>().Size_for_Screen = 0.1f;
        turn.gameObject.SetActive(false);
        SN_show banner = Ui("skill_name", canvas, 685, 500, typeof(Image), typeof(SN_show)).GetComponent<SN_show>();
        banner.flame = banner.GetComponent<Image>();
        banner.text = Label("name", banner.gameObject, 0, 0);
        // The turn text and the skill name banner start hidden; both go to turn_system, and the
        // banner also to skill_system.
        banner.gameObject.SetActive(false);

        battle_monster spawner = main.GetComponent<battle_monster>();
        spawner.start_mon = monster;
        spawner.hp_bar = bars[0];
        spawner.mp_bar = bars[1];
        spawner.mon_leader = monLeader;
        spawner.canvas = canvas;
        spawner.my_name = Label("my_name", canvas, 1100, 570).gameObject;
        spawner.your_name = Label("your_name", canvas, 270, 570).gameObject;
        spawner.camera = eye.GetComponent<Camera>();

        turn_system turns = main.GetComponent<turn_system>();
        turns.damage = Engine.Prefab(Ui("damage", null, 0, 0, typeof(Text), typeof(damage_pop)));
        turns.select_window = command.gameObject;
        turns.detail_leader = conditions.gameObject;
        turns.turn_text = turn.gameObject;
        turns.logger = logger;
        turns.select_name = Label("select_name", canvas, 1150, 200).gameObject;
        turns.canvas = canvas;
        turns.skill_name = banner.gameObject;
        // spawner and turn_system share this one Camera component.
        turns.camera = spawner.camera;
        turns.mate = new Material { name = "mate" };
        turns.mate2 = new Material { name = "mate2" };

        skill_system skills = main.GetComponent<skill_system>();
        skills.your_center = World("your_center", null, -24, 0);
        skills.my_center = World("my_center", null, -14, 0);
        skills.keep_data = keep;
        skills.logger = logger;
        skills.skill_name = banner.gameObject;
        skills.canvas = canvas;

        // battle_start gets main_system, the object that holds turn_system, skill_system and
        // battle_monster.
        Press<battle_start>("battle_start", canvas, 685, 300, "戦闘開始", b => b.start).main_system = main;
        tutorialer_2nd guide = Ui("turorialer", canvas, 1150, 300, typeof(tutorialer_2nd)).GetComponent<tutorialer_2nd>();
        // Each scene with a guide builds its own talk box on its own canvas.
        guide.say_command = Talk(canvas);
        guide.command_obj = guide.say_command.gameObject;
    }

    static void FinishScene()
    {
        GameObject canvas = Ui("Canvas", null, 0, 0);
        Text winner = Label("winner", canvas, 685, 350, "", typeof(show_datas_win));
        winner.GetComponent<show_datas_win>().winner_text = winner.gameObject;
        Press<reset_all>("title_button", canvas, 685, 200, "タイトルへ", r => r.RA);
    }
}
