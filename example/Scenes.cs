/*
 * Builds the game's content in code. MakePrefabs creates twelve prefab objects once and keeps them
 * in static fields. Register then hands Player one builder per scene index: 0 Intro, 1 Menu and 2
 * Sandbox. Each builder creates that scene's objects and fills its scripts' public fields with
 * children, Text components, clips or the shared prefabs. Inside MakePrefabs the explosion prefab
 * is built before anything that points to it, and every prefab is marked with AsPrefab only after
 * all are wired.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: each scene's objects, and the prefabs, built in code and wired
/// the way the scripts' fields expect. Clips and materials are blank placeholders with a name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Prefab templates shared by every load of Intro and Sandbox; crate also serves as the flag
    /// that they have been built.
    /// </summary>
    static GameObject crate, bigCrate, explosion, bomb, impactBomb, petard, clusterBomb, dude, landmine, cart, gasBalloon, tower;

    public static void Register()
    {
        // crate is the first prefab MakePrefabs makes, so a second Register call keeps the prefabs
        // it already built.
        if (crate == null)
        {
            MakePrefabs();
        }
        Player.Register(0, Intro);
        Player.Register(1, Menu);
        Player.Register(2, Sandbox);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var g = new GameObject(name);
        // The parent is set before the position, so x, y and z are offsets from the parent;
        // without a parent they are world coordinates.
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// An object with a body, a box of the given size and an AudioSource.
    /// </summary>
    static GameObject Prop(string name, float size = 1)
    {
        GameObject g = Make(name);
        g.AddComponent<Rigidbody>();
        g.AddComponent<Collider>().size = new Vector3(size, size, size);
        g.AddComponent<AudioSource>();
        return g;
    }

    /// <summary>
    /// A disabled action_Explosion that goes off at once when enabled, and the obj_SelfDestroyer that
    /// it turns on, disabled until then.
    /// </summary>
    static action_Explosion Explosive(GameObject g, string sound)
    {
        var blast = g.AddComponent<action_Explosion>();
        // The blast and its obj_SelfDestroyer are both added disabled, so they stay off until
        // another script enables them. This reads the explosion field, so it must run after that
        // prefab is built.
        blast.enabled = false;
        blast.explodeInstantly = true;
        blast.ExplosionEffect = explosion;
        blast.ExpSound = new AudioClip(sound);
        g.AddComponent<obj_SelfDestroyer>().enabled = false;
        return blast;
    }

    /// <summary>
    /// A kinematic part with its collider off, as the cluster bomb and the dude hold them.
    /// </summary>
    static Rigidbody Part(string name, float x, float y, GameObject parent)
    {
        GameObject g = Make(name, x, y, 0, parent);
        g.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        // The collider is switched off and the body made kinematic, so the part neither collides
        // nor is moved by physics while it sits in its parent.
        g.GetComponent<Collider>().enabled = false;
        var rb = g.AddComponent<Rigidbody>();
        rb.isKinematic = true;
        return rb;
    }

    static void MakePrefabs()
    {
        crate = Prop("Crate");
        crate.AddComponent<Sound_items_hit_v2>().audClips = new[] { new AudioClip("crate_hit1"), new AudioClip("crate_hit2") };
        crate.AddComponent<Sound_spawn_items>().audClip = new AudioClip("crate_spawn");
        crate.AddComponent<obj_spawner_RandRotation>();

        bigCrate = Prop("BigCrate", 2);
        bigCrate.AddComponent<Sound_items_hit>().audClips = new[] { new AudioClip("bigcrate_hit") };

        // Built before bomb, impactBomb and the rest that reference it; if it were built later,
        // those fields would have been given null.
        explosion = Make("Explosion");
        explosion.AddComponent<AudioSource>();
        explosion.AddComponent<effectExplosion>();
        explosion.AddComponent<Sound_explosion_play>().boomSounds = new[] { new AudioClip("boom1"), new AudioClip("boom2") };

        bomb = Prop("Bomb");
        bomb.GetComponent<AudioSource>().clip = new AudioClip("bomb_fuse");
        bomb.AddComponent<item_Bomb>().ExplosionEffect = explosion;

        impactBomb = Prop("ImpactBomb");
        action_Explosion impactBlast = Explosive(impactBomb, "impact_boom");
        // The blast switches off a MeshRenderer on the Shell child plus the bomb's own collider
        // and body, which Prop added.
        impactBlast.meshesToSwitchOff = new[] { Make("Shell", 0, 0, 0, impactBomb).AddComponent<MeshRenderer>() };
        impactBlast.colsToSwitchOff = new[] { impactBomb.GetComponent<Collider>() };
        impactBlast.rbToSwitchOff = new[] { impactBomb.GetComponent<Rigidbody>() };
        impactBomb.AddComponent<bomb_Exp01>().explosion = impactBlast;

        petard = Prop("Petard");
        var petards = petard.AddComponent<bomb_petard>();
        petards.ender = petard.AddComponent<obj_SelfDestroyer>();
        petards.ender.enabled = false;
        petards.pointOfExpl = Make("ExplPoint", 0, 0.2f, 0, petard);
        petards.explosionPrefab = explosion;
        petards.expSounds = new[] { new AudioClip("petard_boom") };
        petards.objToSwitchOff_firstBoom = new[] { Make("Wick", 0, 0.6f, 0, petard) };
        petards.meshToSwitchOff_firstBoom = petard.AddComponent<MeshRenderer>();
        // petardCount matches the length of all five arrays below, which the loop fills index by
        // index.
        petards.petardCount = 3;
        petards.petardsToSwitchOff = new GameObject[3];
        petards.fetile1 = new GameObject[3];
        petards.fetile2 = new GameObject[3];
        petards.skrepas = new GameObject[3];
        petards.petCols = new Collider[3];
        for (int i = 0; i < 3; i++)
        {
            // x = i * 0.3 - 0.3 puts the three petards at -0.3, 0 and 0.3 across the parent. Each
            // gets its own 0.2 x 0.6 x 0.2 collider and three children.
            GameObject one = petards.petardsToSwitchOff[i] = Make("Petard" + (i + 1), i * 0.3f - 0.3f, 0, 0, petard);
            petards.petCols[i] = one.AddComponent<Collider>();
            petards.petCols[i].size = new Vector3(0.2f, 0.6f, 0.2f);
            petards.fetile1[i] = Make("Fetile1", 0, 0.3f, 0, one);
            petards.fetile2[i] = Make("Fetile2", 0, 0.4f, 0, one);
            petards.skrepas[i] = Make("Skrepa", 0, 0, 0, one);
        }

        clusterBomb = Prop("ClusterBomb");
        Explosive(clusterBomb, "cluster_boom");
        var cluster = clusterBomb.AddComponent<bomb_Exp02>();
        // Two pieces sit to the sides and two bomblets above and below; the loop below relies on
        // the bomblets being at indices 2 and 3.
        Rigidbody[] pieces = { Part("Piece1", -0.3f, 0, clusterBomb), Part("Piece2", 0.3f, 0, clusterBomb), Part("Bomblet1", 0, 0.3f, clusterBomb), Part("Bomblet2", 0, -0.3f, clusterBomb) };
        cluster.rbToActivate = pieces;
        // Taken in the same order, so colToActivate[i] is the collider of rbToActivate[i].
        cluster.colToActivate = pieces.Select(p => p.GetComponent<Collider>()).ToArray();
        cluster.objToDeactivate = new[] { Make("Case", 0, 0, 0, clusterBomb) };
        cluster.dynTimers = new bomb_Exp01[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject bomblet = pieces[i + 2].gameObject;
            bomblet.AddComponent<AudioSource>();
            cluster.dynTimers[i] = bomblet.AddComponent<bomb_Exp01>();
            // Each bomblet gets a disabled, timer-driven bomb_Exp01 pointing at its own disabled
            // action_Explosion: i = 0 wires Bomblet1 and i = 1 wires Bomblet2. Part adds no
            // AudioSource, hence the one added above.
            cluster.dynTimers[i].enabled = false;
            cluster.dynTimers[i].useTimer = true;
            cluster.dynTimers[i].explosion = Explosive(bomblet, "bomblet_boom");
        }

        dude = Prop("Dude");
        dude.tag = "dude";
        // Replaces Prop's unit cube with a 1 x 2 x 1 box, two units tall.
        dude.GetComponent<Collider>().size = new Vector3(1, 2, 1);
        dude.AddComponent<Animator>();
        var controller = dude.AddComponent<dude02_controller>();
        // Head, torso and legs sit at y 0.75, 0.1 and -0.6. dudeCols keeps the same order, and
        // index 1, the torso, is the body given as rb_for_Velocity_inherit.
        controller.dudeParts = new[] { Part("Head", 0, 0.75f, dude), Part("Torso", 0, 0.1f, dude), Part("Legs", 0, -0.6f, dude) };
        controller.dudeCols = controller.dudeParts.Select(p => p.GetComponent<Collider>()).ToArray();
        controller.rb_for_Velocity_inherit = controller.dudeParts[1];
        var config = dude.AddComponent<dudeConfig>();
        config.dudeMats = new[] { new Material("skin_blue"), new Material("skin_red") };
        config.meshR = Make("Body", 0, 0, 0, dude).AddComponent<SkinnedMeshRenderer>();

        landmine = Make("Landmine");
        // With no Rigidbody and a trigger collider, the landmine is a flat 1 x 0.2 x 1 slab that
        // stays put and does not block other bodies.
        landmine.AddComponent<Collider>().size = new Vector3(1, 0.2f, 1);
        landmine.GetComponent<Collider>().isTrigger = true;
        landmine.AddComponent<item_landmine>().ExplosionEffect = explosion;

        cart = Prop("Cart");
        cart.tag = "Obj_cart";
        cart.AddComponent<Sound_cartPush>().cartPush = new AudioClip("cart_push");
        // The marker child sits 0.4 below the cart's origin; Setter_centerOfMass is given the
        // object, not a position.
        cart.AddComponent<Setter_centerOfMass>().gObj_point_centerOfMass = Make("CenterOfMass", 0, -0.4f, 0, cart);
        cart.AddComponent<Sound_items_hit_v2_oneSound>().audClip = new AudioClip("cart_hit");

        gasBalloon = Prop("GasBalloon");
        var balloon = gasBalloon.AddComponent<bomb_gasBaloon_hole>();
        balloon.holePoint = Make("Hole", 0, -0.5f, 0, gasBalloon);
        // Built while the balloon sits at the origin, so the hole at (0, -0.5, 0) looks at (0, 1,
        // 0), straight up along +y.
        balloon.holePoint.transform.LookAt(new Vector3(0, 1, 0));
        balloon.pt_fire = Make("Fire", 0, -0.5f, 0, gasBalloon);
        balloon.pt_fire.AddComponent<util_alwaysLookSameDir>();
        balloon.pt_fire.SetActive(false);
        Explosive(gasBalloon, "balloon_boom");

        tower = Make("Tower");
        var blocks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Block centres are at y 0.5, 1.5 and 2.5, stacked above the tower's origin.
            blocks[i] = Make("Block" + (i + 1), 0, i + 0.5f, 0, tower);
            blocks[i].AddComponent<Collider>();
            blocks[i].AddComponent<Rigidbody>();
        }
        tower.AddComponent<struct_Unparenter>().childs = blocks;
        tower.AddComponent<container_destroyer>();

        // AsPrefab runs only after every field above is wired, and this list names each of the
        // twelve fields.
        foreach (GameObject prefab in new[] { crate, bigCrate, explosion, bomb, impactBomb, petard, clusterBomb, dude, landmine, cart, gasBalloon, tower })
        {
            prefab.AsPrefab();
        }
    }

    static void Intro()
    {
        // Both throwers and the rest of Intro share one ThrowTarget at (0, 1, 10).
        GameObject timer = Make("IntroTimer");
        timer.AddComponent<loadMainMenuFromIntro>();
        timer.AddComponent<test_Awake>();
        Transform target = Make("ThrowTarget", 0, 1, 10).transform;

        var crateThrower = Make("CrateThrower", 0, 1, 0).AddComponent<objectThrower>();
        crateThrower.objectToThrow = crate;
        crateThrower.pointToThrow = target;
        crateThrower.applyForce = crateThrower.applyRotation = crateThrower.spawnAfterSeconds = true;
        crateThrower.timeBeforeSpawn = 2;

        GameObject dude = Make("IntroDude", 5, 1, 0);
        dude.AddComponent<Collider>();
        var dudeThrower = Make("DudeThrower", 5, 1, -5).AddComponent<objectThrower_dude_v3>();
        // Unlike the crate thrower, this one throws a scene object, IntroDude, not a prefab. Its
        // Rigidbody is created here and handed over as the impulse body before the dude is
        // deactivated.
        dudeThrower.rb_for_velocity_impulse = dude.AddComponent<Rigidbody>();
        dude.SetActive(false);
        dudeThrower.objectToThrow = dude;
        dudeThrower.pointToThrow = target;
        dudeThrower.applyForce = dudeThrower.spawnAfterSeconds = true;

        GameObject dude2 = Make("IntroDude2", -5, 1, 5);
        dude2.AddComponent<Collider>();
        dude2.SetActive(false);
        var pusher = Make("DudePusher", -5, 1, -5).AddComponent<sc00_dude_pusher>();
        pusher.dudeToPush = dude2;
        pusher.objectToThrow = crate;
        // The pusher throws crate prefabs at IntroDude2 itself, using its transform as the target.
        pusher.pointToThrow = dude2.transform;
        pusher.applyForce = pusher.applyRotation = pusher.spawnAfterSeconds = true;
        pusher.timeBeforeSpawn = 4;

        GameObject hanging = Make("HangingCrate", 0, 5, 5);
        hanging.AddComponent<Collider>();
        // The crate hangs at (0, 5, 5) with a kinematic body. sc00_activateGrav gets
        // timeBeforeSpawn 5, and the Lamp child one unit below carries a gObj_unparenter.
        hanging.AddComponent<Rigidbody>().isKinematic = true;
        hanging.AddComponent<sc00_activateGrav>().timeBeforeSpawn = 5;
        Make("Lamp", 0, -1, 0, hanging).AddComponent<gObj_unparenter>();
    }

    /// <summary>
    /// The sound, push and explosion switches, each with its value Text, and a CloseButton.
    /// </summary>
    static void SettingsSwitches(GameObject panel)
    {
        // Used by Menu and Sandbox alike. Each switch keeps its value Text on its own object, in
        // rows at y 1, 0 and -1, with the close button at -2. The caller hides the panel
        // afterwards.
        GameObject sound = Make("SoundSwitch", 0, 1, 0, panel);
        sound.AddComponent<Switch_Sound>().sound_status_text = sound.AddComponent<Text>();
        GameObject push = Make("PushSwitch", 0, 0, 0, panel);
        push.AddComponent<Switch_Push>().push_status_text = push.AddComponent<Text>();
        GameObject explosion = Make("ExplosionSwitch", 0, -1, 0, panel);
        explosion.AddComponent<Switch_Explosion>().explosion_value_text = explosion.AddComponent<Text>();
        Make("CloseButton", 0, -2, 0, panel).AddComponent<Button_closeTab>().SettingsTab = panel;
    }

    static void Menu()
    {
        var localization = Make("Localization").AddComponent<Localization_scene01>();
        // Each menu button carries its own Text, which is handed to Localization_scene01.
        GameObject start = Make("StartButton", 0, 1, 0);
        start.AddComponent<GoToScene>();
        localization.button_Start = start.AddComponent<Text>();
        GameObject options = Make("OptionsButton", 0, 0, 0);
        localization.button_Settings = options.AddComponent<Text>();
        GameObject panel = Make("SettingsPanel", 2, 0, 0);
        options.AddComponent<ActivateOptions>().settingsMenu = panel;
        // The labels sit at x -1, on the same rows as the switches that SettingsSwitches places at
        // x 0.
        localization.sign_isSound = Make("SoundLabel", -1, 1, 0, panel).AddComponent<Text>();
        localization.sign_pushPower = Make("PushLabel", -1, 0, 0, panel).AddComponent<Text>();
        localization.sign_bombPower = Make("ExplosionLabel", -1, -1, 0, panel).AddComponent<Text>();
        SettingsSwitches(panel);
        // The panel is hidden only after all of its children have been built.
        panel.SetActive(false);
        GameObject exit = Make("ExitButton", 0, -1, 0);
        exit.AddComponent<AppQuit>();
        localization.button_Exit = exit.AddComponent<Text>();
    }

    static void Sandbox()
    {
        GameObject camera = Make("Camera", 0, 10, -20);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // Pose 0 repeats the camera's starting point (0, 10, -20); every pose is then turned to
        // face the origin.
        var poses = new[] { Make("CameraPose0", 0, 10, -20).transform, Make("CameraPose1", 20, 10, 0).transform, Make("CameraPose2", 0, 30, -5).transform };
        foreach (Transform pose in poses)
        {
            pose.LookAt(new Vector3());
        }
        camera.AddComponent<cameraCtrl>().cameraPoses = poses;
        // A 100 x 10 x 100 box centred at y -5, so the ground's top face is at y 0.
        Make("Ground", 0, -5, 0).AddComponent<Collider>().size = new Vector3(100, 10, 100);
        GameObject border = Make("Border", 0, 15, 40);
        // A trigger box centred at (0, 15, 40), spanning x -30 to 30, y -5 to 35 and z 35 to 45,
        // handled by border_control.
        border.AddComponent<Collider>().size = new Vector3(60, 40, 10);
        border.GetComponent<Collider>().isTrigger = true;
        border.AddComponent<border_control>();
        // One DeletePoint is shared by the spawner and the DeleteAll button.
        GameObject deletePoint = Make("DeletePoint");

        GameObject spawnerObject = Make("Spawner");
        spawnerObject.AddComponent<AudioSource>();
        var spawner = spawnerObject.AddComponent<itemSpawner_v2>();
        spawner.swing = new[] { new AudioClip("swing1"), new AudioClip("swing2") };
        spawner.pointOfDeletion = deletePoint;
        spawner.itToSpawn_props = new[] { crate, bigCrate };
        spawner.itToSpawn_bombs = new[] { bomb, impactBomb, petard, clusterBomb };
        spawner.itToSpawn_ragdolls = new[] { dude };
        spawner.itToSpawn_special = new[] { landmine, cart, gasBalloon };
        spawner.itToSpawn_structures = new[] { tower };

        GameObject cameraButton = Make("CameraButton");
        GameObject deleteAllButton = Make("DeleteAllButton");
        deleteAllButton.AddComponent<Button_DeleteAll>().pointOfDeletion = deletePoint;
        var menu = Make("MenuButton").AddComponent<Button_menu_activation>();
        menu.Buttons_to_manipulate = new[] { cameraButton, deleteAllButton };
        menu.selectPlane = Make("SelectPlane");
        menu.selTableName = Make("TableName", 0, 0, 0, menu.selectPlane).AddComponent<Text>();
        menu.selectTableNames = new[] { "Props", "Bombs", "Ragdolls", "Special", "Tools", "Structures" };
        menu.SelectPlanes = new GameObject[6];
        // Six tabs are named from selectTableNames, from PropsTab to StructuresTab; only i = 0,
        // the Props tab, starts active.
        for (int i = 0; i < 6; i++)
        {
            menu.SelectPlanes[i] = Make(menu.selectTableNames[i] + "Tab", 0, 0, 0, menu.selectPlane);
            menu.SelectPlanes[i].SetActive(i == 0);
        }
        // selectPlane is hidden after its tabs are built, and selTable_Objects starts as an empty
        // array rather than null.
        menu.selectPlane.SetActive(false);
        menu.selTable_Objects = new GameObject[0];
        menu.localSet = Make("LocalSettings").AddComponent<local_scSettings>();

        GameObject settingsWindow = Make("SettingsWindow");
        Make("SettingsButton").AddComponent<Button_settings_activation>().settings_window = settingsWindow;
        SettingsSwitches(settingsWindow);
        settingsWindow.SetActive(false);
        Make("DebugToggle").AddComponent<test_Awake_part2>().button = cameraButton;
        Make("Keys").AddComponent<backToMainMenu>();
        GameObject ads = Make("Ads");
        ads.AddComponent<ads_1_2_AD_start>();
        ads.AddComponent<sc02_showAds_Banner>();
    }
}
