// The start: does the engine's part for the game's scripts. It builds the objects of main_menu and
// game_open1 when they load, runs frames, and calls what a player's taps would call.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Creates a named object with a tag. A parent is attached through Transform.parent, which
    /// keeps the world position, so a child made here stays at the world origin. Objects made
    /// inactive are skipped by GameObject.Find and FindWithTag, and their behaviours are not woken
    /// until SetActive(true) is called on them.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    static Slider Slider(string name) => Make(name).AddComponent<Slider>();

    static Text MoneyLabel()
    {
        Text label = Make("money").AddComponent<Text>();
        label.gameObject.AddComponent<MoneyUI>();
        return label;
    }

    /// <summary>
    /// Runs inside the sceneLoaded handler while Engine is still building, so no behaviour added
    /// here wakes until the handler returns. By then every field set below is already in place for
    /// Awake.
    /// </summary>
    static void BuildMenu()
    {
        GameObject controller = Make("GameController", "GameController");
        GameManager manager = controller.AddComponent<GameManager>();
        manager.music_slider = Slider("music");
        manager.gyroSlider = Slider("gyro");
        manager.diff_slider = Slider("difficulty");
        manager.swipe_slider = Slider("swipe");
        WeaponManager weapons = controller.AddComponent<WeaponManager>();
        weapons.buy_pmm = Make("buy_pmm");
        // play_pmm and noMoney start inactive, so the later Find on noMoney reports true only if
        // some call has switched it on.
        weapons.play_pmm = Make("play_pmm", active: false);
        weapons.noMoney = Make("noMoney", active: false);
        controller.AddComponent<BuyAds>();
        MoneyLabel();
        Make("language_prompt").AddComponent<HideLangAlert>();
    }

    static void BuildLevel()
    {
        GameObject camera = Make("MainCamera", "MainCamera");
        camera.AddComponent<Camera>();
        // The gun hangs under the camera and starts inactive, so its Animator and Shooting are not
        // woken until something activates it.
        GameObject gun = Make("pm", "Gun", camera, active: false);
        gun.AddComponent<Animator>();
        Shooting shooting = gun.AddComponent<Shooting>();
        shooting.ammo = 8;
        shooting.reloadTimer = 1.5f;
        shooting.wait_next_shoot = 0.3f;
        shooting.gilzaTimer = 0.1f;
        shooting.shakeLevel = 5;
        shooting.zoom = 30;
        shooting.spawn_bullet = Make("spawn_bullet", parent: gun);
        // The hole, casing, muzzle and hit effect are made inactive, which keeps them out of
        // Find's reach. Instantiate in this engine activates each copy made from them.
        shooting.spawn_bullet.AddComponent<RayShoot>().hole = Make("hole", active: false);
        shooting.spawn_gilza = Make("spawn_gilza", parent: gun);
        shooting.gilza = Make("casing", active: false);
        shooting.gilza.AddComponent<Rigidbody>();
        shooting.gilza.AddComponent<Gilza>();
        shooting.muzzle = Make("muzzle", active: false).transform;
        shooting.muzzle.gameObject.AddComponent<MuzzleShake>();
        Make("ZoomCamera").AddComponent<Camera>();
        GameObject canvas = Make("Canvas");
        Make("fire", parent: canvas);
        Make("auto_fire", parent: canvas);
        GameObject controller = Make("GameController", "GameController");
        controller.AddComponent<GameDifficulty>();
        controller.AddComponent<GameManager>();
        controller.AddComponent<WeaponManager>();
        controller.AddComponent<PlayerShooter>();
        controller.AddComponent<Spawner>();
        MoneyLabel();
        GameObject target = Make("target", "aims");
        Make("head", "head", target).AddComponent<BoxCollider>();
        // The target stands 10 units along +z, straight ahead of the camera at the origin, whose
        // forward is +z under its identity rotation.
        target.transform.position = new Vector3(0f, 0f, 10f);
        EnemyStay enemy = target.AddComponent<EnemyStay>();
        enemy.Active = Quaternion.identity;
        enemy.durationActivate = enemy.durationDeactivate = 5f;
        Transform effect = Make("hit_effect", active: false).transform;
        effect.gameObject.AddComponent<Destroy>();
        // Fills each public field of EnemyStay whose type is Transform with the same effect
        // object, whatever the field is named, so none of them stays null.
        foreach (FieldInfo field in typeof(EnemyStay).GetFields())
            if (field.FieldType == typeof(Transform)) field.SetValue(enemy, effect);
        target.AddComponent<EnemyActivation>();
    }

    static void Frames(int count)
    {
        // Each frame adds 0.02 s to Time.time, so Frames(20) is 0.4 s of game time.
        for (int i = 0; i < count; i++) Engine.Frame(0.02f);
    }

    /// <summary>
    /// Throws NullReferenceException when no active object has that name, since GameObject.Find
    /// gives null for missing or inactive objects.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static void Main()
    {
        // Subscribed before the first load, because Engine.LoadScene raises sceneLoaded during the
        // call and the scene has no objects until this handler builds them.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            System.Console.WriteLine("Scene " + scene.name + " loaded");
            if (scene.name == "main_menu") BuildMenu();
            if (scene.name == "game_open1") BuildLevel();
        };
        SceneManager.LoadScene("main_menu");
        // Awake has already run by the time LoadScene returns; this frame runs Start for the
        // menu's behaviours.
        Frames(1);
        System.Console.WriteLine("Language prompt shown: " + (GameObject.Find("language_prompt") != null));
        System.Console.WriteLine("Tap English");
        Find<GameManager>("GameController").English();
        Frames(1);
        System.Console.WriteLine(Find<Text>("money").text);
        System.Console.WriteLine("Tap Buy PMM");
        Find<WeaponManager>("GameController").Buy_PMM();
        System.Console.WriteLine("Not enough money shown: " + (GameObject.Find("noMoney") != null));
        System.Console.WriteLine("Tap Play PM, Open 1 and Play");
        WeaponManager menu = Find<WeaponManager>("GameController");
        menu.Play_PM();
        menu.Game_Open1();
        menu.PlayGame();
        // 'target' exists only after BuildLevel has run, so this needs the calls above to have
        // loaded game_open1.
        EnemyStay target = Find<EnemyStay>("target");
        while (!target.isActivated) Frames(1);
        System.Console.WriteLine("Target up at " + Time.time.ToString("0.00") + " s");
        PlayerShooter shooter = Find<PlayerShooter>("GameController");
        int money = GameManager.currentMoney;
        // At most 10 taps, each followed by 0.4 s of frames. The loop ends after the first tap
        // that leaves currentMoney different from its starting value, which the next print reads
        // as a head hit.
        for (int tap = 0; tap < 10 && GameManager.currentMoney == money; tap++)
        {
            System.Console.WriteLine("Tap fire, rounds left: " + Shooting.CurrAmmoCount);
            shooter.One_Shoot();
            Frames(20);
        }
        System.Console.WriteLine("Head hit: " + (GameManager.currentMoney > money) + ", rounds left: " + Shooting.CurrAmmoCount);
        System.Console.WriteLine(Find<Text>("money").text);
        System.Console.WriteLine("Tap Menu");
        // The frame after GoToMenu runs Start for any behaviours built since, before the label is
        // read.
        Find<GameManager>("GameController").GoToMenu();
        Frames(1);
        System.Console.WriteLine(Find<Text>("money").text);
    }
}
