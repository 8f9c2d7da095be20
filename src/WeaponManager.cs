/*
 * Runs the main menu's weapon shop and level picker, and equips the chosen weapon once a game
 * scene loads. Awake reads the saved selection and ownership flags from PlayerPrefs. In any scene
 * not named "main_menu" it turns on a weapon model under the camera; in "main_menu" it swaps shop
 * objects from their buy_ to their play_ state for owned weapons. The public Buy_ methods mark a
 * weapon owned through a "wN" flag, most of them after charging GameManager.currentMoney. The
 * Play_ methods store a number in "CurrentWeapon", and the Game_ methods pick the level that
 * PlayGame loads. The selection reaches the next scene only through PlayerPrefs, which that
 * scene's Awake reads.
 */
using UnityEngine;

/// <summary>
/// One component serves both kinds of scene, and each branch checks the active scene name, so the
/// same Awake does different work in "main_menu" and elsewhere. Two numberings are assigned
/// independently: the "wN" ownership keys and the "CurrentWeapon" values. The same number can
/// therefore mean different weapons; for example, w4 is the SPS flag while CurrentWeapon 4 equips
/// "gsh18".
/// </summary>
public class WeaponManager : MonoBehaviour {

    /// <summary>
    /// Selected weapon number, meaningful to Weapons for 1 to 28. It is loaded from "CurrentWeapon"
    /// in Awake, so it is 0 when that key was never written, and Weapons then activates nothing.
    /// </summary>
    public int currWeapon;
    /// <summary>
    /// The camera child that Weapons switched on. It stays null in main_menu or when currWeapon
    /// matches no case.
    /// </summary>
    private GameObject activeWeapon;
    /// <summary>
    /// Found by the exact name "MainCamera" in Awake. Weapons looks up the weapon model among its
    /// direct children, so the models must sit right under this object.
    /// </summary>
    private GameObject camera_game;

    /// <summary>
    /// One shop object per weapon, never assigned in this class, so they come from the scene setup.
    /// Each is hidden once its weapon is owned, paired with the play_ object of the same suffix.
    /// Weapon_Unlock touches them only in main_menu.
    /// </summary>
    public GameObject buy_pmm;
    public GameObject buy_tt;
    public GameObject buy_sps;
    public GameObject buy_gsh18;
    public GameObject buy_pernach;
    public GameObject buy_nagan;
    public GameObject buy_kiparis;
    public GameObject buy_kedr;
    public GameObject buy_pp2000;
    public GameObject buy_akm;
    public GameObject buy_aks74;
    public GameObject buy_aks74u;
    public GameObject buy_ak12;
    public GameObject buy_val;
    public GameObject buy_ppsh;
    public GameObject buy_rpk;
    public GameObject buy_pkm;
    public GameObject buy_pecheneg;
    public GameObject buy_svd;
    public GameObject buy_svdm;
    public GameObject buy_svu;
    public GameObject buy_vsk94;
    public GameObject buy_vintorez;
    public GameObject buy_vihlop;
    public GameObject buy_mosin;
    public GameObject buy_mp153;
    public GameObject buy_mp153m;

    /// <summary>
    /// Counterparts of the buy_ objects. One is shown in place of its buy_ object once that weapon
    /// is owned, both at load in Weapon_Unlock and right after a successful Buy_ call.
    /// </summary>
    public GameObject play_pmm;
    public GameObject play_tt;
    public GameObject play_sps;
    public GameObject play_gsh18;
    public GameObject play_pernach;
    public GameObject play_nagan;
    public GameObject play_kiparis;
    public GameObject play_kedr;
    public GameObject play_pp2000;
    public GameObject play_akm;
    public GameObject play_aks74;
    public GameObject play_aks74u;
    public GameObject play_ak12;
    public GameObject play_val;
    public GameObject play_ppsh;
    public GameObject play_rpk;
    public GameObject play_pkm;
    public GameObject play_pecheneg;
    public GameObject play_svd;
    public GameObject play_svdm;
    public GameObject play_svu;
    public GameObject play_vsk94;
    public GameObject play_vintorez;
    public GameObject play_vihlop;
    public GameObject play_mosin;
    public GameObject play_mp153;
    public GameObject play_mp153m;

    /// <summary>
    /// Shown by NoMoney when a priced purchase finds the balance below the price.
    /// </summary>
    public GameObject noMoney;
    /// <summary>
    /// weapon1 to weapon28 cache the "w1" to "w28" PlayerPrefs values. OpennedWeapons fills them
    /// only in main_menu, so elsewhere they stay 0. Weapon_Unlock treats exactly 1 as owned,
    /// starting from weapon2.
    /// </summary>
    int weapon1;

    int weapon2;
    int weapon3;
    int weapon4;
    int weapon5;
    int weapon6;
    int weapon7;
    int weapon8;
    int weapon9;
    int weapon10;
    int weapon11;
    int weapon12;
    int weapon13;
    int weapon14;
    int weapon15;
    int weapon16;
    int weapon17;
    int weapon18;
    int weapon19;
    int weapon20;
    int weapon21;
    int weapon22;
    int weapon23;
    int weapon24;
    int weapon25;
    int weapon26;
    int weapon27;
    int weapon28;
    // levels
    int game_camera;
    /// <summary>
    /// Together with game_camera above, these receive "l1" to "l4" in field order from
    /// OpennedLevels, 0 for any key never written.
    /// </summary>
    int game_open1;
    int game_open2;
    int game_closed1;

    /// <summary>
    /// Level picked by Game_Camera, Game_Open1, Game_Open2 or Game_Closed1 (1 to 4). It starts at
    /// 0, and PlayGame loads nothing until one of them has run on this instance.
    /// </summary>
    int currScene;

    /// <summary>
    /// Two Canvas objects found by path in Weapons. Each weapon case leaves exactly one of them
    /// active.
    /// </summary>
    GameObject fire;
    GameObject auto_fire;

	// Use this for initialization
	void Awake ()
    {
        PlayerPrefs.GetInt("CurrentWeapon");
        // GetInt returns 0 for a missing key, so on a first run no weapon number is selected.
        currWeapon = PlayerPrefs.GetInt("CurrentWeapon");

        // Must run before Weapons, which dereferences this object to reach the camera's children.
        // A game scene therefore needs an object with exactly this name.
        camera_game = GameObject.Find("MainCamera");

        // OpennedWeapons must come before Weapon_Unlock, which reads the flags it caches. Weapons
        // and OpennedLevels depend only on fields set above. Because of the scene-name checks,
        // Weapons acts only in game scenes and the two weapon-flag steps act only in main_menu.
        Weapons();
        OpennedWeapons();
        OpennedLevels();
        Weapon_Unlock();
	}

    /// <summary>
    /// Loads a scene by name from currScene: 1 "game_camera", 2 "game_open1", 3 "game_open2", 4
    /// "game_closed1". Any other value loads nothing. The chosen weapon travels to that scene only
    /// through PlayerPrefs "CurrentWeapon"; the balance through "Money", written here first as
    /// GameManager.GoToMenu does, since every scene's GameManager reloads it from there.
    /// </summary>
    public void PlayGame()
    {
        PlayerPrefs.SetInt("Money", GameManager.currentMoney);
        // Save flushes every pending PlayerPrefs change. That includes "CurrentWeapon", which the
        // Play_ methods set without saving, so the choice also survives a restart.
        PlayerPrefs.Save();
        // The ifs are independent, but at most one can match. With currScene still 0, the Money
        // write above still happens and no scene loads.
        if (currScene == 1)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("game_camera");
        }
        if (currScene == 2)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("game_open1");
        }
        if (currScene == 3)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("game_open2");
        }
        if (currScene == 4)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("game_closed1");
        }
    }

    /// <summary>
    /// Copies the 28 ownership flags into weapon1 to weapon28 for Weapon_Unlock. In any scene other
    /// than main_menu it returns without reading.
    /// </summary>
    void OpennedWeapons()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "main_menu")
        {
            // A key never written reads as 0, which Weapon_Unlock treats as not owned.
            weapon1 = PlayerPrefs.GetInt("w1");
            weapon2 = PlayerPrefs.GetInt("w2");
            weapon3 = PlayerPrefs.GetInt("w3");
            weapon4 = PlayerPrefs.GetInt("w4");
            weapon5 = PlayerPrefs.GetInt("w5");
            weapon6 = PlayerPrefs.GetInt("w6");
            weapon7 = PlayerPrefs.GetInt("w7");
            weapon8 = PlayerPrefs.GetInt("w8");
            weapon9 = PlayerPrefs.GetInt("w9");
            weapon10 = PlayerPrefs.GetInt("w10");
            weapon11 = PlayerPrefs.GetInt("w11");
            weapon12 = PlayerPrefs.GetInt("w12");
            weapon13 = PlayerPrefs.GetInt("w13");
            weapon14 = PlayerPrefs.GetInt("w14");
            weapon15 = PlayerPrefs.GetInt("w15");
            weapon16 = PlayerPrefs.GetInt("w16");
            weapon17 = PlayerPrefs.GetInt("w17");
            weapon18 = PlayerPrefs.GetInt("w18");
            weapon19 = PlayerPrefs.GetInt("w19");
            weapon20 = PlayerPrefs.GetInt("w20");
            weapon21 = PlayerPrefs.GetInt("w21");
            weapon22 = PlayerPrefs.GetInt("w22");
            weapon23 = PlayerPrefs.GetInt("w23");
            weapon24 = PlayerPrefs.GetInt("w24");
            weapon25 = PlayerPrefs.GetInt("w25");
            weapon26 = PlayerPrefs.GetInt("w26");
            weapon27 = PlayerPrefs.GetInt("w27");
            weapon28 = PlayerPrefs.GetInt("w28");
        }
    }

    /// <summary>
    /// Reads the four level values in every scene, unlike the weapon flags: l1 goes to game_camera,
    /// l2 to game_open1, l3 to game_open2 and l4 to game_closed1.
    /// </summary>
    void OpennedLevels()
    {
        game_camera = PlayerPrefs.GetInt("l1");
        game_open1 = PlayerPrefs.GetInt("l2");
        game_open2 = PlayerPrefs.GetInt("l3");
        game_closed1 = PlayerPrefs.GetInt("l4");
    }

    /// <summary>
    /// Equips the weapon numbered by currWeapon in a game scene. It finds the two Canvas objects,
    /// activates the camera child named for that number and shows one of fire or auto_fire. It
    /// needs camera_game and currWeapon set first, which Awake does.
    /// </summary>
    void Weapons()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "main_menu")
        {
            // Paths start at a root object named "Canvas". GameObject.Find skips inactive objects,
            // and every case below dereferences both results, so both must exist and be active
            // when the scene loads.
            fire = GameObject.Find("Canvas/fire");
            auto_fire = GameObject.Find("Canvas/auto_fire");


            // Checked one number at a time. A value with no case (0, or anything past 28)
            // activates nothing and leaves both Canvas objects as the scene set them. For example,
            // currWeapon 12 finds child "akm", activates it, hides fire and shows auto_fire.
            // Numbers 6, 8 to 19 and 24 show auto_fire; all others show fire.
            if (currWeapon == 1)
            {
                // FindChild looks only at direct children by exact name, and .gameObject is read
                // straight from its result. Renaming a model under the camera therefore needs the
                // same change to its string here.
                activeWeapon = camera_game.transform.FindChild("pm").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 2)
            {
                activeWeapon = camera_game.transform.FindChild("pmm").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 3)
            {
                activeWeapon = camera_game.transform.FindChild("tt").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 4)
            {
                activeWeapon = camera_game.transform.FindChild("gsh18").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 5)
            {
                activeWeapon = camera_game.transform.FindChild("sps").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 6)
            {
                activeWeapon = camera_game.transform.FindChild("pernach").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 7)
            {
                activeWeapon = camera_game.transform.FindChild("nagan").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 8)
            {
                // Case 8 is "kedr" and 9 is "kiparis", the reverse of the w8 and w9 keys that
                // Buy_Kiparis and Buy_Kedr write.
                activeWeapon = camera_game.transform.FindChild("kedr").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 9)
            {
                activeWeapon = camera_game.transform.FindChild("kiparis").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 10)
            {
                activeWeapon = camera_game.transform.FindChild("pp2000").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 11)
            {
                // Case 11 is "ak12" and 12 is "akm", while the ownership keys put AKM at w11 and
                // AK12 at w14.
                activeWeapon = camera_game.transform.FindChild("ak12").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 12)
            {
                activeWeapon = camera_game.transform.FindChild("akm").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 13)
            {
                activeWeapon = camera_game.transform.FindChild("aks74").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 14)
            {
                activeWeapon = camera_game.transform.FindChild("aks74u").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 15)
            {
                activeWeapon = camera_game.transform.FindChild("val").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 16)
            {
                activeWeapon = camera_game.transform.FindChild("ppsh").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 17)
            {
                activeWeapon = camera_game.transform.FindChild("rpk").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 18)
            {
                activeWeapon = camera_game.transform.FindChild("pkm").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 19)
            {
                activeWeapon = camera_game.transform.FindChild("pecheneg").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 20)
            {
                activeWeapon = camera_game.transform.FindChild("svd").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 21)
            {
                activeWeapon = camera_game.transform.FindChild("svdm").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 22)
            {
                activeWeapon = camera_game.transform.FindChild("svu").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 23)
            {
                // Case 23 equips "vintorez" and 24 "vsk_94", whereas w23 is the VSK94 flag and w24
                // the Vintorez flag.
                activeWeapon = camera_game.transform.FindChild("vintorez").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 24)
            {
                activeWeapon = camera_game.transform.FindChild("vsk_94").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(false);
                auto_fire.gameObject.SetActive(true);
            }
            if (currWeapon == 25)
            {
                activeWeapon = camera_game.transform.FindChild("vihlop").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 26)
            {
                activeWeapon = camera_game.transform.FindChild("mosin").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 27)
            {
                // The child name here is "mp153w", the same spelling as Play_mp153w. The shop
                // objects tied to the w27 key are named buy_mp153 and play_mp153.
                activeWeapon = camera_game.transform.FindChild("mp153w").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
            if (currWeapon == 28)
            {
                activeWeapon = camera_game.transform.FindChild("mp153m").gameObject;
                activeWeapon.gameObject.SetActive(true);
                fire.gameObject.SetActive(true);
                auto_fire.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Puts shop objects into their owned state for each cached flag equal to 1, so it must run
    /// after OpennedWeapons. It only ever hides buy_ and shows play_, never the reverse; for any
    /// other value the pair keeps its scene state. It reads the cached fields rather than
    /// PlayerPrefs, so rerunning it does not reflect purchases made since Awake; the Buy_ methods
    /// toggle their own pair instead.
    /// </summary>
    public void Weapon_Unlock()
    {
        // Outside main_menu it does nothing, so the buy_ and play_ references are needed only
        // there.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "main_menu")
        {
            // Уже куплены (открыты)
            if (weapon2 == 1)
            {
                buy_pmm.gameObject.SetActive(false);
                play_pmm.gameObject.SetActive(true);
            }
            if (weapon3 == 1)
            {
                buy_tt.gameObject.SetActive(false);
                play_tt.gameObject.SetActive(true);
            }
            // weapon4 drives the SPS pair and weapon5 the GSH18 pair, matching Buy_SPS (w4) and
            // Buy_GSH18 (w5), although CurrentWeapon numbers these weapons 5 and 4.
            if (weapon4 == 1)
            {
                buy_sps.gameObject.SetActive(false);
                play_sps.gameObject.SetActive(true);
            }
            if (weapon5 == 1)
            {
                buy_gsh18.gameObject.SetActive(false);
                play_gsh18.gameObject.SetActive(true);
            }
            if (weapon6 == 1)
            {
                buy_pernach.gameObject.SetActive(false);
                play_pernach.gameObject.SetActive(true);
            }
            if (weapon7 == 1)
            {
                buy_nagan.gameObject.SetActive(false);
                play_nagan.gameObject.SetActive(true);
            }
            if (weapon8 == 1)
            {
                buy_kiparis.gameObject.SetActive(false);
                play_kiparis.gameObject.SetActive(true);
            }
            if (weapon9 == 1)
            {
                buy_kedr.gameObject.SetActive(false);
                play_kedr.gameObject.SetActive(true);
            }
            if (weapon10 == 1)
            {
                buy_pp2000.gameObject.SetActive(false);
                play_pp2000.gameObject.SetActive(true);
            }
            // weapon11 is the AKM pair and weapon14 the AK12 pair, following the keys that Buy_AKM
            // and Buy_AK12 write.
            if (weapon11 == 1)
            {
                buy_akm.gameObject.SetActive(false);
                play_akm.gameObject.SetActive(true);
            }
            if (weapon12 == 1)
            {
                buy_aks74.gameObject.SetActive(false);
                play_aks74.gameObject.SetActive(true);
            }
            if (weapon13 == 1)
            {
                buy_aks74u.gameObject.SetActive(false);
                play_aks74u.gameObject.SetActive(true);
            }
            if (weapon14 == 1)
            {
                buy_ak12.gameObject.SetActive(false);
                play_ak12.gameObject.SetActive(true);
            }
            if (weapon15 == 1)
            {
                buy_val.gameObject.SetActive(false);
                play_val.gameObject.SetActive(true);
            }
            if (weapon16 == 1)
            {
                buy_ppsh.gameObject.SetActive(false);
                play_ppsh.gameObject.SetActive(true);
            }
            if (weapon17 == 1)
            {
                buy_rpk.gameObject.SetActive(false);
                play_rpk.gameObject.SetActive(true);
            }
            if (weapon18 == 1)
            {
                buy_pkm.gameObject.SetActive(false);
                play_pkm.gameObject.SetActive(true);
            }
            if (weapon19 == 1)
            {
                buy_pecheneg.gameObject.SetActive(false);
                play_pecheneg.gameObject.SetActive(true);
            }
            if (weapon20 == 1)
            {
                buy_svd.gameObject.SetActive(false);
                play_svd.gameObject.SetActive(true);
            }
            if (weapon21 == 1)
            {
                buy_svdm.gameObject.SetActive(false);
                play_svdm.gameObject.SetActive(true);
            }
            if (weapon22 == 1)
            {
                buy_svu.gameObject.SetActive(false);
                play_svu.gameObject.SetActive(true);
            }
            // weapon23 is the VSK94 pair and weapon24 the Vintorez pair, matching the w23 and w24
            // keys.
            if (weapon23 == 1)
            {
                buy_vsk94.gameObject.SetActive(false);
                play_vsk94.gameObject.SetActive(true);
            }
            if (weapon24 == 1)
            {
                buy_vintorez.gameObject.SetActive(false);
                play_vintorez.gameObject.SetActive(true);
            }
            if (weapon25 == 1)
            {
                buy_vihlop.gameObject.SetActive(false);
                play_vihlop.gameObject.SetActive(true);
            }
            if (weapon26 == 1)
            {
                buy_mosin.gameObject.SetActive(false);
                play_mosin.gameObject.SetActive(true);
            }
            if (weapon27 == 1)
            {
                buy_mp153.gameObject.SetActive(false);
                play_mp153.gameObject.SetActive(true);
            }
            if (weapon28 == 1)
            {
                buy_mp153m.gameObject.SetActive(false);
                play_mp153m.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the noMoney object. No method in this class hides it again.
    /// </summary>
    void NoMoney()
    {
        noMoney.gameObject.SetActive(true);
    }

    /// <summary>
    /// This is the priced purchase pattern most Buy_ methods share. If GameManager.currentMoney is
    /// at least the price, the price is deducted, the "wN" flag is written as 1 and saved, and the
    /// buy_ object is swapped for the play_ one; otherwise noMoney is shown and nothing else
    /// changes. Example: a balance of 20000 buys this for 16000 and leaves 4000, while 15999 only
    /// opens noMoney.
    /// </summary>
    public void Buy_PMM()
    {
        // The test is >=, so a balance of exactly 16000 is enough and drops to 0.
        if (GameManager.currentMoney >= 16000)
        {
            // The balance lives in the static GameManager.currentMoney. Within this class the
            // reduced value reaches PlayerPrefs "Money" only when PlayGame runs, while the flag
            // below is saved at once.
            GameManager.currentMoney -= 16000;
            PlayerPrefs.GetInt("w2");
            PlayerPrefs.SetInt("w2", 1);
            PlayerPrefs.Save();

            buy_pmm.gameObject.SetActive(false);
            play_pmm.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Unlike the priced methods, marks TT owned through "w3" without checking or lowering the
    /// balance, and never shows noMoney.
    /// </summary>
    public void Buy_TT()
    {
        PlayerPrefs.SetInt("w3", 1);
        PlayerPrefs.Save();

        buy_tt.gameObject.SetActive(false);
        play_tt.gameObject.SetActive(true);
    }

    /// <summary>
    /// Price 25000, flag "w4". For example, a balance of 30000 leaves 5000.
    /// </summary>
    public void Buy_SPS()
    {
        if (GameManager.currentMoney >= 25000)
        {
            GameManager.currentMoney -= 25000;
            PlayerPrefs.SetInt("w4", 1);
            PlayerPrefs.Save();

            buy_sps.gameObject.SetActive(false);
            play_sps.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 27000, flag "w5".
    /// </summary>
    public void Buy_GSH18()
    {
        if (GameManager.currentMoney >= 27000)
        {
            GameManager.currentMoney -= 27000;
            PlayerPrefs.SetInt("w5", 1);
            PlayerPrefs.Save();

            buy_gsh18.gameObject.SetActive(false);
            play_gsh18.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    

    /// <summary>
    /// Price 45000, flag "w6".
    /// </summary>
    public void Buy_Pernach()
    {
        if (GameManager.currentMoney >= 45000)
        {
            GameManager.currentMoney -= 45000;
            PlayerPrefs.SetInt("w6", 1);
            PlayerPrefs.Save();

            buy_pernach.gameObject.SetActive(false);
            play_pernach.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Sets "w7" with no balance check or charge, like Buy_TT.
    /// </summary>
    public void Buy_Nagan()
    {
        PlayerPrefs.SetInt("w7", 1);
        PlayerPrefs.Save();

        buy_nagan.gameObject.SetActive(false);
        play_nagan.gameObject.SetActive(true);
    }

    /// <summary>
    /// Price 25000, flag "w8", for the kiparis pair, which CurrentWeapon numbers 9.
    /// </summary>
    public void Buy_Kiparis()
    {
        if (GameManager.currentMoney >= 25000)
        {
            GameManager.currentMoney -= 25000;
            PlayerPrefs.SetInt("w8", 1);
            PlayerPrefs.Save();

            buy_kiparis.gameObject.SetActive(false);
            play_kiparis.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 35000, flag "w9"; CurrentWeapon numbers Kedr 8.
    /// </summary>
    public void Buy_Kedr()
    {
        if (GameManager.currentMoney >= 35000)
        {
            GameManager.currentMoney -= 35000;
            PlayerPrefs.SetInt("w9", 1);
            PlayerPrefs.Save();

            buy_kedr.gameObject.SetActive(false);
            play_kedr.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 45000, flag "w10". Here the key number and the CurrentWeapon value agree, since
    /// Play_pp2000 sets 10.
    /// </summary>
    public void Buy_PP2000()
    {
        if (GameManager.currentMoney >= 45000)
        {
            GameManager.currentMoney -= 45000;
            PlayerPrefs.SetInt("w10", 1);
            PlayerPrefs.Save();

            buy_pp2000.gameObject.SetActive(false);
            play_pp2000.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 35000, flag "w11"; Play_akm selects 12.
    /// </summary>
    public void Buy_AKM()
    {
        if (GameManager.currentMoney >= 35000)
        {
            GameManager.currentMoney -= 35000;
            PlayerPrefs.SetInt("w11", 1);
            PlayerPrefs.Save();

            buy_akm.gameObject.SetActive(false);
            play_akm.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 40000, flag "w12"; Play_aks74 selects 13.
    /// </summary>
    public void Buy_AKS74()
    {
        if (GameManager.currentMoney >= 40000)
        {
            GameManager.currentMoney -= 40000;
            PlayerPrefs.SetInt("w12", 1);
            PlayerPrefs.Save();

            buy_aks74.gameObject.SetActive(false);
            play_aks74.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Like Buy_TT, sets "w13" without touching the balance; Play_aks74u selects 14.
    /// </summary>
    public void Buy_AKS74u()
    {
        PlayerPrefs.SetInt("w13", 1);
        PlayerPrefs.Save();

        buy_aks74u.gameObject.SetActive(false);
        play_aks74u.gameObject.SetActive(true);
    }

    /// <summary>
    /// Price 65000, flag "w14"; Play_ak12 selects 11.
    /// </summary>
    public void Buy_AK12()
    {
        if (GameManager.currentMoney >= 65000)
        {
            GameManager.currentMoney -= 65000;
            PlayerPrefs.SetInt("w14", 1);
            PlayerPrefs.Save();

            buy_ak12.gameObject.SetActive(false);
            play_ak12.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 65000, flag "w15", the same number Play_val stores.
    /// </summary>
    public void Buy_VAL()
    {
        if (GameManager.currentMoney >= 65000)
        {
            GameManager.currentMoney -= 65000;
            PlayerPrefs.SetInt("w15", 1);
            PlayerPrefs.Save();

            buy_val.gameObject.SetActive(false);
            play_val.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Sets "w16" without a balance check or charge; Play_ppsh also uses 16.
    /// </summary>
    public void Buy_PPSH()
    {
        PlayerPrefs.SetInt("w16", 1);
        PlayerPrefs.Save();

        buy_ppsh.gameObject.SetActive(false);
        play_ppsh.gameObject.SetActive(true);
    }

    /// <summary>
    /// Price 50000, flag "w17".
    /// </summary>
    public void Buy_RPK()
    {
        if (GameManager.currentMoney >= 50000)
        {
            GameManager.currentMoney -= 50000;
            PlayerPrefs.SetInt("w17", 1);
            PlayerPrefs.Save();

            buy_rpk.gameObject.SetActive(false);
            play_rpk.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 60000, flag "w18".
    /// </summary>
    public void Buy_PKM()
    {
        if (GameManager.currentMoney >= 60000)
        {
            GameManager.currentMoney -= 60000;
            PlayerPrefs.SetInt("w18", 1);
            PlayerPrefs.Save();

            buy_pkm.gameObject.SetActive(false);
            play_pkm.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 75000, flag "w19".
    /// </summary>
    public void Buy_Pecheneg()
    {
        if (GameManager.currentMoney >= 75000)
        {
            GameManager.currentMoney -= 75000;
            PlayerPrefs.SetInt("w19", 1);
            PlayerPrefs.Save();

            buy_pecheneg.gameObject.SetActive(false);
            play_pecheneg.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 45000, flag "w20", matching the 20 that Play_svd stores.
    /// </summary>
    public void Buy_SVD()
    {
        if (GameManager.currentMoney >= 45000)
        {
            GameManager.currentMoney -= 45000;
            PlayerPrefs.SetInt("w20", 1);
            PlayerPrefs.Save();

            buy_svd.gameObject.SetActive(false);
            play_svd.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 50000, flag "w21".
    /// </summary>
    public void Buy_SVDm()
    {
        if (GameManager.currentMoney >= 50000)
        {
            GameManager.currentMoney -= 50000;
            PlayerPrefs.SetInt("w21", 1);
            PlayerPrefs.Save();

            buy_svdm.gameObject.SetActive(false);
            play_svdm.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 65000, flag "w22".
    /// </summary>
    public void Buy_SVU()
    {
        if (GameManager.currentMoney >= 65000)
        {
            GameManager.currentMoney -= 65000;
            PlayerPrefs.SetInt("w22", 1);
            PlayerPrefs.Save();

            buy_svu.gameObject.SetActive(false);
            play_svu.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 65000, flag "w23"; Play_vsk_94 selects 24.
    /// </summary>
    public void Buy_VSK94()
    {
        if (GameManager.currentMoney >= 65000)
        {
            GameManager.currentMoney -= 65000;
            PlayerPrefs.SetInt("w23", 1);
            PlayerPrefs.Save();

            buy_vsk94.gameObject.SetActive(false);
            play_vsk94.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 75000, flag "w24"; Play_vintorez selects 23.
    /// </summary>
    public void Buy_Vintorez()
    {
        if (GameManager.currentMoney >= 75000)
        {
            GameManager.currentMoney -= 75000;
            PlayerPrefs.SetInt("w24", 1);
            PlayerPrefs.Save();

            buy_vintorez.gameObject.SetActive(false);
            play_vintorez.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Sets "w25" with no balance check or charge.
    /// </summary>
    public void Buy_Vihlop()
    {
        PlayerPrefs.SetInt("w25", 1);
        PlayerPrefs.Save();

        buy_vihlop.gameObject.SetActive(false);
        play_vihlop.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets "w26" with no balance check or charge.
    /// </summary>
    public void Buy_Mosin()
    {
        PlayerPrefs.SetInt("w26", 1);
        PlayerPrefs.Save();

        buy_mosin.gameObject.SetActive(false);
        play_mosin.gameObject.SetActive(true);
    }

    /// <summary>
    /// Price 20000, flag "w27"; Play_mp153w also uses 27.
    /// </summary>
    public void Buy_MP153()
    {
        if (GameManager.currentMoney >= 20000)
        {
            GameManager.currentMoney -= 20000;
            PlayerPrefs.SetInt("w27", 1);
            PlayerPrefs.Save();

            buy_mp153.gameObject.SetActive(false);
            play_mp153.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Price 25000, flag "w28", the value Play_mp153m also stores.
    /// </summary>
    public void Buy_MP153m()
    {
        if (GameManager.currentMoney >= 25000)
        {
            GameManager.currentMoney -= 25000;
            PlayerPrefs.SetInt("w28", 1);
            PlayerPrefs.Save();

            buy_mp153m.gameObject.SetActive(false);
            play_mp153m.gameObject.SetActive(true);
        }
        else
        {
            NoMoney();
        }
    }

    /// <summary>
    /// Each Play_ method only stores its number in "CurrentWeapon", without calling Save, checking
    /// ownership or changing currWeapon on this instance. The number takes effect when a game
    /// scene's Awake reads it, and reaches disk when PlayGame saves. The 1 stored here has no buy_
    /// or play_ pair in this class.
    /// </summary>
    public void Play_PM()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 1);
    }

    public void Play_pmm()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 2);
    }

    public void Play_tt()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 3);
    }

    /// <summary>
    /// Stores 4, which Weapons maps to "gsh18", although GSH18 ownership is the w5 flag.
    /// </summary>
    public void Play_gsh18()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 4);
    }

    /// <summary>
    /// Stores 5, which Weapons maps to "sps"; SPS ownership is the w4 flag.
    /// </summary>
    public void Play_sps()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 5);
    }

    public void Play_pernach()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 6);
    }

    public void Play_nagan()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 7);
    }

    /// <summary>
    /// 8 equips "kedr" and 9, from Play_kiparis, equips "kiparis", the reverse of their w8 and w9
    /// keys.
    /// </summary>
    public void Play_kedr()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 8);
    }

    public void Play_kiparis()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 9);
    }

    public void Play_pp2000()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 10);
    }

    /// <summary>
    /// 11 equips "ak12" and 12, from Play_akm, equips "akm".
    /// </summary>
    public void Play_ak12()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 11);
    }

    public void Play_akm()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 12);
    }

    public void Play_aks74()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 13);
    }

    public void Play_aks74u()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 14);
    }

    public void Play_val()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 15);
    }

    public void Play_ppsh()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 16);
    }

    public void Play_rpk()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 17);
    }

    public void Play_pkm()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 18);
    }

    public void Play_pecheneg()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 19);
    }

    public void Play_svd()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 20);
    }

    public void Play_svdm()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 21);
    }

    public void Play_svu()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 22);
    }

    /// <summary>
    /// 23 equips "vintorez" and 24, from Play_vsk_94, equips "vsk_94", swapped relative to w23 and
    /// w24.
    /// </summary>
    public void Play_vintorez()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 23);
    }

    public void Play_vsk_94()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 24);
    }

    public void Play_vihlop()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 25);
    }

    public void Play_mosin()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 26);
    }

    public void Play_mp153w()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 27);
    }

    public void Play_mp153m()
    {
        PlayerPrefs.SetInt("CurrentWeapon", 28);
    }

    /// <summary>
    /// The four Game_ methods only record a level number for PlayGame: 1 "game_camera", 2
    /// "game_open1", 3 "game_open2", 4 "game_closed1". The choice is held in this instance, not in
    /// PlayerPrefs, so a freshly loaded menu starts again at 0.
    /// </summary>
    public void Game_Camera()
    {
        currScene = 1;
    }

    public void Game_Open1()
    {
        currScene = 2;
    }

    public void Game_Open2()
    {
        currScene = 3;
    }

    /// <summary>
    /// A later Game_ call simply overwrites an earlier one, so the last choice before PlayGame is
    /// the level that loads.
    /// </summary>
    public void Game_Closed1()
    {
        currScene = 4;
    }
}
