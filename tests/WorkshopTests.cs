/*
 * Exercises the workshop: dealing and showing the hand, building the catalogue and the enemy team,
 * the monster and item recipe boards, making cards, the detail and power-up boards, the
 * three-monster gate for battle, and the tutorial's steps. The helpers read state straight from
 * the monster component on keep_data and from cards_data and recipe_leader on main datas, and Rows
 * pulls the recipe lines out of what "show" prints. Several tests edit that data directly (hand,
 * skills, power-ups, enemy team) before reopening a board, to reach states the seeded hands don't
 * produce.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorkshopTests
{
    static cards_data Cards => Play.Find<cards_data>("main datas");
    static recipe_leader Recipes => Play.Find<recipe_leader>("main datas");
    /// <summary>
    /// Looks the card name up in the catalogue, finds that catalogue index in the hand, and reads
    /// the count at the same slot; mycards and mycards_count must stay aligned. A card not in the
    /// hand gives index -1, and reading that slot throws.
    /// </summary>
    static int Held(string card) => Play.Data.mycards_count[Play.Data.mycards.IndexOf(Cards.name.IndexOf(card))];
    static string Text(string name) => Play.Find<Text>(name).text;

    /// <summary>
    /// Keeps only recipe_text lines and returns what follows ": ", trimmed;
    /// "Canvas/recipe_board/recipe_text(Clone): 草x 5 = 薬草" becomes "草x 5 = 薬草".
    /// </summary>
    static List<string> Rows(string screen) => screen.Split('\n')
        .Where(l => l.StartsWith("Canvas/recipe_board/recipe_text(Clone): ")).Select(l => l.Split(": ")[1].Trim()).ToList();

    /// <summary>The tutorial up to the step that opens the monster board.</summary>
    static void TutorialAtMonsterBoard() => Play.New("seed 1", "click tutorial", "wait 2.5", "key Return", "key Return", "key Return", "key Return");

    [Fact]
    public void HandIsDealtAndShownAndCopiedToTheEnemy()
    {
        Play.New("seed 1", "click start", "wait 0.1");
        monster data = Play.Data;
        string screen = Play.Screen();
        for (int i = 0; i < data.mycards.Count; i++)
        {
            Assert.Contains($"Canvas/leader/card{i}/Name: {Cards.name[data.mycards[i]]}\n", screen);
            Assert.Contains($"Canvas/leader/card{i}/Count: x{data.mycards_count[i]}\n", screen);
        }
        Assert.Equal(data.mycards_count, data.enecards_count);
        // The enemy's counts equal the player's but live in a separate list, so spending from one
        // leaves the other unchanged.
        Assert.NotSame(data.mycards_count, data.enecards_count);
    }

    [Fact]
    public void CatalogueAndEnemyTeamAreBuiltAfterTwoSeconds()
    {
        // At 0.5 seconds only the starting catalogue exists and the enemy has no monsters; the
        // later entries and the enemy team appear after two more seconds.
        Play.New("seed 1", "click start", "wait 0.5");
        monster data = Play.Data;
        Assert.Contains("グラス", data.mons);
        Assert.DoesNotContain("球型機械", data.mons);
        Assert.Empty(data.ene_mons);

        Play.More("wait 2");
        foreach (string name in new[] { "球型機械", "石の精霊", "ゾンビ" }) Assert.Contains(name, data.mons);
        Assert.Contains("ロック", data.skills);
        Assert.Contains("薬草", data.items);
        Assert.Contains("gold_mr", data.powerups);
        Assert.Equal(4, data.ene_mons.Count);
        Assert.NotEmpty(data.ene_items);
        Assert.True(data.ene_mon_PU_count.Sum(c => c.Sum()) > 0);
        // The enemy's total falls below the player's, showing that building its team spent cards
        // from its own copy of the hand.
        Assert.True(data.enecards_count.Sum() < data.mycards_count.Sum());
    }

    [Fact]
    public void MonsterBoardListsWhatTheHandCanMakeWithQuantities()
    {
        TutorialAtMonsterBoard();
        string screen = Play.More("click monster_button", "show");
        Assert.Equal(new[] { "草x 50 = グラス", "原木x 5 = トレント", "原木x 20 + 魔法石x 1 = ユグドラシル", "水x 2 = エル・レイン",
            "火x 2 = エル・ファイア", "ダイアモンド = 生きる宝石", "水x 5 + 魔法石 = ウンディーネ", "鉄x 3 = 妖刀", "原木x 20 = 木のトーテム" }, Rows(screen));
        // One make button and one detail button are active per listed row, nine each.
        Assert.Equal(9, Engine.SceneObjects().Count(g => g.name == "make_button(Clone)" && g.activeInHierarchy));
        Assert.Equal(9, Engine.SceneObjects().Count(g => g.name == "detail_button(Clone)" && g.activeInHierarchy));
    }

    [Fact]
    public void BoardsOpenAndCloseFromTheirButtons()
    {
        Play.Workshop();
        Play.More("click monster_button");
        Assert.True(Recipes.recipe_board.activeSelf);
        Play.More("click monster_button");
        Assert.False(Recipes.recipe_board.activeSelf);
        string screen = Play.More("click item_button", "show");
        Assert.Equal(new[] { "草x 5 = 薬草", "草x 10 = 深薬草", "草x 60 = 密薬草", "草x 20 + 魔法石 = 魔薬草" }, Rows(screen));
        Play.More("click item_button");
        Assert.False(Recipes.recipe_board.activeSelf);
    }

    [Fact]
    public void MakingMonsterSpendsCardsAndAddsItsCard()
    {
        Play.Workshop();
        int before = Held("原木");
        string screen = Play.More("click monster_button", "click make_button(Clone) 1", "show");
        // make_button index 1 is the トレント row for this seed; Single also requires that exactly one
        // own monster exists.
        Assert.Equal("トレント", Play.Data.mons[Play.Data.my_mons.Single()]);
        Assert.Equal(before - 5, Held("原木"));
        Assert.Contains($"/Count: x{before - 5}\n", screen);
        Assert.Contains("Canvas/mon_leader/mon_card0/Name: トレント", screen);
        Assert.DoesNotContain("原木x 5 = トレント", Rows(screen));
    }

    [Fact]
    public void FifthMonsterIsRefused()
    {
        Play.Workshop();
        Play.MakeMonsters(4);
        // The counts are snapshotted so the refused fifth make can be shown to spend nothing.
        int[] counts = Play.Data.mycards_count.ToArray();
        string log = Play.More("click monster_button", "click make_button(Clone) 0");
        Assert.Contains("モンスター数が上限に達しています。", log);
        Assert.Equal(4, Play.Data.my_mons.Count);
        Assert.Equal(counts, Play.Data.mycards_count);
    }

    [Fact]
    public void ShortMaterialsSpendNothing()
    {
        TutorialAtMonsterBoard();
        int iron = Held("鉄");
        // The 柱型機械 recipe isn't on the board for this hand, so the make is triggered directly
        // through CaptureMake.
        string log = CaptureMake(Recipes.recipe_finish.IndexOf("柱型機械"));
        Assert.Contains("素材が足りません", log);
        Assert.Equal(iron, Held("鉄"));
        Assert.Empty(Play.Data.my_mons);
    }

    /// <summary>
    /// Captures console output the same way Play.More does, but calls make_card on recipe_leader
    /// with a recipe index instead of playing a command.
    /// </summary>
    static string CaptureMake(int recipe)
    {
        var output = new System.IO.StringWriter();
        System.IO.TextWriter before = System.Console.Out;
        System.Console.SetOut(output);
        try { Recipes.make_card(recipe); }
        finally { System.Console.SetOut(before); }
        return output.ToString();
    }

    [Fact]
    public void MakingItemAddsItsCardThenRaisesItsCount()
    {
        Play.Workshop();
        int grass = Held("草");
        string screen = Play.More("click item_button", "click make_button(Clone) 0", "show");
        Assert.Equal(grass - 5, Held("草"));
        Assert.Contains("Canvas/item_leader/item_card0/Name: 薬草", screen);
        // The first make costs 5 草 and adds an item card with count 1; the second costs 5 more and
        // raises that card's count to 2 instead of adding a card.
        screen = Play.More("click make_button(Clone) 0", "show");
        Assert.Equal(grass - 10, Held("草"));
        Assert.Contains("Canvas/item_leader/item_card0/Count: x2", screen);
        Assert.Equal(new[] { 2 }, Play.Data.my_items_count);
    }

    [Fact]
    public void RecipeDetailShowsMonsterOrItemAndClosesBack()
    {
        Play.Workshop();
        Play.More("click monster_button", "click detail_button(Clone) 2");
        Assert.Equal("ユグドラシル", Text("mon_name"));
        Assert.Equal("HP:" + Play.Data.my_mon_status[Play.Data.mons.IndexOf("ユグドラシル")]["体力"], Text("hp"));
        Assert.StartsWith("特性:老樹", Text("special"));
        Assert.Equal("スキル:ダブルウッド", Text("skill_0"));
        // GameObject.Find returns only active objects, so a null here means the detail board has
        // hidden the make buttons; after closing, they are found again.
        Assert.Null(GameObject.Find("make_button(Clone)"));
        Play.More("click close");
        Assert.False(Recipes.pro_board.activeSelf);
        Assert.NotNull(GameObject.Find("make_button(Clone)"));

        Play.More("click monster_button", "click item_button", "click detail_button(Clone) 0");
        Assert.Equal("薬草", Text("mon_name"));
        Assert.Equal("消費アイテム\n味方一人のHPを3回復させる。", Text("about"));
        Assert.Equal("特殊効果なし", Text("special"));
        // Escape closes the detail board just as the close button does.
        Play.More("key Escape");
        Assert.False(Recipes.pro_board.activeSelf);
        Assert.NotNull(GameObject.Find("make_button(Clone)"));
    }

    [Fact]
    public void OwnedMonsterCardOpensItsBoardWithSkillCursor()
    {
        Play.Workshop();
        // The selected skill's text turns red (1,0,0), and the detail view follows the cursor.
        Play.More("click monster_button", "click make_button(Clone) 1", "click monster_button", "click mon_card0", "wait 0.1");
        Assert.Equal("トレント", Text("mon_name"));
        Assert.Equal(new Color(1, 0, 0), Play.Find<Text>("skill_0").color);
        string first = Text("skill_detail_view");
        Play.More("key DownArrow", "wait 0.1");
        Assert.Equal(new Color(1, 0, 0), Play.Find<Text>("skill_1").color);
        string skill = Play.Data.mon_skillnums[Play.Data.mons.IndexOf("トレント")][1];
        // The expected text is found by taking the skill name at slot 1 of the monster's skill
        // list and using its index in skills to pick the matching entry from skill_details.
        Assert.Equal("説明:\n" + Play.Data.skill_details[Play.Data.skills.IndexOf(skill)], Text("skill_detail_view"));
        Assert.NotEqual(first, Text("skill_detail_view"));
        Play.More("key UpArrow", "wait 0.1");
        Assert.Equal(first, Text("skill_detail_view"));

        // With four extra skills the list is longer than five DownArrow presses can cover, yet the
        // test requires no exception and skill_4 highlighted.
        Play.Data.mon_skillnums[Play.Data.mons.IndexOf("トレント")].AddRange(new[] { "ロック", "ヒール", "スパーク", "ミニウォーター" });
        string output = Play.More("click close", "click mon_card0", "key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow");
        Assert.DoesNotContain("Exception", output);
        Assert.Equal(new Color(1, 0, 0), Play.Find<Text>("skill_4").color);
    }

    [Fact]
    public void PowerUpRaisesStatSpendsCardsAndRefreshesList()
    {
        Play.Workshop();
        Play.More("click monster_button", "click make_button(Clone) 1", "click monster_button", "click mon_card0");
        int wood = Held("原木");
        string screen = Play.More("click Up_Button", "show");
        // Each entry reads cost/held, the stat gain and uses/limit; holding 45 原木 would show
        // 原木(5/45) and 回数:0/3.
        Assert.Contains($"Canvas/pro_board/up_window/content/pow_text(Clone): 材料:原木(5/{wood}) => 体力+1 (回数:0/3)", screen);
        int hp = Play.Data.my_mon_status[Play.Data.mons.IndexOf("トレント")]["体力"];
        screen = Play.More("click pow_text(Clone) 0", "show");
        Assert.Equal(hp + 1, Play.Data.my_mon_status[Play.Data.mons.IndexOf("トレント")]["体力"]);
        Assert.Equal(wood - 5, Held("原木"));
        Assert.Contains($"Canvas/pro_board/hp: HP:{hp + 1}", screen);
        Assert.Contains($"pow_text(Clone): 材料:原木(5/{wood - 5}) => 体力+1 (回数:1/3)", screen);
    }

    [Fact]
    public void PowerUpsStopAtTheirLimitAndPlusVariationCostsMore()
    {
        Play.Workshop();
        Play.More("click monster_button", "click make_button(Clone) 1", "click monster_button", "click mon_card0", "click Up_Button");
        // Three uses reach the 3/3 limit, so the 体力 entry leaves the list while the 守備力 entry
        // stays at 0/3.
        for (int i = 0; i < 3; i++) Play.More("click pow_text(Clone) 0");
        string screen = Play.Screen();
        Assert.DoesNotContain("体力+1", screen);
        Assert.Contains("守備力+1 (回数:0/3)", screen);

        int treant = Play.Data.mons.IndexOf("トレント");
        Play.Data.mon_powerup[treant].Add("wood_sp");
        // These two power-ups are added by hand and the board is reopened to reload them; the
        // listing shows 俊敏力+1 costing 3 with a limit of 10, while change_max never appears as
        // text.
        Play.Data.mon_powerup[treant].Add("change_max => 1");
        int wood = Held("原木");
        screen = Play.More("click close", "click mon_card0", "click Up_Button", "show");
        Assert.Contains($"材料:原木(3/{wood}) => 俊敏力+1 (回数:0/10)", screen);
        Assert.DoesNotContain("change_max", screen);
        screen = Play.More("click pow_text(Clone) 1", "show");
        Assert.Equal(wood - 3, Held("原木"));
        // A single use removes the 俊敏力 entry although it was listed as 0/10.
        Assert.DoesNotContain("俊敏力+1", screen);
    }

    [Fact]
    public void GoldMrPowerUpIsListedForDancingCoins()
    {
        Play.Workshop(4);
        monster data = Play.Data;
        int coins = data.mons.IndexOf("踊る金貨");
        data.my_mons.Add(coins);
        // 踊る金貨 is added to my_mons directly and its board opened through show_pro_card, without
        // making it.
        Recipes.show_pro_card(coins, "up");
        Play.More("click Up_Button");
        Assert.Contains("魔法抵抗+2", Play.Screen());
    }

    [Fact]
    public void BattleButtonNeedsThreeMonsters()
    {
        Play.Workshop();
        Play.MakeMonsters(2);
        // Two monsters are refused with a message and the scene stays put; a third lets the battle
        // scene load.
        Assert.Contains("モンスター数が足りません", Play.More("click battle_button"));
        Assert.Equal("SampleScene", Engine.SceneName);
        Play.MakeMonsters(1);
        Play.More("click battle_button");
        Assert.Equal("BattleScene", Engine.SceneName);
    }

    [Fact]
    public void EnemyPicksByWeightAndYggdrasilRaisesTreant()
    {
        var first = new Dictionary<string, int>();
        var second = new Dictionary<string, int>();
        for (int seed = 0; seed < 20; seed++)
        {
            Play.Workshop(seed);
            monster data = Play.Data;
            // Seeds whose enemy already chose ユグドラシル are skipped. The rest get an empty enemy team
            // and the hand 50 草, 25 原木, 1 魔法石.
            if (data.ene_mons.Contains(data.mons.IndexOf("ユグドラシル"))) continue;
            data.ene_mons.Clear();
            data.enecards = new List<int> { Cards.name.IndexOf("草"), Cards.name.IndexOf("原木"), Cards.name.IndexOf("魔法石") };
            data.enecards_count = new List<int> { 50, 25, 1 };
            Recipes.make_ene_card();
            string pick = data.mons[data.ene_mons.Single()];
            first[pick] = first.GetValueOrDefault(pick) + 1;
            // ユグドラシル costs 原木x20 plus 魔法石x1, leaving 5 原木, exactly the トレント recipe; every second
            // pick recorded must be トレント.
            if (pick != "ユグドラシル") continue;
            Recipes.make_ene_card();
            pick = data.mons[data.ene_mons.Last()];
            second[pick] = second.GetValueOrDefault(pick) + 1;
        }
        Assert.Subset(new HashSet<string> { "グラス", "トレント", "ユグドラシル", "木のトーテム" }, first.Keys.ToHashSet());
        // Integer division sets the bar: with 7 first picks, 7 / 2 is 3, so ユグドラシル needs at least
        // 4.
        Assert.True(first.GetValueOrDefault("ユグドラシル") > first.Values.Sum() / 2, string.Join(",", first));
        Assert.True(second.GetValueOrDefault("トレント") == second.Values.Sum(), string.Join(",", second));
    }

    [Fact]
    public void TutorialWalksItsStepsAcceptingOnlyWhatEachAsks()
    {
        Assert.DoesNotContain("Exception", Play.New("seed 15", "click tutorial", "wait 2.5"));
        tutorialer guide = Play.Find<tutorialer>("turorialer");
        // Step plays the lines and returns tutorial_count, so each assert shows whether an action
        // advanced the tutorial or was ignored.
        int Step(params string[] lines) { Play.More(lines); return guide.tutorial_count; }

        // Before the dialogue advances, the board button is refused: the count stays -1 and the
        // board stays closed.
        Assert.Equal(-1, Step("click monster_button"));
        Assert.False(Recipes.recipe_board.activeSelf);
        Assert.Equal(3, Step("key Return", "key Return", "key Return", "key Return", "key Return"));
        Assert.Equal(3, Step("click item_button"));
        Assert.Equal(4, Step("click monster_button"));
        Assert.Contains("試しに「ユグドラシル」を作ってみましょう。", Text("what"));
        // Row 0 is not what this step asks for, so nothing is made and the count holds; row 2,
        // ユグドラシル, advances it.
        Assert.Equal(4, Step("click make_button(Clone) 0"));
        Assert.Empty(Play.Data.my_mons);
        Assert.Equal(5, Step("click make_button(Clone) 2"));
        Assert.Equal(6, Step("click make_button(Clone) 0", "click make_button(Clone) 0", "click make_button(Clone) 0"));
        Assert.Equal(6, Step("key Return", "click item_button"));
        Assert.Equal(7, Step("click monster_button"));
        Assert.Equal(8, Step("click item_button"));
        Assert.Equal(9, Step("click make_button(Clone) 0"));
        // The item button at step 9 moves the count straight to 11.
        Assert.Equal(11, Step("click item_button"));
        // The wrong card leaves the count at 11 and opens no board; mon_card0 advances it.
        Assert.Equal(11, Step("click mon_card1"));
        Assert.False(Recipes.pro_board.activeSelf);
        Assert.Equal(12, Step("click mon_card0"));
        Assert.Equal("ユグドラシル", Text("mon_name"));
        Assert.Equal(13, Step("click Up_Button"));
        Assert.Equal(13, Step("click pow_text(Clone) 1"));
        Assert.Equal(14, Step("click pow_text(Clone) 0"));
        Assert.Contains("できました。", Text("what"));
        Play.More("key Return");
        // The final Return removes both the tutorial driver and the talk window.
        Assert.Null(GameObject.Find("turorialer"));
        Assert.Null(GameObject.Find("talk"));
    }

    [Fact]
    public void PowerUpWithAMaterialNotHeldIsNotListed()
    {
        Play.Workshop();
        Play.More("click monster_button", "click make_button(Clone) 1", "click monster_button");
        monster data = Play.Data;
        int wood = data.mycards.IndexOf(Cards.name.IndexOf("原木"));
        // 原木 is removed at the same slot from both lists so they stay aligned. Power-ups needing
        // it are then added, and the window must open with no entries and no exception.
        data.mycards.RemoveAt(wood);
        data.mycards_count.RemoveAt(wood);
        data.mon_powerup[data.mons.IndexOf("トレント")].AddRange(new[] { "wood_sp", "change_max => 1" });
        string output = Play.More("click mon_card0", "click Up_Button", "show");
        Assert.DoesNotContain("Exception", output);
        Assert.DoesNotContain("pow_text(Clone)", output);
        Assert.True(Play.Find<up_select>("Up_Button").show_window.activeSelf);
    }
}
