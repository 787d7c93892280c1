// The host's part, as the Unity player would do it: builds the start scene (a GameObject with StartUp) on
// the scenes stand-in, runs the player loop at 60 frames a second, and reads commands from standard input:
//   wait SECONDS | click NAME | key Escape | focus on|off | open VIEW
// After each command it prints the active texts that changed as "path = text"; log lines come as they come.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private const float FRAME = 1f / 60;
    private static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static int Main()
    {
        Prefabs.Register();
        new GameObject("StartUp").AddComponent<StartUp>();
        Run(1);
        string line;
        while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(new[] { ' ' }, 2);
            var arg = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "wait":
                    Run((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FRAME));
                    break;
                case "click":
                    var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == arg);
                    if (button == null)
                    {
                        Console.WriteLine("no active button " + arg);
                        break;
                    }
                    button.onClick.Invoke();
                    Run(1);
                    break;
                case "key":
                    Player.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                    Run(1);
                    break;
                case "focus":
                    Player.SetFocus(arg == "on");
                    Run(1);
                    break;
                case "open":
                    UIManager.Instance.OpenView(arg);
                    Run(1);
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        Console.WriteLine(Player.QuitRequested ? "quit" : "end of input");
        return 0;
    }

    private static void Run(int frames)
    {
        for (int i = 0; i < frames && !Player.QuitRequested; i++)
        {
            Player.Frame(FRAME);
            Thread.Sleep(TimeSpan.FromSeconds(FRAME));
        }
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            var path = text.name;
            for (var parent = text.transform.parent; parent != null; parent = parent.parent)
            {
                path = parent.name + "/" + path;
            }
            string before;
            if (!shown.TryGetValue(path, out before) || before != text.text)
            {
                shown[path] = text.text;
                Console.WriteLine(path + " = " + text.text);
            }
        }
    }
}
