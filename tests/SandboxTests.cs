/*
 * Drives the sandbox scene through scripted input and checks what its tools, prefabs, menus,
 * camera and ads do. Each test loads the sandbox through ToSandbox, places objects with Spawn, and
 * feeds taps, button presses, keys and waits to Run. It then reads objects back by name, along
 * with rigid body velocities and the lines recorded in Player.lines. The settings and the ad
 * status are static and outlive a test, so some tests set them first or toggle them back. A plain
 * push shows up as (0, 10, 30) on a crate, and expected values elsewhere are multiples of it.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SandboxTests : Game
{
    /// <summary>
    /// Pausing opens the settings window and freezes the game: the bomb outlives its roughly four
    /// second fuse, and the pushed crate stays put. Once the window is closed the fuse runs out,
    /// and the push switch raises a push from (0, 10, 30) to one and a half times that, (0, 15,
    /// 45). Reloading the scene from the main menu lets a new bomb go off on time, so the pause
    /// does not carry over.
    /// </summary>
    [Fact]
    public void SettingsWindowStopsTimeUntilClosedAndItsPushLevelScalesPushes()
    {
        Run(ToSandbox);
        Spawn(1, 0, 600);
        Spawn(0, 0);
        Run("press Spawner Apply_ActionID 4\ntap 400 300\n" + Pause);
        Assert.True(Find("SettingsWindow").activeSelf);
        Vector3 at = Last("Crate").transform.position;
        Run("wait 5");
        Assert.NotNull(Last("Bomb"));
        // If time had kept running, the crate pushed just before the pause would have moved during
        // the five seconds.
        Assert.Equal(at, Last("Crate").transform.position);
        Run("press PushSwitch Button_Push_Change true\npress CloseButton CloseTab\nwait 4");
        Assert.False(Find("SettingsWindow").activeSelf);
        Assert.Null(Last("Bomb"));
        Spawn(0, 0, 200);
        Run("press Spawner Apply_ActionID 4\ntap 200 300");
        Near(new Vector3(0, 15, 45), Body("Crate").velocity);
        Run(Pause + "press CloseButton BackToMainMenu\nwait 0.1\npress StartButton LoadScene 2\nwait 0.1");
        Spawn(1, 0);
        Run("wait 4.1");
        Assert.Null(Last("Bomb"));
    }

    [Fact]
    public void TapPutsTheChosenPrefabAtTheTappedPoint()
    {
        Run(ToSandbox);
        // Each entry pairs the two Spawn selectors with the name of the prefab they should
        // produce.
        var chosen = new[] { (0, 0, "Crate"), (0, 1, "BigCrate"), (1, 0, "Bomb"), (1, 1, "ImpactBomb"), (1, 2, "Petard"), (1, 3, "ClusterBomb"), (2, 0, "Dude"), (3, 0, "Landmine"), (3, 1, "Cart"), (3, 2, "GasBalloon"), (5, 0, "Tower") };
        for (int i = 0; i < chosen.Length; i++)
        {
            Spawn(chosen[i].Item1, chosen[i].Item2, 50 + 70 * i);
            // The expected x is linear in the tap's x, with 400 at the origin: for i = 0 the tap
            // is at 50, so x is -350 × 0.0430331, about -15.06.
            Near(new Vector3((70 * i - 350) * 0.0430331f, 0, 0), Last(chosen[i].Item3).transform.position);
        }
    }

    /// <summary>
    /// While a UI object is selected, a tap spawns nothing. A tap at 0, 599, which later tests also
    /// use as a point on the sky, puts the crate at Vector3.forward.
    /// </summary>
    [Fact]
    public void TapWhileAButtonIsSelectedDoesNothingAndOnTheSkyUsesForward()
    {
        Run(ToSandbox);
        EventSystem.current.currentSelectedGameObject = Find("MenuButton");
        Run("tap 400 300");
        // The selection is cleared before the next tap so that it is not blocked as well.
        EventSystem.current.currentSelectedGameObject = null;
        Assert.Null(Last("Crate"));
        Run("tap 0 599");
        Near(Vector3.forward, Last("Crate").transform.position);
    }

    /// <summary>
    /// Apply_ActionID 1 followed by Apply_ActionID2 1 throws a bomb. It plays swing once, starts
    /// one unit along the camera's forward, faces that way and flies at 500 times the forward
    /// vector.
    /// </summary>
    [Fact]
    public void ThrownBombLeavesOneUnitBeforeTheCameraTowardsTheTapAtThrowForce()
    {
        Run(ToSandbox + "press Spawner Apply_ActionID 1\npress Spawner Apply_ActionID2 1\ntap 400 300");
        Assert.Equal(1, Heard("swing"));
        Transform camera = Find("Camera").transform;
        Transform bomb = Last("Bomb").transform;
        Near(camera.position + camera.forward, bomb.position);
        Near(camera.forward, bomb.forward);
        Near(camera.forward * 500, bomb.GetComponent<Rigidbody>().velocity);
    }

    /// <summary>
    /// The push gives a crate (0, 10, 30) and a dude six times that, (0, 60, 180). A cart instead
    /// gets 0.1 along x and plays cart_push once.
    /// </summary>
    [Fact]
    public void PushLiftsAndDrivesIntoTheFaceDudesSixTimesCartsAlongTheirRight()
    {
        Run(ToSandbox);
        Spawn(0, 0);
        Spawn(2, 0, 600);
        Spawn(3, 1, 200);
        Run("press Spawner Apply_ActionID 4\ntap 400 300\ntap 600 300\ntap 200 300");
        Near(new Vector3(0, 10, 30), Body("Crate").velocity);
        Near(new Vector3(0, 60, 180), Body("Dude").velocity);
        Near(new Vector3(0.1f, 0, 0), Body("Cart").velocity);
        Assert.Equal(1, Heard("cart_push"));
        // Neither the tap on the sky nor the tap at 400, 200 changes the cart's velocity.
        Run("tap 0 599\ntap 400 200");
        Near(new Vector3(0.1f, 0, 0), Body("Cart").velocity);
    }

    /// <summary>
    /// With Apply_ActionID2 2, tapping a dude removes its whole root, Head included. Delete all
    /// spares the ground, and a delete tap on the sky removes nothing.
    /// </summary>
    [Fact]
    public void DeleteRemovesTheTappedRootOrEveryBodyInReachAndEveryDude()
    {
        Run(ToSandbox);
        Spawn(2, 0);
        Run("press Spawner Apply_ActionID 4\ntap 400 300\npress Spawner Apply_ActionID2 2\ntap 400 316");
        Assert.Null(Last("Dude"));
        Assert.Null(Find("Head"));
        Spawn(0, 0);
        Spawn(0, 1, 700);
        Spawn(2, 0, 100);
        Run("press Spawner Apply_ActionID2 1\npress Spawner Apply_ActionID 1\ntap 400 300\nwait 0.2");
        // Apply_ActionID2 is still 1 from the line above, so this tap clears the crate, the big
        // crate at 700 and the dude at 100. The thrown bomb survives because the 0.2 s wait lets
        // it fly off at 500 units a second.
        Run("press Spawner Apply_ActionID 4\ntap 400 300");
        Assert.Null(Last("Crate"));
        Assert.Null(Last("BigCrate"));
        Assert.Null(Last("Dude"));
        Assert.NotNull(Last("Bomb"));
        Spawn(0, 0);
        Spawn(2, 0, 100);
        Run("press DeleteAllButton DeleteAll");
        Assert.Null(Last("Crate"));
        Assert.Null(Last("Dude"));
        Assert.NotNull(Find("Ground"));
        Spawn(0, 0);
        Run("press Spawner Apply_ActionID 4\ntap 400 300\npress Spawner Apply_ActionID2 2\ntap 0 599");
        Assert.NotNull(Last("Crate"));
    }

    /// <summary>
    /// Apply_RagdollMatID 1 between the two spawns gives the second dude skin_red while the first
    /// keeps skin_blue, and 25 s is enough for the start_Action trigger. A push on the second dude
    /// shuts its root off (kinematic, collider disabled, controller removed) and hands physics to
    /// the torso child. The torso gets three times the whole-dude push, 3 × (0, 60, 180). After
    /// thirty more seconds the animator is still off and the root is still kinematic.
    /// </summary>
    [Fact]
    public void DudeAnimatesOnItsTimerUntilAHardPushMakesItARagdollForGood()
    {
        Run(ToSandbox);
        Spawn(2, 0, 700);
        Run("press Spawner Apply_RagdollMatID 1");
        Spawn(2, 0);
        Run("wait 25");
        Assert.Equal(new[] { "Body material skin_blue", "Body material skin_red" }, Player.lines.Where(l => l.StartsWith("Body material")));
        Assert.True(Said("Dude animator trigger start_Action"));
        Run("press Spawner Apply_ActionID 4\ntap 400 300");
        GameObject dude = Last("Dude");
        Assert.True(dude.GetComponent<Rigidbody>().isKinematic);
        Assert.False(dude.GetComponent<Collider>().enabled);
        Assert.Null(dude.GetComponent<dude02_controller>());
        Transform torso = dude.transform.GetChild(1);
        Assert.True(torso.GetComponent<Collider>().enabled);
        Assert.False(torso.GetComponent<Rigidbody>().isKinematic);
        Near(new Vector3(0, 180, 540), torso.GetComponent<Rigidbody>().velocity);
        Run("wait 30");
        Assert.False(dude.GetComponent<Animator>().enabled);
        Assert.True(dude.GetComponent<Rigidbody>().isKinematic);
    }

    /// <summary>
    /// The bomb's fuse ends between 3.9 and 4.1 s, and its Explosion object is gone within about
    /// four more seconds. A crate spawned at a landmine's spot sets it off within 0.02 s and is
    /// pushed. A thrown impact bomb goes off on its hit, hides its shell, turns kinematic and is
    /// removed within 5 s.
    /// </summary>
    [Fact]
    public void BombLandmineAndImpactBombGoOffOnTheirTimerTriggerAndHit()
    {
        Run(ToSandbox);
        Spawn(1, 0);
        Run("wait 3.9");
        Assert.NotNull(Last("Bomb"));
        Run("wait 0.2");
        Assert.Null(Last("Bomb"));
        Assert.Equal(1, Heard("boom"));
        Run("wait 3.9");
        Assert.Null(Last("Explosion"));
        Spawn(3, 0, 600);
        Spawn(0, 0, 600);
        Run("wait 0.02");
        Assert.Null(Last("Landmine"));
        Assert.True(Said("log: Boom!") && Body("Crate").velocity.magnitude > 0);
        Spawn(0, 0, 0, 599);
        Spawn(0, 0, 0, 599);
        Spawn(3, 0, 0, 599);
        Run("wait 0.02");
        // Two crates on the second landmine add just one more Boom!, making two in all.
        Assert.Equal(2, Player.lines.Count(l => l == "log: Boom!"));
        // Apply_ObjectID 1 makes the throw launch an ImpactBomb rather than a plain Bomb.
        Run("press Spawner Apply_ObjectID 1\npress Spawner Apply_ActionID 1\npress Spawner Apply_ActionID2 1\ntap 400 300\nwait 0.1");
        Assert.True(Said("sound impact_boom on ImpactBomb") && Said("Shell mesh hidden"));
        Assert.True(Body("ImpactBomb").isKinematic);
        Assert.NotNull(Last("Explosion"));
        Run("wait 5");
        Assert.Null(Last("ImpactBomb"));
    }

    [Fact]
    public void BlastPushesBodiesInItsRadiusAwayDudesHarderTimesTheExplosionLevel()
    {
        // The level is set before loading, so the result does not depend on what other tests left
        // in the static field; level 4 scales explosions by 2.
        staticSettingsHolder.Explosion_power = 4;
        Run(ToSandbox);
        Spawn(0, 0, 370);
        Spawn(2, 0, 460);
        Spawn(0, 1, 600);
        Spawn(1, 0);
        Vector3 crate = Last("Crate").transform.position, dude = Last("Dude").transform.position;
        Run("wait 4.1");
        // The expected velocity is the direction from the origin × 700 × (1 − distance / 5) × 0.02
        // × 2. A crate at tap x 370 sits about 30 × 0.0430331 ≈ 1.29 out, so it expects about 700
        // × 0.742 × 0.02 × 2 ≈ 20.8; a dude gets 3.5 times as much.
        Near(crate.normalized * 700 * (1 - crate.magnitude / 5) * 0.02f * 2, Body("Crate").velocity);
        Near(dude.normalized * 700 * 3.5f * (1 - dude.magnitude / 5) * 0.02f * 2, Body("Dude").velocity);
        // The big crate at 600 sits about 200 × 0.0430331 ≈ 8.6 out, beyond the radius of 5, so it
        // stays still.
        Near(new Vector3(), Body("BigCrate").velocity);
    }

    /// <summary>
    /// At about 5 s the cluster bomb plays cluster_boom, hides its case and turns both pieces and
    /// both bomblets into free, colliding bodies. The bomblets go off within the next 3 s, and the
    /// whole root is gone 2 s after that.
    /// </summary>
    [Fact]
    public void ClusterBombFreesItsPiecesStartsItsBombletsAndExplodes()
    {
        Run(ToSandbox);
        Spawn(1, 3);
        Run("wait 5.1");
        Assert.True(Said("sound cluster_boom on ClusterBomb"));
        Assert.False(Find("Case").activeSelf);
        foreach (string piece in new[] { "Piece1", "Piece2", "Bomblet1", "Bomblet2" })
        {
            Assert.False(Find(piece).GetComponent<Rigidbody>().isKinematic);
            Assert.True(Find(piece).GetComponent<Collider>().enabled);
        }
        Assert.Equal(0, Heard("bomblet_boom"));
        Run("wait 3");
        Assert.Equal(2, Heard("bomblet_boom"));
        Run("wait 2");
        Assert.Null(Last("ClusterBomb"));
    }

    /// <summary>
    /// The first petard_boom, by 5.1 s, hides only the wick and Petard1. By 6 s later all three
    /// petards have gone off, but the root stays for about 5 s more.
    /// </summary>
    [Fact]
    public void PetardsGoOffOneByOneThenThePetardIsGone()
    {
        Run(ToSandbox);
        Spawn(1, 2);
        Run("wait 5.1");
        Assert.Equal(1, Heard("petard_boom"));
        Assert.True(Said("Petard mesh hidden"));
        Assert.False(Find("Wick").activeSelf || Find("Petard1").activeSelf);
        Assert.True(Find("Petard2").activeSelf);
        Run("wait 6");
        Assert.Equal(3, Heard("petard_boom"));
        Assert.False(Find("Petard3").activeSelf);
        Assert.NotNull(Last("Petard"));
        Run("wait 5");
        Assert.Null(Last("Petard"));
    }

    /// <summary>
    /// Only one balloon_boom is heard. The balloon found through Player.Roots().First shows its
    /// fire, and its upward speed keeps rising over the next 0.1 s. The (0, 10, 30) check expects a
    /// plain push's velocity with no blast added.
    /// </summary>
    [Fact]
    public void GasBalloonOnAHardHitExplodesAndKeepsThrustingWithItsFire()
    {
        Run(ToSandbox);
        Spawn(3, 2);
        Spawn(3, 2, 600);
        Spawn(0, 0, 400, 319);
        Run("press Spawner Apply_ActionID 4\ntap 600 300\ntap 400 300\nwait 0.1");
        Assert.Equal(1, Heard("balloon_boom"));
        Assert.True(Find("Fire").activeSelf);
        GameObject balloon = Player.Roots().First(g => g.name == "GasBalloon");
        float climb = balloon.GetComponent<Rigidbody>().velocity.y;
        Run("wait 0.1");
        Assert.True(balloon.GetComponent<Rigidbody>().velocity.y > climb);
        Near(new Vector3(0, 10, 30), Body("GasBalloon").velocity);
    }

    [Fact]
    public void SoundsPlayOnTheirEventsAndNoneWithSoundOff()
    {
        // Change_SoundStatus toggles, so the second call restores sound for the rest of the test
        // and for later tests.
        staticSettingsHolder.Change_SoundStatus();
        Run(ToSandbox);
        Noisy();
        Assert.DoesNotContain(Player.lines, l => l.StartsWith("sound"));
        staticSettingsHolder.Change_SoundStatus();
        Run("key Cancel\nwait 0.1\npress StartButton LoadScene 2\nwait 1");
        Noisy();
        // Each listed clip must be heard at least once after sound is back on and the scene is
        // reloaded via Cancel and the start button.
        foreach (string clip in new[] { "crate_spawn", "crate_hit", "bigcrate_hit", "cart_push", "cart_hit", "swing", "bomb_fuse", "boom" })
        {
            Assert.True(Heard(clip) > 0, clip);
        }
    }

    /// <summary>
    /// Raises every event the sound test checks. It spawns crates and a cart, and pushes them so
    /// they hit things. It then adds a bomb at 100 and a thrown bomb, and the 4.2 s wait outlasts
    /// their roughly 4 s fuse.
    /// </summary>
    static void Noisy()
    {
        Spawn(0, 0);
        Spawn(3, 1, 400, 319);
        Spawn(0, 1, 600);
        Run("press Spawner Apply_ActionID 4\ntap 400 319\ntap 400 300\ntap 600 300\nwait 0.2");
        Spawn(1, 0, 100);
        Run("press Spawner Apply_ActionID2 1\ntap 400 300\nwait 4.2");
    }

    /// <summary>
    /// Activate hides the camera and delete-all buttons and shows SelectPlane. SelectPlane_ReActNum
    /// 3 shows only SpecialTab and names the table Special. List_secondSel_next hides every tab,
    /// SelectPlane_ActNum brings the chosen one back, and a second Activate restores the buttons.
    /// </summary>
    [Fact]
    public void MenuButtonFlipsItsButtonsAndTabsShowOneAtATimeWithTheirName()
    {
        string[] tabs = { "PropsTab", "BombsTab", "RagdollsTab", "SpecialTab", "ToolsTab", "StructuresTab" };
        Run(ToSandbox + "press MenuButton Activate");
        Assert.False(Find("CameraButton").activeSelf || Find("DeleteAllButton").activeSelf);
        Assert.True(Find("SelectPlane").activeSelf);
        Run("press MenuButton SelectPlane_ReActNum 3");
        Assert.Equal("Special", Text("TableName"));
        Assert.Equal(new[] { "SpecialTab" }, tabs.Where(t => Find(t).activeSelf));
        Run("press MenuButton List_secondSel_next");
        Assert.DoesNotContain(tabs, t => Find(t).activeSelf);
        Run("press MenuButton SelectPlane_ActNum");
        Assert.True(Find("SpecialTab").activeSelf);
        Run("press MenuButton List_secondSel_next\npress MenuButton Activate\npress MenuButton SelectPlane_ActNum");
        Assert.False(Find("SpecialTab").activeSelf || Find("SelectPlane").activeSelf);
        Assert.True(Find("CameraButton").activeSelf && Find("DeleteAllButton").activeSelf);
    }

    /// <summary>
    /// Three presses step to pose 1, then pose 2, then back to pose 0, checking both position and
    /// facing.
    /// </summary>
    [Fact]
    public void CameraCyclesThroughItsThreePoses()
    {
        Run(ToSandbox);
        Transform camera = Find("Camera").transform;
        foreach (string pose in new[] { "CameraPose1", "CameraPose2", "CameraPose0" })
        {
            Run("press Camera Switch_CameraPos");
            Near(Find(pose).transform.position, camera.position);
            Near(Find(pose).transform.forward, camera.forward);
        }
    }

    /// <summary>
    /// A bottom banner is built and shown as soon as the sandbox opens. After a reload, initialize
    /// is still logged only once while two interstitial loads are logged. The interstitial opens
    /// between 58.9 and 60.1 s and stops time until a tap closes it, and that tap spawns no crate.
    /// Adding sc02_AdsIntersit01 with timeToShow1 = 1 shows one after about a second.
    /// </summary>
    [Fact]
    public void AdsShowABannerAndAfterAMinuteAnInterstitialThatPausesUntilTapped()
    {
        Run(ToSandbox);
        Assert.True(Said("ads: banner ca-app-pub-3940256099942544/6300978111 400 x 100 at Bottom"));
        Assert.True(Said("ads: show banner ca-app-pub-3940256099942544/6300978111"));
        Run("key Cancel\nwait 0.1\npress StartButton LoadScene 2\nwait 58.9");
        Assert.Equal(1, Player.lines.Count(l => l.StartsWith("ads: initialize")));
        Assert.Equal(2, Player.lines.Count(l => l.StartsWith("ads: load interstitial")));
        Assert.Null(InterstitialAd.open);
        Run("wait 1.2");
        Assert.NotNull(InterstitialAd.open);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(globalAdsStatus.isAdWasShown);
        Run("tap 400 300");
        Assert.Null(InterstitialAd.open);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Last("Crate"));
        Run(Pause + "press CloseButton BackToMainMenu\nwait 0.1\npress StartButton LoadScene 2");
        Assert.True(globalAdsStatus.GetAdApp_Status());
        Find("Ads").AddComponent<sc02_AdsIntersit01>().timeToShow1 = 1;
        Run("wait 1.1");
        Assert.True(Said("ads: show interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID_1"));
    }

    /// <summary>
    /// The failed load leaves no ad open after 61 s and clears the status. The next scene load
    /// initializes again and sets the status, and going back to the menu with no ad shown clears it
    /// once more.
    /// </summary>
    [Fact]
    public void FailedLoadOrLeavingWithNoAdShownMarksTheAdsForAnotherInitialisation()
    {
        InterstitialAd.failNextLoad = true;
        Run(ToSandbox + "wait 61");
        Assert.False(globalAdsStatus.GetAdApp_Status());
        Assert.Null(InterstitialAd.open);
        Run("key Cancel\nwait 0.1\npress StartButton LoadScene 2\nwait 0.1");
        Assert.Equal(2, Player.lines.Count(l => l.StartsWith("ads: initialize")));
        Assert.True(globalAdsStatus.GetAdApp_Status());
        Run(Pause + "press CloseButton BackToMainMenu\nwait 0.1");
        Assert.False(globalAdsStatus.GetAdApp_Status());
    }

    /// <summary>
    /// After 0.1 s the tower's Block1 has no parent, the crate stands level, and the cart's centre
    /// of mass is lowered to (0, -0.4, 0). Pushing the crate at 600 and waiting 3 s removes the
    /// Tower root and the crate, leaves Block3, and logs Detected intruder!. Two DebugToggle Reset
    /// presses hide the camera button and then show it again.
    /// </summary>
    [Fact]
    public void BorderTowerCrateYawCartCentreAndDebugToggleDoTheirParts()
    {
        Run(ToSandbox);
        Spawn(5, 0);
        Spawn(0, 0, 600);
        Spawn(3, 1, 200);
        Run("wait 0.1");
        Assert.Null(Find("Block1").transform.parent);
        Vector3 facing = Last("Crate").transform.forward;
        // Atan2(x, z) gives the forward vector's yaw about y: a forward of (0.5, 0, 0.866) gives
        // 30 degrees, within the 50 allowed.
        Assert.True(Math.Abs(Math.Atan2(facing.x, facing.z) * 180 / Math.PI) <= 50.01 && Math.Abs(facing.y) < 1e-5);
        Near(new Vector3(0, -0.4f, 0), Body("Cart").centerOfMass);
        Run("press Spawner Apply_ActionID 4\ntap 600 300\nwait 3");
        Assert.Null(Last("Tower"));
        Assert.NotNull(Find("Block3"));
        Assert.Null(Last("Crate"));
        Assert.True(Said("log: Detected intruder!"));
        Run("press DebugToggle Reset");
        Assert.False(Find("CameraButton").activeSelf);
        Run("press DebugToggle Reset");
        Assert.True(Find("CameraButton").activeSelf);
    }
}
