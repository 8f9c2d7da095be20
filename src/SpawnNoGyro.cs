/*
 * Runs the same spawn cycle as SpawnGyro, but the spawn points come from the inspector array.
 * Every spawnTimer seconds a random aims prefab appears at a random point unless that point's
 * SpawnActivator is busy.
 */
using UnityEngine;

public class SpawnNoGyro : MonoBehaviour {

	[HideInInspector]
	public bool getSpawn;
	public float spawnTimer;
	private float timer;
	public GameObject[] spawn_pts;
	private GameObject spawn_pt;
	public GameObject[] aims;
	private GameObject aim;

	void Awake () {
		float i = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameDifficulty> ()._currDifficulty;
		if (i == 0) {spawnTimer = 3f;}
		if (i == 1) {spawnTimer = 2f;}
		if (i == 2) {spawnTimer = 1f;}
	}

	void Start () {
		getSpawn = true;
		timer = spawnTimer;
	}

	void Update () {
		Timer ();
		Spawn ();
	}

	void Spawn () {
		// timer equals spawnTimer only at start and right after Timer resets it, so one attempt is
		// made per interval.
		if (timer == spawnTimer) {
			getSpawn = true;
			foreach (GameObject spawn in spawn_pts) {
				spawn_pt = spawn_pts[Random.Range (0, spawn_pts.Length)];
			}
			if (spawn_pt.GetComponent<SpawnActivator>().trigger == false) {
				Instantiate();
				spawn_pt.GetComponent<SpawnActivator>().Deactivate();
			} else {
				// A busy point is freed here, and nothing spawns this interval.
				spawn_pt.GetComponent<SpawnActivator>().trigger = false;
				spawn_pt = spawn_pts[Random.Range (0, spawn_pts.Length)];
			}
			getSpawn = false;
		}
	}
	
	void Instantiate () {
		foreach (GameObject go in aims) {
			aim = aims[Random.Range (0, aims.Length)];
		}
		Instantiate (aim, spawn_pt.transform.position, Quaternion.identity);
	}

	void Timer () {
		if (getSpawn == false) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				timer = spawnTimer;
			}
		}
	}
}
