/*
 * Runs xUnit tests against Unity scenes through the GameTest host. Each test loads a scene, drives
 * it with Host.Click, Host.Key and Host.Hit, and advances time with Engine.Frame or Engine.Run. It
 * then checks object visibility, component fields and the text written to Log. Static fields on
 * GlobalGameHandler and PlayerPrefs values carry across scene loads within a test, so a test can
 * set them before loading or read them afterwards. MenuTests covers the Main menu and the Mission
 * briefing, and PlayTests covers the play scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 7 of shared/JOBS.md: the menu and the briefing.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void LevelSelectionOpensAnUnlockedLevel()
    {
        // Only level 1 is expected to be open here, the same as a save with no higher LevelOpen
        // value.
        Load("Main");
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("LevelPanel"));
        Host.Click("Play");
        Assert.True(Active("Unlock1") && Active("Lock2") && !Active("Unlock2"));
        Host.Click("Back");
        Assert.True(Active("MainMenuPanel") && !Active("LevelPanel"));
        Host.Click("Play");
        // The onClick is invoked directly. The scene changes only after the next Engine.Frame, so
        // the loading panel can be checked in between.
        Get<Button>("1").onClick.Invoke();
        Assert.True(Active("LoadingPanel"));
        Engine.Frame();
        Assert.Equal("Mission", Engine.SceneName);
        // Button labels are one-based and LevelNo is zero-based, so button "1" stores 0.
        Assert.Equal(0, GlobalGameHandler.LevelNo);
    }

    [Fact]
    public void LevelsPastTheSavedLevelOpenAreRefused()
    {
        // LevelOpen 3 unlocks buttons 1 to 3. Clicking locked button 4 must leave the scene on
        // Main.
        PlayerPrefs.SetInt("LevelOpen", 3);
        Load("Main");
        Host.Click("Play");
        Assert.True(Active("Unlock3") && Active("Lock4"));
        Host.Click("4");
        Assert.Equal("Main", Engine.SceneName);
        Host.Click("3");
        // Button "3" stores LevelNo 2 and loads Mission.
        Assert.Equal(2, GlobalGameHandler.LevelNo);
        Assert.Equal("Mission", Engine.SceneName);
    }

    [Fact]
    public void SavedLevelOpenIsKeptWithinTheMenu()
    {
        // Loading the menu clamps the stored LevelOpen into 1 to 10 and writes it back. For
        // example, 12 becomes 10 and -1 becomes 1.
        PlayerPrefs.SetInt("LevelOpen", 12);
        Load("Main");
        Assert.Equal(10, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(Get("Unlock10").activeSelf);
        PlayerPrefs.SetInt("LevelOpen", -1);
        Load("Main");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
        Host.Click("Play");
        // After -1 is clamped to 1, level 2 is still locked, so this click does not leave Main.
        Host.Click("2");
        Assert.Equal("Main", Engine.SceneName);
    }

    [Fact]
    public void EscapeOpensTheExitPromptOnceAndYesQuits()
    {
        Load("Main");
        // The first Escape swaps the main menu for the exit prompt. Pressing Escape again must not
        // log the exit interstitial a second time.
        Host.Key(KeyCode.Escape);
        Assert.True(Active("ExitPanel") && !Active("MainMenuPanel"));
        Host.Key(KeyCode.Escape);
        Assert.Single(Log, l => l.Contains("interstitial-exit shown"));
        Host.Click("No");
        Assert.True(Active("MainMenuPanel") && !Active("ExitPanel"));
        // Escape reopens the prompt, and Yes then sets Engine.QuitRequested.
        Host.Key(KeyCode.Escape);
        Host.Click("Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EscapeOnTheLevelPanelOpensNoPrompt()
    {
        Load("Main");
        Host.Click("Play");
        // While the level panel is open, Escape is ignored.
        Host.Key(KeyCode.Escape);
        Assert.False(Active("ExitPanel"));
    }

    [Fact]
    public void PlayerAndSkyChoiceLoadTheBriefing()
    {
        Load("Main");
        Host.Click("Play");
        Host.Click("Players");
        // Player3 stores the zero-based playerNo 2.
        Host.Click("Player3");
        Assert.Equal(2, GlobalGameHandler.playerNo);
        Host.Click("PlayersBack");
        Host.Click("Sky");
        // Dusk stores envSelection 2 and loads Mission, whose skybox is then the one named
        // NightSky. With envSelection 0 the briefing test gets DaySky.
        Host.Click("Dusk");
        Assert.Equal(2, GlobalGameHandler.envSelection);
        Assert.Equal("Mission", Engine.SceneName);
        Assert.Equal("NightSky", RenderSettings.skybox.name);
    }

    [Fact]
    public void ModePanelsShowOneAtATime()
    {
        Load("Main");
        Host.Click("Play");
        Host.Click("Sky");
        Assert.True(Active("SkyPanel") && !Active("PlayerPanel") && !Active("LevelPanel"));
        // ModeController.mode is 1 while the sky panel is shown and -1 after returning to the
        // level panel.
        Assert.Equal(1, Get<ModeController>("MainMenu").mode);
        Host.Click("SkyBack");
        Assert.True(!Active("SkyPanel") && Active("LevelPanel"));
        Assert.Equal(-1, Get<ModeController>("MainMenu").mode);
    }

    [Fact]
    public void StoreLinksAndFeedbackMail()
    {
        Load("Main");
        // Both store links are checked as logged market URLs. The search URL uses the second
        // dot-separated part of PACKAGE_NAME, so a package "a.b.c" searches pub:b.
        Host.Click("MoreApps");
        Host.Click("Feedback");
        // The feedback mail is sent directly, and its log must include the email activity call
        // with EMAIL_SUBJECT.
        AdNetworkID_Android.SendFeedbackMail();
        Assert.True(Logged("OpenURL market://search?q=pub:" + AdNetworkID_Android.PACKAGE_NAME.Split('.')[1]));
        Assert.True(Logged("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
        Assert.True(Logged("com.oas.emailcompose.EmailActivity.sendEmail(" + AdNetworkID_Android.EMAIL_SUBJECT));
    }

    [Fact]
    public void AdsShowWhereTheMenuAndBriefingAsk()
    {
        Load("Main");
        // The menu shows the banner on load. The gameplay-end interstitial appears only after Back
        // returns from the briefing to Main.
        Assert.True(Logged("banner banner shown"));
        Assert.False(Logged("interstitial-gameplay-end shown"));
        Host.Click("Play");
        Host.Click("1");
        Assert.True(Logged("interstitial-selection shown"));
        Host.Click("Back");
        Assert.Equal("Main", Engine.SceneName);
        Assert.True(Logged("interstitial-gameplay-end shown"));
    }

    [Fact]
    public void BriefingTypesTheLevelsTextThenOkStartsPlay()
    {
        // LevelNo 3 is the fourth level. Its text is typed out over time: 3 to 5 characters after
        // 0.5 seconds, and the full sentence after 3 seconds in total.
        GlobalGameHandler.LevelNo = 3;
        GlobalGameHandler.envSelection = 0;
        Load("Mission");
        Assert.Equal("DaySky", RenderSettings.skybox.name);
        Engine.Run(0.5f);
        string text = Get<Text>("MissionText").text;
        Assert.InRange(text.Length, 3, 5);
        Engine.Run(2.5f);
        Assert.Equal("Kill 6 enemies or more!", Get<Text>("MissionText").text);
        // OK loads the Loading scene and sets gameState to GameStart.
        Host.Click("OK");
        Assert.Equal("Loading", Engine.SceneName);
        Assert.Equal(GlobalGameHandler.GameState.GameStart, GlobalGameHandler.gameState);
    }

    [Fact]
    public void BriefingOfALevelWithoutTextStaysEmpty()
    {
        // LevelNo 10 lies past the ten menu levels 0 to 9. Its briefing stays open with empty
        // text, and Back still returns to Main.
        GlobalGameHandler.LevelNo = 10;
        Load("Mission");
        Engine.Run(3);
        Assert.True(Active("MissionPanel"));
        Assert.Equal("", Get<Text>("MissionText").text);
        Host.Click("Back");
        Assert.Equal("Main", Engine.SceneName);
    }
}

/// <summary>Jobs 8 to 14 of shared/JOBS.md: the play scene.</summary>
public class PlayTests : GameTest
{
    /// <summary>
    /// Starts play in the car, presses T, and waits 6 seconds so the car-to-robot sequence has
    /// finished and Main Player is the target.
    /// </summary>
    static void ToRobot()
    {
        Play();
        Host.Key(KeyCode.T);
        Engine.Run(6);
    }

    /// <summary>
    /// Health is zeroed directly. The level notices the dead enemy on later frames.
    /// </summary>
    static void Kill(string enemy) => Get<EnemyHealthController>(enemy).healthValue = 0;

    [Fact]
    public void LevelStartsInTheCarWithItsEnemyGroup()
    {
        // Both flags are set beforehand to prove that starting a level clears them.
        GlobalGameHandler.LevelSuccessFlag = GlobalGameHandler.LevelOverFlag = true;
        Play(1);
        // Play(1) activates the group named Level2 because object names are one-based. Level 1
        // needs 2 targets, and player damage restarts at 100.
        Assert.True(Active("Level2") && !Active("Level1") && !Active("Level10"));
        Assert.Equal(2, GlobalGameHandler.LevelTargetCount);
        Assert.Equal(100, GlobalGameHandler.damage_player);
        Assert.False(GlobalGameHandler.LevelSuccessFlag || GlobalGameHandler.LevelOverFlag);
        Assert.Equal("Main_Car", PlayerManager.Target.name);
        Assert.True(GlobalGameHandler.inCar && Get<RCCCarControllerV2>("Main_Car").engineRunning);
        Assert.True(Active("Transform"));
    }

    [Fact]
    public void LevelWonShowsTheCompletePanelAndOpensTheNextLevel()
    {
        Play();
        Kill("Enemy1");
        Kill("Enemy2");
        // Success is flagged about 3 seconds after the last target dies: it is still false at 2.9
        // seconds and true by 3.2 seconds.
        Engine.Run(2.9f);
        Assert.False(GlobalGameHandler.LevelSuccessFlag);
        Engine.Run(0.3f);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
        Assert.True(Active("LevelComplete") && !Active("GamePlay") && !Active("LevelFailed"));
        // Winning level 0 raises LevelOpen to 2, which makes Unlock2 visible in the menu.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
        Host.Click("CompleteMenu");
        Host.Click("Play");
        Assert.True(Active("Unlock2"));
    }

    [Fact]
    public void LevelEndsOnlyOnItsTargetsAndNextLevelStartsAfresh()
    {
        Play();
        Kill("Enemy1");
        // With one of two targets alive, the level stays undecided even after 20 seconds.
        Engine.Run(20);
        Assert.False(GlobalGameHandler.LevelSuccessFlag || GlobalGameHandler.LevelOverFlag);
        Kill("Enemy2");
        Engine.Run(4);
        Assert.True(GlobalGameHandler.LevelSuccessFlag);
        // Replaying level 1 must clear the success flag left by the previous win.
        Play(1);
        Engine.Run(4);
        Assert.False(GlobalGameHandler.LevelSuccessFlag || Active("LevelComplete"));
    }

    [Fact]
    public void LevelOpenIsNeverLoweredNorPastTheMenu()
    {
        // A win raises LevelOpen to LevelNo plus 2, but never lowers it and never goes past 10.
        // For LevelNo 0 that gives 2, which is below the stored 5, so 5 stays. For LevelNo 9 it
        // gives 11, which is kept at 10.
        PlayerPrefs.SetInt("LevelOpen", 5);
        Play(0);
        GlobalGameHandler.LevelSuccessFlag = true;
        Engine.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        Play(9);
        GlobalGameHandler.LevelSuccessFlag = true;
        Engine.Frame();
        Assert.Equal(10, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void LevelLostThreeSecondsAfterHealthRunsOut()
    {
        ToRobot();
        // Zero robot health sets damage_player to 0. The level is lost between 2.9 and 3.2 seconds
        // later.
        Get<Invector.vThirdPersonMotor>("Main Player").currentHealth = 0;
        Engine.Run(2.9f);
        Assert.Equal(0, GlobalGameHandler.damage_player);
        Assert.False(GlobalGameHandler.LevelOverFlag);
        Engine.Run(0.3f);
        Assert.True(GlobalGameHandler.LevelOverFlag);
        Assert.True(Active("LevelFailed") && !Active("GamePlay") && !Active("LevelComplete"));
    }

    [Fact]
    public void HealthRunningOutInTheCarSetsItOnFire()
    {
        Play();
        // In the car, damage_player reaching 0 shows CarFire within one frame.
        GlobalGameHandler.damage_player = 0;
        Engine.Frame();
        Assert.True(Active("CarFire"));
    }

    [Fact]
    public void CarTurnsIntoTheRobotAndBack()
    {
        Play();
        // The robot must later appear at the car's position (3, 0, 7).
        Get("Main_Car").transform.position = new Vector3(3, 0, 7);
        Engine.Frame();
        // During the transformation only Transformer is shown. It plays "Take 0011" by 2.1
        // seconds, becomes the camera target, and hands over to Main Player by about 5.6 seconds.
        Host.Click("Transform");
        Assert.True(Active("Transformer") && !Active("Main_Car") && !Active("Main Player"));
        Engine.Run(2.1f);
        Assert.True(Get<Animation>("Transformer").IsPlaying("Take 0011"));
        Engine.Run(2.5f);
        Assert.Equal("Transformer", PlayerManager.Target.name);
        Engine.Run(1);
        Assert.Equal("Main Player", PlayerManager.Target.name);
        Assert.True(Active("Main Player") && !Active("Transformer") && !GlobalGameHandler.inCar);
        Assert.Equal(new Vector3(3, 0, 7), Get("Main Player").transform.position);
        // On foot the player camera is enabled and the main camera disabled. The reverse holds in
        // the car.
        Assert.True(Get<Camera>("PlayerCam").enabled && !Get<Camera>("Main Camera").enabled);
        Host.Key(KeyCode.T);
        // Transforming back places Transformer 4 units above the robot, at (3, 4, 7).
        Assert.Equal(new Vector3(3, 4, 7), Get("Transformer").transform.position);
        Engine.Run(5);
        Assert.Equal("Main_Car", PlayerManager.Target.name);
        Assert.True(Active("Main_Car") && GlobalGameHandler.inCar && Get<RCCCarControllerV2>("Main_Car").canControl);
        Assert.True(Get<Camera>("Main Camera").enabled && Active("CarControls"));
    }

    [Fact]
    public void RobotKeepsTheCarsHeading()
    {
        Play();
        // The car's yaw of 90 degrees carries over to the robot, compared to one decimal place.
        Get("Main_Car").transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Key(KeyCode.T);
        Engine.Run(6);
        Assert.Equal(90, Get("Main Player").transform.eulerAngles.y, 1);
    }

    /// <summary>
    /// Builds a tagged trigger object with a Rigidbody and CarTakeCollisionDetection. The tag
    /// decides which vehicle button appears.
    /// </summary>
    static GameObject Vehicle(string name, string tag)
    {
        var v = Scenes.Obj(name, tag: tag);
        v.AddComponent<BoxCollider>().isTrigger = true;
        v.AddComponent<Rigidbody>();
        v.AddComponent<CarTakeCollisionDetection>();
        return v;
    }

    /// <summary>
    /// Calls the trigger handler by name with the player's collider, so no physics step is needed.
    /// </summary>
    static void Near(GameObject vehicle, string message = "OnTriggerStay") =>
        vehicle.SendMessage(message, Get<Collider>("Main Player"));

    [Fact]
    public void ParkedCarAndHelicopterShowTheirButtonsAndAreEnteredAndLeft()
    {
        ToRobot();
        // An untagged vehicle counts as a car. Entering it starts its RCCCarControllerV2 and
        // removes its hoMove component.
        var car = Vehicle("Van", "Untagged");
        car.AddComponent<hoMove>(); car.AddComponent<TyerRotation>();
        var control = car.AddComponent<RCCCarControllerV2>();
        Scenes.Obj("Driver", car);
        Near(car);
        Host.Click("Car_select");
        Assert.True(Active("CarSitting") && !Active("Car_select") && GlobalGameHandler.inCar);
        Assert.True(control.canControl && control.engineRunning && car.GetComponent<hoMove>() == null);
        // Leaving turns off both control and the engine. Nearness shows Car_select again, and
        // OnTriggerExit hides it.
        Host.Click("CarSitting");
        Assert.True(!Active("CarSitting") && !GlobalGameHandler.inCar && !control.canControl && !control.engineRunning);
        Near(car);
        Assert.True(Active("Car_select"));
        Near(car, "OnTriggerExit");
        Assert.False(Active("Car_select"));
        // The HeliCopter tag offers Heli_select. Entering hides the player, shows the flight
        // controls, turns off gravity and makes RCCMainCamera follow the heli. Leaving restores
        // gravity.
        var heli = Vehicle("Heli", "HeliCopter");
        Near(heli);
        Host.Click("Heli_select");
        Assert.True(!Active("Main Player") && Active("HeliLeave") && Active("Joystick2") && Active("HeliUpDown"));
        Assert.True(GlobalGameHandler.inCar && !heli.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(heli.transform, Get<RCCCarCamera>("RCCMainCamera").playerCar);
        Host.Click("HeliLeave");
        Assert.True(Active("Main Player") && !Active("HeliLeave") && !Active("Joystick2") && !GlobalGameHandler.inCar);
        Assert.True(heli.GetComponent<Rigidbody>().useGravity);
    }

    [Fact]
    public void BikeAndHorseAreEnteredAndLeft()
    {
        ToRobot();
        // Entering the bike sets activeControl and shows its hidden body parts, checked through
        // Part3. BikeCam follows the child named Rider.
        var bike = Vehicle("Bike", "Bike");
        bike.AddComponent<BikeControl>();
        var body = Scenes.Obj("Body", bike);
        for (int i = 0; i < 4; i++) Scenes.Obj("Part" + i, body, active: false);
        Scenes.Obj("Rider", bike);
        Near(bike);
        Host.Click("Bike_select");
        Assert.True(bike.GetComponent<BikeControl>().activeControl && Active("Part3") && Active("BikeLeave") && !Active("Main Player"));
        Assert.Equal("Rider", Get<BikeCamera>("BikeCam").BikerMan.name);
        Host.Click("BikeLeave");
        Assert.True(!bike.GetComponent<BikeControl>().activeControl && !Active("Part3") && Active("Main Player"));
        // A Horse-tagged vehicle does not offer Car_select. HorseSelected shows Seat and the Reins
        // under the third child H2, sets RCCCarChange.horseSelected, and PlayerSelect undoes all
        // of it.
        var horse = Vehicle("Horse", "Horse");
        var seat = Scenes.Obj("Seat", horse, active: false);
        for (int i = 0; i < 3; i++) Scenes.Obj("H" + i, horse);
        Scenes.Obj("Saddle", Get("H2"));
        Scenes.Obj("Reins", Get("H2"), active: false);
        Near(horse);
        Assert.False(Active("Car_select"));
        Get<BuutonFunctionHandler>("VehicleButtons").HorseSelected();
        Assert.True(Active("Seat") && Active("Reins") && RCCCarChange.horseSelected && !Active("Main Player"));
        Get<BuutonFunctionHandler>("VehicleButtons").PlayerSelect();
        Assert.True(!Active("Seat") && !Active("Reins") && Active("Main Player"));
    }

    [Fact]
    public void RobotKicksPunchesJumpsAndFiresItsSpecialAttack()
    {
        ToRobot();
        var animator = Get<Animator>("Main Player");
        // Kick plays Kick, and the Rifle bool is set by 0.9 seconds later.
        Host.Click("Kick");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Kick"));
        Engine.Run(0.9f);
        Assert.True(animator.GetBool("Rifle"));
        // The jump attack disables the CharacterController until it lands 1.6 seconds later,
        // between 14 and 16 units high.
        Host.Click("JumpAttack");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Attack") && PlayerManager.IsJump);
        Assert.False(Get<CharacterController>("Main Player").enabled);
        Engine.Run(1.6f);
        Assert.True(!PlayerManager.IsJump && Get<CharacterController>("Main Player").enabled);
        Assert.InRange(Get("Main Player").transform.position.y, 14, 16);
        // After 1.1 seconds the special attack's projectile sits under FirePosition. A hit leaves
        // Enemy1 at 10 health and plays big_hit_to_head.
        Host.Click("SpecialAttack");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Fire"));
        Engine.Run(1.1f);
        Assert.Equal("FirePosition", Get("SpecialAttack(Clone)").transform.parent.name);
        Host.Hit("SpecialAttack(Clone)", "Enemy1");
        Assert.Equal(10, Get<EnemyHealthController>("Enemy1").healthValue);
        Assert.True(Get<Animator>("Enemy1").GetCurrentAnimatorStateInfo(0).IsName("big_hit_to_head"));
    }

    [Fact]
    public void ShotBulletDamagesAnEnemy()
    {
        ToRobot();
        // The bullet is spawned unparented. A hit removes 25 health and destroys the bullet, which
        // then compares equal to null through Unity's overloaded equality.
        Host.Click("Fire");
        var bullet = Get("Bullet(Clone)");
        Assert.Null(bullet.transform.parent);
        Assert.True(Get<Animator>("Main Player").GetCurrentAnimatorStateInfo(0).IsName("shoot"));
        Host.Hit("Bullet(Clone)", "Enemy1");
        Assert.Equal(75, Get<EnemyHealthController>("Enemy1").healthValue);
        Assert.True(bullet == null && Get("Spark(Clone)") != null && Get("Explosion(Clone)") != null);
        // The spark effect is removed by 2.1 seconds after the hit.
        Engine.Run(2.1f);
        Assert.Null(Get("Spark(Clone)"));
    }

    [Fact]
    public void BulletDamageDependsOnTheLevel()
    {
        // Each bullet on level 1 removes 25 health from 100: 75, 50, 25, 0. On level 2 each
        // removes 40: 60, 20, and then 0 rather than -20.
        foreach (var (level, after) in new[] { (1, new[] { 75f, 50, 25, 0 }), (2, new[] { 60f, 20, 0 }) })
        {
            Play(level);
            var enemy = Get<EnemyHealthController>("Enemy1");
            foreach (float health in after)
            {
                // Each hit uses a fresh copy of the playerBullet prefab, found by its clone name.
                var bullet = Object.Instantiate(Get<FireBullets>("FireBullets").playerBullet);
                Host.Hit(bullet.name, "Enemy1");
                Assert.Equal(health, enemy.healthValue);
            }
        }
    }

    [Fact]
    public void TrafficCarBurnsAtTheFifthBullet()
    {
        Play();
        var traffic = Scenes.Obj("Traffic", tag: "TrafficVehicals");
        traffic.AddComponent<BoxCollider>();
        traffic.AddComponent<hoMove>();
        traffic.AddComponent<TyerRotation>();
        var detection = traffic.AddComponent<TrafficDetection>();
        detection.Fire = Scenes.Obj("Flames", traffic, active: false);
        Engine.Frame();
        // Five bullets bring TrafficHealth to 0. The car is then retagged Dead, its Fire object is
        // shown, and hoMove is removed.
        for (int i = 0; i < 5; i++) Host.Hit(Object.Instantiate(Get<FireBullets>("FireBullets").playerBullet).name, "Traffic");
        Assert.Equal(0, detection.TrafficHealth);
        Assert.True(traffic.CompareTag("Dead") && Active("Flames") && traffic.GetComponent<hoMove>() == null);
    }

    [Fact]
    public void VehicleGunsFireFromEachMuzzle()
    {
        // Builds the scene in code. Both generators share the same three muzzles and the same
        // prefabs.
        Load(() =>
        {
            var heli = Scenes.Obj("Heli");
            var body = heli.AddComponent<Rigidbody>();
            body.useGravity = false;
            var guns = Scenes.Obj("Guns", Scenes.Obj("Body", heli));
            var gen = heli.AddComponent<BulletGenerate>();
            var car = heli.AddComponent<BulletGeneraterCar>();
            gen.Bulletpos = car.Bulletpos = Enumerable.Range(0, 3).Select(i => Scenes.Obj("Muzzle" + i, guns)).ToArray();
            gen.Bullet = car.Bullet = Engine.Prefab("Shot");
            gen.Missile = car.Missile = Engine.Prefab("Rocket");
        });
        // F and M each fire from every muzzle of both generators, 2 × 3 = 6 clones of each kind.
        Host.Key(KeyCode.F);
        Host.Key(KeyCode.M);
        Assert.Equal(6, Engine.SceneObjects.Count(g => g.name == "Shot(Clone)"));
        Assert.Equal(6, Engine.SceneObjects.Count(g => g.name == "Rocket(Clone)"));
        Get<Rigidbody>("Heli").useGravity = true;
        // With gravity on, only 3 more shots appear, for 9 in total, so one of the two generators
        // no longer fires on F.
        Host.Key(KeyCode.F);
        Assert.Equal(9, Engine.SceneObjects.Count(g => g.name == "Shot(Clone)"));
    }
}
