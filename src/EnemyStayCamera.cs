/*
 * Keeps this target turned toward the object tagged Player every frame and removes it after a
 * difficulty-dependent time unless it is shot down first. Start reads the difficulty once from the
 * GameController's GameDifficulty. That same value later picks the damage, effect prefab and money
 * reward in each hit method. Hits add to the static GameManager.currentMoney at once, so rewards
 * count even when the target survives. Hand, body, head and foot hits call Onkill once health
 * reaches 0 or below.
 */
using UnityEngine;
using System.Collections;

public class EnemyStayCamera : MonoBehaviour
{
	public float activeTime;
	private float dif;
	
	/// <summary>
	/// Starting hit points. Example at difficulty 1: two hand hits take it from 5 to 2 to -1, so it
	/// dies on the second hit after paying 50 each, 100 in all.
	/// </summary>
	private int health =5;
	public AudioClip soundDamage;
	private CharacterController controller;
	private GameObject player;
	private Transform thisTransform;
	private Transform playerTransform;
	
	private float turnSpeed = 20f;
	private float distance = 1000f;

	public Transform fx;
	public Transform fx_10;
	public Transform fx_20;
	public Transform fx_50;
	public Transform fx_100;
	public Transform fx_200;
	public Transform fx_500;
	public Transform fx_minus500;
	
	public void Start()
	{
		gameObject.AddComponent<AudioSource>().playOnAwake = false;
		controller = GetComponent<CharacterController> ();
		player = GameObject.FindWithTag ("Player");
		playerTransform = player.transform;
		thisTransform = transform;
		
		// Needs an object tagged GameController that carries GameDifficulty. The value is the
		// float stored from the difficulty slider, and only exactly 0, 1 or 2 match the branches
		// below.
		dif = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameDifficulty>()._currDifficulty ;
		
		// For any other value activeTime keeps whatever the Inspector set, and every Damage method
		// below skips all of its branches.
		if(dif == 0)
	    {
	    activeTime = 15f;
	    }
	    
	    if(dif == 1)
	    {
	    activeTime = 10f;
	    }
	    
	    if(dif == 2)
	    {
	    activeTime = 7f;
	    }	    
		// The lifetime starts counting only here, once activeTime is final.
		StartCoroutine (Active());
	}
		
	private void Update()
	{
		ChasePlayer();
	}
	
    /// <summary>
    /// Health is still 5 when Start launches this, so it waits activeTime seconds and then destroys
    /// the target. If Onkill runs first, destroying the object also stops this coroutine.
    /// </summary>
    private IEnumerator Active()
	{
		if(health>=0)
		{
		yield return new WaitForSeconds (activeTime);
		GameManager.currentMoney = GameManager.currentMoney;
		Destroy (gameObject);		
		}	
	}

	/// <summary>
	/// Each difficulty branch plays the damage sound, spawns the effect prefab that matches its
	/// reward, pays that reward and then checks for death. Health may go below 0. Destroy takes
	/// effect at the end of the frame, so a second hit in the same frame pays again and calls
	/// Onkill again.
	/// </summary>
	public void DamageHand()
	{
	   	if (dif == 0)	
	   	{	   	
	   	health -= 2;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_20, transform.position, transform.rotation);
		GameManager.currentMoney = GameManager.currentMoney + 20;	
 	   	if (health <= 0) 
		{
	   	Onkill();   
	   	}
	   	}
	   	if (dif == 1)	
	   	{	   	
	   	health -= 3;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_50, transform.position, transform.rotation);
 	    GameManager.currentMoney = GameManager.currentMoney + 50;
	   	if (health <= 0) 
		{
	   	Onkill();    
	   	}
	   	}
	   	if (dif == 2)	
	   	{	   	
	   	health -= 5;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_100, transform.position, transform.rotation);
 	    GameManager.currentMoney = GameManager.currentMoney + 100;
	   	if (health <= 0) 
		{
	   	Onkill();    
	   	}
	   	}
	}
	
	public void DamageBody()
	{
	   	if (dif == 0)	
	   	{
		health -= 1;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_50, transform.position, transform.rotation);
	    GameManager.currentMoney = GameManager.currentMoney + 50;
    	if (health <= 0) 
		{
		Onkill();  
		}
    	}
		if (dif == 1)	
	   	{
		health -= 2;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_100, transform.position, transform.rotation);
	    GameManager.currentMoney = GameManager.currentMoney + 100;
    	if (health <= 0) 
		{
		Onkill();  
		}
    	}
    	if (dif == 2)	
	   	{
		health -= 5;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_200, transform.position, transform.rotation);
	    GameManager.currentMoney = GameManager.currentMoney + 200;
    	if (health <= 0) 
		{
		Onkill();  
		}
    	}
	}
	
    /// <summary>
    /// Head hits remove 5 at every difficulty, so a target at full health dies on the first one.
    /// Only the reward changes between difficulties: 100, 200 or 500.
    /// </summary>
    public void DamageHead()
	{
		if (dif == 0)
	   	{	
	   	health -= 5;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_100, transform.position, transform.rotation);
 	    GameManager.currentMoney = GameManager.currentMoney + 100;
	   	if (health <= 0) 
		{
		Onkill();   
		}
	   	}
		if (dif == 1)
	   	{	
	   	health -= 5;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_200, transform.position, transform.rotation);
 	    GameManager.currentMoney = GameManager.currentMoney + 200;
	   	if (health <= 0) 
		{
		Onkill();   
		}
	   	}
		if (dif == 2)
	   	{	
	   	health -= 5;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_500, transform.position, transform.rotation);
 	    GameManager.currentMoney = GameManager.currentMoney + 500;
	   	if (health <= 0) 
		{
		Onkill();   
		}
	   	}
	}

	public void DamageFoot()
	{
	   	if (dif == 0)	
	   	{
		health -= 1;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_50, transform.position, transform.rotation);
	    GameManager.currentMoney = GameManager.currentMoney + 50;
    	if (health <= 0) 
		{
		Onkill();   
		}
    	}
		if (dif == 1)	
	   	{
		health -= 2;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_100, transform.position, transform.rotation);
	    GameManager.currentMoney = GameManager.currentMoney + 100;
    	if (health <= 0) 
		{
		Onkill();   
		}
    	}
		if (dif == 2)	
	   	{
		health -= 5;
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_200, transform.position, transform.rotation);
	    GameManager.currentMoney = GameManager.currentMoney + 200;
    	if (health <= 0) 
		{
		Onkill();   
		}
    	}
	}
	
	/// <summary>
	/// Charges 500 at each of the three difficulties and leaves health untouched, so the target
	/// lives on. Nothing clamps the money, so it can fall below zero.
	/// </summary>
	public void DamageHostage()
	{
		if (dif == 0)
	   	{	
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_minus500, transform.position, transform.rotation);
		GameManager.currentMoney = GameManager.currentMoney - 500;
	   	}
		if (dif == 1)
	   	{	
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_minus500, transform.position, transform.rotation);
		GameManager.currentMoney = GameManager.currentMoney - 500;
	   	}
		if (dif == 2)
	   	{	
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
		Instantiate (fx_minus500, transform.position, transform.rotation);
		GameManager.currentMoney = GameManager.currentMoney - 500;
	   	}
	}
	public void NoDamage()
	{
		GetComponent<AudioSource>().PlayOneShot (soundDamage);
	}
	
	public void Onkill()
	{
		Destroy (gameObject);		
	}
	/// <summary>
	/// Turns the target without moving it. rotSpeed is the number of degrees allowed this frame,
	/// and angle is the number of degrees still left to turn.
	/// </summary>
	private void ChasePlayer()
	{
		Vector3 relativePos = (playerTransform.position - thisTransform.position).normalized;
		float angle = Vector3.Angle(thisTransform.forward, relativePos);
		float rotSpeed = turnSpeed * Time.deltaTime;
		Quaternion lookRot = Quaternion.LookRotation(playerTransform.position - thisTransform.position);
		
		// Example with turnSpeed 20 at 50 frames a second: rotSpeed is 0.4. An angle of 0.3
		// degrees is slerped by a factor of 0.12, while any angle of 0.4 or more snaps straight
		// onto lookRot.
		if (rotSpeed > angle)
		{
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, lookRot, rotSpeed * angle);
		}
		else
		{
			thisTransform.rotation = lookRot;
		}
	}
}
