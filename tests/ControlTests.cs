// Controls: J20 and J21 of shared/jobs.md.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the camera controls through touch and gyroscope input, and checks the angles and the
/// objects that each setting leaves active.
/// </summary>
public class ControlTests
{
    static GameObject MainCamera() => Game.Make("MainCamera", "MainCamera");

    /// <summary>
    /// Sets the touches that every later frame reads until they are replaced: the given number of
    /// identical moved touches, each 0.02 s long like the frames Game.Run steps.
    /// </summary>
    static void Drag(float x, float y, int fingers = 1) => Input.touches = Enumerable.Repeat(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(x, y), deltaTime = 0.02f }, fingers).ToArray();

    [Fact]
    public void J20_SwipeTurnsTheCameraBySensitivity()
    {
        Game.Reset();
        PlayerPrefs.SetFloat("Swipe", 5);
        Game.On("game_open1", () => MainCamera().AddComponent<SwipeControl>());
        Game.On("game_camera", () => MainCamera().AddComponent<SwipeControl>());
        Game.Load("game_open1");
        Transform camera = GameObject.Find("MainCamera").transform;
        // At sensitivity 5 a 10 px drag turns the camera 1° of yaw a frame, so three frames give
        // 3°.
        Drag(10, 0);
        Game.Run(3);
        Assert.InRange(camera.localEulerAngles.y, 2.99f, 3.01f);
        // A second finger does not double the turn: one more frame adds the same 1°.
        Drag(10, 0, fingers: 2);
        Game.Run(1);
        Assert.InRange(camera.localEulerAngles.y, 3.99f, 4.01f);
        // A drag straight up tilts the camera up by 1° a frame for two frames, which
        // localEulerAngles reports as 358° rather than −2°.
        Drag(0, 10);
        Game.Run(2);
        Assert.InRange(camera.localEulerAngles.x, 357.99f, 358.01f);
        // Zero frames here, so the drag below runs for exactly ten; the camera is found again in
        // the newly built scene.
        Game.Load("game_camera", 0);
        camera = GameObject.Find("MainCamera").transform;
        Drag(100, 100);
        Game.Run(10);
        // The expected 335° (−25°) pitch and 35° yaw are far below the 100° that the first scene's
        // rate of 1° per 10 px per frame would give over ten frames.
        Assert.InRange(camera.localEulerAngles.x, 334.99f, 335.01f);
        Assert.InRange(camera.localEulerAngles.y, 34.99f, 35.01f);
    }

    [Fact]
    public void J21_GyroLookAndItsSettings()
    {
        Game.Reset();
        // Gyroscope present, a language chosen, Control 2 and GyroAlert 1: the game scene is
        // expected in gyro mode with the alert kept hidden.
        SystemInfo.supportsGyroscope = true;
        PlayerPrefs.SetInt("Language", 2);
        PlayerPrefs.SetFloat("Control", 2);
        PlayerPrefs.SetInt("GyroAlert", 1);
        HideGyroAlert alert = null;
        Game.On("main_menu", () => Game.Menu());
        Game.On("game_open1", () =>
        {
            Game.Make("no_gyro", parent: Game.Make("UI", "UI"));
            MainCamera().AddComponent<GyroController>().gameObject.AddComponent<SwipeControl>();
            Game.Make("GameController", "GameController").AddComponent<GameManager>().gameObject.AddComponent<GyroCheck>();
            Game.Make("gyro_options").AddComponent<GyroCheckUI>();
            alert = Game.Make("gyro_alert").AddComponent<HideGyroAlert>();
            Game.Make("dont_show").AddComponent<Toggle>();
            Game.Make("swipe_options").AddComponent<SwipeCheckUi>();
        });
        Game.Load("main_menu");
        // The phone upright: a quarter turn about its own x axis from lying flat, top edge raised.
        Input.gyro.attitude = new Quaternion(0.7071068f, 0f, 0f, 0.7071068f);
        Game.Load("game_open1");
        GyroController gyro = Game.Find<GyroController>("MainCamera");
        Assert.True(gyro.enabled && gyro.gyroEnabled && !gyro.GetComponent<SwipeControl>().enabled && Input.gyro.enabled);
        Assert.InRange(gyro.transform.forward.y, -0.001f, 0.001f);
        Assert.InRange(Vector3.Angle(gyro.transform.up, Vector3.up), 0f, 0.1f);
        // Identity is the phone lying flat, which after one frame must point the camera straight
        // down.
        Input.gyro.attitude = Quaternion.identity;
        Game.Run(1);
        Assert.InRange(Vector3.Angle(gyro.transform.forward, -Vector3.up), 0f, 0.1f);
        Assert.Null(GameObject.Find("UI/no_gyro"));
        Assert.NotNull(GameObject.Find("gyro_options"));
        Assert.Null(GameObject.Find("gyro_alert"));
        Assert.NotNull(GameObject.Find("swipe_options"));
        Game.Find<GameManager>("GameController").GoToMenu();
        Assert.False(gyro.gyroEnabled || Input.gyro.enabled);
        // Control 1 selects swipe mode and GyroAlert 0 lets the alert show; in this mode
        // swipe_options is expected hidden, while gyro mode showed it.
        PlayerPrefs.SetFloat("Control", 1);
        PlayerPrefs.SetInt("GyroAlert", 0);
        Game.Load("game_open1");
        gyro = Game.Find<GyroController>("MainCamera");
        Assert.True(!gyro.enabled && !gyro.gyroEnabled && gyro.GetComponent<SwipeControl>().enabled);
        Assert.Null(GameObject.Find("UI/no_gyro"));
        Assert.NotNull(GameObject.Find("gyro_alert"));
        Assert.Null(GameObject.Find("swipe_options"));
        // HideAlert stores the dont_show toggle, writing GyroAlert 1 when it is on and 0 when it
        // is off; alert is the component from the last build of the scene.
        Game.Find<Toggle>("dont_show").isOn = true;
        alert.HideAlert();
        Assert.Equal(1, PlayerPrefs.GetInt("GyroAlert"));
        Game.Find<Toggle>("dont_show").isOn = false;
        alert.HideAlert();
        Assert.Equal(0, PlayerPrefs.GetInt("GyroAlert"));
        // Without a gyroscope the gyro settings panel is not shown at all.
        SystemInfo.supportsGyroscope = false;
        Game.Load("game_open1");
        Assert.Null(GameObject.Find("gyro_options"));
    }
}
