/*
 * Drives the game from a text script on standard input: Main builds StartScene through Start, then
 * hands each line to Run until the input ends. Run turns a line into simulated input or a direct
 * call on a UI object, then advances the Engine one frame. The wait command instead runs frames
 * for a span of game time. Show prints the texts now visible, so a run can be checked against
 * expected output.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It registers the four scenes, loads StartScene and runs
/// frames from the commands read on standard input, one a line, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Start();
        string line;
        while ((line = Console.In.ReadLine()) != null)
        {
            // Only format, argument and index errors are caught, e.g. "key" with no key name or
            // "wait x"; the line is reported and reading goes on.
            try { Run(line); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine($"bad command: {line}");
            }
        }
    }

    /// <summary>Registers the scenes and builds StartScene.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.Boot("StartScene");
    }

    /// <summary>Carries out one command and runs at least one frame.</summary>
    public static void Run(string line)
    {
        // The limit of three keeps the rest of the line whole, so "type name_input Red Dragon"
        // sets the text "Red Dragon".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # return here and run no frame.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "click":
                // The optional third word picks among active objects sharing a name, zero-based in
                // creation order; "click Text 2" takes the third one, and an index past the end
                // gives null.
                GameObject target = Engine.SceneObjects().Where(g => g.name == words[1] && g.activeInHierarchy)
                    .ElementAtOrDefault(words.Length > 2 ? int.Parse(words[2]) : 0);
                if (target == null) { Console.WriteLine($"no active object named {words[1]}"); break; }
                Engine.Click(target.transform.position);
                Button button = target.GetComponent<Button>();
                if (button != null) Engine.Guard(button.onClick.Invoke);
                break;
            case "key":
                Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "type":
                InputField field = GameObject.Find(words[1])?.GetComponent<InputField>();
                if (field == null) { Console.WriteLine($"no active input field named {words[1]}"); break; }
                field.text = words.Length > 2 ? words[2] : "";
                Engine.Guard(() => field.onValueChanged.Invoke(field.text));
                break;
            case "wait":
                Engine.RunFor(float.Parse(words[1], CultureInfo.InvariantCulture));
                // Returns so that no extra frame follows the ones RunFor ran.
                return;
            case "show":
                Show(Console.Out);
                break;
            case "seed":
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            default:
                Console.WriteLine($"unknown command: {line}");
                break;
        }
        // Every other command, even an unknown one, ends with exactly one frame; a click or key is
        // seen by Update in that frame and cleared at its end.
        Engine.Frame();
    }

    /// <summary>Every active object with a non-empty Text, as path: text, in hierarchy order.</summary>
    public static void Show(TextWriter output)
    {
        void Walk(Transform t, string path)
        {
            // An inactive object hides its whole subtree, even children that are switched on
            // themselves.
            if (!t.gameObject.activeSelf) return;
            path = path == null ? t.name : path + "/" + t.name;
            Text text = t.GetComponent<Text>();
            if (text != null && text.text != "") output.WriteLine($"{path}: {text.text.Replace("\n", "\\n")}");
            foreach (Transform child in t) Walk(child, path);
        }
        foreach (GameObject root in Engine.SceneObjects().Where(g => g.transform.parent == null).ToList())
            Walk(root.transform, null);
    }
}
