using System.Linq;
using Invector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;
using static Scenes;

public class Jobs15To29Tests : GameTest
{
    /// <summary>
    /// Sets the world position and returns the same object, so the call can wrap an Obj call inside
    /// a larger expression.
    /// </summary>
    static GameObject At(GameObject g, float x, float y, float z) { g.transform.position = new Vector3(x, y, z); return g; }
    /// <summary>
    /// Hit names the objects it collides by name, so each fixture that takes part in a collision
    /// gets a BoxCollider here, made a trigger when trigger is true.
    /// </summary>
    static GameObject ColliderObj(string n, bool trigger = false, string tag = null, GameObject p = null) { var g = Obj(n, p, tag); g.AddComponent<BoxCollider>().isTrigger = trigger; return g; }
    static void AddClips(GameObject g, params string[] clips)
    {
        // Reuses the object's Animation if it has one, so several calls on one object add all
        // their clips to the same component; each clip is one second long and is registered under
        // its own name.
        foreach (var c in clips) (g.GetComponent<Animation>() ?? g.AddComponent<Animation>()).AddClip(new AnimationClip { name = c, length = 1 }, c);
    }
    /// <summary>
    /// Matches whole names only, so clones are counted under names such as "Shot(Clone)".
    /// </summary>
    static int Count(string n) => Engine.SceneObjects.Count(g => g.name == n);
    /// <summary>
    /// A missing or destroyed object makes Get give null, so ?. yields null and the comparison with
    /// true gives false: an object that is gone counts as off.
    /// </summary>
    static bool On(string n) => Get(n)?.activeInHierarchy == true;
    static bool Playing(GameObject g, string s) => g.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(s);
    /// <summary>
    /// Passes when the two vectors lie within 0.05 of each other; the message shows both when they
    /// don't.
    /// </summary>
    static void Near(Vector3 e, Vector3 a) => True(Vector3.Distance(e, a) < 0.05f, "expected " + e + ", got " + a);
    static void Run(float s) => Engine.Run(s);
    static void Step() => Host.Step();
    static void Hit(string a, string b) => Host.Hit(a, b);
    static bool Success => GlobalGameHandler.LevelSuccessFlag;
    static bool Over => GlobalGameHandler.LevelOverFlag;
    /// <summary>
    /// Tests that start here expect Main Player, GamePlay, Hand, PlayerCam and Main Camera in the
    /// scene after the T key and six seconds of play.
    /// </summary>
    static void Robot() { Play(0); Host.Key(KeyCode.T); Run(6); }
    static void Cop()
    {
        // The kick is a plain collider tagged PlayerKick; Hit("Kick", ...) stands in for the
        // player's kick landing.
        ColliderObj("Kick", false, "PlayerKick");
        // The cop is an enemy two units ahead of the origin, with the Rigidbody whose isKinematic
        // flag the tests read.
        var c = Scenes.Enemy("Cop", null, new Vector3(0, 0, 2)).gameObject;
        c.AddComponent<Rigidbody>(); c.AddComponent<HitPoliceByPlayer>();
    }
    static BreakDoor Door(string tag)
    {
        var door = ColliderObj("Door", false, tag);
        // Starts kinematic so the tests can see the kick switch it off; with pushForce 10 along +z
        // they expect a velocity of (0, 0, 10).
        door.AddComponent<Rigidbody>().isKinematic = true;
        var d = door.AddComponent<BreakDoor>();
        d.pushForce = 10; d.directionOfForce = new Vector3(0, 0, 1); d.civillian = Obj("Civilian");
        d.civillian.AddComponent<Animator>(); d.civillian.AddComponent<NavMeshAgent>();
        // The civilian's run script starts disabled and its exit is 20 units along -x, so an
        // enabled script after a kick shows the door sent the civilian running.
        var run = d.civillian.AddComponent<CivilianRunToDestination>();
        run.enabled = false; run.civilliaDestination = At(Obj("Exit"), -20, 0, 0).transform;
        return d;
    }

    /// <summary>
    /// Level 0 play scene: a health bar fill of 0.4 for a healthValue of 40 means the bar shows
    /// healthValue / 100. Two frames at or below zero (0, then -50) still leave the target count at
    /// 1, so the death is counted once; the marker and its icon compare equal to null once
    /// destroyed, and 2.1 seconds later the bar's parent is hidden without a win.
    /// </summary>
    [Fact]
    public void J15_DeadEnemyCountedOnceMarkerGone()
    {
        Play(0);
        var e = Get<EnemyHealthController>("Enemy1");
        var icon = e.GetComponent<MapMarker>().Icon.gameObject;
        e.healthValue = 40; Step(); Equal(0.4f, e.health.fillAmount, 3);
        e.healthValue = 0; Step(); e.healthValue = -50; Step();
        True(e.tag == "Dead" && GlobalGameHandler.LevelTargetCount == 1);
        True(e.GetComponent<MapMarker>() == null && icon == null);
        Run(2.1f); False(e.health.transform.parent.gameObject.activeSelf || Success);
    }

    /// <summary>
    /// The target count is set after loading so both deaths matter. The first death alone gives no
    /// win after 8 seconds. After the second, which brings the count to 0, there is still no win at
    /// 6.9 seconds but there is one at 7.1 seconds: the win comes 7 seconds after the last death.
    /// </summary>
    [Fact]
    public void J15_LastDeathWins7sLater()
    {
        EnemyHealthController a = null, b = null;
        Load(() => { a = Scenes.Enemy("A", null, new Vector3(0, 0, 0)); b = Scenes.Enemy("B", null, new Vector3(5, 0, 0)); });
        GlobalGameHandler.LevelTargetCount = 2;
        a.healthValue = 0; Run(8); False(Success);
        b.healthValue = 0; Run(6.9f); False(Success);
        Run(0.2f); True(Success && GlobalGameHandler.LevelTargetCount == 0);
    }

    /// <summary>
    /// The enemy helicopter targets the flown helicopter MyHeli once it is set as the car. The
    /// first shot appears between 1.1 and 1.3 seconds, and a shot landing takes 2 health, 100 to
    /// 98, with the HUD slider following. On death, rotation and gravity start and two of the three
    /// fires light; the third lights by 5 seconds later, and 8 seconds after that the fires are out
    /// and rotation stopped. The shot count stays at one throughout.
    /// </summary>
    [Fact]
    public void J15_J17_HeliShootsFlownHeliThenFallsAndBurns()
    {
        EnemyHealthController h = null; GameObject[] fire = null; vThirdPersonMotor me = null;
        Load(() =>
        {
            var flown = ColliderObj("MyHeli", false, "HeliCopter");
            (me = (PlayerManager.Target = Obj("Main Player")).AddComponent<vThirdPersonMotor>()).currentHealth = 100;
            me.hud = Obj("Hud").AddComponent<vHUDController>();
            (me.hud.healthSlider = Obj("Life").AddComponent<Slider>()).maxValue = 100;
            h = Scenes.Enemy("Heli", null, new Vector3(0, 0, 30));
            h.IsHeli = true;
            h.fire = fire = new[] { Obj("F0", h.gameObject), Obj("F1", h.gameObject), Obj("F2", h.gameObject) };
            h.gameObject.AddComponent<RotationObject>().enabled = false;
            h.gameObject.AddComponent<Rigidbody>().useGravity = false;
            var c = h.gameObject.AddComponent<HeliCopterController>();
            c.player = flown.transform; c.BulletPos = new[] { Obj("Gun", h.gameObject) };
            (c.EnemyBulletDefault = Engine.Prefab("Shot")).AddComponent<MoveBulletEnemy>().spark = Engine.Prefab("Spark");
            c.EnemyBulletDefault.AddComponent<SphereCollider>();
        });
        BuutonFunctionHandler.CarObject = Get("MyHeli");
        Run(1.1f); Equal(0, Count("Shot(Clone)"));
        Run(0.2f); Equal(1, Count("Shot(Clone)"));
        Hit("Shot(Clone)", "MyHeli"); True(me.currentHealth == 98 && me.hud.healthSlider.value == 98);
        Run(2); Equal(1, Count("Shot(Clone)"));
        h.healthValue = 0; Step(); True(h.GetComponent<RotationObject>().enabled && h.GetComponent<Rigidbody>().useGravity);
        True(fire[0].activeSelf && fire[1].activeSelf && !fire[2].activeSelf);
        Run(2.5f); Equal(1, Count("Shot(Clone)"));
        Run(2.5f); True(fire[2].activeSelf && h.GetComponent<RotationObject>().enabled);
        Run(8); False(fire[0].activeSelf || fire[1].activeSelf || h.GetComponent<RotationObject>().enabled);
    }

    /// <summary>
    /// A kick takes 35 health from the cop, 100 to 65, plays the big_hit_to_head state and makes
    /// its Rigidbody kinematic. The door loses its arrow and collider, turns dynamic with velocity
    /// pushForce times direction, (0, 0, 10), and the civilian's run script is enabled with the Run
    /// state playing.
    /// </summary>
    [Fact]
    public void J16_KicksHurtCopAndBreakDoor()
    {
        Load(() => { Cop(); Door(null).arrow = Obj("Arrow"); });
        Hit("Kick", "Cop"); Hit("Kick", "Door");
        GameObject cop = Get("Cop"), door = Get("Door");
        Equal(65, cop.GetComponent<EnemyHealthController>().healthValue);
        True(Playing(cop, "big_hit_to_head") && cop.GetComponent<Rigidbody>().isKinematic);
        False(On("Arrow") || door.GetComponent<BoxCollider>().enabled || door.GetComponent<Rigidbody>().isKinematic);
        Near(new Vector3(0, 0, 10), door.GetComponent<Rigidbody>().velocity);
        True(Get<CivilianRunToDestination>("Civilian").enabled && Playing(Get("Civilian"), "Run"));
    }

    /// <summary>
    /// On level 2 a kick takes 25 health. The second kick at once and a third at 1.8 seconds leave
    /// the cop at 75, so hits are ignored for at least 1.8 seconds; by 2.0 seconds the Rigidbody is
    /// dynamic again and a kick takes it to 50. A door tagged Main Door kicked twice still moves at
    /// (0, 0, 10) and never sends the civilian running.
    /// </summary>
    [Fact]
    public void J16_KickGuard2sLevelDamageMainDoorOnce()
    {
        GlobalGameHandler.LevelNo = 2;
        Load(() => { Cop(); Door("Main Door"); });
        var h = Get<EnemyHealthController>("Cop");
        Hit("Kick", "Cop"); Hit("Kick", "Cop");
        Run(1.8f); Hit("Kick", "Cop");
        Equal(75, h.healthValue);
        Run(0.2f); False(h.GetComponent<Rigidbody>().isKinematic);
        Hit("Kick", "Cop"); Equal(50, h.healthValue);
        Hit("Kick", "Door"); Hit("Kick", "Door");
        Near(new Vector3(0, 0, 10), Get<Rigidbody>("Door").velocity);
        False(Get<CivilianRunToDestination>("Civilian").enabled);
    }

    /// <summary>
    /// Loose weapons show their map markers. Once parented under Hand, the axe deals 25 and the
    /// sword 35, and the held sword's marker is off until it is unparented. Each shieldCollider
    /// message makes the box a trigger (Down) or not (Up), with the collider off or back on 0.2
    /// seconds later. With Grip moved out from under Hand, Down leaves the box solid and enabled.
    /// </summary>
    [Fact]
    public void J16_AxeSwordDamageAndMarkerShieldDownUp()
    {
        BoxCollider box = null;
        Load(() =>
        {
            var hand = Obj("Hand", Obj("Main Player"));
            foreach (var n in new[] { "Axe", "Sword" })
            {
                var item = Obj(n + "Item");
                item.AddComponent<MapMarker>().enabled = false;
                var w = Obj(n, item);
                w.AddComponent<vMeleeWeapon>();
                if (n == "Axe") w.AddComponent<DamageAxe>(); else w.AddComponent<SwordDamage>();
            }
            box = Obj("Shield", Obj("Grip", hand)).AddComponent<BoxCollider>();
            Obj("Down").AddComponent<ShieldDown>().shield = Obj("Up").AddComponent<shieldUp>().shield = box.gameObject;
        });
        True(Get<MapMarker>("AxeItem").enabled && Get<MapMarker>("SwordItem").enabled);
        var hand = Get("Hand").transform;
        Get("AxeItem").transform.SetParent(hand); Get("SwordItem").transform.SetParent(hand); Step();
        True(Get<vMeleeWeapon>("Axe").damage.value == 25 && Get<vMeleeWeapon>("Sword").damage.value == 35);
        False(Get<MapMarker>("SwordItem").enabled);
        Get("SwordItem").transform.SetParent(null); Step();
        True(Get<MapMarker>("SwordItem").enabled);
        Get("Down").SendMessage("shieldCollider"); True(box.isTrigger && box.enabled);
        Run(0.2f); False(box.enabled);
        Get("Up").SendMessage("shieldCollider"); False(box.isTrigger);
        Run(0.2f); True(box.enabled);
        Get("Grip").transform.SetParent(null);
        Get("Down").SendMessage("shieldCollider"); Run(0.2f); True(!box.isTrigger && box.enabled);
    }

    /// <summary>
    /// The player starts 30 units from the turret, and 2 seconds pass with no shot. One frame at 10
    /// units alerts the turret, and after moving back to 30 units the detect distance is 60, the
    /// isShooting flag is set and one shot has appeared by 1.3 seconds. A shot hitting the player
    /// takes 2 health and plays hitreaction, replacing the shot with one spark, and another shot
    /// follows within a second.
    /// </summary>
    [Fact]
    public void J17_TurretAlertedShootsTo36BulletHurts()
    {
        v_AIMotor ai = null; vThirdPersonMotor me = null;
        Load(() =>
        {
            var p = Obj("Main Player");
            p.AddComponent<CharacterController>(); p.AddComponent<Animator>();
            (me = p.AddComponent<vThirdPersonMotor>()).currentHealth = 100;
            var t = At(Obj("Turret"), 0, 0, 30);
            t.AddComponent<Animator>(); Obj("Sensor", t).AddComponent<v_AISphereSensor>();
            (ai = t.AddComponent<v_AIMotor>()).currentHealth = 100;
            var r = t.AddComponent<RotateTurret1>();
            r.Enemy = r.aiMotor = ai; r.mainplayer = p; r.BulletPos = new[] { Obj("Muzzle", t) };
            (r.EnemyBulletDefault = Engine.Prefab("Shot")).AddComponent<MoveBulletEnemy>().spark = Engine.Prefab("Spark");
            r.EnemyBulletDefault.AddComponent<SphereCollider>();
        });
        var p = Get("Main Player").transform;
        bool Shooting() => Get<Animator>("Turret").GetBool("isShooting");
        Run(2); True(Count("Shot(Clone)") == 0 && !Shooting());
        p.position = new Vector3(0, 0, 10); Step();
        p.position = new Vector3(0, 0, 0); Run(1.3f); True(ai.maxDetectDistance == 60 && Shooting() && Count("Shot(Clone)") == 1);
        Contains(p, Get<v_AISphereSensor>("Sensor").targetsInArea);
        Hit("Shot(Clone)", "Main Player"); True(me.currentHealth == 98 && Playing(p.gameObject, "hitreaction"));
        True(Count("Shot(Clone)") == 0 && Count("Spark(Clone)") == 1);
        Run(1); Equal(1, Count("Shot(Clone)"));
        // At z -10 the shooting stops within one frame, and with the player's health at 0 it does
        // not restart, the shot count staying at one over 1.5 seconds.
        p.position = new Vector3(0, 0, -10); Step(); False(Shooting());
        p.position = new Vector3(0, 0, 0); me.currentHealth = 0; Run(1.5f);
        True(!Shooting() && Count("Shot(Clone)") == 1);
    }

    /// <summary>
    /// Two shots and two punches at one instant take 2 points, 100 to 98, with a single Sparks
    /// clone: each source counts once. After 0.6 seconds a shot and a punch together take only one
    /// point, and 1.5 seconds later a punch takes another. A wall hit leaves the damage image off,
    /// and a hit from an object tagged bullet shows it in flashColour red.
    /// </summary>
    [Fact]
    public void J17_HitCooldownsAndFlash()
    {
        vHUDController hud = null;
        Load(() =>
        {
            var p = Obj("Main Player", null, "Player");
            p.AddComponent<CharacterController>(); p.AddComponent<Animator>();
            p.AddComponent<RobotController>().Sparks = Engine.Prefab("Sparks");
            hud = p.AddComponent<HitEffects>().hud = p.AddComponent<vHUDController>();
            hud.damageImage = Obj("Flash").AddComponent<Image>(); hud.damageImage.enabled = false;
            hud.flashColour = new Color(1, 0, 0);
            ColliderObj("Fist", true).AddComponent<EnemyDemageToPlayer>();
            ColliderObj("Wall"); ColliderObj("Bullet", false, "bullet");
        });
        GlobalGameHandler.damage_player = 100;
        var p = Get("Main Player");
        void Shot() => p.SendMessage("OnControllerColliderHit", new ControllerColliderHit(Get<Collider>("Bullet"), Vector3.zero));
        void Punch() => Hit("Fist", "Main Player");
        Shot(); Shot(); Punch(); Punch();
        True(GlobalGameHandler.damage_player == 98 && Count("Sparks(Clone)") == 1 && Playing(p, "big_hit_to_head"));
        Run(0.6f); Shot(); Punch(); Equal(97, GlobalGameHandler.damage_player);
        Run(1.5f); Punch(); Equal(96, GlobalGameHandler.damage_player);
        Hit("Wall", "Main Player"); False(hud.damageImage.enabled);
        Hit("Bullet", "Main Player");
        True(hud.damageImage.enabled && hud.damageImage.color.r == 1 && hud.damageImage.color.g == 0);
    }

    /// <summary>
    /// The zombie starts 20 units along +z and the hunter 20 along +x from the target at the
    /// origin. After 3.5 seconds the hunter's x lies between 7 and 9 and the zombie is not punching
    /// yet; 2 seconds later it punches, and both face the origin, the hunter along -x and the
    /// zombie along -z.
    /// </summary>
    [Fact]
    public void J17_ChaseAndPunchInReach()
    {
        Load(() =>
        {
            PlayerManager.Target = Obj("Main Player");
            var z = At(Obj("Zombie"), 0, 0, 20);
            z.AddComponent<NavMeshAgent>(); z.AddComponent<Animator>(); z.AddComponent<ZombieController>();
            var f = At(Obj("Hunter"), 20, 0, 0);
            f.AddComponent<NavMeshAgent>(); f.AddComponent<FindPlayer>();
        });
        Run(3.5f); False(Playing(Get("Zombie"), "Punch"));
        InRange(Get("Hunter").transform.position.x, 7, 9);
        Run(2); True(Playing(Get("Zombie"), "Punch"));
        Near(new Vector3(-1, 0, 0), Get("Hunter").transform.forward);
        Near(new Vector3(0, 0, -1), Get("Zombie").transform.forward);
    }

    /// <summary>
    /// The police object is built inactive 60 units away, then activated after its components are
    /// set. A siren hit before the chase does no damage, the police marker appears between 3.9 and
    /// 4.2 seconds, and by 15.2 seconds the agent is on, the siren audio playing, the car has moved
    /// in from 60 and its destination equals beforeDistanceStop. A siren hit after that costs 10
    /// points, 100 to 90, without Busted.
    /// </summary>
    [Fact]
    public void J18_PoliceMarkAt4sChaseAt15sDamageOnlyThen()
    {
        Play(0);
        var police = At(Obj("Police", null, null, false), 0, 0, 60);
        police.AddComponent<NavMeshAgent>().enabled = false; police.AddComponent<MapMarker>().enabled = false;
        police.AddComponent<AudioSource>(); police.AddComponent<Rigidbody>();
        var k = police.AddComponent<KillingPlayerByPolice>();
        k.mainPlayer = Get("Main Player").transform; k.beforeDistanceStop = new Vector3(0, 0, 5);
        var d = ColliderObj("Siren", true, "Police", police).AddComponent<playerDetection>();
        d.bustedText = Obj("Busted", null, null, false); d.playerHealthBar = Get("HealthBar");
        d.rccCarChange = Get<RCCCarChange>("Main Camera");
        police.SetActive(true);
        Run(3.9f); False(On("Police marker"));
        Hit("Siren", "Main_Car"); Equal(100, GlobalGameHandler.damage_player);
        Run(0.3f); True(On("Police marker"));
        Run(11);
        var agent = police.GetComponent<NavMeshAgent>();
        True(agent.enabled && police.GetComponent<AudioSource>().isPlaying && police.transform.position.z < 59.5f);
        Near(new Vector3(0, 0, 5), agent.destination);
        Hit("Siren", "Main_Car"); True(GlobalGameHandler.damage_player == 90 && !On("Busted"));
    }

    /// <summary>
    /// The cop patrols from From at the origin toward To at z 7; z between 3.2 and 3.8 after 3
    /// seconds and between 1.4 and 2.1 after 4.5 shows it heading back toward From. With 20 health
    /// each siren hit takes 10: the first leaves 10 and only makes the cop kinematic, the second
    /// reaches 0, shows Busted and hides the health bar and the pedal controls.
    /// </summary>
    [Fact]
    public void J18_BustedAtZeroPatrolTurns()
    {
        Load(() =>
        {
            ColliderObj("Main Player");
            var cop = Obj("Cop");
            cop.AddComponent<NavMeshAgent>(); cop.AddComponent<Rigidbody>();
            var p = cop.AddComponent<PoliceAgent>();
            p.initialPoint = Obj("From").transform; p.destination = At(Obj("To"), 0, 0, 7).transform;
            var d = ColliderObj("Siren", true, "Police", cop).AddComponent<playerDetection>();
            d.bustedText = Obj("Busted", null, null, false); d.playerHealthBar = Obj("Bar");
            (d.rccCarChange = Obj("Cam").AddComponent<RCCCarChange>()).carControls = new[] { Obj("Pedals") };
        });
        var z = Get("Cop").transform;
        Run(3); InRange(z.position.z, 3.2f, 3.8f);
        Run(1.5f); InRange(z.position.z, 1.4f, 2.1f);
        GlobalGameHandler.damage_player = 20;
        Hit("Siren", "Main Player"); Equal(10, GlobalGameHandler.damage_player);
        True(!On("Busted") && Get<Rigidbody>("Cop").isKinematic);
        Hit("Siren", "Main Player"); True(On("Busted") && !On("Bar") && !On("Pedals"));
    }

    /// <summary>
    /// The pistol starts inactive and the rifle active, yet after one frame the pistol is selected
    /// and shown, with Switch and the bullet text hidden. The pickup ignores Enemy; after Main
    /// Player enters, clicking PickUp gives 3 bullets, shows "Bullets 3", removes the pickup and
    /// shows Switch. Switching shows the rifle, "3", the Rifle animator bool and Shoot; Shoot hides
    /// once the rifle leaves the bot, and switching again returns the pistol.
    /// </summary>
    [Fact]
    public void J19_PistolForcedAtNoBulletsPickAndSwitch()
    {
        Robot();
        GameObject ui = Get("GamePlay"), bot = Get("Main Player");
        var gs = bot.AddComponent<GunSwitch>();
        gs.guns = new[] { Obj("Pistol", bot, null, false), Obj("Rifle", bot) };
        gs.bulletNumberText = Obj("Bullets", ui).AddComponent<Text>();
        (gs.guns[1]).AddComponent<gunPick>().shootButton = Obj("Shoot", ui, null, false);
        var pg = ColliderObj("GunPickup", true).AddComponent<PickingGun>();
        (pg.gunPickUpButton = Scenes.Btn("PickUp", ui, pg.GunPicking).gameObject).SetActive(false);
        pg.gunSwitchButton = Scenes.Btn("Switch", ui, gs.SelectGun).gameObject;
        ColliderObj("Enemy");
        Step(); True(GlobalGameHandler.pistolSelected && On("Pistol") && !On("Rifle") && !On("Switch") && !On("Bullets"));
        Hit("GunPickup", "Enemy"); False(On("PickUp"));
        Hit("GunPickup", "Main Player");
        Host.Click("PickUp"); True(GlobalGameHandler.bulletCount == 3 && gs.bulletNumberText.text == "Bullets 3");
        True(!On("PickUp") && On("Switch") && Get("GunPickup") == null);
        Host.Click("Switch");
        True(!GlobalGameHandler.pistolSelected && On("Rifle") && !On("Pistol") && On("Bullets") && gs.bulletNumberText.text == "3");
        True(bot.GetComponent<Animator>().GetBool("Rifle") && Playing(bot, "Rifle Idle"));
        True(On("Shoot") && GlobalGameHandler.gunpicked);
        gs.guns[1].transform.SetParent(null); Step();
        False(On("Shoot"));
        Host.Click("Switch"); True(GlobalGameHandler.pistolSelected && On("Pistol") && !On("Rifle") && !On("Bullets"));
        False(bot.GetComponent<Animator>().GetBool("Rifle"));
    }

    /// <summary>
    /// A parking spot at z with a trigger, a renderer, a marker and a Stop child 3 units along x.
    /// Passing null for next gives no BikeDetection, while passing nothing at all gives an empty
    /// array, which is not null, so the last spot in a chain still gets one with no next spots.
    /// </summary>
    static GameObject Spot(string n, float z, params GameObject[] next)
    {
        var s = At(Obj(n), 0, 0, z);
        s.AddComponent<SphereCollider>().isTrigger = true; s.AddComponent<MeshRenderer>(); s.AddComponent<MapMarker>();
        Obj("Stop", s).transform.localPosition = new Vector3(3, 0, 0);
        if (next != null) s.AddComponent<BikeDetection>().nextParking = next;
        return s;
    }

    /// <summary>
    /// A delivery spot with no BikeDetection. Hitting it with the car wins, moves the car to the
    /// Stop child at (3, 0, 10) and turns the spot's renderer, trigger and marker off;
    /// LevelComplete shows one frame later.
    /// </summary>
    [Fact]
    public void J20_PizzaDeliveredWins()
    {
        Play(0);
        var pizza = Spot("Pizza", 10, null);
        pizza.AddComponent<PizzaReceiver>();
        Step(); True(On("Pizza marker"));
        Hit("Pizza", "Main_Car"); True(Success);
        Near(new Vector3(3, 0, 10), Get("Main_Car").transform.position);
        False(pizza.GetComponent<MeshRenderer>().enabled || pizza.GetComponent<SphereCollider>().enabled || On("Pizza marker"));
        Step(); True(On("LevelComplete"));
    }

    /// <summary>
    /// Spots P2 and P3 start hidden behind P1. Parking the Bike at P1 shows P2 only, switches P1's
    /// trigger and marker off and moves the Bike to P1's stop, (3, 0, 10). Parking the Moto at P2
    /// shows P3 and also activates the Transformer and makes it the target. The finish trigger
    /// ignores Enemy1 and wins for the Moto, which is tagged Player.
    /// </summary>
    [Fact]
    public void J20_ParkingInTurnMotoToRobotFinishForPlayers()
    {
        Play(0);
        Spot("P1", 10, Spot("P2", 20, Spot("P3", 30)));
        ColliderObj("Bike", false, "Player"); ColliderObj("Moto", false, "Player");
        ColliderObj("Finish", true).AddComponent<LevelComplete>();
        Step(); False(On("P2") || On("P3"));
        Hit("P1", "Bike");
        True(On("P2") && !On("P3") && !Get<SphereCollider>("P1").enabled && !Get<MapMarker>("P1").enabled);
        Near(new Vector3(3, 0, 10), Get("Bike").transform.position);
        False(On("Transformer"));
        Hit("P2", "Moto");
        True(On("P3") && On("Transformer") && GlobalGameHandler.isTransform && PlayerManager.Target.name == "Transformer");
        Hit("Finish", "Enemy1"); False(Success);
        Hit("Finish", "Moto"); True(Success);
    }

    static void Race()
    {
        Play(1);
        // Built inactive and activated only once its waypoints, finish and racers exist.
        var race = Obj("Race", null, null, false);
        race.AddComponent<Level2controller>();
        var pts = Obj("Points", race);
        // Thirteen waypoints with empty fireworks lists; only the finish has fireworks.
        for (int i = 0; i < 13; i++) ColliderObj("WP" + i, true, "WayPoint", pts).AddComponent<OnTriggerController>().fireworks = new GameObject[0];
        ColliderObj("Finish", true, null, race).AddComponent<OnTriggerController>().fireworks = new[] { Obj("Fireworks") };
        AddClips(ColliderObj("Dog", false, "Player"), "idle");
        var rival = ColliderObj("Rival", false, "RacingCar");
        rival.AddComponent<hoMove>(); rival.AddComponent<RaceController>(); AddClips(rival, "idle2");
        race.SetActive(true);
        Step();
    }

    [Fact]
    public void J21_After13WaypointsFireworksAndWin()
    {
        // All 13 waypoints and then the finish show the fireworks, hide GamePlay and play the
        // dog's idle clip; the win follows between 4.9 and 5.1 seconds later.
        Race();
        False(On("Fireworks"));
        for (int i = 0; i < 13; i++) Hit("WP" + i, "Dog");
        Hit("Finish", "Dog"); True(On("Fireworks") && !On("GamePlay") && Get<Animation>("Dog").IsPlaying("idle"));
        Run(4.9f); False(Success);
        Run(0.2f); True(Success);
    }

    /// <summary>
    /// WayCount is set to 20 before the race starts, yet twelve waypoints leave it at 12, so the
    /// starting value is not carried into the count. With 12 the finish does nothing for the dog.
    /// The rival finishing first stops it (speed 0, controller off, idle2) and the level fails
    /// between 1.9 and 2.1 seconds later, LevelFailed showing one frame after that.
    /// </summary>
    [Fact]
    public void J21_RivalFirstLoses12WaypointsNotEnough()
    {
        Level2controller.WayCount = 20;
        Race();
        for (int i = 0; i < 12; i++) Hit("WP" + i, "Dog");
        Equal(12, Level2controller.WayCount);
        Hit("Finish", "Dog"); False(On("Fireworks"));
        Hit("Finish", "Rival");
        True(Get<hoMove>("Rival").speed == 0 && !Get<RaceController>("Rival").enabled && Get<Animation>("Rival").IsPlaying("idle2"));
        Run(1.9f); False(Over);
        Run(0.2f); True(Over && !Success);
        Step(); True(On("LevelFailed"));
    }

    /// <summary>
    /// Before the kick the civilian's hoMove is moving while its position stays at z 0. The kick
    /// stops hoMove and plays Run; a second later the civilian is between 3 and 4 along z toward
    /// Safe at z 10, and by 3 seconds it is gone from the scene.
    /// </summary>
    [Fact]
    public void J22_KickedCivilianRunsOffRemoved()
    {
        Load(() =>
        {
            ColliderObj("Kick", false, "PlayerKick");
            var c = ColliderObj("Civilian", true);
            c.AddComponent<hoMove>(); c.AddComponent<Animator>(); c.AddComponent<NavMeshAgent>().enabled = false;
            var r = c.AddComponent<RunOnHitByPlayer>();
            r.enabled = false; r.civillianDestination = At(Obj("Safe"), 0, 0, 10);
        });
        Run(1); True(Get<hoMove>("Civilian").moving && Get("Civilian").transform.position.z == 0);
        Hit("Kick", "Civilian"); True(!Get<hoMove>("Civilian").moving && Playing(Get("Civilian"), "Run"));
        Run(1); InRange(Get("Civilian").transform.position.z, 3, 4);
        Run(2); Null(Get("Civilian"));
    }

    /// <summary>
    /// Civilian A starts 10 units from its exit at the origin and plays Run at once; it is still
    /// there at 1.8 seconds and removed by 2.1. LevelNo is set to 3 only after loading, and then B,
    /// starting 100 away, ends within 1 unit of its exit after 30 seconds and is still found, so it
    /// is not removed.
    /// </summary>
    [Fact]
    public void J22_CivilianRemovedNearExitNotOnLevel3()
    {
        Load(() =>
        {
            foreach (var (n, x) in new[] { ("A", 10f), ("B", 100f) })
            {
                var c = At(Obj(n), x, 0, 0);
                c.AddComponent<Animator>(); c.AddComponent<NavMeshAgent>();
                c.AddComponent<CivilianRunToDestination>().civilliaDestination = Obj("Exit" + n).transform;
            }
        });
        True(Playing(Get("A"), "Run"));
        Run(1.8f); NotNull(Get("A"));
        Run(0.3f); Null(Get("A"));
        GlobalGameHandler.LevelNo = 3;
        Run(30); True(Get("B").transform.position.x < 1);
    }

    /// <summary>
    /// Builds the star game at a given LevelNo: a star prefab, a star spawner under Sky at local x
    /// 500 and twenty scene stars S0 to S19 tagged Star for Take to feed in.
    /// </summary>
    static CollisionControl StarGame(int level)
    {
        GlobalGameHandler.LevelNo = level;
        CollisionControl cc = null;
        Load(() =>
        {
            var star = Engine.Prefab("Star");
            star.tag = "Star"; star.AddComponent<Collider2D>();
            cc = Obj("Cat").AddComponent<CollisionControl>();
            cc.prefeb = star; cc.prefebStone = Engine.Prefab("Stone"); cc.prefebStoneSmall = Engine.Prefab("Stone 1");
            cc.pos1 = Obj("Sky"); cc.posObject = Obj("Spawn");
            cc.posObject.transform.localPosition = new Vector3(500, 0, 0);
            cc.Health = Obj("Bar").AddComponent<Image>(); cc.score = Obj("Score").AddComponent<Text>(); cc.LevelNo = Obj("LevelText").AddComponent<Text>();
            cc.audioSource = cc.gameObject.AddComponent<AudioSource>();
            cc.clp = new AudioClip(); cc.clp1 = new AudioClip(); cc.speedJump = 60;
            for (int i = 0; i < 20; i++) Obj("S" + i, null, "Star").AddComponent<Collider2D>();
        });
        return cc;
    }

    static void Take(CollisionControl cc, int from, int to)
    {
        // Sends one trigger message per star and lets a frame pass after each, so the score,
        // health fill and win check see every star in turn.
        for (int i = from; i < to; i++) { cc.SendMessage("OnTriggerEnter2D", Get<Collider2D>("S" + i)); Step(); }
    }

    /// <summary>
    /// LevelNo 0 shows "Level1" and spawns stars under Sky. Nine stars give a score of 90 and a
    /// fill of 0.9, with each taken star hidden and no win; the tenth gives 100, a full bar and the
    /// win, so level 1 needs 10 stars worth 10 points each.
    /// </summary>
    [Fact]
    public void J23_TenStarsWinLevel1()
    {
        var cc = StarGame(0);
        Equal("Level1", Get<Text>("LevelText").text);
        Equal(Get("Sky").transform, Get("Star(Clone)").transform.parent);
        Take(cc, 0, 9); False(Success || On("S0"));
        True(cc.score.text == "90" && System.Math.Abs(cc.Health.fillAmount - 0.9) < 1e-3);
        Take(cc, 9, 10); True(Success && cc.score.text == "100" && cc.Health.fillAmount == 1);
    }

    /// <summary>
    /// On LevelNo 2 nineteen stars score 950, 50 each, without a win; the twentieth fills the bar
    /// and wins, so this level needs 20 stars.
    /// </summary>
    [Fact]
    public void J23_Level3GoalIs20StarsOf50()
    {
        var cc = StarGame(2);
        Take(cc, 0, 19); True(!Success && cc.score.text == "950");
        Take(cc, 19, 20); True(Success && cc.Health.fillAmount == 1);
    }

    /// <summary>
    /// A hidden child star of the holder reappears between 5.8 and 6.1 seconds, and the holder,
    /// which started at y 3, is then at y -3. Nine seconds later there are two spawned stars, one
    /// with a local y opposite the stone's, and no small stones. Bumping a cloud does nothing,
    /// bumping the stone ends the level and plays clp1. A held jump at speedJump 60 rises about 60
    /// in one second, a released jump holds that height, and jumping again for ten seconds rises no
    /// higher than about 281.
    /// </summary>
    [Fact]
    public void J23_StonesStarRespawnLossJump()
    {
        var cc = StarGame(0);
        var holder = At(Obj("Holder"), 0, 3, 0);
        var star = Obj("Star", holder);
        holder.AddComponent<StarController>();
        Take(cc, 0, 5);
        star.SetActive(false);
        Run(5.8f); False(star.activeSelf);
        Run(0.3f); True(star.activeSelf);
        Equal(-3, holder.transform.position.y, 3);
        Run(9); True(Count("Star(Clone)") == 2 && Count("Stone 1(Clone)") == 0);
        var stone = Get("Stone(Clone)").transform.localPosition.y;
        Contains(Engine.SceneObjects, g => g.name == "Star(Clone)" && System.Math.Abs(g.transform.localPosition.y + stone) < 0.01);
        void Bump(GameObject g) => cc.SendMessage("OnCollisionEnter2D", new Collision2D(g.AddComponent<Collider2D>()));
        Bump(Obj("Cloud")); False(Over);
        Bump(Get("Stone(Clone)")); True(Over && cc.audioSource.lastPlayed == cc.clp1);
        var t = cc.transform;
        cc.JumpControl(); Run(1); InRange(t.position.y, 58, 62);
        cc.JumpControlRelease(); Run(1); InRange(t.position.y, 58, 62);
        cc.JumpControl(); Run(10); InRange(t.localPosition.y, 280.5f, 281.6f);
    }

    /// <summary>
    /// The fly slider (maximum 10) starts at 5 with the boost off. At 8 the boost shows and the
    /// joystick's y gravity is 0, the bot reaching y 30 to 34 in 0.5 seconds and holding near 50
    /// after 2 more. At 2 it sinks to 25 to 28 in 0.5 seconds and 12.5 to 13.4 a second later, and
    /// then the boost is off and the slider back at 5.
    /// </summary>
    [Fact]
    public void J24_ClimbTo4999DescendLand()
    {
        Slider s = null; EasyJoystick j = null;
        Load(() =>
        {
            var bot = Obj("Bot");
            bot.AddComponent<CharacterController>(); bot.AddComponent<Rigidbody>();
            var r = bot.AddComponent<ResetRobot>();
            r.nos = new[] { Obj("Nos") };
            (r.flyngControl = s = Obj("Fly").AddComponent<Slider>()).maxValue = 10;
            (r.RayControl = Obj("Ray", bot)).AddComponent<PlayerRayController>();
            r.joyStick = j = Obj("Stick").AddComponent<EasyJoystick>();
        });
        var t = Get("Bot").transform;
        True(!On("Nos") && s.value == 5);
        s.value = 8; Run(0.5f); True(On("Nos") && j.yAxisGravity == 0);
        InRange(t.position.y, 30, 34);
        Run(2); InRange(t.position.y, 49.99f, 51.1f);
        s.value = 2; Run(0.5f); InRange(t.position.y, 25, 28);
        Run(1); InRange(t.position.y, 12.5f, 13.4f);
        True(!On("Nos") && s.value == 5);
    }

    /// <summary>
    /// FlyController(0) starts flying with no x gravity and a y speed of 50. One second of up
    /// raises the bot 10 and it stays there after release; one second of down lowers it 5, so it
    /// ends 5 above the start. FlyController(1) lands, restoring x gravity 100 and speeds (80, 15).
    /// </summary>
    [Fact]
    public void J24_FlyButtonsTakeOffAndLanding()
    {
        Robot();
        var pm = Get<PlayerManager>("Main Camera");
        var bot = Get("Main Player");
        var j = pm.easyJoystick;
        float y = bot.transform.position.y;
        pm.FlyController(0);
        True(Playing(bot, "Fly") && GlobalGameHandler.isPlayerFlying && j.xAxisGravity == 0 && j.speed.y == 50);
        pm.FlyControlUpPress(); Run(1); pm.FlyControlUpRelease(); Run(1); Equal(y + 10, bot.transform.position.y, 1);
        pm.FlyControlDownPress(); Run(1); pm.FlyControlDownRelease(); Run(1); Equal(y + 5, bot.transform.position.y, 1);
        pm.FlyController(1);
        True(Playing(bot, "Land") && !GlobalGameHandler.isPlayerFlying && j.xAxisGravity == 100 && j.speed.x == 80 && j.speed.y == 15);
    }

    [Fact]
    public void J25_UnlockedTouchLookDragTurnsCamera()
    {
        Robot();
        var cam = Get("PlayerCam").transform;
        var t = Get("Main Player").AddComponent<TouchScreenController>();
        t.touchAim = new TouchScreenVal { touchArea = new Rect(0, 360, 640, 360) };
        t.PlayerCamera = cam.gameObject;
        var cs = Get("Main Camera").AddComponent<CameraSwitch>();
        cs.hand = Get("Hand");
        Scenes.Btn("Look", Get("GamePlay"), cs.OnCameraSwitch);
        // Presses at (100, 100), moves by (x, y) over one frame, releases and lets a second pass.
        void Drag(float x = 40, float y = 0) { Engine.Mouse(new Vector3(100, 100, 0), true); Step(); Engine.Mouse(new Vector3(100 + x, 100 + y, 0), true); Step(); Engine.Mouse(new Vector3(100 + x, 100 + y, 0), false); Run(1); }
        // Unlocking shows the hand and enables touch look. A 40-pixel drag turns the camera 30
        // degrees about y, 0.75 degree per pixel, and a 20-pixel upward drag tilts its forward up.
        // The hand hides within 4.1 seconds; once locked, touch look is off and a drag leaves the
        // angle at 30.
        Host.Click("Look"); True(!GlobalGameHandler.locked && On("Hand") && t.enabled);
        Drag(); Equal(30, cam.localEulerAngles.y, 0);
        Drag(0, 20); True(cam.forward.y > 0);
        Run(4.1f); False(On("Hand"));
        Host.Click("Look"); True(GlobalGameHandler.locked && !t.enabled);
        Drag(); Equal(30, cam.localEulerAngles.y, 0);
    }

    [Fact]
    public void J25_KViewsJJumpRearLook()
    {
        Load(() =>
        {
            Obj("Main Camera", null, "MainCamera").AddComponent<CameraViewSwitch>().views =
                new[] { Obj("V0").transform, At(Obj("V1"), 0, 5, 0).transform, At(Obj("V2"), 0, 10, 0).transform };
            var dog = Obj("Dog");
            dog.AddComponent<CharacterController>(); AddClips(dog, "Jump", "idle"); dog.AddComponent<PlayeManager>();
            Obj("Mirror").AddComponent<RearLookAt>().target = At(Obj("Car"), 0, 0, 5).transform;
        });
        // K moves the camera to the next view each press, wrapping from V2 back to V0: y goes 5,
        // 10, 0 and 5 again.
        foreach (var y in new[] { 5, 10, 0, 5 }) { Host.Key(KeyCode.K); Equal(y, Get("Main Camera").transform.position.y); }
        var dog = Get("Dog");
        // The jump moves the dog back along -z with its controller off. After 1.1 seconds the dog
        // stays put from one frame to the next, plays idle and has the controller back.
        Host.Key(KeyCode.J); True(dog.GetComponent<Animation>().IsPlaying("Jump"));
        Step(); True(dog.transform.position.z < 0 && !dog.GetComponent<CharacterController>().enabled);
        Run(1.1f); float z = dog.transform.position.z;
        Step(); Equal(z, dog.transform.position.z);
        True(dog.GetComponent<Animation>().IsPlaying("idle") && dog.GetComponent<CharacterController>().enabled);
        // The mirror faces away from Car: its forward is -z although Car lies at +z.
        Near(new Vector3(0, 0, -1), Get("Mirror").transform.forward);
    }

    /// <summary>
    /// With the car turned 90 degrees about y, a beacon 50 units along z maps to y 25 on the map,
    /// half scale, under Markers. The arrow's z angle is 270, that is 360 minus the car's yaw.
    /// </summary>
    [Fact]
    public void J26_MarkerScaledArrowTurned()
    {
        Play(0);
        At(Obj("Beacon"), 0, 0, 50).AddComponent<MapMarker>();
        Get("Main_Car").transform.rotation = Quaternion.Euler(0, 90, 0);
        Step(); Near(new Vector3(0, 25, 0), Get("Beacon marker").transform.localPosition);
        Equal(Get("Markers").transform, Get("Beacon marker").transform.parent);
        Equal(270, Get("Arrow").transform.eulerAngles.z, 1);
    }

    /// <summary>
    /// A marker at (1000, 0, 1000) is clamped to the map's edge: 100 units along 45 degrees gives
    /// 100 / sqrt(2) = 70.71 on each axis. hide, show and the marker's enabled flag switch its
    /// icon. An object with markerOff loses its icon and marker while parented under the car and
    /// gets the icon back once unparented.
    /// </summary>
    [Fact]
    public void J26_EdgeClampAndHiddenIcons()
    {
        Play(0);
        var m = At(Obj("Far"), 1000, 0, 1000).AddComponent<MapMarker>();
        var drop = Obj("Drop");
        drop.AddComponent<MapMarker>(); drop.AddComponent<markerOff>();
        Step(); Near(new Vector3(70.71f, 70.71f, 0), Get("Far marker").transform.localPosition);
        m.hide(); False(On("Far marker"));
        m.show(); True(On("Far marker"));
        m.enabled = false; False(On("Far marker"));
        m.enabled = true; True(On("Far marker") && On("Drop marker"));
        drop.transform.SetParent(Get("Main_Car").transform); Step();
        False(On("Drop marker") || drop.GetComponent<MapMarker>().enabled);
        drop.transform.SetParent(null); Step();
        True(On("Drop marker"));
    }

    /// <summary>
    /// With two targets left a hit neither slows time nor uses up the bullet. When the last target
    /// is hit, time scale drops to 0.3, the bullet hides, the walk stops, CharterScript is disabled
    /// and the count reaches 0. Glow is off within 3.4 seconds, and by 30.2 seconds the level is
    /// won, both cameras are back on and the target is gone.
    /// </summary>
    [Fact]
    public void J27_HdBulletSlowMotionThenWin()
    {
        Load(() =>
        {
            var target = Obj("Target");
            AddClips(target, "walk"); target.AddComponent<CharterScript>();
            ColliderObj("Body", false, null, target).AddComponent<CollisionController>();
            Obj("a", target); Obj("b", target); Obj("Glow", Obj("c", target));
            var rig = Obj("Rig", Obj("Player"));
            Obj("Cam0", rig).AddComponent<Camera>().enabled = false; Obj("Cam1", rig).AddComponent<Camera>().enabled = false;
            Obj("bullet_hd").AddComponent<SphereCollider>();
        });
        Get<Animation>("Target").Play("walk");
        GlobalGameHandler.LevelTargetCount = 2;
        Hit("bullet_hd", "Body"); True(Time.timeScale == 1 && On("bullet_hd"));
        GlobalGameHandler.LevelTargetCount = 1;
        Hit("bullet_hd", "Body"); Equal(0.3f, Time.timeScale, 3);
        False(On("bullet_hd") || Get<Animation>("Target").isPlaying || Get<CharterScript>("Target").enabled);
        Equal(0, GlobalGameHandler.LevelTargetCount);
        Run(3.4f); False(On("Glow"));
        Run(26.8f); True(Success && Get<Camera>("Cam0").enabled && Get<Camera>("Cam1").enabled);
        Null(Get("Target"));
    }

    [Fact]
    public void J27_EnemyShotBloodDeathOver()
    {
        Load(() =>
        {
            var rig = Obj("Rig", ColliderObj("Player", false, "Player"));
            Obj("Cam0", rig).AddComponent<Camera>(); Obj("Cam1", rig).AddComponent<Camera>(); Obj("Scope", rig); Obj("x", rig);
            AddClips(Obj("Body", rig), "death1", "death2"); Obj("Dead", rig, null, false);
            Obj("FPSmain");
        });
        // Built inactive and activated only after its bullet script is set.
        var shot = At(Obj("Shot", null, null, false), 0, 0, 30);
        shot.AddComponent<SphereCollider>(); shot.AddComponent<Rigidbody>(); Obj("Trail", shot); Obj("Glow", shot);
        var s = shot.AddComponent<SlowMotionEnemyBullet>();
        s.Blood = Engine.Prefab("Blood"); s.length = 12; s.DecayDuration = 100;
        Gun.Zooming = true;
        shot.SetActive(true); Step();
        // Activation slows time to 0.1 and ends zooming, turning off Cam0 and the scope.
        Equal(0.1f, Time.timeScale, 3);
        False(Gun.Zooming || Get<Camera>("Cam0").enabled || On("Scope"));
        Run(6); Equal(1, Count("Blood(Clone)"));
        // One Blood clone appears within 6 seconds. The hit sets time scale to 0.3, plays one of
        // the two death clips, freezes the shot and hides its glow. 3.4 seconds later Dead shows,
        // the trail hides and time scale is 1 without the level being over; 2.1 seconds after that
        // the level is over and the shot is gone.
        Hit("Shot", "Player"); Equal(0.3f, Time.timeScale, 3);
        var body = Get<Animation>("Body");
        True(body.IsPlaying("death1") || body.IsPlaying("death2"));
        True(shot.GetComponent<Rigidbody>().isKinematic && !On("Glow"));
        Run(3.4f); True(On("Dead") && !On("Trail") && Time.timeScale == 1 && !Over);
        Run(2.1f); True(Over && Get("Shot") == null);
    }

    [Fact]
    public void J28_EquipItems()
    {
        Load(() =>
        {
            // Item 7 has a level range of 4 to 4, so the equipped level can only be 4; item 9 is
            // not in the database.
            Obj("Db").AddComponent<InvDatabase>().items.Add(new InvBaseItem { id = 7, slot = 2, minItemLevel = 4, maxItemLevel = 4 });
            Obj("Knight").AddComponent<EquipItems>().itemIDs = new[] { 7, 9 };
        });
        var item = Get<InvEquipment>("Knight").GetItem(2);
        // Item 9 is only logged and does not stop item 7 being equipped, and EquipItems is gone
        // from Knight once it has equipped the items.
        True(item.itemID == 7 && item.itemLevel == 4 && Logged("Can't resolve the item ID of 9"));
        Null(Get<EquipItems>("Knight"));
    }

    [Fact]
    public void J29_SmallParts()
    {
        Load(() =>
        {
            var r = Obj("Fan").AddComponent<RotationObject>();
            r.yRotation = r.zRotation = true;
            Obj("SurvCam").AddComponent<servilanceCameraOn>().gameUI = Obj("UI");
            Obj("Bolt").AddComponent<bullet>();
            At(Obj("Slug"), 0, 0, 2).AddComponent<bulletmove>().speed = 2;
            At(Obj("Aim"), 0, 0, 1).AddComponent<ShootingPointFollow>().playerHoldingGun = Obj("Gun").transform;
        });
        // After one frame the fan's angles read (0, 20, 0). Bolt has moved from 0 to z 2 and Aim
        // from 1 to Gun at the origin. Slug, with speed 2, is expected 4 / 60 past z 2. The UI
        // stays off until SurvCam, hidden by 8 seconds, turns it on.
        Step(); Near(new Vector3(0, 20, 0), Get("Fan").transform.eulerAngles);
        True(Get("Bolt").transform.position.z == 2 && Get("Aim").transform.position.z == 0);
        Equal(2 + 4 / 60f, Get("Slug").transform.position.z, 4);
        False(On("UI"));
        Run(8); True(On("UI") && !On("SurvCam"));
    }
}
