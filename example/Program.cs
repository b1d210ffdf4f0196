using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads "Main", then reads commands from standard input until it ends or
/// the game quits, printing what the scripts log as they log it (a line logged again and again is
/// printed once, with its count).
/// </summary>
static class Program
{
    static string last;
    static int repeats;

    static void Print(string line)
    {
        if (line == last) { repeats++; return; }
        Flush();
        Console.WriteLine(line);
        last = line;
    }

    static void Flush()
    {
        if (repeats > 0) Console.WriteLine("  (" + repeats + " more times)");
        repeats = 0;
        last = null;
    }

    static void Main()
    {
        Engine.Log = Print;
        Scenes.Register();
        Engine.LoadScene("Main");
        Engine.Frame();
        string line, scene = Engine.SceneName;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Flush();
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "") continue;
            Console.WriteLine("> " + line.Trim());
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "click": Host.Click(arg); break;
                case "key" when Enum.TryParse(arg, out KeyCode key): Host.Key(key); break;
                case "wait" when float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s): Engine.Run(s); break;
                case "hit" when arg.Split(' ') is var ab && ab.Length == 2: Host.Hit(ab[0], ab[1]); break;
                case "show": Console.WriteLine(Host.Show(arg)); break;
                default: Console.WriteLine("commands: click NAME, key KEY, wait SECONDS, hit A B, show NAME"); break;
            }
            Flush();
            if (Engine.SceneName != scene) Console.WriteLine("(scene " + (scene = Engine.SceneName) + ")");
        }
        Flush();
    }
}
