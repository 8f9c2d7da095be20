/*
 * Every spawnTimer seconds, set by difficulty to 3, 2 or 1, spawns a random aims prefab at a
 * random object tagged "Spawn", unless that point's SpawnActivator is still marked busy.
 */
using UnityEngine;

public class SpawnGyro : MonoBehaviour {
	[HideInInspector]
	public bool getSpawn;
	public float spawnTimer;
	private float timer;
	private GameObject[] spawn_pts;
	private GameObject spawn_pt;
	public GameObject[] aims;
	private GameObject aim;

	void Awake () {
		float i = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameDifficulty> ()._currDifficulty;
		if (i == 0) {spawnTimer = 3f;}
		if (i == 1) {spawnTimer = 2f;}
		if (i == 2) {spawnTimer = 1f;}
	}
	// Use this for initialization
	void Start () {
		spawn_pts = GameObject.FindGameObjectsWithTag ("Spawn");
		getSpawn = true;
		timer = spawnTimer;
	}
	
	// Update is called once per frame
	void Update () {
		Timer ();
		Spawn ();
	}

	void Spawn () {
		// Spawns only on frames where timer equals spawnTimer exactly: the first frame and the
		// frame after Timer wraps it back. Timer counts only once getSpawn is false.
		if (timer == spawnTimer) {
			getSpawn = true;
			// Each pass overwrites the pick, so the loop ends with one random point.
			foreach (GameObject spawn in spawn_pts) {
				spawn_pt = spawn_pts[Random.Range (0, spawn_pts.Length)];
			}
			if (spawn_pt.GetComponent<SpawnActivator>().trigger == false) {
				Instantiate();
				spawn_pt.GetComponent<SpawnActivator>().Deactivate();
			} else {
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
