// Shooting: J12 to J16 of shared/jobs.md.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the rig built by Game.Rig (3 rounds, 0.5 s between shots, 1 s reload, casing after 0.1 s,
/// zoom field of view 20) and checks rounds, sounds, animator states, cameras and hits frame by
/// frame at 0.02 s.
/// </summary>
public class ShootingTests
{
    /// <summary>
    /// build runs inside the scene's builder, after the rig, so the extra objects exist before the
    /// first frame.
    /// </summary>
    static Shooting LoadRig(System.Action<Shooting> build = null, bool sniper = false)
    {
        Shooting gun = null;
        Game.On("game_open1", () =>
        {
            gun = Game.Rig(sniper);
            build?.Invoke(gun);
        });
        Game.Load("game_open1");
        return gun;
    }

    static PlayerShooter Shooter => Game.Find<PlayerShooter>("GameController");

    static bool Playing(Shooting gun, string state) => gun.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    [Fact]
    public void J12_SingleShot()
    {
        Game.Reset();
        // A fixed seed makes the random values drawn for the shot the same on every run.
        Random.InitState(1);
        GameObject wall = null;
        Shooting gun = LoadRig(g => wall = Game.Box("wall", "Untagged", new Vector3(0, 0, 10)));
        AudioSource audio = gun.GetComponent<AudioSource>();
        Shooter.One_Shoot();
        Assert.Equal(2, Shooting.CurrAmmoCount);
        Assert.True(Playing(gun, "Shoot"));
        Assert.Equal(gun.Fire, audio.played.Last());
        Assert.NotEqual(60f, Game.Find<Camera>("MainCamera").fieldOfView);
        // The ray from spawn_bullet goes along +z into the unit box at z 10, and the hole is
        // parented to what it hit.
        Assert.Equal(wall.transform, GameObject.FindWithTag("hole").transform.parent);
        Assert.Null(GameObject.Find("gilza"));
        // Six frames are 0.12 s, past the 0.1 s gilzaTimer, so the casing has spawned and its
        // falling sound has played.
        Game.Run(6);
        GameObject casing = GameObject.Find("gilza");
        Assert.Equal(gun.gilzaFall, audio.played.Last());
        float tilt = GameObject.Find("muzzle").transform.rotation.eulerAngles.x;
        // eulerAngles wraps negative angles, so this check lets the muzzle tilt lie between −5°
        // and 4° with shakeLevel 5.
        Assert.True(tilt <= 4.01f || tilt >= 354.99f);
        Game.Run(5);
        // Five frames later the casing has moved toward −x from its spawn point at x 0.2.
        Assert.True(casing.transform.position.x < gun.spawn_gilza.transform.position.x);
        Game.Run(100);
        Assert.True(casing == null);
        Shooter.One_Shoot();
        Assert.Equal(1, Shooting.CurrAmmoCount);
        // 30 frames are 0.6 s, past wait_next_shoot 0.5, so the third shot fires; spending the
        // last round plays EmptyAmmo and leaves the animator in Idle.
        Game.Run(30);
        Shooter.One_Shoot();
        Assert.Equal(0, Shooting.CurrAmmoCount);
        Assert.Equal(gun.EmptyAmmo, audio.played.Last());
        Assert.True(Playing(gun, "Idle"));
    }

    [Fact]
    public void J13_AutomaticFireAtFireRate()
    {
        Game.Reset();
        LoadRig(g => g.ammo = 30);
        Shooter.Auto_Shoot();
        Game.Run(25);
        // 25 frames are 0.5 s, and the burst spends about five rounds in that time.
        Assert.InRange(Shooting.CurrAmmoCount, 24, 26);
        Shooter.Auto_Shoot_Stop();
        int left = Shooting.CurrAmmoCount;
        Game.Run(25);
        Assert.Equal(left, Shooting.CurrAmmoCount);
        Shooter.Auto_Shoot();
        // Four frames of 0.25 s still fire 10 or 11 rounds, so fire follows elapsed time rather
        // than the number of frames.
        Game.Run(4, 0.25f);
        Assert.InRange(left - Shooting.CurrAmmoCount, 10, 11);
        // Six more seconds empty the magazine; the burst does not reload on its own.
        Game.Run(300);
        Assert.Equal(0, Shooting.CurrAmmoCount);
    }

    [Fact]
    public void J14_Reload()
    {
        Game.Reset();
        Shooting gun = LoadRig();
        AudioSource audio = gun.GetComponent<AudioSource>();
        Shooter.Reload();
        Assert.DoesNotContain(gun.Reload, audio.played);
        gun.Single_Shoot();
        // Right after a shot the reload is refused; 15 frames (0.3 s) later it goes through and
        // also turns zoom and its toggle off.
        Shooter.Reload();
        Assert.Equal(2, Shooting.CurrAmmoCount);
        Game.Run(15);
        Shooter.zoomToggle.isOn = true;
        Shooter.ZoomToggle();
        Shooter.Reload();
        Assert.Equal(3, Shooting.CurrAmmoCount);
        Assert.Equal(gun.Reload, audio.played.Last());
        Assert.False(gun.zoom_on);
        Assert.False(Shooter.zoomToggle.isOn);
        // 0.9 s into the 1 s reload a shot is refused; after 10 more frames the reload is over.
        Game.Run(45);
        gun.Single_Shoot();
        Assert.Equal(3, Shooting.CurrAmmoCount);
        Game.Run(10);
        // Direct Single_Shoot calls in one frame each spend a round, taking the count 3, 2, 1, 0.
        // Empty_Ammos with one round left plays nothing; the emptying shot plays EmptyAmmo as in
        // J12 and Empty_Ammos then plays it again, which makes two.
        gun.Single_Shoot();
        gun.Single_Shoot();
        Shooter.Empty_Ammos();
        Assert.DoesNotContain(gun.EmptyAmmo, audio.played);
        gun.Single_Shoot();
        Shooter.Empty_Ammos();
        Assert.Equal(2, audio.played.Count(c => c == gun.EmptyAmmo));
    }

    [Fact]
    public void J15_Zoom()
    {
        Game.Reset();
        ChangeMaterial lens = null;
        Shooting gun = LoadRig(g =>
        {
            lens = Game.Fill(Game.Make("scope").AddComponent<ChangeMaterial>());
            lens.gameObject.AddComponent<MeshRenderer>();
        }, sniper: true);
        Camera main = Game.Find<Camera>("MainCamera"), zoom = Game.Find<Camera>("ZoomCamera"), view = Game.Find<Camera>("view_camera");
        MeshRenderer mesh = lens.GetComponent<MeshRenderer>();
        // mat2 is the lens material out of zoom and mat1 the one in zoom.
        Assert.Equal(lens.mat2, mesh.sharedMaterial);
        Shooter.zoomToggle.isOn = true;
        Shooter.ZoomToggle();
        Game.Run(10);
        Assert.True(zoom.enabled && view.enabled && !main.enabled);
        // Ten frames move the field of view toward 20 but only into 20–30; zooming out brings it
        // back into 50–60.
        Assert.InRange(main.fieldOfView, 20f, 30f);
        Assert.Equal(lens.mat1, mesh.sharedMaterial);
        Shooter.zoomToggle.isOn = false;
        Shooter.ZoomToggle();
        Game.Run(10);
        Assert.True(!zoom.enabled && !view.enabled && main.enabled);
        Assert.InRange(main.fieldOfView, 50f, 60f);
        Assert.Equal(lens.mat2, mesh.sharedMaterial);
        gun.Single_Shoot();
        Game.Run(15);
        Shooter.Reload();
        // Zoom_ON during the reload just started is held: the main camera stays for 10 frames, and
        // the zoom camera takes over once the 1 s reload is over.
        Shooter.Zoom_ON();
        Game.Run(10);
        Assert.True(main.enabled && !zoom.enabled);
        Game.Run(50);
        Assert.True(zoom.enabled && !main.enabled);
        Shooter.Zoom_OFF();
        Game.Run(1);
        Assert.True(main.enabled);
    }

    [Fact]
    public void J16_HitsDamageTheirTarget()
    {
        Game.Reset();
        EnemyStay enemy = null;
        EnemyStayCamera cameraEnemy = null;
        DamageObject prop = null;
        StaticObjectSoundFx concrete = null;
        GetBlood blood = null;
        // The targets are unit boxes at z 10 with centres two units apart along x, so each shot
        // from x 0, 2, 4 or 6 meets only one; the blood box at z 8 stands in front of concrete.
        LoadRig(g =>
        {
            Game.Make("Player", "Player");
            enemy = Game.Fill(Game.Make("enemy", "aims").AddComponent<EnemyStay>());
            Game.Box("head", "head", new Vector3(0, 0, 10), enemy.gameObject);
            cameraEnemy = Game.Fill(Game.Make("camera_enemy", "aims").AddComponent<EnemyStayCamera>());
            cameraEnemy.activeTime = 15;
            Game.Box("bodyall_camera", "bodyall_camera", new Vector3(2, 0, 10), cameraEnemy.gameObject);
            concrete = Game.Fill(Game.Box("concrete", "concrete", new Vector3(4, 0, 10)).AddComponent<StaticObjectSoundFx>());
            concrete.fx.name = "dust";
            concrete.fx.gameObject.AddComponent<Destroy>();
            prop = Game.Fill(Game.Box("barrel", "other", new Vector3(6, 0, 10)).AddComponent<DamageObject>());
            prop.gameObject.AddComponent<Rigidbody>();
            Game.Fill(prop.destroy.AddComponent<DestoyedItem>());
            blood = Game.Fill(Game.Box("blood", "Blood", new Vector3(4, 0, 8)).AddComponent<GetBlood>());
        });
        RayShoot ray = GameObject.Find("spawn_bullet").GetComponent<RayShoot>();
        // Moves the ray's origin to x, fires one ray and returns the balance it added.
        System.Func<float, int> shoot = x =>
        {
            ray.transform.position = new Vector3(x, 0, 0);
            int before = GameManager.currentMoney;
            ray.RayShooting();
            return GameManager.currentMoney - before;
        };
        enemy.Activate();
        Assert.Equal(100, shoot(0));
        Assert.NotNull(GameObject.Find("fx"));
        Assert.Equal(0, shoot(2));
        Assert.Equal(cameraEnemy.soundDamage, cameraEnemy.GetComponent<AudioSource>().played.Last());
        // With blood turned off, the shot at x 4 is expected to reach concrete: its sound once,
        // the dust and two holes under it, and no blood fx_1.
        blood.BloodToggle();
        Assert.Equal(0, shoot(4));
        Assert.Equal(concrete.sound, concrete.GetComponent<AudioSource>().played.Single());
        Assert.NotNull(GameObject.Find("dust"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("hole").Count(h => h.transform.parent == concrete.transform));
        Assert.Null(GameObject.Find("fx_1"));
        // With blood on, the box at z 8 takes the shot instead: fx_1 appears and concrete plays no
        // second sound.
        blood.bloodToggle.isOn = true;
        blood.BloodToggle();
        shoot(4);
        Assert.NotNull(GameObject.Find("fx_1"));
        Assert.Single(concrete.GetComponent<AudioSource>().played);
        // The barrel pays 10 and is pushed along +z; two frames later debris replaces it, plays
        // sound1 first and, together with the dust, is gone 2.2 s later.
        Assert.Equal(10, shoot(6));
        Assert.True(prop.GetComponent<Rigidbody>().velocity.z > 0);
        Game.Run(2);
        Assert.True(prop == null);
        DestoyedItem debris = Object.FindObjectOfType<DestoyedItem>();
        Assert.Equal(debris.sound1, debris.GetComponent<AudioSource>().played.First());
        Game.Run(110);
        Assert.True(debris == null);
        Assert.Null(GameObject.Find("dust"));
    }
}
