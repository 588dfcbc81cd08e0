/*
 * Drives the game from standard input. Setup registers the scene builders, loads scene 0 and runs
 * one step. Each later line goes to Run until input ends or Player.quit is set. Run turns wait,
 * tap, key, press and show into input, frames or printed output. Press reaches a script method by
 * reflection, and Show prints the object tree.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start. It plays the engine's part: builds each scene in code when it is loaded, loads scene
/// 0 as a player does, runs frames of 0.02 s and reads the player's commands from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Setup();
        string line;
        // quit is tested before reading, so once a command sets it no further line is consumed.
        while (!Player.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Setup()
    {
        Scenes.Register();
        // Register must come first, since it is what gives Player the builder that LoadScene(0)
        // runs.
        SceneManager.LoadScene(0);
        Player.Frame(Player.step);
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (w.Length == 0 || w[0].StartsWith("#"))
            {
                return;
            }
            switch (w[0])
            {
                case "wait":
                    // Seconds become a frame count by rounding. With a 0.02 s step, wait 1 gives
                    // 50 frames, while wait 0.01 gives 0.5, which Math.Round takes to 0, so no
                    // frame runs. The loop also stops early once quit is set.
                    for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Player.step); i > 0 && !Player.quit; i--)
                    {
                        Player.Frame(Player.step);
                    }
                    return;
                case "tap":
                    // While an interstitial is open, a tap only closes it and its coordinates are
                    // not read, so a bare tap is accepted then.
                    if (InterstitialAd.open != null)
                    {
                        InterstitialAd.open.Close();
                    }
                    else
                    {
                        Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);
                        Input.Press("Fire1");
                    }
                    Player.Frame(Player.step);
                    return;
                case "key":
                    Input.Press(w[1]);
                    Player.Frame(Player.step);
                    return;
                case "press":
                    Press(w);
                    return;
                case "show":
                    foreach (GameObject g in Player.Roots())
                    {
                        Show(g.transform, "");
                    }
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
        }
        // Reached by any word the switch does not match, and by a missing argument or bad number
        // whose exception is caught above; every handled case returns before this.
        Player.Print("unknown command: " + line);
    }

    /// <summary>
    /// A UI button: the method on the active object's script that has it, called in the Update part
    /// of the frame that it runs, with the object selected for that frame.
    /// </summary>
    static void Press(string[] w)
    {
        GameObject target = Player.Find(w[1]);
        // The object must be active in the hierarchy. The first of its components whose type has a
        // public method of that name is chosen.
        Component script = target?.activeInHierarchy == true ? target.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMethod(w[2]) != null) : null;
        if (script == null)
        {
            Player.Print("nothing to press: " + w[1] + " " + w[2]);
            return;
        }
        MethodInfo method = script.GetType().GetMethod(w[2]);
        // Every parameter is converted from the same fourth word. A method with parameters but no
        // fourth word throws IndexOutOfRangeException, which Run catches.
        object[] args = method.GetParameters().Select(p => Convert.ChangeType(w[3], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        // The selection holds only for the frame below and is cleared right after it.
        EventSystem.current.currentSelectedGameObject = target;
        Player.Frame(Player.step, () => Player.Call(script, w[2], () => method.Invoke(script, args)));
        EventSystem.current.currentSelectedGameObject = null;
    }

    static void Show(Transform t, string indent)
    {
        GameObject g = t.gameObject;
        string line = indent + g.name + " " + t.position + (g.activeSelf ? " active" : " inactive");
        Rigidbody rb = g.GetComponent<Rigidbody>();
        if (rb != null)
        {
            line += " velocity " + rb.velocity + (rb.isKinematic ? " kinematic" : "");
        }
        Text text = g.GetComponent<Text>();
        if (text != null)
        {
            line += " text \"" + text.text + "\"";
        }
        SkinnedMeshRenderer skin = g.GetComponent<SkinnedMeshRenderer>();
        if (skin != null && skin.material != null)
        {
            line += " material " + skin.material.name;
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), indent + "  ");
        }
    }
}
