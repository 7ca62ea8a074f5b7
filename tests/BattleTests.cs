/*
 * Drives the battle scene end to end through the Play helper. Each test sets up teams and statuses
 * on the shared monster data and reaches BattleScene. It then advances game time and sends keys
 * and clicks with Play.More, and checks the log Text, the screen dump, turn_system fields and the
 * monsters' own_status values. Teams builds a battle without starting it, SetSpeeds fixes the
 * order by overwriting 俊敏力, and OwnTurn waits for an own monster's command window; AtOwnTurn
 * chains all three. Some tests call turn_system and skill_system methods directly (add_damage,
 * death_system, make_speed_lunk, next_monster, use_choice_system, use_skill) to pin one rule
 * without going through input, and every test begins with a setup call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Both systems sit on the object named main_system. They are looked up again on every access
    /// rather than kept, so they follow a scene reload by Teams.
    /// </summary>
    internal static turn_system Turns => Play.Find<turn_system>("main_system");
    internal static skill_system Skills => Play.Find<skill_system>("main_system");
    /// <summary>
    /// The whole battle log text; tests check the newest message with EndsWith, so messages are
    /// expected to be appended at the end.
    /// </summary>
    static string Log => Play.Find<Text>("log").text;
    /// <summary>
    /// GameObject.Find skips inactive objects, so for a deactivated monster this gets null and
    /// throws. Own monsters are named my_monster0 upward by team index, and enemies your_monster4
    /// upward.
    /// </summary>
    internal static mon_status Mon(string name) => GameObject.Find(name).GetComponent<mon_status>();
    /// <summary>
    /// mon_id indexes Play.Data.mons, the same list Teams resolves names in.
    /// </summary>
    static string Name(mon_status m) => Play.Data.mons[m.mon_id];

    /// <summary>A battle between the named monsters, built but not started.</summary>
    static void Teams(string[] mine, string[] theirs, int seed = 1)
    {
        Play.Workshop(seed);
        monster data = Play.Data;
        // IndexOf gives -1 for a name missing from data.mons, so a misspelt monster name becomes
        // id -1 rather than failing here.
        data.my_mons = mine.Select(n => data.mons.IndexOf(n)).ToList();
        data.ene_mons = theirs.Select(n => data.mons.IndexOf(n)).ToList();
        // Both enemy item lists are cleared, so the enemy team starts the battle without items.
        data.ene_items.Clear();
        data.ene_items_count.Clear();
        // LoadScene replaces the scene only at the end of the frame, so the wait that follows lets
        // BattleScene be built. battle_start is not clicked, so statuses can still be changed
        // before the first round.
        UnityEngine.SceneManagement.SceneManager.LoadScene("BattleScene");
        Play.More("wait 0.1");
    }

    /// <summary>Runs frames until an own monster's command window waits for input.</summary>
    static void OwnTurn()
    {
        // Allows up to 400 waits of 0.1 s, which is 40 seconds of game time, for the window to be
        // active with its select_command selecting; the Assert fails the test if that never
        // happens.
        for (int i = 0; i < 400 && !(Turns.select_window.activeSelf && Turns.select_window.GetComponent<select_command>().selecting); i++)
            Play.More("wait 0.1");
        Assert.True(Turns.select_window.activeSelf);
        Play.More("wait 0.3");
    }

    static void SetSpeeds(params int[] speeds)
    {
        // Monsters are taken in SceneObjects order, own team first in team order and then enemies.
        // With SetSpeeds(3, 9, 1, 5) in the round-order test, the second own monster, トレント, gets 9
        // and acts first. Monsters beyond the given speeds keep their 俊敏力, and passing more speeds
        // than there are monsters throws.
        var all = Engine.SceneObjects().Where(g => g.GetComponent<mon_status>() != null).Select(g => g.GetComponent<mon_status>()).ToList();
        for (int i = 0; i < speeds.Length; i++) all[i].own_status["俊敏力"] = speeds[i];
    }

    [Fact]
    public void BothTeamsSpawnWithBarsAndTeamNames()
    {
        Play.Battle();
        Play.More("wait 2");
        monster data = Play.Data;
        // The screen dump holds one line per Text as path: text, ending in a newline, which the
        // Contains checks below match.
        string screen = Play.Screen();
        for (int i = 0; i < data.my_mons.Count; i++)
        {
            mon_status mine = Mon("my_monster" + i);
            Assert.Equal("my_monster", mine.tag);
            Assert.Equal(data.my_mons[i], mine.mon_id);
            int hp = data.my_mon_status[data.my_mons[i]]["体力"], mp = data.my_mon_status[data.my_mons[i]]["魔力量"];
            Assert.Equal(hp, mine.own_status["体力"]);
            // Own bars show current over maximum, and both equal the stored 体力 or 魔力量 at the
            // start.
            Assert.Contains($"Canvas/hp_bar(Clone)/Text: {hp}/{hp}\n", screen);
            Assert.Contains($"Canvas/mp_bar(Clone)/Text: {mp}/{mp}\n", screen);
        }
        for (int i = 0; i < data.ene_mons.Count; i++)
        {
            mon_status theirs = Mon("your_monster" + (i + 4));
            Assert.Equal("your_monster", theirs.tag);
            Assert.Equal(data.ene_mons[i], theirs.mon_id);
            Assert.Equal(data.mon_status[data.ene_mons[i]]["体力"], theirs.own_status["体力"]);
        }
        // Enemy values are hidden: each enemy has an hp bar and an mp bar ending in ?/?, so four
        // enemies give eight such lines.
        Assert.Equal(2 * data.ene_mons.Count, screen.Split('\n').Count(l => l.EndsWith("Text: ?/?")));
        Assert.Contains("Canvas/my_name: my_team:tester", screen);
        Assert.Contains("Canvas/your_name: your_team:" + data.your_name, screen);
    }

    [Fact]
    public void ThreeOwnMonstersFaceAllFourEnemies()
    {
        Play.Workshop();
        Play.MakeMonsters(3);
        string log = Play.More("click battle_button", "wait 0.1");
        Assert.DoesNotContain("Exception", log);
        // Enemy names start at your_monster4 even with only three own monsters, so enemies are not
        // numbered straight after the own team.
        for (int i = 0; i < 4; i++) Assert.Equal(Play.Data.ene_mons[i], Mon("your_monster" + (i + 4)).mon_id);
    }

    [Fact]
    public void TutorialLinesGateTheStartButton()
    {
        Play.New("seed 1", "click tutorial", "wait 2.5", "key Return", "key Return", "key Return", "key Return", "click monster_button", "click make_button(Clone) 2");
        Play.MakeMonsters(3);
        Play.More("click battle_button", "wait 0.1");
        tutorialer_2nd guide = Play.Find<tutorialer_2nd>("turorialer");
        // While the guide still has lines to show, clicking battle_start is ignored:
        // tutorial_count stays 0 and the button remains.
        Play.More("click battle_start");
        Assert.Equal(0, guide.tutorial_count);
        Assert.NotNull(GameObject.Find("battle_start"));
        // One Return is not enough: the button stays and the guide moves on to its next line.
        Play.More("key Return", "click battle_start");
        Assert.NotNull(GameObject.Find("battle_start"));
        Assert.Contains("ここからは", Play.Find<Text>("what").text);
        Play.More("key Return", "wait 0.1");
        Assert.Contains("「戦闘開始」ボタン", Play.Find<Text>("what").text);
        // The battle starts only after the line naming the 「戦闘開始」 button has been shown. The click
        // then removes the button, turorialer and talk, and shows the turn text.
        Play.More("click battle_start");
        Assert.Null(GameObject.Find("battle_start"));
        Assert.Null(GameObject.Find("turorialer"));
        Assert.Null(GameObject.Find("talk"));
        Assert.True(Turns.turn_text.activeSelf);
    }

    [Fact]
    public void RoundShowsTurnTextThenOrdersBySpeed()
    {
        Teams(new[] { "エル・ファイア", "トレント" }, new[] { "グラス", "ゾンビ" });
        // Scene indices 0 エル・ファイア, 1 トレント, 2 グラス and 3 ゾンビ get speeds 3, 9, 1 and 5, so the order
        // is 1, 3, 0, 2.
        SetSpeeds(3, 9, 1, 5);
        Play.More("click battle_start");
        Assert.True(Turns.turn_text.activeSelf);
        Assert.Contains("[自]特性「戦の炎」の効果が発動。", Log);
        Play.More("wait 0.5");
        // Half a second in, the turn text is fading, with alpha between 0.3 and 0.7; by 1.1 s it
        // is hidden.
        Assert.InRange(Turns.turn_text.GetComponent<Text>().color.a, 0.3f, 0.7f);
        Play.More("wait 0.6");
        Assert.False(Turns.turn_text.activeSelf);
        // The first in the order (1, トレント) is taken into keep_now_speed, which leaves 3, 0, 2 in
        // speed_lunk.
        Assert.Equal(1, Turns.keep_now_speed);
        Assert.Equal(new[] { 3, 0, 2 }, Turns.speed_lunk);
        Assert.True(Turns.select_window.activeSelf);
        Assert.Equal("トレント", Turns.select_name.GetComponent<Text>().text);
    }

    [Fact]
    public void SpeedTiesArePlacedOnceEachInEitherOrder()
    {
        var firsts = new HashSet<int>();
        foreach (int seed in new[] { 1, 2, 3, 4, 5, 6 })
        {
            Teams(new[] { "エル・ファイア", "トレント" }, new[] { "グラス", "ゾンビ" }, seed);
            SetSpeeds(5, 3, 5, 1);
            // battle_start is never clicked, so my_monsters and your_monsters are filled from the
            // tags by hand before make_speed_lunk.
            Turns.my_monsters = Engine.SceneObjects().Where(g => g.tag == "my_monster").ToList();
            Turns.your_monsters = Engine.SceneObjects().Where(g => g.tag == "your_monster").ToList();
            Turns.make_speed_lunk();
            // Indices 0 and 2 tie at speed 5 and must take the first two places in either order,
            // followed by 1 (speed 3) and 3 (speed 1). All four are present because no turn has
            // been taken.
            Assert.Equal(new[] { 0, 2 }, Turns.speed_lunk.Take(2).OrderBy(i => i));
            Assert.Equal(new[] { 1, 3 }, Turns.speed_lunk.Skip(2));
            firsts.Add(Turns.speed_lunk[0]);
        }
        // Over seeds 1 to 6, each tied monster must come first at least once, so the tie has to
        // follow the seeded random numbers.
        Assert.Equal(2, firsts.Count);
    }

    [Fact]
    public void AttackPicksTargetAndHitsOrGoesBack()
    {
        AtOwnTurn(new[] { "トレント", "グラス" }, new[] { "ゾンビ", "マタンゴ" });
        Play.More("key Return", "wait 0.4");
        // Return on the first command opens target choice, and Escape must close it and bring back
        // the command window.
        Assert.True(Turns.attack_selecting);
        Play.More("key Escape");
        Assert.True(Turns.select_window.activeSelf);
        Assert.False(Turns.attack_selecting);

        Play.More("wait 0.4", "key Return", "wait 0.4", "key RightArrow");
        // One RightArrow moves target from the first enemy (0) to the second, your_monster5
        // (マタンゴ); target counts enemies from 0.
        Assert.Equal(1, Turns.target);
        int hp = Mon("your_monster5").own_status["体力"];
        Play.More("key Return", "wait 0.3");
        // Right after confirming, the attacker is either moving or has positions queued in
        // keep_moved.
        Assert.True(Mon("my_monster0").moving || Mon("my_monster0").keep_moved.Count > 0);
        Play.More("wait 0.8");
        Assert.Contains("トレントの攻撃!", Log);
        int dealt = hp - Mon("your_monster5").own_status["体力"];
        // The damage is worked out as the 体力 difference and must match the last log line, unless
        // the attack missed.
        Assert.True(Log.EndsWith($"マタンゴに{dealt}のダメージ。") || Log.EndsWith("ミス!!"), Log);
        Assert.NotNull(GameObject.Find("damage(Clone)"));
    }

    [Fact]
    public void SkillListDescribesAndUsesTheSkillWithItsCost()
    {
        AtOwnTurn(new[] { "トレント", "グラス" }, new[] { "ゾンビ", "マタンゴ" });
        monster data = Play.Data;
        string screen = Play.More("key DownArrow", "key Return", "wait 0.1", "show");
        Assert.Contains("Canvas/skill_list/s0: ダブルウッド", screen);
        Assert.Contains("Canvas/skill_list/s1: 木の根", screen);
        // detail_text follows the list cursor and shows the skill_details entry at the skill's
        // index in data.skills.
        Assert.Equal(data.skill_details[data.skills.IndexOf("ダブルウッド")], Play.Find<Text>("detail_text").text);
        Play.More("key DownArrow");
        Assert.Equal(data.skill_details[data.skills.IndexOf("木の根")], Play.Find<Text>("detail_text").text);
        Play.More("wait 0.3", "key Escape", "wait 0.4");
        Assert.True(Turns.select_window.activeSelf);

        int mp = Mon("my_monster0").own_status["魔力量"];
        // Return reopens the skill list from the command still chosen, UpArrow lands on ダブルウッド,
        // and RightArrow picks the second enemy.
        Play.More("key Return", "wait 0.4", "key UpArrow", "key Return", "wait 0.4", "key RightArrow", "key Return", "wait 3");
        Assert.Contains("[自]トレントのダブルウッド!", Log);
        // The user pays a cost of 1 魔力量.
        Assert.Equal(mp - 1, Mon("my_monster0").own_status["魔力量"]);
        // Mtarget holds the scene index: with two own monsters at 0 and 1, the second enemy is 3,
        // while the attack test's target for the same pick is 1.
        Assert.Equal(3, Skills.Mtarget);
    }

    [Fact]
    public void ItemHealsChosenAllyAndIsUsedUp()
    {
        Play.Workshop();
        Play.MakeMonsters(2);
        // Buys one item in the workshop before the battle; the later checks show that it is a
        // single 薬草.
        Play.More("click item_button", "click make_button(Clone) 0", "click item_button");
        monster data = Play.Data;
        data.ene_mons = new List<int> { data.mons.IndexOf("ゾンビ") };
        UnityEngine.SceneManagement.SceneManager.LoadScene("BattleScene");
        Play.More("wait 0.1");
        // In scene order these are the two own monsters and then ゾンビ; speeds 9 and 8 let both own
        // monsters act before it.
        SetSpeeds(9, 8, 1);
        // Lowering 体力 by 10 leaves room for the heal, so the check of exactly +3 holds even if
        // healing stops at the maximum.
        Mon("my_monster1").own_status["体力"] -= 10;
        Play.More("click battle_start");
        OwnTurn();
        // Two DownArrows from the first command reach the item list.
        string screen = Play.More("key DownArrow", "key DownArrow", "key Return", "wait 0.1", "show");
        Assert.Contains("Canvas/skill_list/s0: 薬草", screen);
        Assert.Contains("味方一人のHPを3回復させる。", Play.Find<Text>("detail_text").text);
        int hp = Mon("my_monster1").own_status["体力"];
        // RightArrow moves the ally target to the second own monster, my_monster1.
        Play.More("wait 0.3", "key Return", "wait 0.4", "key RightArrow", "key Return", "wait 2");
        Assert.Contains("[自]グラスが薬草を使った。", Log);
        Assert.Equal(hp + 3, Mon("my_monster1").own_status["体力"]);
        // Using the only item empties my_items.
        Assert.Empty(data.my_items);
    }

    [Fact]
    public void MonsterWithNoSkillsOpensItsEmptyListGoesBackAndAttacks()
    {
        AtOwnTurn(new[] { "ゾンビ" }, new[] { "マタンゴ" });
        monster data = Play.Data;
        // An item is added straight into the data with a count of 1, so the item list has an entry
        // to show.
        data.my_items.Add(data.items.IndexOf("薬草"));
        data.my_items_count.Add(1);
        // On the empty skill list, arrows and Return must not throw, and the list stays selecting.
        string output = Play.More("key DownArrow", "key Return", "wait 0.4", "key DownArrow", "key UpArrow", "key Return", "wait 0.1");
        Assert.True(Play.Find<select_skill>("skill_list").selecting);
        // The outputs of all three steps are joined, so an exception in any of them fails the
        // check below.
        output += Play.More("key Escape", "wait 0.4", "key DownArrow", "key Return", "wait 0.1");
        Assert.Equal(data.item_details[data.items.IndexOf("薬草")], Play.Find<Text>("detail_text").text);
        // Two UpArrows from the item command reach attack, and the next Return confirms the first
        // target.
        output += Play.More("wait 0.3", "key Escape", "wait 0.4", "key UpArrow", "key UpArrow", "key Return", "wait 0.4", "key Return", "wait 1.1");
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("ゾンビの攻撃!", Log);
    }

    [Fact]
    public void ItemListWithNoItemsUsesNothing()
    {
        AtOwnTurn(new[] { "トレント" }, new[] { "マタンゴ" });
        string log = Log;
        // Return on the empty item list must do nothing: no exception, and the log text is
        // unchanged.
        string output = Play.More("key DownArrow", "key DownArrow", "key Return", "wait 0.4", "key DownArrow", "key Return", "wait 1");
        Assert.DoesNotContain("Exception", output);
        Assert.Equal(log, Log);
        Play.More("key Escape", "wait 0.1");
        Assert.True(Turns.select_window.activeSelf);
    }

    [Fact]
    public void OwnMpRecoveryTraitAddsOneEachRound()
    {
        Teams(new[] { "ウンディーネ" }, new[] { "ゾンビ" });
        mon_status undine = Mon("my_monster0");
        // A compound assignment yields the new value, so mp is the lowered 魔力量; for example 10
        // becomes 7, and the round start must make it 8.
        int mp = undine.own_status["魔力量"] -= 3;
        Play.More("click battle_start");
        Assert.Equal(mp + 1, undine.own_status["魔力量"]);
        Assert.Contains("[自]特性「MP自動回復(小)」の効果が発動。", Log);
    }

    [Fact]
    public void DetailShowsTheChosenMonstersConditions()
    {
        Teams(new[] { "トレント" }, new[] { "ゾンビ", "マタンゴ" });
        SetSpeeds(9, 1, 1);
        // Two conditions with count 5 each are put straight onto the second enemy; own_condition
        // and own_condi_count are kept as parallel lists.
        Mon("your_monster5").own_condition.AddRange(new[] { "魔霧", "ノック" });
        Mon("your_monster5").own_condi_count.AddRange(new[] { 5, 5 });
        Play.More("click battle_start");
        OwnTurn();
        // Three DownArrows reach the fourth command, which enters detail_selecting.
        Play.More("key DownArrow", "key DownArrow", "key DownArrow", "key Return", "wait 0.4");
        Assert.True(Turns.detail_selecting);
        string screen = Play.More("key Return", "wait 0.1", "show");
        // The first monster shown has no conditions.
        Assert.Contains("Canvas/detail_leader/full_special: 状態異常特になし", screen);
        Play.More("key Escape", "wait 0.4");
        Assert.True(Turns.select_window.activeSelf);
        screen = Play.More("key Return", "wait 0.4", "key RightArrow", "key Return", "wait 0.1", "show");
        Assert.Contains("Canvas/detail_leader/full_special: 状態異常:", screen);
        Assert.Contains("Canvas/detail_leader/full_cont/condition_row(Clone): 魔霧", screen);
        Assert.Contains("Canvas/detail_leader/detail_special: 毎ターン1ダメージを受ける", screen);
        // One row is made per condition, and the two rows must sit at different heights rather
        // than on top of each other.
        Assert.Equal(2, Engine.SceneObjects().Where(g => g.name == "condition_row(Clone)").Select(g => g.transform.position.y).Distinct().Count());
        Play.More("key Escape", "wait 0.1");
        // Escape removes the rows and returns to the command window.
        Assert.Null(GameObject.Find("condition_row(Clone)"));
        Assert.True(Turns.select_window.activeSelf);
    }

    [Fact]
    public void EnemyActsByItselfOnItsTurn()
    {
        Teams(new[] { "トレント" }, new[] { "球型機械" });
        SetSpeeds(1, 9);
        Play.More("click battle_start", "wait 1.1");
        // With speeds 1 and 9 the enemy, at scene index 1, acts first, so no command window opens.
        Assert.Equal(1, Turns.keep_now_speed);
        Assert.False(Turns.select_window.activeSelf);
        Play.More("wait 3.5");
        // An enemy either attacks or uses a skill, and skill lines begin with [敵].
        Assert.True(Log.Contains("球型機械の攻撃!") || Log.Contains("[敵]球型機械の"), Log);
        OwnTurn();
        // After the enemy's turn, the own monster at index 0 is current.
        Assert.Equal(0, Turns.keep_now_speed);
    }

    [Fact]
    public void KnockedOutMonsterLeavesAndLastKnockOutEndsTheBattle()
    {
        Teams(new[] { "トレント" }, new[] { "ゾンビ", "マタンゴ" });
        SetSpeeds(9, 1, 1);
        // 命中率 1000 makes the attack land, and 体力 1 with 守備力 0 lets a single hit knock the target
        // out.
        Mon("my_monster0").own_status["命中率"] = 1000;
        Mon("your_monster4").own_status["体力"] = 1;
        Mon("your_monster4").own_status["守備力"] = 0;
        Play.More("click battle_start");
        OwnTurn();
        Play.More("key Return", "wait 0.4", "key Return", "wait 1.1");
        Assert.Contains("ゾンビを倒した。", Log);
        // A knocked-out enemy is deactivated under mon_leader rather than removed, so it is
        // reached through Transform.Find, which also searches inactive children.
        Assert.False(GameObject.Find("mon_leader").transform.Find("your_monster4").gameObject.activeSelf);
        Assert.Single(Turns.your_monsters);
        // Removing scene index 1 moves index 2 down to 1, so 2 must no longer appear, as the
        // death_system test traces.
        Assert.DoesNotContain(2, Turns.speed_lunk);
        Assert.Equal(new[] { Play.Data.mons.IndexOf("マタンゴ") }, Play.Data.ene_mons);
        Play.More("wait 1");
        // Two monsters with an hp bar and an mp bar each leave four bars, so the fallen monster's
        // bars are gone.
        Assert.Equal(4, Engine.SceneObjects().Count(g => g.name.EndsWith("bar(Clone)")));

        Mon("your_monster5").own_status["体力"] = 1;
        Mon("your_monster5").own_status["守備力"] = 0;
        OwnTurn();
        Play.More("key Return", "wait 0.4", "key Return", "wait 2.5");
        Assert.Equal("FinishScene", Engine.SceneName);
        // Knocking out the last enemy loads FinishScene, with the player's name, tester, as the
        // winner.
        Assert.Equal("tester", Play.Data.winner);
    }

    /// <summary>Teams at an own monster's first turn, with the order's lists in place.</summary>
    internal static void AtOwnTurn(string[] mine, string[] theirs)
    {
        Teams(mine, theirs);
        // Own monsters get speeds 50, 49 and so on, and enemies get 1, so my_monster0 acts first;
        // two own monsters and two enemies give 50, 49, 1, 1.
        SetSpeeds(Enumerable.Range(0, mine.Length + theirs.Length).Select(i => i < mine.Length ? 50 - i : 1).ToArray());
        Play.More("click battle_start");
        OwnTurn();
    }

    [Fact]
    public void DamageHasAFloorAffinityAndHitChance()
    {
        AtOwnTurn(new[] { "トレント" }, new[] { "ゾンビ" });
        mon_status mine = Mon("my_monster0"), theirs = Mon("your_monster4");
        mine.own_status["命中率"] = 1000;
        theirs.own_status["体力"] = 500;
        // With 命中率 1000 the hit is expected, and 40 against 16 must deal between 14 and 18.
        Turns.add_damage("M", 40, 16, 0, mine, theirs, "");
        Assert.InRange(500 - theirs.own_status["体力"], 14, 18);
        Assert.EndsWith($"ゾンビに{500 - theirs.own_status["体力"]}のダメージ。", Log);

        Turns.add_damage("M", 2, 100, 0, mine, theirs, "");
        // 2 against 100 gives 0 damage, so damage does not go below 0.
        Assert.EndsWith("ゾンビに0のダメージ。", Log);

        theirs.own_status["体力"] = 500;
        theirs.own_attribute_status["火"] = 200;
        // 火 at 200 in the target's own_attribute_status doubles the range to 28 to 36.
        Turns.add_damage("M", 40, 16, 0, mine, theirs, "火");
        Assert.InRange(500 - theirs.own_status["体力"], 28, 36);

        int hp = theirs.own_status["体力"];
        mine.own_status["命中率"] = 96;
        theirs.own_status["回避率"] = 100;
        Turns.add_damage("M", 40, 16, 0, mine, theirs, "");
        // 命中率 96 against 回避率 100 must miss and leave 体力 unchanged.
        Assert.EndsWith("ミス!!", Log);
        Assert.Equal(hp, theirs.own_status["体力"]);
    }

    [Fact]
    public void DeathSystemReindexesTheOrder()
    {
        AtOwnTurn(new[] { "トレント", "グラス" }, new[] { "ゾンビ", "マタンゴ", "球型機械" });
        monster data = Play.Data;
        // The scene indices are 0 トレント, 1 グラス, 2 ゾンビ, 3 マタンゴ and 4 球型機械, and the order is set by
        // hand.
        Turns.speed_lunk = new List<int> { 4, 3, 1, 2 };
        Mon("your_monster5").own_status["体力"] = 0;
        Turns.death_system(3);
        // death_system(3) removes 3 and lowers every larger index by one: 4, 3, 1, 2 becomes 4, 1,
        // 2 and then 3, 1, 2.
        Assert.Equal(new[] { 3, 1, 2 }, Turns.speed_lunk);
        Assert.Equal(new[] { "ゾンビ", "球型機械" }, Turns.your_monsters.Select(m => Name(m.GetComponent<mon_status>())));
        Assert.Equal(new[] { data.mons.IndexOf("ゾンビ"), data.mons.IndexOf("球型機械") }, data.ene_mons);
        Assert.Contains("マタンゴを倒した。", Log);

        // A negative 体力 also counts as knocked out.
        Mon("my_monster0").own_status["体力"] = -3;
        Turns.death_system(0);
        // Removing 0 lowers every index, so 3, 1, 2 becomes 2, 0, 1, and data.my_mons keeps only
        // グラス.
        Assert.Equal(new[] { 2, 0, 1 }, Turns.speed_lunk);
        Assert.Equal(new[] { data.mons.IndexOf("グラス") }, data.my_mons);
        Assert.Contains("トレントは死んでしまった。", Log);

        // Index 1 is now ゾンビ, which still has 体力 left, so nothing is removed.
        Turns.death_system(1);
        Assert.Equal(2, Turns.your_monsters.Count);
    }

    [Fact]
    public void RoundTraitsOfOwnAndEnemyMonsters()
    {
        Teams(new[] { "ユグドラシル", "トレント", "エル・レイン", "エル・ファイア" }, new[] { "エル・フォグ", "ゾンビ" });
        mon_status tree = Mon("my_monster0"), rain = Mon("my_monster2"), fog = Mon("your_monster4"), zombie = Mon("your_monster5");
        int attack = tree.own_status["攻撃力"], hp = rain.own_status["体力"], fogHp = fog.own_status["体力"], zombieHp = zombie.own_status["体力"];
        rain.own_status["体力"] -= 5;
        Play.More("click battle_start");
        // Mathf.RoundToInt rounds halves to even, so 7 × 1.5 = 10.5 is expected as 10.
        Assert.Equal(Mathf.RoundToInt(attack * 1.5f), tree.own_status["攻撃力"]);
        // エル・レイン was lowered by 5 and ends 4 below, so the round start gave back exactly 1.
        Assert.Equal(hp - 4, rain.own_status["体力"]);
        Assert.Equal(fogHp - 1, fog.own_status["体力"]);
        Assert.Equal(zombieHp - 1, zombie.own_status["体力"]);
        // 命中率 falls 2 to 5 below max_status, a range rather than a single value.
        Assert.InRange(tree.max_status["命中率"] - tree.own_status["命中率"], 2, 5);
        foreach (string line in new[] { "[自]特性「老樹」の効果が発動。", "[自]特性「恵みの雨」の効果が発動。", "[自]特性「戦の炎」の効果が発動。", "[敵]特性「霧の地」の効果が発動。" })
            Assert.Contains(line, Log);

        // Teams rebuilds the battle, so each monster is fetched again; tree now refers to the new
        // ユグドラシル at my_monster3.
        Teams(new[] { "プロミネンス", "ジャクスー", "亡者の鎧", "ユグドラシル" }, new[] { "トレント" });
        mon_status grower = Mon("my_monster1"), armour = Mon("my_monster2");
        tree = Mon("my_monster3");
        attack = tree.own_status["攻撃力"];
        int growth = grower.own_status["知力"], armourHp = armour.own_status["体力"];
        Play.More("click battle_start");
        // Here 攻撃力 is halved, so for example 25 becomes 12.5 and rounds to 12.
        Assert.Equal(Mathf.RoundToInt(attack * 0.5f), tree.own_status["攻撃力"]);
        Assert.Equal(growth + 1, grower.own_status["知力"]);
        Assert.Equal(armourHp - 15, armour.own_status["体力"]);
        // Every monster on both sides has its 水 attribute at 0 after the round start.
        Assert.All(Turns.my_monsters.Concat(Turns.your_monsters), m => Assert.Equal(0, m.GetComponent<mon_status>().own_attribute_status["水"]));
        Assert.Contains("[自]特性「炎の世界」の効果が発動。", Log);
        Assert.Contains("[自]特性「すでに亡き者」の効果が発動。", Log);
    }

    [Fact]
    public void MagicFogHurtsEachRoundUntilItRunsOut()
    {
        Teams(new[] { "トレント" }, new[] { "ゾンビ" });
        mon_status tree = Mon("my_monster0");
        tree.own_condition.Add("魔霧");
        tree.own_condi_count.Add(2);
        // The condition's object is added by hand so that its removal can be checked at the end.
        tree.condi_objs.Add(new GameObject("魔霧"));
        int hp = tree.own_status["体力"];
        Play.More("click battle_start");
        Assert.Equal(hp - 1, tree.own_status["体力"]);
        Assert.Contains("[自]トレントに魔霧の効果発動。", Log);
        Assert.Equal(new[] { 1 }, tree.own_condi_count);
        // With speed_lunk empty, next_monster applies the round effects again: 魔霧 deals its second
        // point and, with its count used up, is removed.
        Turns.speed_lunk.Clear();
        Turns.next_monster();
        Assert.Equal(hp - 2, tree.own_status["体力"]);
        Assert.Empty(tree.own_condition);
        Play.More("wait 0.1");
        // Destroy takes effect at the end of the frame, so one more wait is needed before Find
        // returns null.
        Assert.Null(GameObject.Find("魔霧"));
    }

    [Fact]
    public void SkillIsRefusedWhenItsCostCannotBePaid()
    {
        AtOwnTurn(new[] { "妖刀" }, new[] { "ゾンビ" });
        mon_status blade = Mon("my_monster0");
        blade.own_status["体力"] = 5;
        int mp = blade.own_status["魔力量"], zombieHp = Mon("your_monster4").own_status["体力"];
        // Reaches 妖刀's second skill, 妖魔剣, and confirms its target.
        Play.More("key DownArrow", "key Return", "wait 0.4", "key DownArrow", "key Return", "wait 0.4", "key Return", "wait 0.1");
        Assert.Contains("[自]妖刀の妖魔剣!", Log);
        // The skill is announced and then refused for lack of 体力; neither 体力 nor 魔力量 is paid, and
        // the target is untouched.
        Assert.EndsWith("しかし、体力が足りない。", Log);
        Assert.Equal(5, blade.own_status["体力"]);
        Assert.Equal(mp, blade.own_status["魔力量"]);
        Assert.Equal(zombieHp, Mon("your_monster4").own_status["体力"]);

        Play.More("wait 3");
        OwnTurn();
        blade.own_status["魔力量"] = 0;
        Play.More("key Return", "wait 0.4", "key Return", "wait 0.4", "key Return", "wait 0.1");
        // With 魔力量 at 0, the refusal must name 魔力量 and take nothing.
        Assert.EndsWith("しかし、魔力量が足りない。", Log);
        Assert.Equal(0, blade.own_status["魔力量"]);
    }

    [Fact]
    public void EnemyWithNothingWeightedFallsBackToAttack()
    {
        foreach (int seed in new[] { 1, 2, 3 })
        {
            Teams(new[] { "トレント" }, new[] { "球型機械" }, seed);
            SetSpeeds(1, 9);
            // With 攻撃力 and 魔力量 at 0 the enemy must still attack, and the three seeds check that
            // this does not hang on one random draw.
            Mon("your_monster4").own_status["攻撃力"] = 0;
            Mon("your_monster4").own_status["魔力量"] = 0;
            Play.More("click battle_start", "wait 1.1");
            Assert.Equal(1, Turns.keep_now_speed);
            Play.More("wait 1");
            Assert.Contains("球型機械の攻撃!", Log);
        }
    }

    [Fact]
    public void RoundKnockOutsAreAllResolvedAndTheBattleGoesOn()
    {
        Teams(new[] { "エル・ファイア" }, new[] { "ゾンビ", "マタンゴ", "球型機械" });
        SetSpeeds(9, 1, 1, 1);
        Mon("your_monster4").own_status["体力"] = 1;
        Mon("your_monster5").own_status["体力"] = 1;
        // Both enemies at 体力 1 must be knocked out at the round start in one pass, without an
        // exception.
        string output = Play.More("click battle_start");
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("ゾンビを倒した。", Log);
        Assert.Contains("マタンゴを倒した。", Log);
        // Only 球型機械 is left, and the battle goes on to an own turn.
        Assert.Equal(new[] { "球型機械" }, Turns.your_monsters.Select(m => Name(m.GetComponent<mon_status>())));
        OwnTurn();
    }

    [Fact]
    public void SkillKnockOutIsResolvedAfterTheUsersOwnCost()
    {
        AtOwnTurn(new[] { "グラス", "エル・レイン" }, new[] { "ゾンビ", "ユグドラシル" });
        mon_status rain = Mon("my_monster1"), tree = Mon("your_monster5");
        rain.own_status["体力"] = 1;
        rain.own_status["守備力"] = 0;
        tree.own_status["命中率"] = 1000;
        tree.own_status["攻撃力"] = 100;
        // keep_now_speed 3 makes ユグドラシル the current actor; it comes after グラス, エル・レイン and ゾンビ in
        // scene order, and is set before use_skill is called directly.
        Turns.keep_now_speed = 3;
        Skills.use_skill(1, "skill");
        string output = Play.More("wait 0.5");
        Assert.DoesNotContain("Exception", output);
        Assert.Equal(new[] { "グラス" }, Turns.my_monsters.Select(m => Name(m.GetComponent<mon_status>())));
        Assert.Equal(new[] { Play.Data.mons.IndexOf("グラス") }, Play.Data.my_mons);
        // The user's 魔力量 cost line must come before the death message, so the knock-out is
        // resolved after the cost.
        Assert.EndsWith("ユグドラシル [魔力量が1減少した]\nエル・レインは死んでしまった。", Log);
    }

    [Fact]
    public void EnemyMpRecoveryWeightsStayWithTheirActor()
    {
        Teams(new[] { "トレント" }, new[] { "石の精霊", "ゾンビ" });
        // Speeds 1, 9 and 8 let 石の精霊 (index 1) act first, then ゾンビ.
        SetSpeeds(1, 9, 8);
        Mon("your_monster4").own_status["魔力量"] = 0;
        // The output holds the console text, including the lines that begin with それぞれ; the
        // assertion below parses the third of these from its fifth character.
        string output = Play.More("click battle_start", "wait 8");
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("ゾンビの攻撃!", Log);
        // 石の精霊 acts first: attack, ロック (unaffordable), then 魔力回復, its own 1 scaled up by what ロック would give.
        Assert.True(float.Parse(output.Split('\n').Where(l => l.StartsWith("それぞれ")).ElementAt(2)[4..]) > 1, output);
    }

    [Fact]
    public void EnemyWeighsASkillByWhatItCosts()
    {
        Teams(new[] { "トレント" }, new[] { "球型機械", "魔界虫" });
        Turns.my_monsters = Engine.SceneObjects().Where(g => g.tag == "my_monster").ToList();
        Turns.your_monsters = Engine.SceneObjects().Where(g => g.tag == "your_monster").ToList();
        // speed_lunk holds only the actor, where 1 is 球型機械 and 2 is 魔界虫 in scene order, after トレント
        // at 0.
        Turns.speed_lunk = new List<int> { 1 };
        monster data = Play.Data;
        Mon("your_monster4").own_status["魔力量"] = 15;
        // With 15 魔力量, the weight for スパーク's skill_need entry must be 0.
        Assert.Equal(0f, Turns.use_choice_system(data.skill_need[data.skills.IndexOf("スパーク")], 2));

        Turns.speed_lunk = new List<int> { 2 };
        Mon("your_monster5").own_status["魔力量"] = 0;
        // With 魔力量 at 0, the weight must still be a real number, not NaN or infinity.
        Assert.True(float.IsFinite(Turns.use_choice_system(data.skill_need[data.skills.IndexOf("タックル")], 0)));
    }
}
