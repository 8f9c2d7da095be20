/*
 * Relays UI button events to the Shooting component of the object tagged Gun. Update looks that
 * object up again every frame, so a swapped gun is picked up. Single shots are rate-limited by a
 * countdown of that gun's wait_next_shoot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerShooter : MonoBehaviour
{
	public Toggle zoomToggle;
	
    GameObject playerGun;
    Shooting sh;
    Toggle zoom;
    float wait;
    float timer;
    // Starts running, so the first frame sets timer to wait and the first press fires.
    bool go_timer = true;

    void Update () 
    {
        playerGun = GameObject.FindGameObjectWithTag("Gun");
        sh = playerGun.GetComponent<Shooting>();
        wait = playerGun.GetComponent<Shooting>().wait_next_shoot;
        TimerShoot();
    }

    void TimerShoot()
    {
        if (go_timer)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = wait;
                go_timer = false;
            }
        }
    }

    /// <summary>
    /// Fires only when the countdown has finished and timer holds exactly wait. Setting go_timer
    /// first restarts the countdown, so with wait 0.5, presses in the next half second are ignored.
    /// After a gun change, timer still holds the old wait, so the first press only restarts the
    /// countdown.
    /// </summary>
    public void One_Shoot()
    {
        go_timer = true;
        if (timer == wait) sh.Single_Shoot();
    }

    public void Auto_Shoot()
    {
        sh.Shoot();
    }

    public void Auto_Shoot_Stop()
    {
        sh.No_Shoot();
    }

    public void Empty_Ammos() 
	{
        sh.Empty_Ammo();
    }

    public void Reload()
    {
        sh.Reload_Gun();
    }

    public void Zoom_ON()
    {
        sh.Zoom_ON();
    }

    public void Zoom_OFF()
	{
        sh.Zoom_OFF();
    }

	public void ZoomToggle()
	{
		if (zoomToggle.isOn)
        {
        sh.Zoom_ON();
        }
        else
        {
        sh.Zoom_OFF();
        }
    }

    public void RestartLevel()
	{
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void GoToMenu()
	{
        SceneManager.LoadScene("main_menu");
    }
}
