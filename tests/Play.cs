using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays commands through the player program and reads back what it printed.</summary>
public static class Play
{
    /// <summary>Starts a new run at the title and plays the lines; returns what was printed.</summary>
    public static string New(params string[] lines)
    {
        Program.Start();
        return More(lines);
    }

    public static string More(params string[] lines)
    {
        TextWriter before = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string line in lines) Program.Run(line); }
        finally { Console.SetOut(before); }
        return output.ToString();
    }

    public static string Screen() => More("show");

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static monster Data => Find<monster>("keep_data");

    /// <summary>A workshop with its catalogue complete, from a seeded random hand.</summary>
    public static void Workshop(int seed = 1) => New("seed " + seed, "click start", "wait 2.5");

    /// <summary>Makes the first recipe on the monster board, count times, and closes the board.</summary>
    public static void MakeMonsters(int count)
    {
        More("click monster_button");
        for (int i = 0; i < count; i++) More("click make_button(Clone) 0");
        More("click monster_button");
    }

    /// <summary>From a seeded workshop with four monsters and an item into a battle, not yet started.</summary>
    public static void Battle(int seed = 1)
    {
        Workshop(seed);
        MakeMonsters(4);
        More("click item_button", "click make_button(Clone) 0", "click item_button", "click battle_button", "wait 0.5");
    }

    /// <summary>Attacks with Return on each own turn until the battle ends.</summary>
    public static void FightToTheEnd()
    {
        for (int i = 0; i < 3000 && Engine.SceneName == "BattleScene"; i++) More("key Return", "wait 0.4");
        Assert.Equal("FinishScene", Engine.SceneName);
    }
}
