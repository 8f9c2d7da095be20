// Shop, ads and levels: J7 to J11 of shared/jobs.md.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises the main-menu shop, ad rewards, weapon restore, weapon choice and level loading by
/// calling WeaponManager and BuyAds handlers as the menu buttons would. Each test resets the game
/// state first. It registers scene builders with Game.On before loading a scene, so the needed
/// objects exist when that scene starts. Results are read from GameManager.currentMoney, the
/// PlayerPrefs keys "w&lt;n&gt;" and which buy_/play_ objects are present. LevelMoneyLabel carries
/// the balance into a level to show that it survives the scene change.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// Used again wherever a fresh menu is needed, so J10 and J11 get a new WeaponManager after
    /// every level load.
    /// </summary>
    static WeaponManager LoadMenu()
    {
        Game.On("main_menu", () => Game.Menu());
        Game.Load("main_menu");
        return Game.Find<WeaponManager>("GameController");
    }

    /// <summary>Chooses Open 1 and plays it; the level's GameManager reloads the balance that
    /// its money label shows.</summary>
    static string LevelMoneyLabel(WeaponManager menu)
    {
        // Callers compare against the exact text "Your money: N RUB", which is what the label
        // shows with this language setting.
        PlayerPrefs.SetInt("Language", 2);
        Game.On("game_open1", () =>
        {
            Game.Make("GameController", "GameController").AddComponent<GameManager>();
            Game.Make("money").AddComponent<Text>().gameObject.AddComponent<MoneyUI>();
        });
        menu.Game_Open1();
        menu.PlayGame();
        // One step lets the level's components run and write the label before it is read.
        Game.Run(1);
        return Game.Find<Text>("money").text;
    }

    /// <summary>
    /// GameObject.Find only returns active objects. A weapon therefore counts as owned only when
    /// its play button is showing and its buy button is hidden.
    /// </summary>
    static bool Owned(string weapon) => GameObject.Find("play_" + weapon) != null && GameObject.Find("buy_" + weapon) == null;

    [Fact]
    public void J7_BuyWithCoins()
    {
        Game.Reset();
        WeaponManager shop = LoadMenu();
        // One short of the price. With 20000 the balance later drops to 4000, so PMM costs 16000,
        // and 15999 must be refused without charging or unlocking.
        GameManager.currentMoney = 15999;
        shop.Buy_PMM();
        Assert.Equal(15999, GameManager.currentMoney);
        Assert.Equal(0, PlayerPrefs.GetInt("w2"));
        Assert.False(Owned("pmm"));
        Assert.NotNull(GameObject.Find("noMoney"));
        GameManager.currentMoney = 20000;
        shop.Buy_PMM();
        Assert.Equal(4000, GameManager.currentMoney);
        Assert.Equal(1, PlayerPrefs.GetInt("w2"));
        Assert.True(Owned("pmm"));
        Assert.Equal("Your money: 4000 RUB", LevelMoneyLabel(shop));
    }

    [Fact]
    public void J8_AdRewardsOnlyForAFinishedView()
    {
        Game.Reset();
        GameObject controller = null;
        Game.On("main_menu", () => controller = Game.Menu());
        Game.Load("main_menu");
        BuyAds ads = controller.GetComponent<BuyAds>();
        // No test result has been chosen yet, and these calls must give neither money nor the
        // weapon.
        ads.ShowAd_MONEY();
        ads.ShowAd_TT();
        Assert.Equal(0, GameManager.currentMoney);
        Assert.False(Owned("tt"));
        // Skipped and failed views must both pay nothing and unlock nothing.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.testResult = result;
            ads.ShowAd_MONEY();
            ads.ShowAd_NAGAN();
        }
        Assert.Equal(0, GameManager.currentMoney);
        Assert.False(Owned("nagan"));
        Advertisement.testResult = ShowResult.Finished;
        ads.ShowAd_MONEY();
        Assert.Equal(1000, GameManager.currentMoney);
        ads.ShowAd_TT();
        ads.ShowAd_NAGAN();
        ads.ShowAd_AKS74U();
        ads.ShowAd_PPSH();
        ads.ShowAd_VIHLOP();
        ads.ShowAd_MOSIN();
        Assert.All(new[] { "tt", "nagan", "aks74u", "ppsh", "vihlop", "mosin" }, w => Assert.True(Owned(w)));
        // Each ad unlock is saved under its own key: tt w3, nagan w7, aks74u w13, ppsh w16, vihlop
        // w25, mosin w26.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { "w3", "w7", "w13", "w16", "w25", "w26" }.Select(PlayerPrefs.GetInt));
        // The single finished money ad paid 1000, and that balance must reach the level label.
        Assert.Equal("Your money: 1000 RUB", LevelMoneyLabel(controller.GetComponent<WeaponManager>()));
    }

    [Fact]
    public void J9_OwnedWeaponsAreRestoredAtMenuLoad()
    {
        Game.Reset();
        // Keys w2 through w28 make 27 flags. This matches the 27 buy_ fields counted below, so
        // every weapon starts as bought.
        for (int i = 2; i <= 28; i++) PlayerPrefs.SetInt("w" + i, 1);
        LoadMenu();
        // Reflection takes the public fields named buy_X and strips the four-character prefix,
        // leaving the weapon names that Owned checks.
        string[] weapons = typeof(WeaponManager).GetFields().Select(f => f.Name).Where(n => n.StartsWith("buy_")).Select(n => n.Substring(4)).ToArray();
        Assert.Equal(27, weapons.Length);
        Assert.All(weapons, w => Assert.True(Owned(w), w));
    }

    [Fact]
    public void J10_ChosenWeaponAndItsFireButtonShowInGame()
    {
        Game.Reset();
        Game.On("game_open1", () =>
        {
            GameObject camera = Game.Make("MainCamera", "MainCamera");
            // Weapon models start inactive, so a model found later under MainCamera must have been
            // switched on by the level's WeaponManager.
            foreach (string name in "pm pmm tt gsh18 sps pernach nagan kedr kiparis pp2000 ak12 akm aks74 aks74u val ppsh rpk pkm pecheneg svd svdm svu vintorez vsk_94 vihlop mosin mp153w mp153m".Split(' '))
                Game.Make(name, parent: camera, active: false);
            GameObject canvas = Game.Make("Canvas");
            Game.Make("fire", parent: canvas);
            Game.Make("auto_fire", parent: canvas);
            Game.Make("GameController", "GameController").AddComponent<WeaponManager>();
        });
        // The pistol shows the single fire button. The ak12, chosen next, must show auto_fire
        // instead.
        LoadMenu().Play_pmm();
        Game.Load("game_open1");
        Assert.NotNull(GameObject.Find("MainCamera/pmm"));
        Assert.Null(GameObject.Find("MainCamera/pm"));
        Assert.NotNull(GameObject.Find("Canvas/fire"));
        Assert.Null(GameObject.Find("Canvas/auto_fire"));
        LoadMenu().Play_ak12();
        // The choice is stored as an index. For ak12 it is 11.
        Assert.Equal(11, PlayerPrefs.GetInt("CurrentWeapon"));
        Game.Load("game_open1");
        Assert.NotNull(GameObject.Find("MainCamera/ak12"));
        // The reload rebuilds every model inactive, so only the latest choice is shown.
        Assert.Null(GameObject.Find("MainCamera/pmm"));
        Assert.Null(GameObject.Find("Canvas/fire"));
        Assert.NotNull(GameObject.Find("Canvas/auto_fire"));
    }

    [Fact]
    public void J11_LevelChoiceLoadsItsScene()
    {
        Game.Reset();
        // With no level chosen, PlayGame stays on the menu.
        LoadMenu().PlayGame();
        Assert.Equal("main_menu", SceneManager.GetActiveScene().name);
        foreach (string level in new[] { "Camera", "Open1", "Open2", "Closed1" })
        {
            WeaponManager menu = LoadMenu();
            // Calls Game_Camera, Game_Open1 and so on by name. Each must load "game_" plus the
            // lowercased level, e.g. Closed1 loads game_closed1.
            typeof(WeaponManager).GetMethod("Game_" + level).Invoke(menu, null);
            menu.PlayGame();
            Assert.Equal("game_" + level.ToLower(), SceneManager.GetActiveScene().name);
        }
    }
}
