using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example host does: one static player world, frames of 1/60 s.
/// </summary>
public static class TestGame
{
    public const float FRAME = 1f / 60;

    /// <summary>A first launch: no saved prefs or SDK data, English, a fixed random seed.</summary>
    public static void Fresh(int seed = 1)
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Player.Reset();
        PlayerPrefs.DeleteAll();
        File.Delete(Path.Combine(Application.persistentDataPath, "f38896b8789b2887"));
        Environment.SetEnvironmentVariable("http_proxy", null);
        UnityEngine.Random.InitState(seed);
        Prefabs.Register();
    }

    /// <summary>Starts the game from StartUp, as the host does, keeping what earlier launches saved.</summary>
    public static void Launch()
    {
        Player.Reset();
        Prefabs.Register();
        new GameObject("StartUp").AddComponent<StartUp>();
        Run(0.1f);
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FRAME); i++)
        {
            Player.Frame(FRAME);
        }
    }

    /// <summary>Runs frames until the condition holds, up to the seconds given.</summary>
    public static bool RunUntil(Func<bool> condition, float seconds, bool realTime = false)
    {
        for (int i = 0; i < seconds / FRAME; i++)
        {
            if (condition())
            {
                return true;
            }
            Player.Frame(FRAME);
            if (realTime)
            {
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(FRAME));
            }
        }
        return condition();
    }

    public static void Click(string name)
    {
        UnityEngine.Object.FindObjectsOfType<Button>().First(b => b.name == name).onClick.Invoke();
        Run(FRAME);
    }

    public static bool IsOpen(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.name == name + "(Clone)");
    }

    public static string Text(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Text>().First(t => t.name == name).text;
    }

    /// <summary>What the action printed to standard output and standard error.</summary>
    public static string Output(Action action)
    {
        var output = Console.Out;
        var error = Console.Error;
        var writer = new StringWriter();
        Console.SetOut(writer);
        Console.SetError(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return writer.ToString();
    }
}
