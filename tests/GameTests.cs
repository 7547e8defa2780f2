/*
 * Drives the example's scenes end to end through Play and Engine. Most tests begin with
 * Play.Start, which resets the world and its prefs and opens the menu or MainScene. The tests then
 * click buttons, press or hold keys and run frames or seconds, and assert on scene names, UI text,
 * prefs and component fields. All tests share one static world, so steps within a test build on
 * each other: prefs set before an Engine.Load carry into the reloaded scene, and each load is
 * followed by a frame before the scene is used.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, each through the example's scenes
public class GameTests {

    [Fact]
    public void NewPlayerNamesThemselfAndReachesWaveOne() {
        Play.Start();
        Play.Click("Canvas/Survival");
        Play.Click("Canvas/Go");
        // An empty Username blocks Go, so the menu stays and Canvas/Error appears; the second Go,
        // with "Ann" typed, gets past it.
        Assert.NotNull(GameObject.Find("Canvas/Error"));
        Play.Get<InputField>("Canvas/Username").text = "Ann";
        Play.Click("Canvas/Go");
        // A second of frames lets the scene load finish before the scene name and wave text are
        // checked.
        Engine.Run(1);
        Assert.Equal("MainScene", Engine.scene);
        Assert.Equal("Wave 1", Play.Get<Text>("Canvas/WaveText").text);
        Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
    }

    [Fact]
    public void EndScreenRestartsOrGoesBackToTheMenu() {
        Play.Start(2);
        // One 100-point hit ends the run, and the second of frames lets the end screen appear
        // before Restart is clicked.
        Play.Get<Shoot>("FPSController").TakeDamage(100);
        Engine.Run(1);
        Play.Click("Canvas/EndScreen/Restart");
        Engine.Frame();
        Assert.Equal("MainScene", Engine.scene);
        // Restart builds a fresh MainScene, so health and wave text are back at 100 and Wave 1
        // rather than carried over.
        Assert.Equal(100, Play.Get<Shoot>("FPSController").health);
        Assert.Equal("Wave 1", Play.Get<Text>("Canvas/WaveText").text);
        Play.Get<Shoot>("FPSController").TakeDamage(100);
        Engine.Frame();
        Play.Click("Canvas/EndScreen/Menu");
        Engine.Frame();
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void LadybugKillsAZombieOnTouchOrLeavesAfter15Seconds() {
        Play.Start(2);
        // The zombie and the ladybug start one unit apart on z, so they touch within 0.1 s; both
        // are removed and the kill counts for the player.
        GameObject zombie = Play.Spawn("Zombie", 30, -30);
        GameObject bug = Play.Spawn("Ladybug", 30, -29);
        Engine.Run(0.1f);
        Assert.True(zombie == null && bug == null);
        Assert.Equal(1, Play.Get<Shoot>("FPSController").kills);
        // With no waves coming, the ladybug has nothing to chase
        Play.NoWaves();
        bug = Play.Spawn("Ladybug", 30, -30);
        // The ladybug is still there at 14.9 s and gone by 15.1 s, which pins its lifetime between
        // those two times.
        Engine.Run(14.9f);
        Assert.False(bug == null);
        Engine.Run(0.2f);
        Assert.True(bug == null);
    }

    [Fact]
    public void MenuSetsUpPrefsOnTheFirstRunOnly() {
        string[] multipliers = { "ShootDamageMult", "MeleeDamageMult", "FireRate", "StartAmmo", "TurretRange", "GrenadeThrow", "GrenadeBlast", "GrenadeDamage", "TurretHealth" };
        // These prefs stand for an old save with FirstRunTime unset. The first menu frame zeroes
        // CryptoCurrency, clears PlayerName, sets FirstRunTime to 2 and sets every multiplier to
        // 1.
        Engine.Reset();
        PlayerPrefs.SetInt("CryptoCurrency", 99);
        PlayerPrefs.SetFloat("FireRate", 3);
        PlayerPrefs.SetString("PlayerName", "Old");
        Engine.Load(0);
        Engine.Frame();
        Assert.Equal((0, "", 2), (PlayerPrefs.GetInt("CryptoCurrency"), PlayerPrefs.GetString("PlayerName"), PlayerPrefs.GetInt("FirstRunTime")));
        Assert.All(multipliers, key => Assert.Equal(1, PlayerPrefs.GetFloat(key)));
        // Set up once, the prefs are kept; a saved name goes straight to the game
        PlayerPrefs.SetInt("CryptoCurrency", 99);
        PlayerPrefs.SetString("PlayerName", "Ann");
        // FirstRunTime is already 2 on this load, so CryptoCurrency keeps its 99. Because
        // PlayerName is set, Survival reaches MainScene with no Go click.
        Engine.Load(0);
        Engine.Frame();
        Assert.Equal(99, PlayerPrefs.GetInt("CryptoCurrency"));
        Play.Click("Canvas/Survival");
        Engine.Run(0.1f);
        Assert.Equal("MainScene", Engine.scene);
    }

    [Fact]
    public void QuitButtonQuitsTheGame() {
        Play.Start();
        Play.Click("Canvas/Quit");
        // Quit only sets Application.hasQuit and prints a line, so the flag is the thing to check.
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SkillsShopSellsUpgradesUpToTheirCaps() {
        Play.Start();
        // Prices from the asserts: each GrenadeThrow step costs 25 (130 to 105 to 80) and adds
        // 0.5. The second step already reports maxed, and the third click changes nothing. Gun
        // damage then costs 50, leaving 30.
        PlayerPrefs.SetInt("CryptoCurrency", 130);
        Play.Click("Canvas/Skills");
        Engine.Run(0.1f);
        Assert.Equal("CryptoCurrency: 130", Play.Get<Text>("Canvas/CryptoCurrency").text);
        Play.Click("Canvas/GrenadeThrow");
        Assert.Equal((1.5f, 105, "Grenade throw distance increased"), (PlayerPrefs.GetFloat("GrenadeThrow"), PlayerPrefs.GetInt("CryptoCurrency"), Play.Get<Text>("Canvas/Confirm").text));
        Play.Click("Canvas/GrenadeThrow");
        Assert.Equal("Grenade throw distance upgrade maxed!", Play.Get<Text>("Canvas/Confirm").text);
        Play.Click("Canvas/GrenadeThrow");
        Assert.Equal((2f, 80), (PlayerPrefs.GetFloat("GrenadeThrow"), PlayerPrefs.GetInt("CryptoCurrency")));
        Play.Click("Canvas/GunDamage");
        Assert.Equal((1.5f, 30, "Gun damage upgraded"), (PlayerPrefs.GetFloat("ShootDamageMult"), PlayerPrefs.GetInt("CryptoCurrency"), Play.Get<Text>("Canvas/Confirm").text));
        // Too few points: nothing changes
        Play.Click("Canvas/TurretHealth");
        // Confirm still shows the gun message, so a refused purchase writes no message of its own.
        Assert.Equal((1f, 30, "Gun damage upgraded"), (PlayerPrefs.GetFloat("TurretHealth"), PlayerPrefs.GetInt("CryptoCurrency"), Play.Get<Text>("Canvas/Confirm").text));
        // The CryptoCurrency label follows each purchase while the shop stays open.
        Assert.Equal("CryptoCurrency: 30", Play.Get<Text>("Canvas/CryptoCurrency").text);
        Play.Click("Canvas/Back");
        Engine.Run(0.1f);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void WavesGrowAndPayCryptoCurrencyOnceWhenThePlayerDies() {
        Play.Start(2);
        // With the turrets down, every zombie spawned stays until it reaches the base
        Play.Get<Turret>("TurretR/Turret Head").turretEnabled = false;
        Play.Get<Turret>("TurretL/Turret Head").turretEnabled = false;
        Assert.Equal("Wave 1", Play.Get<Text>("Canvas/WaveText").text);
        // Seven seconds into wave 1, the alarm has sounded and five zombies with 20 health are
        // alive.
        Engine.Run(7);
        Assert.Contains("[sound] Alarm", Play.printed);
        Assert.Equal(new float[] { 20, 20, 20, 20, 20 }, Play.Zombies());
        // Wave 2 shows by 24 s. By 32 s, seven zombies carry 20.25 health against wave one's 20.
        Engine.Run(17);
        Assert.Equal("Wave 2", Play.Get<Text>("Canvas/WaveText").text);
        Engine.Run(8);
        Assert.Equal(7, Play.Zombies().Count(health => health == 20.25f));
        // Zombies that reached the base are no longer counted alive
        Assert.Equal(Play.Zombies().Length, Play.Get<EasySurvival>("Enemy").enemiesAlive);
        Play.Get<Shoot>("FPSController").TakeDamage(100);
        Engine.Run(1);
        // After the death and a second of frames, CryptoCurrency is 12, counting up from the 0
        // that the first menu run set.
        Assert.Equal(12, PlayerPrefs.GetInt("CryptoCurrency"));
    }

    [Fact]
    public void PlayerShootsHitsAndThrowsGrenades() {
        Play.Start(2);
        Shoot shoot = Play.Get<Shoot>("FPSController");
        // With the player at z -40, the zombie spawned at -25 is fifteen units ahead on the same
        // line, so held fire reaches it.
        shoot.transform.position = new Vector3(0, 1, -40);
        // A zombie ahead, walking away to the base, dies in 4 shots
        GameObject zombie = Play.Spawn("Zombie", 0, -25);
        Input.Hold("Fire1");
        Engine.Run(0.8f);
        Input.Release("Fire1");
        Assert.True(zombie == null);
        // Four shots were fired: ammo falls from 100 to 96, four shell copies stay in the scene,
        // and the kill pays 15 bits.
        Assert.Equal((15f, 1, 96, 4), (shoot.bits, shoot.kills, shoot.totalAmmo, Engine.Live().Count(g => g.name == "Shell(Clone)")));
        // v kills a zombie in front in 2 hits
        zombie = Play.Spawn("Zombie", 0, -38.5f);
        Play.Key("v");
        // Each v hit takes 10 from the zombie's 20 health, so the second press kills it.
        Assert.Equal(new float[] { 10 }, Play.Zombies());
        Play.Key("v");
        Assert.True(zombie == null);
        // g: 3 s later the blast kills a zombie in it, and hurts the player inside it too
        Play.Key("g");
        Engine.Run(2.9f);
        zombie = Play.Spawn("Zombie", 0, -32);
        Engine.Run(0.2f);
        Assert.True(zombie == null);
        // The blast takes 30 of the player's 100 health, and the throw leaves 2 of the 3 grenades.
        Assert.Equal((70f, 2), (shoot.health, shoot.grenades));
        Play.Key("g");
        Play.Key("g");
        Play.Key("g");
        // Grenades go from 2 to 1 to 0, and the last press throws nothing, so only two grenade
        // copies are live.
        Assert.Equal((0, 2), (shoot.grenades, Engine.Live().Count(g => g.name == "Grenade(Clone)")));
        // With ShootDamageMult 4 one shot kills; with no ammo nothing fires
        PlayerPrefs.SetFloat("ShootDamageMult", 4);
        PlayerPrefs.SetFloat("StartAmmo", 0.015f);
        // The reloaded scene picks up the two prefs just set, since no Reset clears them.
        Engine.Load(2);
        Engine.Frame();
        Play.Get<Shoot>("FPSController").transform.position = new Vector3(0, 1, -40);
        zombie = Play.Spawn("Zombie", 0, -25);
        Play.Key("Fire1");
        Assert.True(zombie == null);
        zombie = Play.Spawn("Zombie", 0, -25);
        Input.Hold("Fire1");
        Engine.Run(0.5f);
        // Holding fire for 0.5 s after the single shot leaves the new zombie at its full 20, so
        // nothing more was fired.
        Assert.Equal(new float[] { 20 }, Play.Zombies());
    }

    [Fact]
    public void ZombiesHurtThePlayerOnTouchOrHeadForTheBase() {
        Play.Start(2);
        // With no waves coming, no turret kill pays the player
        Play.NoWaves();
        Shoot shoot = Play.Get<Shoot>("FPSController");
        shoot.transform.position = new Vector3(0, 1, -40);
        GameObject zombie = Play.Spawn("Zombie", 40, -40);
        Engine.Run(2);
        // After two seconds, the far zombie has closed to under 51 units of MovePoint.
        Assert.True(Vector3.Distance(zombie.transform.position, GameObject.Find("MovePoint").transform.position) < 51);
        for (int touches = 1; touches <= 5; touches++) {
            zombie = Play.Spawn("Zombie", 0, -32);
            Engine.Run(3);
            Assert.True(zombie == null);
            // Each touch removes the zombie and costs 21 health: 79, 58, 37, 16 and then -5, when
            // the player dies.
            Assert.Equal(100 - 21 * touches, shoot.health);
        }
        // Touch deaths pay no bits and give no kills, and the end screen appears.
        Assert.Equal((0f, 0, true), (shoot.bits, shoot.kills, shoot.dead));
        Assert.NotNull(GameObject.Find("Canvas/EndScreen"));
    }

    [Fact]
    public void BaseSellsBoxesSellsSuppliesAndFallsToZombies() {
        Play.Start(2);
        // With no waves coming, only the zombies placed here reach the base
        Play.NoWaves();
        Shoot shoot = Play.Get<Shoot>("FPSController");
        Input.Hold("f");
        GameObject box = Play.Spawn("EnergyBox", 3, 0);
        // Holding f near the box for 0.5 s does not sell it. The sale comes on the frame after f
        // is released, paying 60 bits and playing Chaching.
        Engine.Run(0.5f);
        Assert.False(box == null);
        Input.Release("f");
        Engine.Frame();
        Assert.True(box == null);
        Assert.Equal(60, shoot.bits);
        Assert.Contains("[sound] Chaching", Play.printed);
        // 1, 2 and 3 buy nothing without the bits, then health, ammo and grenades
        shoot.TakeDamage(50);
        shoot.grenades = 0;
        Play.Key("1");
        Play.Key("2");
        Play.Key("3");
        // With only 60 bits, none of 1, 2 or 3 buys anything.
        Assert.Equal((50f, 100, 0), (shoot.health, shoot.totalAmmo, shoot.grenades));
        shoot.Pay(740);
        Play.Key("1");
        Play.Key("2");
        Play.Key("3");
        // Pay raises bits to 800, and the three purchases spend all of it: health back to 100,
        // ammo from 100 to 200, and 3 grenades.
        Assert.Equal((100f, 200, 3, 0f), (shoot.health, shoot.totalAmmo, shoot.grenades, shoot.bits));
        // A box left alone for 30 s can no longer be sold, and goes later
        box = Play.Spawn("EnergyBox", 30, 30);
        Engine.Run(30.1f);
        box.transform.position = new Vector3(3, 1, 0);
        Engine.Run(1);
        // Moved after 30.1 s to where the first box sold, this box stays unsold and bits stay 0;
        // another 35 s removes it.
        Assert.Equal((false, 0f), (box == null, shoot.bits));
        Engine.Run(35);
        Assert.True(box == null);
        // Each zombie that reaches the base takes 10 and flashes the walls; at 0 the player dies
        Play.Spawn("Zombie", 0, -9);
        Engine.Run(0.2f);
        // One zombie spawned at z -9 reaches the base within 0.2 s. Base health drops from 100 to
        // 90 and Wall1 turns Red, then Blue again a second later.
        Assert.Equal((90f, "Red"), (Play.Get<Slider>("Canvas/BaseHealth").value, Play.Get<Renderer>("Grids/Wall1").sharedMaterial.name));
        Engine.Run(1);
        Assert.Equal("Blue", Play.Get<Renderer>("Grids/Wall1").sharedMaterial.name);
        Assert.NotNull(GameObject.Find("Canvas/Buy"));
        for (int i = 0; i < 9; i++) {
            Play.Spawn("Zombie", 0, -9);
        }
        Engine.Run(2);
        // Nine more zombies bring the base from 90 to 0, which kills the player, and Canvas/Buy
        // can no longer be found.
        Assert.Equal((0f, true, "Red"), (Play.Get<Slider>("Canvas/BaseHealth").value, shoot.dead, Play.Get<Renderer>("Grids/Wall1").sharedMaterial.name));
        Assert.Null(GameObject.Find("Canvas/Buy"));
    }

    [Fact]
    public void TurretsShootZombiesInRangeUntilWornDown() {
        Play.Start(2);
        Turret turret = Play.Get<Turret>("TurretR/Turret Head");
        // Turret fire kills a zombie at (12, 1.5) within 1.6 s, and the kill counts for the
        // player.
        GameObject zombie = Play.Spawn("Zombie", 12, 1.5f);
        Engine.Run(1.6f);
        Assert.True(zombie == null);
        Assert.Equal(1, Play.Get<Shoot>("FPSController").kills);
        // Five zombies at the turret take its 100 health; then it stops and zombies pass it by
        for (int i = 0; i < 5; i++) {
            Play.Spawn("Zombie", 12, 21);
        }
        // Five zombies spawned at (12, 21) wear the turret down within one frame, which turns
        // turretEnabled off.
        Engine.Frame();
        Assert.False(turret.turretEnabled);
        zombie = Play.Spawn("Zombie", 12, 12);
        Engine.Run(0.5f);
        Assert.Equal(20, zombie.GetComponent<Enemy>().health);
        // After 0.5 s the next zombie still has 20 health and is over 8 units from the turret, so
        // it was not shot and kept moving.
        Assert.True(Vector3.Distance(zombie.transform.position, turret.transform.position) > 8);
        // Twice as far is out of range, unless TurretRange is 2
        Engine.Load(2);
        Engine.Frame();
        Play.Spawn("Zombie", 12, 55);
        Engine.Run(0.1f);
        // Engine.Load without Reset gives fresh turrets, and under the default range a zombie at z
        // 55 keeps its 20 health.
        Assert.Equal(new float[] { 20 }, Play.Zombies());
        PlayerPrefs.SetFloat("TurretRange", 2);
        Engine.Load(2);
        Engine.Frame();
        Play.Spawn("Zombie", 12, 55);
        Engine.Run(0.1f);
        // With TurretRange 2, the same zombie loses 5 health within 0.1 s.
        Assert.Equal(new float[] { 15 }, Play.Zombies());
    }
}
