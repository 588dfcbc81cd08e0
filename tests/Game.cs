using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the player afresh, as the example does, and runs the example's commands.
/// </summary>
public class Game
{
    protected const string ToMenu = "wait 11\n";
    protected const string ToSandbox = "wait 11\npress StartButton LoadScene 2\nwait 1\n";
    protected const string Pause = "press SettingsButton Button_activate_settings_window\n";

    public Game()
    {
        Player.Reset();
        while (!staticSettingsHolder.Get_SoundStatus())
        {
            staticSettingsHolder.Change_SoundStatus();
        }
        while (staticSettingsHolder.Get_PushValue() != 2)
        {
            staticSettingsHolder.IncreasePush();
        }
        staticSettingsHolder.Explosion_power = 2;
        Translator.Set_clid(0);
        global_otherVals.Set_dudeMatVal(0);
        globalAdsStatus.Set_AdApp_UNInitialized();
        globalAdsStatus.isAdWasShown = false;
        InterstitialAd.open = null;
        InterstitialAd.failNextLoad = false;
        Program.Setup();
    }

    protected static void Run(string commands)
    {
        foreach (string line in commands.Split('\n'))
        {
            Program.Run(line);
        }
    }

    protected static GameObject Find(string name)
    {
        return Player.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static bool Said(string line)
    {
        return Player.lines.Contains(line);
    }

    protected static int Heard(string clip)
    {
        return Player.lines.Count(l => l.StartsWith("sound " + clip));
    }

    /// <summary>
    /// Taps pixel (x, y) with the spawner set to that category and entry; (400, 300) hits the
    /// ground at the origin, and each 100 pixels to the side are 4.3 units along x.
    /// </summary>
    protected static void Spawn(int actionId, int objectId, int x = 400, int y = 300)
    {
        Run("press Spawner Apply_ActionID " + actionId + "\npress Spawner Apply_ActionID2 0\npress Spawner Apply_ObjectID " + objectId + "\ntap " + x + " " + y);
    }

    protected static GameObject Last(string name)
    {
        return Player.Roots().LastOrDefault(g => g.name == name);
    }

    protected static Rigidbody Body(string name)
    {
        return Last(name).GetComponent<Rigidbody>();
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.02f, "expected " + expected + ", got " + actual);
    }
}
