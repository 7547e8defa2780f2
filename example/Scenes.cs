/*
 * Builds each scene in code: it makes the objects, adds scripts and UI parts, and fills the fields
 * and button listeners an editor would set. Register must run before Engine.Load, which finds a
 * builder by its index in the registered list. A builder runs inside Engine.Load after the old
 * scene is cleared, so each new GameObject joins the new scene. Objects made with Engine.Prefab
 * stay out of the scene until Instantiate copies them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The four scenes the editor would hold, built in code, in build order: 0 Menu, 1 Loading,
// 2 MainScene, 3 Skills. Art is blank placeholders. The host and the tests register them.
public static class Scenes {

    /// <summary>
    /// The order of these calls sets each scene's index. Loading holds only a LevelLoader, which in
    /// its Start loads the scene whose index is in the LevelToLoad pref.
    /// </summary>
    public static void Register() {
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Loading", () => Make("Loader").AddComponent<LevelLoader>());
        Engine.AddScene("MainScene", MainScene);
        Engine.AddScene("Skills", Skills);
    }

    // A new object under parent, at a point
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 1, float z = 0) {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        // y defaults to 1, so objects stand one unit up unless placed. This is the world position:
        // the stub's Transform keeps no offset from its parent.
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    // A UI part on a new object under the canvas
    static T Ui<T>(Transform canvas, string name, bool active = true) where T : Component, new() {
        GameObject made = Make(name, canvas);
        // The active flag is set before the part is added. GameObject.Find skips an inactive
        // object, so the host answers "nothing at" for it, and Engine.Live leaves it out of show
        // until something activates it.
        made.SetActive(active);
        return made.AddComponent<T>();
    }

    // Play, quit, skills and the name prompt; Survival animates the loading image
    static void Menu() {
        Transform canvas = Make("Canvas").transform;
        Survival survival = Ui<Button>(canvas, "Survival").gameObject.AddComponent<Survival>();
        survival.survbut = survival.GetComponent<Button>();
        survival.QuitButton = Ui<Button>(canvas, "Quit");
        survival.QuitButton.gameObject.AddComponent<QuitButton>();
        Ui<Button>(canvas, "Skills").onClick.AddListener(survival.toSkills);
        // Username, Go and Error start hidden, so they can't be found, clicked or typed into until
        // shown.
        survival.username = Ui<InputField>(canvas, "Username", false);
        survival.go = Ui<Button>(canvas, "Go", false);
        survival.error = Ui<Text>(canvas, "Error", false);
        survival.error.text = "Please enter a name";
        survival.loading = Ui<Image>(canvas, "Loading");
        survival.frames = Enumerable.Range(0, 12).Select(i => new Sprite { name = "Loading" + i }).ToArray();
    }

    // The survival game: the player in the base, two turrets, the wave logic and the prefabs
    static void MainScene() {
        // Prefabs are left out of the scene list, so their scripts get no Start or Update.
        // Instantiate copies each component field by field, so what is set here carries to every
        // clone, and the clones share the objects those fields point to.
        GameObject explosion = Engine.Prefab("Explosion");
        explosion.AddComponent<DestroyObject>();
        GameObject shell = Engine.Prefab("Shell");
        shell.AddComponent<DestroyObject>();
        ParticleSystem dollars = Engine.Prefab("Dollars").AddComponent<ParticleSystem>();
        dollars.gameObject.AddComponent<DestroyObject>();
        GameObject zombie = Engine.Prefab("Zombie");
        // Instantiate copies the tag. Shoot's melee and Turret pick their targets by it.
        zombie.tag = "Enemy";
        zombie.AddComponent<Collider>();
        Enemy enemy = zombie.AddComponent<Enemy>();
        enemy.explosion = explosion;
        enemy.drops = new[] { Engine.Prefab("HealthPack"), Engine.Prefab("PowerUp") };
        zombie.AddComponent<EnemyMove>();
        GameObject grenade = Engine.Prefab("Grenade");
        // With drag 3, Physics.Step keeps 1 - 3 × 0.02 = 0.94 of a grenade's speed each 0.02 s
        // frame.
        grenade.AddComponent<Rigidbody>().drag = 3;
        grenade.AddComponent<Grenade>().explosion = explosion;
        GameObject box = Engine.Prefab("EnergyBox");
        box.tag = "MoveCube";
        box.AddComponent<BoxCollider>();
        box.AddComponent<CashBlock>();
        GameObject bug = Engine.Prefab("Ladybug");
        bug.AddComponent<FriendlyBugEnemy>().explosion = explosion;
        bug.AddComponent<FriendlyBugMove>();
        bug.AddComponent<Animator>();
        bug.AddComponent<Collider>();

        Transform canvas = Make("Canvas").transform;
        Text waveText = Ui<Text>(canvas, "WaveText");
        Slider baseHealth = Ui<Slider>(canvas, "BaseHealth");
        baseHealth.value = 100;
        Text buy = Ui<Text>(canvas, "Buy", false);
        buy.text = "1: health 100, 2: ammo 200, 3: grenades 500";
        // EndScreen and its buttons stay hidden until Shoot.Dead activates it. Then they are found
        // as EndScreen/Restart and EndScreen/Menu.
        GameObject endScreen = Make("EndScreen", canvas);
        endScreen.SetActive(false);
        ResetButton reset = endScreen.AddComponent<ResetButton>();
        reset.reset = Ui<Button>(endScreen.transform, "Restart");
        reset.menu = Ui<Button>(endScreen.transform, "Menu");

        GameObject player = Make("FPSController", null, 0, 1, -2);
        player.tag = "Player";
        player.AddComponent<Collider>();
        Shoot shoot = player.AddComponent<Shoot>();
        shoot.chaching = Make("Chaching", player.transform).AddComponent<AudioSource>();
        shoot.alarm = Make("Alarm", player.transform).AddComponent<AudioSource>();
        shoot.Shell = shell;
        shoot.Grenade = grenade;
        shoot.endScreen = endScreen;

        GameObject grids = Make("Grids");
        FlashWalls flash = grids.AddComponent<FlashWalls>();
        flash.Red = new Material { name = "Red" };
        flash.Blue = new Material { name = "Blue" };
        flash.walls = Enumerable.Range(1, 4).Select(i => Make("Wall" + i, grids.transform).AddComponent<Renderer>()).ToArray();
        flash.BlueWalls();

        Make("MovePoint");
        GameObject baseObject = Make("Base");
        // The base has radius 8 around (0, 1, 0). A zombie's 0.5 collider makes a trigger pair
        // with the base once it is within 8.5 units.
        baseObject.AddComponent<Collider>().radius = 8;
        BaseScript baseScript = baseObject.AddComponent<BaseScript>();
        baseScript.player = player;
        baseScript.Dollars = dollars;
        baseScript.BaseSlider = baseHealth;
        baseScript.Grids = grids;
        baseScript.buy = buy.gameObject;
        foreach (float x in new[] { 12f, -12f }) {
            // Turrets stand at x = 12 (TurretR) and x = -12 (TurretL), 20 units along z. The head
            // is given the same point because Make sets world positions and a child does not
            // follow its parent.
            GameObject head = Make("Turret Head", Make(x > 0 ? "TurretR" : "TurretL", null, x, 1, 20).transform, x, 1, 20);
            // A head of radius 1 meets a 0.5 zombie within 1.5 units, which fires
            // Turret.OnTriggerEnter.
            head.AddComponent<Collider>().radius = 1;
            head.AddComponent<Turret>();
        }

        EasySurvival survival = Make("Enemy").AddComponent<EasySurvival>();
        survival.Spawn = Make("Spawn", null, 0, 0, 80).transform;
        survival.Enemy = zombie;
        survival.Grids = grids;
        survival.player = player;
        survival.WaveText = waveText;
    }

    // The shop: one button per upgrade, and Back
    static void Skills() {
        Transform canvas = Make("Canvas").transform;
        Ui<Text>(canvas, "CryptoCurrency");
        Ui<Text>(canvas, "Confirm");
        ShopLogic shop = canvas.gameObject.AddComponent<ShopLogic>();
        (string, UnityAction)[] upgrades = {
            ("GunDamage", shop.upGunDamage), ("MeleeDamage", shop.upMeleeDamage), ("FireRate", shop.upFireRate),
            ("StartAmmo", shop.upStartAmmo), ("TurretRange", shop.upTurretRange), ("GrenadeThrow", shop.upGrenadeThrow),
            ("GrenadeBlast", shop.upGrenadeBlast), ("GrenadeDamage", shop.upGrenadeDamage), ("TurretHealth", shop.upTurretHealth),
        };
        // ToArray makes the buttons in list order before the loop runs, so buttons[i] and
        // upgrades[i] are the same upgrade.
        shop.buttons = upgrades.Select(u => Ui<Button>(canvas, u.Item1)).ToArray();
        for (int i = 0; i < upgrades.Length; i++) {
            shop.buttons[i].onClick.AddListener(upgrades[i].Item2);
        }
        Ui<Button>(canvas, "Back").onClick.AddListener(shop.back);
    }
}
