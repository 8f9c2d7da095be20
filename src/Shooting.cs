/*
 * Runs a gun. Each frame Update eases the zoom and counts down a running reload; while the flag
 * set by Shoot is on, it fires on a fireRate schedule. A shot spends one round of the static
 * CurrAmmoCount, which all instances share. It also plays animation and sound, jolts the main
 * camera's field of view, casts the hit ray through the RayShoot on spawn_bullet, spawns a muzzle
 * flash and, after gilzaTimer, a casing. Reload_Gun refills at once but blocks firing through
 * getShoot until reloadTimer runs out.
 */
using UnityEngine;
using System.Collections;

public class Shooting : MonoBehaviour {

	public GameObject spawn_gilza;
	public GameObject gilza;
	public GameObject spawn_bullet;
	public int ammo;
	public static int CurrAmmoCount;
	public float reloadTimer;
	public float fireRate = 0.1F;
	private float nextFire = 0.0F;
	public float wait_next_shoot;
	public AudioClip Fire;
	public AudioClip Reload;
	public AudioClip EmptyAmmo;
	public AudioClip gilzaFall;
	private bool getShoot;
	private bool getReload;
	private bool isReload;
	public Transform muzzle;
	private bool shooting;
	private float timer;
	public float gilzaTimer;
	public float shakeLevel;
	private Animator animator;
	private RayShoot raysh;
	private GameObject camera;
	private GameObject view_camera;
	private GameObject zoom_camera;
	public int zoom;
	[HideInInspector]
	public bool zoom_on;
	public bool is_sniper;

	// Use this for initialization
	void Start () {
		this.gameObject.AddComponent<AudioSource>().playOnAwake = false;
		animator = GetComponent<Animator>();
		timer = reloadTimer;
		getShoot = true;
		CurrAmmoCount = ammo;
		shooting = false;
		// GameObject.Find matches by name and finds only active objects, so these cameras must be
		// active when Start runs.
		camera = GameObject.Find ("MainCamera");
		zoom_camera = GameObject.Find ("ZoomCamera");
		if (is_sniper){
			view_camera = GameObject.Find ("view_camera");}
	}
	
	// Update is called once per frame
	void Update () {
		Zoomer ();
		TimerReload ();
		if (shooting){
			Go_Fire ();}
	}

	void Go_Fire(){
		// After a pause in firing (nextFire lies before this frame began, so the last frame fired
		// nothing), this restarts the schedule one frame back so the first shot fires at once
		// instead of replaying missed shots.
		if(nextFire < Time.time - Time.deltaTime)
			nextFire = Time.time - Time.deltaTime;
		// Fires as many shots as fit in the elapsed time. With fireRate 0.1 and a 0.25 s frame,
		// nextFire starts at Time.time - 0.25, and shots fire at -0.25, -0.15 and -0.05 before it
		// passes Time.time. The loop stops early at zero ammo.
		while (nextFire < Time.time && CurrAmmoCount != 0) {
			Single_Shoot ();
			nextFire += fireRate;
		}
	}

	public void Single_Shoot () {
		if (getShoot) {
			if (CurrAmmoCount > 0) {
				getReload = false;
				CurrAmmoCount --;
				animator.Play ("Shoot");
				ShakeCamera ();
				GetComponent<AudioSource> ().PlayOneShot (Fire);
				StartCoroutine(WaitGilza());
				RayShoot body = spawn_bullet.GetComponent<RayShoot>();
				body.RayShooting();
				Instantiate (muzzle, spawn_bullet.transform.position, spawn_bullet.transform.rotation);
			}
			// Also runs on the shot that spends the last round, so the empty sound follows it at
			// once.
			if (CurrAmmoCount == 0) {
				GetComponent<AudioSource> ().PlayOneShot (EmptyAmmo);
				animator.Play ("Idle");
			}
			getReload = true;
		}
	}

	public void Empty_Ammo () {
		if (CurrAmmoCount == 0) {
			GetComponent<AudioSource> ().PlayOneShot (EmptyAmmo);
		}
	}

	IEnumerator WaitGilza() {
		yield return new WaitForSeconds (gilzaTimer);
		Instantiate(gilza, spawn_gilza.transform.position, spawn_gilza.transform.rotation);
		GetComponent<AudioSource> ().PlayOneShot (gilzaFall);
	}

	void ShakeCamera () {
		// Eases the field of view toward a random value from 0 to 99 by the fraction
		// Time.deltaTime * shakeLevel; from 60 toward 90 with a 0.02 s frame and shakeLevel 5, it
		// becomes 63.
		camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp (camera.GetComponent<Camera>().fieldOfView, Random.Range (0, 100), Time.deltaTime * shakeLevel);
	}

	public void Reload_Gun () {
		// A reload already under way is not restarted.
		if (getReload && !isReload) {
			// A reload is refused while the base layer is still in the Shoot state.
			if (!animator.GetCurrentAnimatorStateInfo (0).IsName ("Shoot")) {

				isReload = true;
				getShoot = false;
				TimerReload ();
				animator.Play ("Reload");
				GetComponent<AudioSource> ().PlayOneShot (Reload);
				CurrAmmoCount = ammo;
				if (zoom_on){
					GameObject game_cnt = GameObject.FindGameObjectWithTag ("GameController");
					game_cnt.GetComponent<PlayerShooter>().zoomToggle.isOn = false;
					zoom_on = false;
				}
			}
		}
	}

	void TimerReload () {
		// Counts down only during a reload; at zero it restores the timer and lets the gun fire
		// again.
		if (isReload) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				timer = reloadTimer;
				getShoot = true;
				getReload = false;
				isReload = false;
				animator.Play ("Idle");
			}
		}
	}

	public void Shoot() {
		shooting = true;
		if (CurrAmmoCount == 0) {
			GetComponent<AudioSource> ().PlayOneShot (EmptyAmmo);
		}
	}

	public void No_Shoot() {
		shooting = false;
	}

	public void Zoom_ON() {
		zoom_on = true;
	}

	public void Zoom_OFF() {
		zoom_on = false;
	}

	void Zoomer() {
		// While zoomed and not reloading, the main camera's field of view eases toward zoom and
		// rendering moves to ZoomCamera. Otherwise it eases back to 60 and the main camera renders
		// again.
		if (zoom_on && !isReload) {
			camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp (camera.GetComponent<Camera>().fieldOfView, zoom, Time.deltaTime * 10);
			zoom_camera.GetComponent<Camera>().enabled = true;
			camera.GetComponent<Camera>().enabled = false;
			if (is_sniper){
				view_camera.GetComponent<Camera>().enabled = true;}
		} else {
			camera.GetComponent<Camera>().fieldOfView = Mathf.Lerp (camera.GetComponent<Camera>().fieldOfView, 60, Time.deltaTime * 10);
			zoom_camera.GetComponent<Camera>().enabled = false;
			camera.GetComponent<Camera>().enabled = true;
			if (is_sniper){
				view_camera.GetComponent<Camera>().enabled = false;}
		}
	}
}
