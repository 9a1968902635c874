using System;
using System.IO;
using PlayFab;
using UnityEngine;
using Xunit;

// The engine stand-in is one global world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game as the host builds it, on a new folder: no saved settings, no players.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "baucua-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
        Application.platform = RuntimePlatform.LinuxPlayer;
        PlayFabClientAPI.Offline = false;
        Scenes.Register();
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(dir, true);
    }

    protected static long Score
    {
        get { return ScoreManager.Instance.GetScore(); }
    }

    /// <summary>Starts the game on a device and lets the load screen pass; returns all it printed.</summary>
    protected static string Start(string device = "device")
    {
        SystemInfo.deviceUniqueIdentifier = device;
        return Capture(() => Engine.Start("load")) + Do("wait 3");
    }

    /// <summary>Closes the game, as the end of the input does, and starts it again.</summary>
    protected static string Restart(string device = "device")
    {
        Engine.Quit();
        return Start(device);
    }

    /// <summary>A first start on the device, on the main menu with both names given and 1000 K.</summary>
    protected static void Menu(string name = "An", string device = "device")
    {
        Start(device);
        Do("type localname " + name, "save", "type name " + name, "rename", "collect");
    }

    /// <summary>Typed commands; returns all that the game printed and each screen.</summary>
    protected static string Do(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (string command in commands)
            {
                Console.WriteLine(Program.Command(command));
            }
        });
    }

    protected static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
