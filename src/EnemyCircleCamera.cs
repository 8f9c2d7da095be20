/*
 * A target that turns to face the Player-tagged object every frame and destroys itself after a
 * time set by difficulty. Unlike EnemyCircle, it has no raised state gating damage: hits count
 * whenever they arrive, pay the same amounts by difficulty, and destroy the target when health
 * reaches 0.
 */
using System.Collections;
using UnityEngine;

public class EnemyCircleCamera : MonoBehaviour
{
    bool isActivated = false;
    public float activeTime ;
    int health = 3;
    public AudioClip soundDamage;
    CharacterController controller;

    GameObject player;
    Transform thisTransform;
    Transform playerTransform;

    public Transform fx;
    public Transform fx_10;
    public Transform fx_20;
    public Transform fx_50;
    public Transform fx_100;
    public Transform fx_200;
    public Transform fx_500;
    private float dif;
    private float turnSpeed = 20.0f;
    private float distance = 1000.0f;


    void Start()
    {
        gameObject.AddComponent<AudioSource>().playOnAwake = false;

        controller = GetComponent<CharacterController>();
        // Start throws if no object is tagged Player.
        player = GameObject.FindWithTag("Player");
        playerTransform = player.transform;
        thisTransform = transform;
        // Difficulty 0, 1 and 2 set 15, 10 and 7 seconds; other values keep the inspector
        // activeTime and make hits do nothing.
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
        // Started after activeTime is set, so the wait uses the difficulty value.
        StartCoroutine(Active());
    }
    void Update()
    {
        ChasePlayer();
    }


    IEnumerator Active ()
    {
        // The health check runs once, when the coroutine starts; health after the wait is not
        // looked at.
        if (health >= 0)
        {
            yield return new WaitForSeconds(activeTime);
            GameManager.currentMoney = GameManager.currentMoney;
            // The lifetime ends the target whether or not it was hit.
            Destroy(gameObject);
        }
    }

   /// <summary>
   /// At difficulty 0 each hit takes 1 of 3 health and pays 20, so three hits destroy the target
   /// after paying 60; at 1 and 2 a single hit destroys it, paying 50 or 100.
   /// </summary>
   public void DamageSmall()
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

    /// <summary>
    /// Same health rules, paying 50, 100 or 200.
    /// </summary>
    public void DamageMedium()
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

    /// <summary>
    /// Same health rules, paying 100, 200 or 500.
    /// </summary>
    public void DamageMax()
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

    public void Onkill()
    {
        // Destroys the target outright, and the lifetime coroutine ends with it.
        Destroy(gameObject);
    }

    private void ChasePlayer()
    {
        Vector3 relative_position = (playerTransform.position - thisTransform.position).normalized;
        float angle = Vector3.Angle(this.thisTransform.forward, relative_position);
        // t is turnSpeed times the frame time, about 0.33 at 60 frames a second. When t exceeds
        // the angle still to turn, in degrees, the rotation slerps by t times that angle;
        // otherwise it snaps straight onto the player.
        float t = turnSpeed * Time.deltaTime;
        Quaternion targetRotation = Quaternion.LookRotation(playerTransform.position - thisTransform.position);
        if (t > angle)
        {
            thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, targetRotation, t * angle);
        }
        else
        {
            thisTransform.rotation = targetRotation;
        }
    }
}
