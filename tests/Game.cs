using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Each test starts the player afresh, as the example does, and runs the example's commands.
/// </summary>
public class Game
{
    protected const string ToMenu = "wait 11\n";
    protected const string ToSandbox = "wait 11\npress StartButton LoadScene 2\nwait 1\n";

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
}
