// Targets and spawning: J17 to J19 of shared/jobs.md, and the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks target behaviour in level scenes: when targets rise and fall, what each hit zone pays,
/// and how camera-mode spawners place targets. Each test registers a scene builder that makes a
/// GameController reading PlayerPrefs "Difficulty" and adds targets through Target&lt;T&gt;. It
/// then loads the scene and moves time forward with Game.Run. Until turns "how long until this
/// holds" into elapsed game time, and Pay turns one hit into a money change, so timings and payouts
/// can be asserted as numbers. PaysByZone is a table-driven payout check shared by EnemyStay and
/// EnemyCircle.
/// </summary>
public class TargetTests
{
    static GameObject Controller(int difficulty)
    {
        // Stored as a float. The tests use 0, 1 and 2, and harder levels pay more and drop targets
        // in fewer hits.
        PlayerPrefs.SetFloat("Difficulty", difficulty);
        GameObject controller = Game.Make("GameController", "GameController");
        controller.AddComponent<GameDifficulty>();
        return controller;
    }

    static T Target<T>(string name, string tag = "aims", bool prefab = false) where T : Component
    {
        // With prefab set, the object is created inactive, so it stays out of play and serves only
        // as the object the spawners copy.
        T target = Game.Fill(Game.Make(name, tag, active: !prefab).AddComponent<T>());
        // The ?. skips fields a target type doesn't declare. The up pose is -90 degrees about x,
        // which reads back as about 270 in the EnemyCircle test.
        foreach (string pose in new[] { "Active", "yesActive" }) typeof(T).GetField(pose)?.SetValue(target, Quaternion.Euler(-90, 0, 0));
        // Five-second rise and fall, again only for types that declare these fields.
        foreach (string duration in new[] { "durationActivate", "durationDeactivate" }) typeof(T).GetField(duration)?.SetValue(target, 5f);
        return target;
    }

    static float Until(System.Func<bool> condition)
    {
        float start = Time.time;
        // Capped at 1000 steps, so a condition that never holds ends the wait instead of hanging.
        // The result is game time, so callers check it against a range.
        for (int i = 0; i < 1000 && !condition(); i++) Game.Run(1);
        return Time.time - start;
    }

    static int Pay(System.Action hit)
    {
        // A difference, so penalties come out negative: a hostage hit gives -500.
        int before = GameManager.currentMoney;
        hit();
        return GameManager.currentMoney - before;
    }

    [Fact]
    public void J17_PopUpTargets()
    {
        Game.Reset();
        EnemyStay[] aims = new EnemyStay[2];
        EnemyStay popup = null;
        Game.On("game_open1", () =>
        {
            Controller(1).AddComponent<Spawner>();
            aims[0] = Target<EnemyStay>("aim0");
            aims[1] = Target<EnemyStay>("aim1");
            popup = Target<EnemyStay>("popup", "Untagged");
            popup.gameObject.AddComponent<EnemyActivation>();
        });
        Game.Load("game_open1");
        // The Spawner raises exactly one of the two aims at load.
        Assert.Single(aims, a => a.isActivated);
        foreach (EnemyStay aim in aims) aim.Onkill();
        // Once both are down, a new one rises about two seconds later.
        Assert.InRange(Until(() => aims.Any(a => a.isActivated)), 1.95f, 2.05f);
        // The spawner is switched off so it can't raise targets while hits are being counted by
        // hand.
        Game.Find<Spawner>("GameController").enabled = false;
        EnemyStay a0 = aims[0], a1 = aims[1];
        a0.Activate();
        a1.Activate();
        // At difficulty 1 a hand hit pays 50, and the second hand hit drops the target.
        Assert.Equal(new[] { 50, 50 }, new[] { Pay(a0.DamageHand), Pay(a0.DamageHand) });
        Assert.False(a0.isActivated);
        // Body and foot hits pay but leave the target up. Hitting the hostage costs 500, and
        // NoDamage pays nothing.
        Assert.Equal(new[] { 100, 100, -500, 0 }, new[] { Pay(a1.DamageBody), Pay(a1.DamageFoot), Pay(a1.DamageHostage), Pay(a1.NoDamage) });
        Assert.True(a1.isActivated);
        Assert.Equal(200, Pay(a1.DamageHead));
        Assert.False(a1.isActivated);
        Until(() => !popup.isActivated);
        // Five rise delays, each between one and five seconds, with at least one above 1.5, so the
        // delay varies rather than staying fixed.
        float[] delays = Enumerable.Range(0, 5).Select(i => { popup.Onkill(); return Until(() => popup.isActivated); }).ToArray();
        Assert.All(delays, d => Assert.InRange(d, 0.95f, 5.05f));
        Assert.Contains(delays, d => d > 1.5f);
        Game.Run(100);
        popup.Onkill();
        Until(() => popup.isActivated);
        // After the long run, the popup stays up for about ten seconds.
        Assert.InRange(Until(() => !popup.isActivated), 9.95f, 10.1f);
    }

    static void PaysByZone<T>(int difficulty, params (string zone, int pay, int hits)[] table) where T : Component
    {
        Game.Reset();
        T target = null;
        Game.On("game_open1", () =>
        {
            Controller(difficulty);
            target = Target<T>("aim");
        });
        Game.Load("game_open1");
        System.Func<bool> up = () => (bool)typeof(T).GetField("isActivated").GetValue(target);
        // Each row activates the target and hits one zone `hits` times. Every hit must pay `pay`,
        // and the target stays up until the last one. Example: ("Hand", 20, 3) pays 20, 20, 20 and
        // drops on the third.
        foreach ((string zone, int pay, int hits) in table)
        {
            // A step between rows separates the previous drop from the next activation.
            Game.Run(1);
            // SendMessage lets the same code drive both target types, which share no declared
            // interface here.
            target.gameObject.SendMessage("Activate");
            for (int i = 1; i <= hits; i++)
            {
                Assert.Equal(pay, Pay(() => target.gameObject.SendMessage("Damage" + zone)));
                Assert.Equal(i < hits, up());
            }
        }
    }

    [Fact]
    public void EnemyStayPaysAndDropsByDifficulty()
    {
        PaysByZone<EnemyStay>(0, ("Hand", 20, 3), ("Body", 50, 5), ("Foot", 50, 5), ("Head", 100, 1));
        // At difficulty 2 every zone drops the target in one hit.
        PaysByZone<EnemyStay>(2, ("Hand", 100, 1), ("Body", 200, 1), ("Foot", 200, 1), ("Head", 500, 1));
    }

    [Fact]
    public void J18_RoundTargetsPayByZone()
    {
        PaysByZone<EnemyCircle>(0, ("Small", 20, 3), ("Medium", 50, 3), ("Max", 100, 3));
        PaysByZone<EnemyCircle>(2, ("Small", 100, 1), ("Medium", 200, 1), ("Max", 500, 1));
        EnemyCircle circle = Game.Find<EnemyCircle>("aim");
        circle.Activate();
        // Fifty steps let the circle finish rising to the -90 pose.
        Game.Run(50);
        Assert.InRange(circle.transform.rotation.eulerAngles.x, 269f, 271f);
        circle.Onkill();
        circle.Activate();
        // Once up, a circle drops by itself after about seven seconds.
        Assert.InRange(Until(() => !circle.isActivated), 6.95f, 7.05f);
    }

    [Fact]
    public void DownedEnemyStayPaysNothingAndHealsWhileDown()
    {
        Game.Reset();
        EnemyStay target = null;
        Game.On("game_open1", () =>
        {
            Controller(0);
            target = Target<EnemyStay>("aim");
        });
        Game.Load("game_open1");
        // A target that isn't up pays nothing in any zone and costs nothing for the hostage.
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { Pay(target.DamageHand), Pay(target.DamageBody), Pay(target.DamageFoot), Pay(target.DamageHead), Pay(target.DamageHostage) });
        target.Activate();
        target.DamageHand();
        target.Onkill();
        Game.Run(1);
        target.Activate();
        target.DamageHand();
        // A downed target heals. The hand hit made before it went down doesn't count, so two more
        // hand hits, short of the three needed at difficulty 0, leave it up.
        target.DamageHand();
        Assert.True(target.isActivated);
    }

    [Fact]
    public void J19_CameraModeTargets()
    {
        Game.Reset();
        GameObject point = null;
        DamageObject prop = null;
        Game.On("game_camera", () =>
        {
            GameObject controller = Controller(2);
            Game.Make("gyro_check").AddComponent<GyroCheck>();
            // Created inactive. The load without gyroscope support must show it.
            Game.Make("no_gyro", parent: Game.Make("UI", "UI"), active: false);
            Game.Make("Player", "Player");
            point = Game.Make("spawn", "Spawn");
            point.transform.position = new Vector3(0, 0, 10);
            point.AddComponent<SpawnActivator>();
            // On the first load, without gyroscope support, the stay template is spawned at the
            // "spawn" point (z = 10). After gyroscope support is turned on, the circle template is
            // spawned at spawn_no_gyro (x = 10).
            controller.AddComponent<SpawnGyro>().aims = new[] { Target<EnemyStayCamera>("stay", prefab: true).gameObject };
            SpawnNoGyro noGyro = controller.AddComponent<SpawnNoGyro>();
            noGyro.spawn_pts = new[] { Game.Make("spawn_no_gyro") };
            noGyro.spawn_pts[0].transform.position = new Vector3(10, 0, 0);
            noGyro.spawn_pts[0].AddComponent<SpawnActivator>();
            noGyro.aims = new[] { Target<EnemyCircleCamera>("circle", prefab: true).gameObject };
            prop = Game.Fill(Game.Make("barrel").AddComponent<DamageObject>());
        });
        Game.Load("game_camera");
        Assert.NotNull(GameObject.Find("UI/no_gyro"));
        EnemyStayCamera first = Game.Find<EnemyStayCamera>("stay");
        Assert.Single(GameObject.FindGameObjectsWithTag("aims"));
        Assert.Equal(10f, first.transform.position.z);
        // The point's trigger is set while its spawned target occupies it.
        Assert.True(point.GetComponent<SpawnActivator>().trigger);
        Game.Run(1);
        // After one step the target has turned to face back along -z.
        Assert.InRange((first.transform.forward - new Vector3(0, 0, -1)).magnitude, 0f, 0.01f);
        Game.Run(50);
        Assert.Single(GameObject.FindGameObjectsWithTag("aims"));
        // Fifty steps later the trigger has cleared with no new target yet. After 55 more a second
        // one appears, listed after the first.
        Assert.False(point.GetComponent<SpawnActivator>().trigger);
        Game.Run(55);
        EnemyStayCamera[] spawned = GameObject.FindGameObjectsWithTag("aims").Select(a => a.GetComponent<EnemyStayCamera>()).ToArray();
        Assert.Equal(new[] { first, spawned[1] }, spawned);
        spawned[1].DamageHead();
        Game.Run(1);
        // A head shot removes a camera target after one step. The first target disappears by
        // itself after about five seconds, and the barrel is gone by then too.
        Assert.True(spawned[1] == null);
        Assert.InRange(Until(() => first == null), 4.7f, 5.1f);
        Assert.True(prop == null);
        SystemInfo.supportsGyroscope = true;
        Game.Load("game_camera", 2);
        EnemyCircleCamera circle = Game.Find<EnemyCircleCamera>("circle");
        Assert.Null(GameObject.Find("stay"));
        Assert.Equal(10f, circle.transform.position.x);
        Assert.InRange((circle.transform.forward - new Vector3(-1, 0, 0)).magnitude, 0f, 0.01f);
        // One small-zone hit removes the circle after a step.
        circle.DamageSmall();
        Game.Run(1);
        Assert.True(circle == null);
    }
}
