/*
 * Drives the intro and menu scenes through Program.Run command lines and checks the objects found
 * by name, the lines the player printed and the static settings that survive scene loads. Each
 * test inherits Game's constructor, so it starts from a reset player with sound on, push 2,
 * explosion 2 and language 0. The intro test is the only one that builds objects of its own; the
 * rest work only through presses, keys and waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void IntroThrowsOnTheirTimersThenLoadsTheMenu()
    {
        // AsPrefab takes this Thrown out of the scene, so it is not itself among the roots counted
        // below.
        GameObject thrown = new GameObject("Thrown");
        GameObject hips = new GameObject("Hips");
        hips.tag = "intro_dude_partToThrow";
        hips.AddComponent<Rigidbody>();
        hips.transform.parent = thrown.transform;
        thrown.AsPrefab();
        var first = new GameObject("EarlierThrower").AddComponent<objectThrower_dude>();
        var second = new GameObject("EarlierThrower2").AddComponent<objectThrower_dude_v2>();
        first.objectToThrow = second.objectToThrow = thrown;
        first.pointToThrow = second.pointToThrow = Find("ThrowTarget").transform;
        first.applyForce = second.applyForce = true;
        Run("wait 0.02");
        // A wait of 0.02 equals Player.step, so it is one physics step, and the count of 2 needs
        // each of the two throwers to have left one copy whose child already moves along +z.
        Assert.Equal(2, Player.Roots().Count(g => g.name == "Thrown" && g.transform.GetChild(0).GetComponent<Rigidbody>().velocity.z > 0));
        // The waits add up from here: the crate checks run at 2.12 s, the dude checks at 3.12 and
        // 4.12, the hanging crate's release at 5.22, and scene 1 has not loaded by 5.22 but has by
        // 10.22.
        Run("wait 2.1");
        Assert.Null(Find("CrateThrower"));
        Rigidbody crate = Find("Crate").GetComponent<Rigidbody>();
        Assert.True(crate.velocity.z > 0 && crate.angularVelocity.y > 0);
        Run("wait 1");
        Assert.True(Find("IntroDude").activeSelf && Find("IntroDude").GetComponent<Rigidbody>().velocity.magnitude > 0);
        Assert.False(Find("IntroDude2").activeSelf);
        Run("wait 1");
        Assert.True(Find("IntroDude2").activeSelf);
        Assert.Null(Find("DudePusher"));
        Assert.Equal(2, Player.Roots().Count(g => g.name == "Crate"));
        Assert.Null(Find("Lamp").transform.parent);
        Assert.True(Find("HangingCrate").GetComponent<Rigidbody>().isKinematic);
        Run("wait 1.1");
        Assert.False(Find("HangingCrate").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Said("scene 1 loaded"));
        Run("wait 5");
        Assert.True(Said("scene 1 loaded"));
        Assert.NotNull(Find("StartButton"));
    }

    [Fact]
    public void LanguageStepsBothWaysAndTheMenuOpensInTheLastOne()
    {
        // ToMenu waits 11, which is past the 10.22 by which the intro test saw scene 1 load.
        Run(ToMenu);
        Assert.Equal("Start", Text("StartButton"));
        Assert.Equal("Sound:", Text("SoundLabel"));
        // The text shows that true steps forward and false steps back. English goes to Russian, a
        // second true comes back to English, so the cycle holds two languages, and false from
        // English wraps round to Russian.
        Run("press Localization Localization_Change true");
        Assert.Equal("Старт", Text("StartButton"));
        Assert.Equal("Сила толчка:", Text("PushLabel"));
        Run("press Localization Localization_Change true");
        Assert.Equal("Options", Text("OptionsButton"));
        Run("press Localization Localization_Change false");
        Assert.Equal("Выход", Text("ExitButton"));
        // The menu rebuilt after leaving the sandbox with Cancel still shows Russian, so the
        // choice outlives the scene.
        Run("press StartButton LoadScene 2\nwait 1\nkey Cancel\nwait 1");
        Assert.Equal("Старт", Text("StartButton"));
        Run("press Localization Localization_Change true");
        Assert.Equal("Start", Text("StartButton"));
    }

    [Fact]
    public void SwitchesShowTheStoredValuesAndStepWithWraparound()
    {
        staticSettingsHolder.Explosion_power = 4;
        // The first press comes before OpenSettings, so Program reports nothing to press and the
        // sound stays On.
        Run(ToMenu + "press SoundSwitch Button_Sound_Switch\npress OptionsButton OpenSettings\nwait 0.1");
        Assert.True(Said("nothing to press: SoundSwitch Button_Sound_Switch"));
        Assert.Equal("On", Text("SoundSwitch"));
        Assert.Equal("2", Text("PushSwitch"));
        Assert.Equal("4", Text("ExplosionSwitch"));
        Run("press SoundSwitch Button_Sound_Switch");
        Assert.Equal("Off", Text("SoundSwitch"));
        Run("press SoundSwitch Button_Sound_Switch");
        Assert.Equal("On", Text("SoundSwitch"));
        // Push starts at 2 from Game. Two presses of true give 2, then 3, then 1, so the value
        // wraps past 3, and false from 1 wraps back to 3.
        Run("press PushSwitch Button_Push_Change true\npress PushSwitch Button_Push_Change true");
        Assert.Equal("1", Text("PushSwitch"));
        Run("press PushSwitch Button_Push_Change false");
        Assert.Equal("3", Text("PushSwitch"));
        // Explosion was set to 4 above, so true wraps it to 1 and false from 1 brings it back to
        // 4.
        Run("press ExplosionSwitch Button_Explosion_Change true");
        Assert.Equal("1", Text("ExplosionSwitch"));
        Run("press ExplosionSwitch Button_Explosion_Change false");
        Assert.Equal("4", Text("ExplosionSwitch"));
        // Sound Off and push 3 must show again in the sandbox's pause panel, so the values are
        // held outside the scenes.
        Run("press SoundSwitch Button_Sound_Switch\npress StartButton LoadScene 2\nwait 1\n" + Pause + "wait 0.1");
        Assert.Equal("Off", Text("SoundSwitch"));
        Assert.Equal("3", Text("PushSwitch"));
        Assert.Equal("4", Text("ExplosionSwitch"));
    }

    [Fact]
    public void OptionsOpensTheMenuPanelAndCloseButtonClosesIt()
    {
        Run(ToMenu + "press OptionsButton OpenSettings");
        Assert.True(Find("SettingsPanel").activeSelf);
        Run("press CloseButton CloseTab");
        Assert.False(Find("SettingsPanel").activeSelf);
    }

    [Fact]
    public void ButtonsAndKeysMoveBetweenScenesAndExitEndsThePlayer()
    {
        Run(ToSandbox);
        Assert.NotNull(Find("Spawner"));
        // Cancel while paused returns to the menu, and timeScale must be back at 1 there.
        Run(Pause + "key Cancel\nwait 0.1");
        Assert.NotNull(Find("StartButton"));
        Assert.Equal(1f, Time.timeScale);
        // Restart from the sandbox's pause loads the intro scene, which is recognised by its
        // IntroTimer.
        Run("press StartButton LoadScene 2\nwait 0.1\n" + Pause + "key Restart\nwait 0.1");
        Assert.NotNull(Find("IntroTimer"));
        Run(ToSandbox + Pause + "press CloseButton BackToMainMenu\nwait 0.1");
        Assert.NotNull(Find("StartButton"));
        // Build index 7 has no registered builder, so LoadScene logs an error naming it and queues
        // no load, and the menu stays.
        Run("press StartButton LoadScene 7\nwait 0.1");
        Assert.Contains(Player.lines, l => l.StartsWith("error: ") && l.Contains("7"));
        Assert.NotNull(Find("StartButton"));
        // Exit sets Player.quit, yet frames still run after it and the menu is left in place.
        Run("press ExitButton QuitApp\nwait 5");
        Assert.True(Player.quit);
        Assert.NotNull(Find("StartButton"));
    }
}
