// Menu and settings: J1 to J6, J22 to J24 of shared/jobs.md, and the rules they rest on.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>
/// Checks the menu's GameManager and its settings, language, debug and navigation, plus a few menu
/// widgets, through PlayerPrefs, static fields and the objects each scene leaves active.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// The builder runs inside Load when the scene is loaded, so manager holds the GameManager of
    /// the newest build when Load returns.
    /// </summary>
    static GameManager LoadMenu()
    {
        GameManager manager = null;
        Game.On("main_menu", () => manager = Game.Menu().GetComponent<GameManager>());
        Game.Load("main_menu");
        return manager;
    }

    [Fact]
    public void J1_FirstRunWritesDefaultsAndSettingsLoad()
    {
        Game.Reset();
        SystemInfo.supportsGyroscope = true;
        PlayerPrefs.SetFloat("Difficulty", 1);
        PlayerPrefs.SetInt("Money", 700);
        // No Language key counts as a first run: the defaults Volume 2, Swipe 5 and Control 2 are
        // written, while the stored Difficulty 1 and Money 700 are kept and loaded into the
        // sliders and currentMoney.
        GameManager manager = LoadMenu();
        Assert.Equal(new[] { 2f, 5f, 2f }, new[] { "Volume", "Swipe", "Control" }.Select(PlayerPrefs.GetFloat));
        Assert.Equal(new[] { 1f, 5f, 2f }, new[] { manager.diff_slider, manager.swipe_slider, manager.gyroSlider }.Select(s => s.value));
        Assert.Equal(2f, manager.music_slider.value);
        Assert.Equal(700, GameManager.currentMoney);
    }

    [Fact]
    public void DefaultsOnlyWhileNoLanguageAndGyroOnlyOnAGyroscope()
    {
        // With Language set no defaults are written, so the stored Volume 7 stays and Swipe reads
        // 0; Control 1 is stored, yet without a gyroscope gyroSlider shows 0.
        Game.Reset();
        PlayerPrefs.SetInt("Language", 1);
        PlayerPrefs.SetFloat("Volume", 7);
        PlayerPrefs.SetFloat("Control", 1);
        GameManager manager = LoadMenu();
        Assert.Equal(7f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Swipe"));
        Assert.Equal(0f, manager.gyroSlider.value);
        // After DeleteAll, Language is gone, so the next menu load writes the defaults again;
        // Control stays 0 because there is no gyroscope, unlike J1.
        manager.DeleteAll();
        Assert.Equal(0f, PlayerPrefs.GetFloat("Control"));
        LoadMenu();
        Assert.Equal(5f, PlayerPrefs.GetFloat("Swipe"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Control"));
    }

    [Fact]
    public void J2_SettingsStoreTheirSliders()
    {
        Game.Reset();
        SystemInfo.supportsGyroscope = true;
        PlayerPrefs.SetInt("Language", 2);
        GameManager manager = LoadMenu();
        // Language is set, so no defaults are written and Control is unset; on a gyroscope
        // LoadSettings still gives 2 to the slider and to GameManager.control.
        manager.LoadSettings();
        Assert.Equal(2f, manager.gyroSlider.value);
        Assert.Equal(2f, GameManager.control);
        manager.music_slider.value = 0.5f;
        manager.swipe_slider.value = 8;
        manager.diff_slider.value = 2;
        manager.gyroSlider.value = 1;
        // Each setter is passed 0 but stores its slider's value, so the argument is not what gets
        // saved; the volume also goes to AudioListener.volume.
        manager.SetMusicVolume(0);
        manager.SetSwipeSens(0);
        manager.SetDifficulty(0);
        manager.SetGyro(0);
        Assert.Equal(new[] { 0.5f, 8f, 2f, 1f }, new[] { "Volume", "Swipe", "Difficulty", "Control" }.Select(PlayerPrefs.GetFloat));
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void J3_LanguageIsStoredAndShown()
    {
        Game.Reset();
        GameManager manager = null;
        Game.On("main_menu", () =>
        {
            manager = Game.Menu().GetComponent<GameManager>();
            Game.Make("money").AddComponent<Text>().gameObject.AddComponent<MoneyUI>();
            Game.Make("title").AddComponent<TextLang>().gameObject.AddComponent<Text>().text = "?";
            GameObject.Find("title").GetComponent<TextLang>().rus = "Тир";
            GameObject.Find("title").GetComponent<TextLang>().eng = "Range";
            Game.Make("lang_alert").AddComponent<HideLangAlert>();
        });
        // No language has been chosen yet, so the language alert shows and the title keeps its
        // placeholder text.
        Game.Load("main_menu");
        Assert.NotNull(GameObject.Find("lang_alert"));
        Assert.Equal("?", Game.Find<Text>("title").text);
        GameManager.currentMoney = 300;
        // English stores language 2 and saves the balance to Money; after one frame the alert is
        // gone and the title and money text are in English.
        manager.English();
        Game.Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Language"));
        Assert.Equal(300, PlayerPrefs.GetInt("Money"));
        Assert.Null(GameObject.Find("lang_alert"));
        Assert.Equal("Range", Game.Find<Text>("title").text);
        Assert.Equal("Your money: 300 RUB", Game.Find<Text>("money").text);
        // Russian stores language 1 and switches both texts to their Russian versions.
        GameObject.Find("GameController").GetComponent<GameManager>().Russian();
        Game.Run(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        Assert.Equal("Тир", Game.Find<Text>("title").text);
        Assert.Equal("У вас денег: 300 РУБ", Game.Find<Text>("money").text);
    }

    [Fact]
    public void J4_DeleteAllClearsStorageAndBalance()
    {
        Game.Reset();
        SystemInfo.supportsGyroscope = true;
        PlayerPrefs.SetInt("Language", 2);
        PlayerPrefs.SetInt("w2", 1);
        PlayerPrefs.SetInt("Debug", 1);
        GameManager manager = LoadMenu();
        GameManager.currentMoney = 900;
        // DeleteAll clears every key set above and the static balance; on a gyroscope Control
        // reads 2 afterwards, not 0 as in the test without one.
        manager.DeleteAll();
        Assert.Equal(new[] { 0, 0, 0 }, new[] { "Language", "w2", "Debug" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(0, GameManager.currentMoney);
        Assert.Equal(2f, PlayerPrefs.GetFloat("Control"));
    }

    [Fact]
    public void J5_DebugAndCheats()
    {
        Game.Reset();
        GameManager manager = null;
        Game.On("main_menu", () =>
        {
            manager = Game.Menu().GetComponent<GameManager>();
            Game.Make("debug_panel").AddComponent<IsDebug>();
            Game.Make("cheats").AddComponent<Cheat>().cheatButton = Game.Make("cheat_button");
        });
        Game.Load("main_menu");
        Assert.Null(GameObject.Find("debug_panel"));
        // DebugON stores Debug 1 and the panel shows after a frame; DebugOFF hides it again.
        manager.DebugON();
        Game.Run(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Debug"));
        Assert.NotNull(GameObject.Find("debug_panel"));
        GameObject.Find("GameController").GetComponent<GameManager>().DebugOFF();
        Game.Run(1);
        Assert.Null(GameObject.Find("debug_panel"));
        // The touches are default ones, so only their count changes: four keep the cheat button
        // hidden and five show it.
        Input.touches = new Touch[4];
        Game.Run(1);
        Assert.Null(GameObject.Find("cheat_button"));
        Input.touches = new Touch[5];
        Game.Run(1);
        Assert.NotNull(GameObject.Find("cheat_button"));
        GameManager.currentMoney = 100;
        // The range asks for a gain of at least 1 in all and at most 9999 a call over the twenty
        // calls of GetMoney.
        for (int i = 0; i < 20; i++) GameObject.Find("GameController").GetComponent<GameManager>().GetMoney();
        Assert.InRange(GameManager.currentMoney, 101, 100 + 20 * 9999);
    }

    [Fact]
    public void J6_NavigationReloadsAndSavesTheMoney()
    {
        Game.Reset();
        SystemInfo.supportsGyroscope = true;
        PlayerPrefs.SetInt("Language", 2);
        int menuLoads = 0;
        Game.On("main_menu", () => { menuLoads++; Game.Menu(); });
        Game.On("game_open1", () =>
        {
            Game.Make("GameController", "GameController").AddComponent<GameManager>().gameObject.AddComponent<PlayerShooter>();
            Game.Make("MainCamera", "MainCamera").AddComponent<GyroController>().gyroEnabled = true;
        });
        // Zero frames: the scene is built but not yet stepped.
        Game.Load("game_open1", 0);
        GameManager manager = GameObject.Find("GameController").GetComponent<GameManager>();
        GameManager.currentMoney = 40;
        manager.Restart();
        // manager == null goes through the engine's equality for destroyed objects, which is how
        // the old GameManager of the reloaded scene is detected; Restart has also saved 40 to
        // Money.
        Assert.True(manager == null);
        Assert.Equal(40, PlayerPrefs.GetInt("Money"));
        GameManager.currentMoney = 50;
        // RestartLevel does not save: currentMoney reads the stored 40 afterwards, not the 50 in
        // memory, and the active scene stays game_open1.
        GameObject.Find("GameController").GetComponent<PlayerShooter>().RestartLevel();
        Assert.Equal(40, GameManager.currentMoney);
        Assert.Equal("game_open1", SceneManager.GetActiveScene().name);
        GameManager.control = 2;
        GameManager.currentMoney = 60;
        GyroController gyro = Game.Find<GyroController>("MainCamera");
        // GoToMenu saves 60, turns off the gyro flag of the camera found beforehand and loads the
        // menu once.
        GameObject.Find("GameController").GetComponent<GameManager>().GoToMenu();
        Assert.False(gyro.gyroEnabled);
        Assert.Equal(60, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, menuLoads);
        GameManager.currentMoney = 70;
        // GoToMenuCam also loads the menu but does not save, so Money stays 60 although the
        // balance is 70.
        GameObject.Find("GameController").GetComponent<GameManager>().GoToMenuCam();
        Assert.Equal(2, menuLoads);
        Assert.Equal(60, PlayerPrefs.GetInt("Money"));
        // The scene is loaded without running a frame, and then PlayerShooter's own GoToMenu must
        // load the menu a third time.
        SceneManager.LoadScene("game_open1");
        GameObject.Find("GameController").GetComponent<PlayerShooter>().GoToMenu();
        Assert.Equal(3, menuLoads);
    }

    [Fact]
    public void J22_HintRandomShowsExactlyOneHint()
    {
        Game.Reset();
        Game.On("main_menu", () =>
        {
            HintRandom hints = Game.Make("hints").AddComponent<HintRandom>();
            hints.hint1 = Game.Make("hint1");
            // hint2 starts inactive, so HintRandom has to activate its pick as well as hide the
            // others.
            hints.hint2 = Game.Make("hint2", active: false);
            hints.hint3 = Game.Make("hint3");
        });
        bool[] seen = new bool[3];
        // Thirty loads: if each pick were even, a given hint would go unseen with a chance of
        // (2/3)^30, about 5 in a million.
        for (int i = 0; i < 30; i++)
        {
            Game.Load("main_menu");
            bool[] shown = new[] { "hint1", "hint2", "hint3" }.Select(n => GameObject.Find(n) != null).ToArray();
            Assert.Single(shown, true);
            seen[System.Array.IndexOf(shown, true)] = true;
        }
        Assert.All(seen, Assert.True);
    }

    [Fact]
    public void J23_EachLinkOpensItsOwnAddress()
    {
        Game.Reset();
        ui_control links = Game.Make("links").AddComponent<ui_control>();
        StringWriter output = new StringWriter();
        TextWriter standard = System.Console.Out;
        // The opened links are read from console output, one line starting "OpenURL http" per
        // link; finally restores the console for the tests that follow.
        System.Console.SetOut(output);
        try
        {
            links.IngameWeb();
            links.ArsenalFull();
            links.ArsenalOcenit();
            links.Animals();
            links.Tanks();
        }
        finally { System.Console.SetOut(standard); }
        string[] lines = output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
        // Distinct counts two links with the same address once, so five distinct lines means five
        // different addresses.
        Assert.Equal(5, lines.Distinct().Count(l => l.StartsWith("OpenURL http")));
    }

    [Fact]
    public void J24_AccordionBringsItsLayoutAndKeepsItsSettings()
    {
        Game.Reset();
        Accordion accordion = Game.Make("accordion").AddComponent<Accordion>();
        Assert.NotNull(accordion.GetComponent<VerticalLayoutGroup>());
        Assert.NotNull(accordion.GetComponent<ContentSizeFitter>());
        Assert.NotNull(accordion.GetComponent<ToggleGroup>());
        Assert.Equal(Accordion.Transition.Instant, accordion.transition);
        accordion.transition = Accordion.Transition.Tween;
        // A negative duration is kept as set; nothing clamps it.
        accordion.transitionDuration = -1;
        Assert.Equal(Accordion.Transition.Tween, accordion.transition);
        Assert.Equal(-1f, accordion.transitionDuration);
    }
}
