// Test helper: builds each scene in a handler of SceneManager.sceneLoaded, as the game's scene
// files would hold it, loads it and runs frames on the engine stand-in.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

    static Game()
    {
        SceneManager.sceneLoaded += (scene, mode) => { if (builders.TryGetValue(scene.name, out Action build)) build(); };
    }

    /// <summary>Clears the scene, storage, balance, device and ad result for a new test.</summary>
    public static void Reset()
    {
        builders.Clear();
        SceneManager.LoadScene("empty");
        PlayerPrefs.DeleteAll();
        GameManager.currentMoney = 0;
        GameManager.control = 0;
        SystemInfo.supportsGyroscope = false;
        Input.touches = new Touch[0];
        Input.gyro.attitude = Quaternion.identity;
        Advertisement.testResult = null;
    }

    public static void On(string scene, Action build) => builders[scene] = build;

    public static void Load(string scene, int frames = 1)
    {
        SceneManager.LoadScene(scene);
        Run(frames);
    }

    public static void Run(int frames, float deltaTime = 0.02f)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(deltaTime);
    }

    public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name) { tag = tag };
        if (parent != null) made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>Gives each unset public object field of a component a new object named after the
    /// field: a clip, a material, or an object (active, or inactive as a prefab) with the field's
    /// component.</summary>
    public static T Fill<T>(T component, bool active = false) where T : Component
    {
        foreach (FieldInfo field in component.GetType().GetFields())
        {
            Type type = field.FieldType;
            if (field.IsStatic || field.GetValue(component) != null) continue;
            if (type == typeof(AudioClip)) field.SetValue(component, new AudioClip { name = field.Name });
            else if (type == typeof(Material)) field.SetValue(component, new Material { name = field.Name });
            else if (type == typeof(GameObject)) field.SetValue(component, Make(field.Name, active: active));
            else if (type == typeof(Transform)) field.SetValue(component, Make(field.Name, active: active).transform);
            else if (typeof(Component).IsAssignableFrom(type))
                field.SetValue(component, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Make(field.Name), null));
        }
        return component;
    }

    /// <summary>main_menu's GameController: GameManager with its sliders (SoundVolumeUI and
    /// SwipeLevel on theirs), WeaponManager with its buttons (play_X and noMoney hidden), BuyAds.</summary>
    public static GameObject Menu()
    {
        GameObject controller = Make("GameController", "GameController");
        GameManager manager = Fill(controller.AddComponent<GameManager>());
        manager.music_slider.gameObject.AddComponent<SoundVolumeUI>();
        manager.swipe_slider.gameObject.AddComponent<SwipeLevel>();
        WeaponManager weapons = Fill(controller.AddComponent<WeaponManager>(), true);
        foreach (FieldInfo field in typeof(WeaponManager).GetFields())
            if (field.Name.StartsWith("play_") || field.Name == "noMoney") ((GameObject)field.GetValue(weapons)).SetActive(false);
        controller.AddComponent<BuyAds>();
        return controller;
    }

    /// <summary>A game scene's gun rig: MainCamera with the gun "pm" (tag Gun, Animator, Shooting,
    /// spawn_bullet with RayShoot, spawn_gilza; casing, muzzle and hole prefabs), ZoomCamera (and
    /// view_camera for a sniper), the GameController with GameDifficulty and PlayerShooter.</summary>
    public static Shooting Rig(bool sniper = false)
    {
        GameObject camera = Make("MainCamera", "MainCamera");
        camera.AddComponent<Camera>();
        GameObject gun = Make("pm", "Gun", camera);
        gun.AddComponent<Animator>();
        Shooting shooting = gun.AddComponent<Shooting>();
        shooting.spawn_bullet = Make("spawn_bullet", parent: gun);
        shooting.spawn_bullet.AddComponent<RayShoot>().hole = Make("hole", "hole", active: false);
        shooting.spawn_gilza = Make("spawn_gilza", parent: gun);
        shooting.spawn_gilza.transform.position = new Vector3(0.2f, 0f, 0.5f);
        Fill(shooting);
        shooting.gilza.AddComponent<Rigidbody>();
        shooting.gilza.AddComponent<Gilza>();
        shooting.muzzle.gameObject.AddComponent<MuzzleShake>();
        shooting.ammo = 3;
        shooting.reloadTimer = 1;
        shooting.wait_next_shoot = 0.5f;
        shooting.gilzaTimer = 0.1f;
        shooting.shakeLevel = 5;
        shooting.zoom = 20;
        shooting.is_sniper = sniper;
        Make("ZoomCamera").AddComponent<Camera>();
        if (sniper) Make("view_camera").AddComponent<Camera>();
        GameObject controller = Make("GameController", "GameController");
        controller.AddComponent<GameDifficulty>();
        controller.AddComponent<PlayerShooter>().zoomToggle = Make("zoom").AddComponent<Toggle>();
        return shooting;
    }

    /// <summary>An object with a unit BoxCollider at a position.</summary>
    public static GameObject Box(string name, string tag, Vector3 position, GameObject parent = null)
    {
        GameObject box = Make(name, tag, parent);
        box.transform.position = position;
        box.AddComponent<BoxCollider>();
        return box;
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
