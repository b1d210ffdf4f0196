/*
 * Builds the game's three scenes in code for the console host. Register pairs each scene name with
 * a builder method. Each builder makes plain objects with Obj, buttons with Btn and one-component
 * objects with Add, then fills the scripts' public fields with them. Menu wires the main menu's
 * panels and its level, player and sky buttons. Mission wires the briefing panel. Loading builds
 * the play scene: the camera, car, robot, controls and minimap, the end panels, and one group of
 * enemies for each level.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes that the scripts load, in build order, built in code with the objects, names,
/// tags and links that the scripts look up, as the editor's scenes would hold them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Program calls this once, before LoadScene("Main"), so all three builders are known
        // before any scene loads.
        Engine.AddScene("Main", Menu);
        Engine.AddScene("Mission", Mission);
        Engine.AddScene("Loading", Loading);
    }

    public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var g = new GameObject(name);
        // With worldPositionStays false, the child keeps its local position, rotation and scale
        // under the parent rather than its world ones.
        if (parent != null) g.transform.SetParent(parent.transform, false);
        if (tag != null) g.tag = tag;
        // Set last, after parent and tag, so an object made with active false is off from the
        // start. Children made under an inactive parent are hidden with it.
        g.SetActive(active);
        return g;
    }

    public static Button Btn(string name, GameObject parent, Action onClick)
    {
        var b = Obj(name, parent).AddComponent<Button>();
        // A null onClick leaves the button with no listener. This suits callers whose listener
        // needs the Button itself, as the level buttons below do.
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    static void Menu()
    {
        var canvas = Obj("Canvas");
        var menu = Obj("MainMenu");
        var mm = menu.AddComponent<MainMenuController>();
        var mc = menu.AddComponent<ModeController>();
        mm.MainMenuPanal = Obj("MainMenuPanel", canvas);
        Btn("Play", mm.MainMenuPanal, mm.OnPlayButtonPress);
        Btn("MoreApps", mm.MainMenuPanal, mm.OnMoreAppsButtonPress);
        Btn("Feedback", mm.MainMenuPanal, mm.OnFeedbackButtonPress);
        mm.ModeSelection = Obj("LevelPanel", canvas);
        mm.UnLockLevels = new GameObject[10];
        mm.LockLevels = new GameObject[10];
        // Ten level buttons named 1 to 10. LockLevels[i] and UnLockLevels[i] are the Lock and
        // Unlock children of the button named i + 1.
        for (int i = 0; i < 10; i++)
        {
            Button level = Btn((i + 1).ToString(), mm.ModeSelection, null);
            // level is declared inside the loop body, so each lambda captures its own button and
            // passes the one that was clicked.
            level.onClick.AddListener(() => mm.LevelSelectButtonPress(level));
            mm.LockLevels[i] = Obj("Lock" + (i + 1), level.gameObject);
            mm.UnLockLevels[i] = Obj("Unlock" + (i + 1), level.gameObject);
        }
        Btn("Back", mm.ModeSelection, mm.OnBackButtonPress);
        Btn("Players", mm.ModeSelection, () => mc.SelectModeNo(0));
        Btn("Sky", mm.ModeSelection, () => mc.SelectModeNo(1));
        var players = Obj("PlayerPanel", canvas);
        for (int i = 0; i < 4; i++)
        {
            // Copied because every lambda would otherwise share the single loop variable i, which
            // is 4 once the loop ends: Player1 would then call PlayerNo(4) instead of PlayerNo(0).
            int n = i;
            Btn("Player" + (i + 1), players, () => mm.PlayerNo(n));
        }
        Btn("PlayersBack", players, mc.BackToModeSelection);
        var sky = Obj("SkyPanel", canvas);
        Btn("Day", sky, () => mm.EnviornmentNo(0));
        Btn("Night", sky, () => mm.EnviornmentNo(1));
        Btn("Dusk", sky, () => mm.EnviornmentNo(2));
        Btn("SkyBack", sky, mc.BackToModeSelection);
        // The order matters: index 0 is the player panel and 1 the sky panel, matching
        // SelectModeNo(0) on Players and SelectModeNo(1) on Sky.
        mc.Modes = new[] { players, sky };
        // Empty arrays rather than null, so a loop over them runs no times.
        mm.ModeSprits = new GameObject[0];
        mm.unlockPlayers = new Button[0];
        mm.ExitPanal = Obj("ExitPanel", canvas);
        Btn("Yes", mm.ExitPanal, mm.OnExitYesButtonPress);
        Btn("No", mm.ExitPanal, mm.OnExitNoButtonPress);
        mm.Loading = Obj("LoadingPanel", canvas);
    }

    static void Mission()
    {
        var canvas = Obj("Canvas");
        var scene = Obj("AnimScene");
        scene.AddComponent<AudioSource>();
        var a = scene.AddComponent<AnimSceneController>();
        a.missionPanel = Obj("MissionPanel", canvas);
        a.missionText = Add<Text>("MissionText", a.missionPanel);
        a.loadingPanel = Obj("LoadingPanel", canvas, active: false);
        a.daySky = new Material { name = "DaySky" };
        a.nightSky = new Material { name = "NightSky" };
        a.clip = new AudioClip { name = "Type" };
        a.btnPress = new AudioClip { name = "Press" };
        Btn("OK", a.missionPanel, a.OnButtonOK);
        Btn("Back", a.missionPanel, a.Back);
    }

    static void Loading()
    {
        // Tagged MainCamera. PlayerManager, RCCCarChange and GamPlayController all sit on this one
        // object.
        var cam = Obj("Main Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<EVP.VehicleCameraController>();
        var change = cam.AddComponent<RCCCarChange>();
        var pm = cam.AddComponent<PlayerManager>();
        // GamPlayController.Awake reads levelTargets, LevelCompletePanel and LevelFailedPanel, so
        // this method sets all three. levelTargets needs an entry for each LevelNo from 0 to 9.
        var game = cam.AddComponent<GamPlayController>();
        Add<RCCCarCamera>("RCCMainCamera").gameObject.AddComponent<Camera>();
        pm.PlayerCam = Add<Camera>("PlayerCam").gameObject;
        pm.PlayerCam.AddComponent<v3rdPersonCamera>();
        var bikeCam = Add<BikeCamera>("BikeCam").gameObject;

        pm.Car = Obj("Main_Car");
        pm.Car.AddComponent<RCCCarControllerV2>();
        pm.Car.AddComponent<Rigidbody>();
        pm.Car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
        Obj("CarFire", pm.Car, active: false);

        var robot = Obj("Main Player");
        // Four units to the side of the car, which stays at the origin.
        robot.transform.position = new Vector3(4, 0, 0);
        robot.AddComponent<Animator>();
        robot.AddComponent<CharacterController>();
        var motor = robot.AddComponent<Invector.vThirdPersonMotor>();
        // The same 100 that GamPlayController.Awake puts in damage_player and that the health
        // bar's maxValue holds.
        motor.currentHealth = 100;
        var rc = robot.AddComponent<RobotController>();
        rc.firePosition = Obj("FirePosition", robot).transform;
        rc.specialAttack = Engine.Prefab("SpecialAttack");
        rc.specialAttack.AddComponent<specialAttack>().speed = 0.5f;
        rc.specialAttack.AddComponent<BoxCollider>();
        rc.Sparks = Engine.Prefab("Sparks");
        var spawn = Obj("SpawnPoint", robot);
        // Local to the robot: one up and one ahead. With the robot unturned at (4, 0, 0), that is
        // (4, 1, 1) in the world.
        spawn.transform.localPosition = new Vector3(0, 1, 1);
        // The robot is entry 0; the other three start inactive.
        pm.players = new[] { robot, Obj("Player2", active: false), Obj("Player3", active: false), Obj("Player4", active: false) };

        pm.Transformer = Obj("Transformer");
        var clip = new AnimationClip { name = "Take 0011", length = 2.5f };
        // Registered under the clip's own name, so playing "Take 0011" finds it. Its length of 2.5
        // seconds is copied into the animation state.
        pm.Transformer.AddComponent<Animation>().AddClip(clip, clip.name);

        var canvas = Obj("Canvas");
        game.GamePlay = Obj("GamePlay", canvas);
        var ui = game.GamePlay;
        var health = Add<Slider>("HealthBar", ui);
        health.maxValue = 100;
        pm.healthbar = health.gameObject;
        pm.hand = Obj("Hand", ui);
        pm.transformBtn = Btn("Transform", ui, pm.RobotTransformation).gameObject;
        change.carControls = new[] { Obj("CarControls", ui) };
        var joysticks = Obj("Joysticks", ui);
        pm.easyJoystick = pm.easyJoystick1 = Add<EasyJoystick>("Joystick", joysticks);
        var joystick2 = Add<EasyJoystick>("Joystick2", joysticks);
        Obj("HeliUpDown", joysticks);

        pm.RobotControl = Obj("RobotControl", ui);
        var attacks = Obj("Attacks", pm.RobotControl);
        string[] attackNames = { "Kick", "Punch", "JumpAttack", "SpecialAttack" };
        for (int i = 0; i < 4; i++)
        {
            int n = i;
            // n is copied for the same reason as in the menu: Kick passes 0, Punch 1, JumpAttack 2
            // and SpecialAttack 3.
            Btn(attackNames[i], attacks, () => pm.RobotKick(n));
        }
        var bfh = Add<BuutonFunctionHandler>("VehicleButtons", pm.RobotControl);
        bfh.player = robot;
        bfh.car = pm.Car;
        bfh.Transformer = pm.Transformer;
        bfh.Transformation = pm.transformBtn;
        bfh.BikeCam = bikeCam;
        bfh.easy_JoyStick = pm.easyJoystick;
        bfh.easy_JoyStick2 = joystick2;
        bfh.rccCarChange = change;
        pm.carSittingButton = Btn("Car_select", ui, bfh.CarSelectButton).gameObject;
        Btn("Heli_select", ui, bfh.HeliCopterSelected);
        Btn("Bike_select", ui, bfh.BikeSelected);
        bfh.HeliLeaveButton = Btn("HeliLeave", ui, bfh.PlayerSelect).gameObject;
        bfh.BikeLeaveButton = Btn("BikeLeave", ui, bfh.PlayerSelect).gameObject;
        change.carSittingButton = Btn("CarSitting", ui, bfh.PlayerSelect).gameObject;

        var fire = Add<FireBullets>("FireBullets");
        fire.spawnPoint = spawn;
        fire.playerBullet = Engine.Prefab("Bullet");
        var bullet = fire.playerBullet.AddComponent<MoveBullet>();
        bullet.spark = Engine.Prefab("Spark");
        bullet.explosion = Engine.Prefab("Explosion");
        fire.playerBullet.AddComponent<SphereCollider>().radius = 0.1f;
        fire.playerBullet.AddComponent<Rigidbody>().useGravity = false;
        Btn("Fire", ui, fire.OnFireButtonDown);

        var map = Obj("Minimap", ui);
        var mini = map.AddComponent<MiniMapController>();
        map.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
        map.AddComponent<Image>();
        mini.innerMap = map.AddComponent<InnerMap>();
        mini.mapRange = 200;
        var markers = Obj("Markers", map);
        markers.AddComponent<RectTransform>();
        // Each MapMarker puts its icon under this group's MarkerGroupRect when it first asks for
        // one.
        mini.markerGroup = markers.AddComponent<MarkerGroup>();
        var arrow = Obj("Arrow", map);
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<Image>();
        mini.mapArrow = arrow.AddComponent<MapArrow>();

        game.LevelCompletePanel = Obj("LevelComplete", canvas);
        Btn("CompleteMenu", game.LevelCompletePanel, game.BackToMenu);
        game.LevelFailedPanel = Obj("LevelFailed", canvas);
        Btn("FailedMenu", game.LevelFailedPanel, game.BackToMenu);

        // One enemy group for each level; the briefings of levels 4 and 6 ask for 6 and 4.
        game.levelTargets = new[] { 2, 2, 2, 6, 2, 4, 2, 2, 2, 2 };
        var objects = Add<ObjectController>("ObjectController");
        objects.objToActivate = new GameObject[0];
        objects.objToDeactivate = new GameObject[0];
        objects.EnemiesGroup = Obj("Enemies");
        // Ten groups, Level1 to Level10, one for each LevelNo, each holding levelTargets[level]
        // enemies.
        for (int level = 0; level < 10; level++)
        {
            var group = Obj("Level" + (level + 1), objects.EnemiesGroup);
            // Enemy i stands at (10i - 5, 0, 40 + 10i). With two enemies, that is (-5, 0, 40) and
            // (5, 0, 50); level 4's six reach (45, 0, 90). The group sits at the origin, so these
            // positions are also local.
            for (int i = 0; i < game.levelTargets[level]; i++) Enemy("Enemy" + (i + 1), group, new Vector3(10 * i - 5, 0, 40 + 10 * i));
        }
    }

    public static EnemyHealthController Enemy(string name, GameObject parent, Vector3 position)
    {
        // Tagged Enemy. The position is set after parenting, as a world position.
        var e = Obj(name, parent, "Enemy");
        e.transform.position = position;
        e.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        e.AddComponent<Animator>();
        e.AddComponent<MapMarker>();
        var h = e.AddComponent<EnemyHealthController>();
        h.fire = new GameObject[0];
        // The health Image sits on a HealthBar child of the enemy.
        h.health = Add<Image>("Health", Obj("HealthBar", e));
        return h;
    }
}
