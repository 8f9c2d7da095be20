/*
 * A pop-up target with five health that swings between its starting rotation and Active. Activate
 * raises it for a time set by difficulty, and a kill, a timeout or Deactivated lowers it;
 * EnemyActivation watches isActivated to raise it again. Hits on hand, body, head or foot count
 * only while it is raised, subtracting health and adding money by difficulty, and a hostage hit
 * costs 500 instead.
 */
using UnityEngine;

public class EnemyStay : MonoBehaviour
{
    private Quaternion noActive;
    public Quaternion Active;
    public float durationActivate;
    public float durationDeactivate;
    /// <summary>
    /// Read by EnemyActivation to start its random delay; it also gates every damage method except
    /// NoDamage.
    /// </summary>
    public bool isActivated = false;
    public float activeTime;
    float timer = 0;
    /// <summary>
    /// Refilled to 5 every frame while the target is down, so a kill never carries damage into the
    /// next rise.
    /// </summary>
    int health = 5;
    public AudioClip soundDamage;
    public AudioClip aimActivate;
    public AudioClip aimDeactivate;
    public Transform fx;
    public Transform fx_10;
    public Transform fx_20;
    public Transform fx_50;
    public Transform fx_100;
    public Transform fx_200;
    public Transform fx_500;
    /// <summary>
    /// Spawned for the hostage penalty in place of a score effect.
    /// </summary>
    public Transform fx_minus500;
    private float dif;

    public void Start()
    {
        // Every sound call below relies on this AudioSource, so Start must run first.
        gameObject.AddComponent<AudioSource>().playOnAwake = false;
        // The rotation at start is the lowered pose that Activator returns to.
        noActive = this.transform.rotation;
        // Read once: 0, 1 and 2 map to 15, 10 and 7 seconds up, and any other value keeps the
        // inspector activeTime and makes every hit do nothing.
        dif = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameDifficulty>()._currDifficulty;
      
        if (dif == 0)
        {
            activeTime = 15;
        }
        if (dif == 1)
        {
            activeTime = 10;
        }
        if (dif == 2)
        {
            activeTime = 7;
        }
    }

   
    void Update()
    {
        Activator();
        // Activator runs first, so a timeout shows in the rotation from the next frame.
        TimerDeactivate();
    }

    /// <summary>
    /// At difficulty 0 each hit takes 2, so health goes 5, 3, 1, -1 and the third hit lowers the
    /// target after paying 60 in all. At difficulty 1 each hit takes 3, so two hits pay 100; at
    /// difficulty 2 one hit kills and pays 100.
    /// </summary>
    public void DamageHand()
    {
        if (isActivated == true)
        {
            if (dif == 0)
            {
                health -= 2;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_20, transform.position, transform.rotation);
                GameManager.currentMoney += 20;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 1)
            {
                health -= 3;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_50, transform.position, transform.rotation);
                GameManager.currentMoney += 50;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 2)
            {
                health -= 5;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_100, transform.position, transform.rotation);
                GameManager.currentMoney += 100;
                if (health <= 0)
                {
                    Onkill();
                }
            }
        }
    }

    /// <summary>
    /// At difficulty 0 each hit takes 1, so five hits pay 250; at difficulty 1 each takes 2, so
    /// three hits pay 300; at difficulty 2 one hit kills and pays 200.
    /// </summary>
    public void DamageBody()
    {
        if (isActivated == true)
        {
            if (dif == 0)
            {
                health -= 1;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_50, transform.position, transform.rotation);
                GameManager.currentMoney += 50;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 1)
            {
                health -= 2;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_100, transform.position, transform.rotation);
                GameManager.currentMoney += 100;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 2)
            {
                health -= 5;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_200, transform.position, transform.rotation);
                GameManager.currentMoney += 200;
                if (health <= 0)
                {
                    Onkill();
                }
            }
        }
    }

    /// <summary>
    /// Five health means every head hit kills.
    /// </summary>
    public void DamageHead()
    {
        // Pays 100, 200 or 500 by difficulty.
        if (isActivated == true)
        {
            if (dif == 0)
            {
                health -= 5;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_100, transform.position, transform.rotation);
                GameManager.currentMoney += 100;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 1)
            {
                health -= 5;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_200, transform.position, transform.rotation);
                GameManager.currentMoney += 200;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 2)
            {
                health -= 5;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_500, transform.position, transform.rotation);
                GameManager.currentMoney += 500;
                if (health <= 0)
                {
                    Onkill();
                }
            }
        }
    }

    /// <summary>
    /// Same damage and pay as DamageBody at every difficulty.
    /// </summary>
    public void DamageFoot()
    {
        if (isActivated == true)
        {
            if (dif == 0)
            {
                health -= 1;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_50, transform.position, transform.rotation);
                GameManager.currentMoney += 50;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 1)
            {
                health -= 2;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_100, transform.position, transform.rotation);
                GameManager.currentMoney += 100;
                if (health <= 0)
                {
                    Onkill();
                }
            }
            if (dif == 2)
            {
                health -= 5;
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_200, transform.position, transform.rotation);
                GameManager.currentMoney += 200;
                if (health <= 0)
                {
                    Onkill();
                }
            }
        }
    }

    /// <summary>
    /// Hostage hits leave health alone and take 500 at every difficulty, but only while the target
    /// is raised.
    /// </summary>
    public void DamageHostage()
    {
        if (isActivated == true)
        {
            if (dif == 0)
            {    
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_minus500, transform.position, transform.rotation);
                GameManager.currentMoney -= 500;
            }
            if (dif == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_minus500, transform.position, transform.rotation);
                GameManager.currentMoney -= 500;
            }
            if (dif == 2)
            {
                GetComponent<AudioSource>().PlayOneShot(soundDamage);
                Instantiate(fx_minus500, transform.position, transform.rotation);
                GameManager.currentMoney -= 500;
            }
        }
    }

    /// <summary>
    /// Plays the hit sound even while the target is lowered, with no effect on health, money or
    /// state.
    /// </summary>
    public void NoDamage()
    {
        GetComponent<AudioSource>().PlayOneShot(soundDamage);
    }

    /// <summary>
    /// Only lowers the target and restarts its timer; EnemyActivation raises it again after its
    /// random delay.
    /// </summary>
    public void Onkill()
    {
        isActivated = false;
        timer = 0;
    }

    void Activator()
    {
        if (isActivated)
        {
            // Lerp eases by deltaTime times durationActivate each frame, so larger values swing
            // faster; once that product passes 1, the target snaps to Active.
            transform.rotation = Quaternion.Lerp(transform.rotation, Active, Time.deltaTime * durationActivate);
        }

        else
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, noActive, Time.deltaTime * durationDeactivate);
            health = 5;
        }
    }

    void TimerDeactivate()
    {
        if (isActivated == true)
        {
            timer += Time.deltaTime;
            // At difficulty 2, the target drops with the deactivate sound after just over 7
            // seconds up, and an EnemyActivation on the object then starts its delay.
            if (timer > activeTime)
            {
                isActivated = false;
                timer = 0;
                GetComponent<AudioSource>().PlayOneShot(aimDeactivate);
            }
        }
    }

    public void Activate()
    {
        // The rise sound plays only on a change of state; calling Activate while the target is up
        // does not restart the timer.
        if (!isActivated)
            GetComponent<AudioSource>().PlayOneShot(aimActivate);
        isActivated = true;
    }

    /// <summary>
    /// Lowers the target silently without resetting timer, so the next rise continues the old
    /// count; an EnemyActivation on the object still sees it down and schedules a rise.
    /// </summary>
    public void Deactivated()
    {
        isActivated = false;
    }

}
