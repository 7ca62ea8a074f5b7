/*
 * Covers the title screen through Play: starting with and without the tutorial, a typed team name,
 * the enemy team name, the title decoration, and a full loop from a finished battle back to the
 * title and into a second game. Every test opens with Play.New or Play.Battle, which start a new
 * run, and seeds make hands and names repeatable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void StartWithoutTutorialDealsRandomHand()
    {
        Play.New("seed 3", "click start", "wait 0.1");
        Assert.Equal("SampleScene", Engine.SceneName);
        // With seed 3 the random hand totals 380 cards across all its slots.
        Assert.Equal(380, Play.Data.mycards_count.Sum());
        Assert.Null(GameObject.Find("turorialer"));
        Assert.DoesNotContain("talk/what", Play.Screen());
    }

    [Fact]
    public void StartWithTutorialDealsFixedHandAndFirstLine()
    {
        Play.New("click tutorial", "wait 0.1");
        var cards = GameObject.Find("main datas").GetComponent<cards_data>();
        // Names and counts pair up slot by slot, so both the order and the quantities of the
        // tutorial hand are fixed.
        Assert.Equal(new[] { "原木", "鉄", "魔法石", "草", "水", "火", "ダイアモンド" }, Play.Data.mycards.Select(c => cards.name[c]));
        Assert.Equal(new[] { 50, 10, 1, 100, 6, 6, 1 }, Play.Data.mycards_count);
        Assert.Contains("Canvas/talk/what: 会話方法:", Play.Screen());
    }

    [Fact]
    public void TypedTeamNameReachesMonsterData()
    {
        Play.New("wait 0.1", "type name_input ゆうしゃ", "click start");
        Assert.Equal("ゆうしゃ", Play.Data.my_name);
    }

    [Fact]
    public void EnemyTeamNameIsOneOfTheFour()
    {
        var names = new HashSet<string>();
        // Forty seeds must produce exactly these four names; the set equality fails if any one of
        // them never appears or a fifth does. Sorting is ordinal so the comparison doesn't depend
        // on culture rules.
        for (int seed = 0; seed < 40; seed++)
        {
            Play.New("seed " + seed);
            names.Add(Play.Data.your_name);
        }
        Assert.Equal(new[] { "dark_monster", "fff", "ブラックス", "闇夜団" }, names.OrderBy(n => n, System.StringComparer.Ordinal));
    }

    [Fact]
    public void TitleDecorationMarchesPlaysAndScrolls()
    {
        Play.New("seed 2", "wait 1.5");
        AudioSource music = Play.Find<AudioSource>("bgm");
        Assert.Equal("bgm1", music.clip.name);
        Assert.True(music.isPlaying);

        GameObject marcher = GameObject.Find("eff_mon(Clone)");
        float x = marcher.transform.position.x;
        Play.More("wait 1");
        // The marcher moves left at about 3 units per second, compared to one decimal.
        Assert.Equal(x - 3, marcher.transform.position.x, 1);

        Transform backdrop = GameObject.Find("backdrop").transform;
        Assert.True(backdrop.position.x < -2);
        Play.More("wait 8");
        Assert.True(backdrop.position.x > -1);
    }

    [Fact]
    public void FinishShowsWinnerAndTitleStartsSecondGame()
    {
        Play.Battle();
        Play.More("click battle_start");
        Play.FightToTheEnd();
        // The first game's data is kept so the later asserts can show the title replaces it.
        monster first = Play.Data;
        string screen = Play.More("wait 0.1", "show");
        Assert.Contains("Canvas/winner: 勝者:" + first.winner, screen);
        Assert.Contains(first.winner, new[] { first.my_name, first.your_name });

        Play.More("click title_button", "wait 0.1");
        Assert.Equal("StartScene", Engine.SceneName);
        Assert.NotSame(first, Play.Data);
        // Exactly one keep_data must remain, so the old one does not survive alongside the new
        // one.
        Assert.Single(Engine.SceneObjects(), g => g.name == "keep_data");
        Assert.False(Play.Find<tutorial>("tutorial_data").tuto_do);

        // The second game skips Play.Workshop; the 2.5 second wait lets the catalogue complete
        // before monsters are made.
        Play.More("click start", "wait 2.5");
        Play.MakeMonsters(4);
        Play.More("click battle_button", "wait 0.5", "click battle_start");
        Play.FightToTheEnd();
    }
}
