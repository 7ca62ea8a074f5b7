using System;
using System.IO;
using System.Linq;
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
}
