/*
 * Every spawnTimer seconds, 3, 2 or 1 by difficulty, sends the Activate message to one random
 * object tagged "aims", collected at Start.
 */
using UnityEngine;

[System.Serializable]
public class Spawner : MonoBehaviour {

	[HideInInspector]
	public bool getSpawn;
	private float spawnTimer;
	private float timer;
	private GameObject enemy;
	private GameObject[] aims;

	void Awake () {
		float i = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameDifficulty> ()._currDifficulty;
		if (i == 0) {spawnTimer = 3f;}
		if (i == 1) {spawnTimer = 2f;}
		if (i == 2) {spawnTimer = 1f;}
	}

	void Start () {
		aims = GameObject.FindGameObjectsWithTag ("aims");
		getSpawn = true;
		timer = spawnTimer;
	}
	
	void Update () {
		Spawn ();
		Timer ();
	}

	void Spawn () {
		// True on the first frame and after each Timer reset. Spawn runs before Timer in Update,
		// so the reset value is caught on the next frame.
		if (timer == spawnTimer) {
			getSpawn = true;
			foreach (GameObject go in aims) {
				enemy = aims[Random.Range (0, aims.Length)];
			}
			enemy.SendMessage ("Activate");
			getSpawn = false;
		}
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
