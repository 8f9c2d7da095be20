/*
 * A pop-up target that swings between its starting rotation and yesActive. Activate raises it, and
 * it stays up for a time set by difficulty unless a kill or Deactivated lowers it sooner; while it
 * is lowered its health refills. The three damage methods count only while it is raised, each one
 * subtracting health and adding money by difficulty and spawning a matching score effect.
 */
using UnityEngine;

public class EnemyCircle : MonoBehaviour {

    Quaternion noActive;
	public Quaternion yesActive;
	public float durationActivate;
	public float durationDeactivate;
    /// <summary>
    /// Gates every damage method; Activate sets it, while Onkill, TimerDeactivate and Deactivated
    /// clear it.
    /// </summary>
    public bool isActivated = false;
    public float activeTime;
    float timer = 0;
    /// <summary>
    /// Takes three hits at difficulty 0, or one at 1 and 2; Activator puts it back to 3 every frame
    /// while the target is down.
    /// </summary>
    int health = 3;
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
	/// Read once in Start; values other than 0, 1 and 2 keep the inspector activeTime and make
	/// every damage method do nothing.
	/// </summary>
	private float dif;


	void Start ()
    {      
        // The AudioSource is created here, so every later sound call depends on Start having run.
        gameObject.AddComponent<AudioSource>().playOnAwake = false;
		noActive = this.transform.rotation;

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

	void Update () {
        Activator();
        TimerDeactivate();
	}

   /// <summary>
   /// At difficulty 0 each hit takes 1 of 3 health and pays 20, so the third hit lowers the target
   /// after 60 in all; at 1 and 2 the first hit takes all 3 and pays 50 or 100.
   /// </summary>
   public void DamageSmall()
    {
        if (isActivated == true)
        {
            if (dif == 0)
            {
                health -= 1;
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
                health -= 3;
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
        /// Same health rules as DamageSmall, paying 50, 100 or 200 per hit by difficulty.
        /// </summary>
        public void DamageMedium() {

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
                health -= 3;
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
                health -= 3;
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
     /// Same health rules again, paying 100, 200 or 500 per hit.
     /// </summary>
     public void DamageMax() {

        if (isActivated == true)
        {
            if (dif == 0)
            {
                health -= 1;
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
                health -= 3;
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
                health -= 3;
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
    /// A kill only lowers the target; nothing is destroyed, so EnemyActivation can raise it again.
    /// The timer restarts, so the next activation lasts the full activeTime.
    /// </summary>
    public void Onkill()
    {
        isActivated = false;
        timer = 0;
    }

	void Activator ()
	{
        if(isActivated)
		{
			// Lerp moves by a fraction of deltaTime times durationActivate each frame, so a larger
			// value swings faster and the pose eases toward yesActive; once that product passes 1,
			// Lerp clamps it and the target snaps.
			transform.rotation = Quaternion.Lerp (transform.rotation, yesActive, Time.deltaTime * durationActivate);
  }
		
		else
		{
			transform.rotation = Quaternion.Lerp (transform.rotation, noActive, Time.deltaTime * durationDeactivate);
            // Refilling health every frame while the target is down means damage never carries
            // into the next activation.
            health = 3;
		}
	}

        void TimerDeactivate()
    {
        if (isActivated == true)
        {
            timer += Time.deltaTime;
            // At difficulty 1, the target drops with the deactivate sound once it has been up for
            // just over 10 seconds.
            if (timer > activeTime)
            {
                isActivated = false;
                timer = 0;
                GetComponent<AudioSource>().PlayOneShot(aimDeactivate);
            }
        }
    }

	public void Activate ()
	{
        // The sound plays only on the rise; calling Activate while the target is already up
        // neither replays it nor restarts the timer.
        if(!isActivated)
        GetComponent<AudioSource>().PlayOneShot(aimActivate);
        isActivated = true;
	}
	
    /// <summary>
    /// Lowers the target silently and leaves timer alone, so the next activation resumes the count
    /// where it stopped.
    /// </summary>
    public void Deactivated()
	{
        isActivated = false;
    }



}
